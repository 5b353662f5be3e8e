/*
 * Runs the program's real entry point under a Senaryo that answers the main form: one test reads
 * the connection status label with a usable and with an unusable data folder, the other presses
 * the exit button.
 */
using StokYonetimi.Forms;
using Xunit;

namespace StokYonetimi.Tests
{
    public class AnaSayfaTestleri : FormTesti
    {
        private static void ProgramiBaslat() =>
            typeof(AnaSayfa).Assembly.EntryPoint.Invoke(null, new object[] { new string[0] });

        [Theory]
        [InlineData(true, "✅ Veritabanı bağlantısı başarılı!")]
        [InlineData(false, "❌ Bağlantı hatası: ")]
        public void Acilis_VeritabaniBaglantisiniGosterir(bool klasorVar, string beklenen) => UI(() =>
        {
            // A data folder that does not exist keeps the database file from being opened, so the
            // label shows the error text.
            if (!klasorVar) Environment.SetEnvironmentVariable("SQLCLIENT_STUB_DATA", Path.Combine(Klasor, "yok"));
            string durum = null;
            new Senaryo()
                .Form<AnaSayfa>(f => { durum = Al<Label>(f, "lblDurum").Text; f.Close(); })
                .Calistir(ProgramiBaslat);
            Assert.StartsWith(beklenen, durum);
        });

        [Fact]
        public void Cikis_ProgramiKapatir() => UI(() =>
            new Senaryo().Form<AnaSayfa>(f => Tikla(f, "btnCikis")).Calistir(ProgramiBaslat));
    }
}
