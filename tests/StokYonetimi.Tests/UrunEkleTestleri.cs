/*
 * Tests the add-product form opened from the main form's btnEkle button: the category list, saving
 * a valid product and clearing the fields, one warning per invalid field, a duplicate barcode, and
 * the clear and cancel buttons. Each test queues an OK answer for every expected message box and
 * then checks the recorded texts and the Urunler table.
 */
using System.Data;
using StokYonetimi.Forms;
using Xunit;

namespace StokYonetimi.Tests
{
    public class UrunEkleTestleri : FormTesti
    {
        /// <summary>
        /// mesajSayisi queues that many OK message steps after the form step; they run while the
        /// form is still open, e.g. 1 for the single box one save shows.
        /// </summary>
        private static List<string> EkleFormuyla(Action<UrunEkleFormu> eylem, int mesajSayisi = 0) =>
            AnaSayfadan("btnEkle", eylem, s => { for (int i = 0; i < mesajSayisi; i++) s.Mesaj(); });

        private static void Doldur(UrunEkleFormu f, string ad, string barkod, string fiyat, string stok, string kategori)
        {
            Al<TextBox>(f, "txtUrunAdi").Text = ad;
            Al<TextBox>(f, "txtBarkod").Text = barkod;
            Al<TextBox>(f, "txtFiyat").Text = fiyat;
            Al<TextBox>(f, "txtStokMiktari").Text = stok;
            ComboBox cmb = Al<ComboBox>(f, "cmbKategori");
            // A null category leaves nothing selected; FindStringExact gives -1 for an unknown
            // name too.
            cmb.SelectedIndex = kategori == null ? -1 : cmb.FindStringExact(kategori);
        }

        private static readonly string[] Kutular = { "txtUrunAdi", "txtBarkod", "txtFiyat", "txtStokMiktari" };

        [Fact]
        public void Ekle_KategorileriListeler_KaydederVeFormuTemizler()
        {
            List<string> mesajlar = UI(() => EkleFormuyla(f =>
            {
                // Sorted ordinally so the combo's own order does not matter; "Giyim" comes before
                // "Gıda" because "i" is below dotless "ı" in code order.
                Assert.Equal(new[] { "Elektronik", "Giyim", "Gıda", "Kırtasiye", "Temizlik" },
                    Al<ComboBox>(f, "cmbKategori").Items.Cast<object>().Select(k => k.ToString()).OrderBy(k => k, StringComparer.Ordinal));
                // Padding and a one-space barcode test what is stored: the name comes back as
                // "Kalem" and the barcode as NULL.
                Doldur(f, " Kalem ", " ", "40", "3", "Kırtasiye");
                Tikla(f, "btnKaydet");
                Assert.All(Kutular, k => Assert.Equal("", Al<TextBox>(f, k).Text));
                Assert.Equal(-1, Al<ComboBox>(f, "cmbKategori").SelectedIndex);
            }, 1));

            Assert.Equal(new[] { "✅ Ürün başarıyla eklendi!" }, mesajlar);
            DataRow urun = Tablo(@"SELECT u.UrunAdi, u.Barkod, u.Fiyat, u.StokMiktari, k.KategoriAdi
                FROM Urunler u JOIN Kategoriler k ON u.KategoriID = k.KategoriID").Rows.Cast<DataRow>().Single();
            // The empty part between the pipes is the NULL barcode, since DBNull converts to an
            // empty string.
            Assert.Equal("Kalem||40|3|Kırtasiye", string.Join("|", urun.ItemArray));
            Assert.Equal(DBNull.Value, urun["Barkod"]);
        }

        [Fact]
        public void Ekle_GecersizAlanlarUyarirVeKaydetmez()
        {
            // Each case breaks one field of an otherwise valid product, so each warning points to
            // a single check.
            var durumlar = new (string ad, string fiyat, string stok, string kategori, string mesaj)[]
            {
                (" ", "5", "1", "Gıda", "Ürün adı boş olamaz!"),
                ("Su", "beş", "1", "Gıda", "Geçerli bir fiyat girin!"),
                ("Su", "-5", "1", "Gıda", "Geçerli bir fiyat girin!"),
                ("Su", "5", "1.5", "Gıda", "Geçerli bir stok miktarı girin!"),
                ("Su", "5", "-1", "Gıda", "Geçerli bir stok miktarı girin!"),
                ("Su", "5", "1", null, "Lütfen bir kategori seçin!")
            };
            List<string> mesajlar = UI(() => EkleFormuyla(f =>
            {
                // All cases run one after another on the same open form, each overwriting every
                // field.
                foreach (var d in durumlar)
                {
                    Doldur(f, d.ad, "", d.fiyat, d.stok, d.kategori);
                    Tikla(f, "btnKaydet");
                }
            }, durumlar.Length));

            Assert.Equal(durumlar.Select(d => d.mesaj), mesajlar);
            Assert.Empty(Tablo("SELECT * FROM Urunler").Rows);
        }

        [Fact]
        public void Ekle_KayitliBarkodReddedilir()
        {
            SqlCalistir("INSERT INTO Urunler (UrunAdi, Barkod, Fiyat, StokMiktari, KategoriID) VALUES ('Pil', '8690002', 40, 3, 1)");
            List<string> mesajlar = UI(() => EkleFormuyla(f =>
            {
                Doldur(f, "Kalem", "8690002", "5", "1", "Kırtasiye");
                Tikla(f, "btnKaydet");
            }, 1));

            Assert.Equal(new[] { "Bu barkod zaten kayıtlı! Farklı bir barkod girin." }, mesajlar);
            // Only the seeded row remains.
            Assert.Single(Tablo("SELECT * FROM Urunler").Rows);
        }

        [Fact]
        public void Temizle_AlanlariBosaltir_Iptal_Kapatir() => UI(() => EkleFormuyla(f =>
        {
            Doldur(f, "Kalem", "1", "5", "1", "Gıda");
            Tikla(f, "btnTemizle");
            Assert.All(Kutular, k => Assert.Equal("", Al<TextBox>(f, k).Text));
            Assert.Equal(-1, Al<ComboBox>(f, "cmbKategori").SelectedIndex);

            bool kapandi = false;
            // FormClosing shows that Iptal closes the form.
            f.FormClosing += (s, e) => kapandi = true;
            Tikla(f, "btnIptal");
            Assert.True(kapandi);
        }));
    }
}
