namespace JewelsHraProHrace
{
    partial class Form1
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.BTin = new System.Windows.Forms.Button();
            this.BTstart = new System.Windows.Forms.Button();
            this.LBcas = new System.Windows.Forms.Label();
            this.LBbody = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.NUPsec = new System.Windows.Forms.NumericUpDown();
            this.NUPmin = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.NUPsec)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NUPmin)).BeginInit();
            this.SuspendLayout();
            // 
            // BTin
            // 
            this.BTin.Location = new System.Drawing.Point(12, 38);
            this.BTin.Name = "BTin";
            this.BTin.Size = new System.Drawing.Size(93, 23);
            this.BTin.TabIndex = 1;
            this.BTin.Text = "Vyberte soubor";
            this.BTin.UseVisualStyleBackColor = true;
            this.BTin.Click += new System.EventHandler(this.BTin_Click);
            // 
            // BTstart
            // 
            this.BTstart.Location = new System.Drawing.Point(12, 38);
            this.BTstart.Name = "BTstart";
            this.BTstart.Size = new System.Drawing.Size(93, 23);
            this.BTstart.TabIndex = 2;
            this.BTstart.Text = "Strart";
            this.BTstart.UseVisualStyleBackColor = true;
            this.BTstart.Visible = false;
            this.BTstart.Click += new System.EventHandler(this.BTstart_Click);
            // 
            // LBcas
            // 
            this.LBcas.AutoSize = true;
            this.LBcas.Location = new System.Drawing.Point(13, 68);
            this.LBcas.Name = "LBcas";
            this.LBcas.Size = new System.Drawing.Size(25, 13);
            this.LBcas.TabIndex = 3;
            this.LBcas.Text = "Čas";
            // 
            // LBbody
            // 
            this.LBbody.AutoSize = true;
            this.LBbody.Location = new System.Drawing.Point(9, 82);
            this.LBbody.Name = "LBbody";
            this.LBbody.Size = new System.Drawing.Size(31, 13);
            this.LBbody.TabIndex = 4;
            this.LBbody.Text = "Body";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(12, 170);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 5;
            this.button1.Text = "button1";
            this.button1.UseVisualStyleBackColor = true;
            // 
            // NUPsec
            // 
            this.NUPsec.Location = new System.Drawing.Point(64, 12);
            this.NUPsec.Maximum = new decimal(new int[] { 60, 0, 0, 0 });
            this.NUPsec.Name = "NUPsec";
            this.NUPsec.Size = new System.Drawing.Size(40, 20);
            this.NUPsec.TabIndex = 6;
            // 
            // NUPmin
            // 
            this.NUPmin.Location = new System.Drawing.Point(12, 12);
            this.NUPmin.Name = "NUPmin";
            this.NUPmin.Size = new System.Drawing.Size(42, 20);
            this.NUPmin.TabIndex = 7;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(53, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(10, 13);
            this.label1.TabIndex = 8;
            this.label1.Text = ":";
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(683, 496);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.NUPmin);
            this.Controls.Add(this.NUPsec);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.LBbody);
            this.Controls.Add(this.LBcas);
            this.Controls.Add(this.BTstart);
            this.Controls.Add(this.BTin);
            this.Name = "Form1";
            this.Text = "Jewels";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Form1_MouseClick);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Form1_MouseMove);
            ((System.ComponentModel.ISupportInitialize)(this.NUPsec)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NUPmin)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button BTin;
        private System.Windows.Forms.Button BTstart;
        private System.Windows.Forms.Label LBcas;
        private System.Windows.Forms.Label LBbody;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.NumericUpDown NUPsec;
        private System.Windows.Forms.NumericUpDown NUPmin;
        private System.Windows.Forms.Label label1;
    }
}
