using System;
using System.IO;
using System.Linq;
using Xunit;

namespace JewelsHraProHrace.Tests
{
    public class NacteniTests
    {
        [Fact]
        public void BTin_Click_ReadsBoardAndAllEightRefillColumns()
        {
            string file = Path.GetTempFileName();
            File.WriteAllText(file, string.Join("\r\n", Hra.Level) + "\r\n");
            using (var form = new Form1())
            {
                Assert.Equal(2, Hra.Odpovez(file, "No", () => Hra.Call(form, "BTin_Click", null, EventArgs.Empty)));

                Assert.Equal(Hra.Level.Take(8), Hra.Plocha(form));
                var doplnovaci = (int[,])Hra.Get(form, "doplnovaci");
                for (int k = 0; k < 8; k++)
                    Assert.Equal(Hra.Level[8 + k], string.Concat(Enumerable.Range(0, 12).Select(n => doplnovaci[k, n])));
                Assert.False((bool)Hra.Get(form, "casovyLimit"));
            }
            File.Delete(file);
        }
    }
}
