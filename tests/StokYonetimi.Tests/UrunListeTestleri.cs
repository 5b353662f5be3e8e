/*
 * Tests the product list form opened with btnUrunler on three seeded products: ordering and
 * category names, stock colors, search by name or barcode, and the delete and edit flows with
 * their warnings and confirmations. Rows are found by their "Ürün Adı" cell, and Sec selects
 * exactly one row because delete and edit act on the selection. Message boxes and the update form
 * are scripted in the order they appear.
 */
using StokYonetimi.Forms;
using Xunit;

namespace StokYonetimi.Tests
{
    public class UrunListeTestleri : FormTesti
    {
        private static List<string> ListeyleCalis(Action<UrunListeFormu> eylem, Action<Senaryo> sonrakiler = null) =>
            AnaSayfadan("btnUrunler", eylem, sonrakiler);

        private static DataGridView Izgara(UrunListeFormu f) => Al<DataGridView>(f, "dgvUrunler");

        /// <summary>
        /// Single fails the test when a name is missing from the grid or shown twice.
        /// </summary>
        private static DataGridViewRow Satir(UrunListeFormu f, string urunAdi) =>
            Izgara(f).Rows.Cast<DataGridViewRow>().Single(r => r.Cells["Ürün Adı"].Value.ToString() == urunAdi);

        private static string[] Adlar(UrunListeFormu f) =>
            Izgara(f).Rows.Cast<DataGridViewRow>().Select(r => r.Cells["Ürün Adı"].Value.ToString()).ToArray();

        private static void Sec(UrunListeFormu f, string urunAdi)
        {
            Izgara(f).ClearSelection();
            Satir(f, urunAdi).Selected = true;
        }

        /// <summary>
        /// Runs after the base constructor, so the rows go into this test's new database: Silgi
        /// with no barcode and stock 0, Kalem with 10, Pil with 3.
        /// </summary>
        public UrunListeTestleri()
        {
            SqlCalistir(@"INSERT INTO Urunler (UrunAdi, Barkod, Fiyat, StokMiktari, KategoriID) VALUES
                ('Silgi', NULL, 2.5, 0, 4), ('Kalem', '8690001', 12.5, 10, 4), ('Pil', '8690002', 40, 3, 1)");
        }

        [Fact]
        public void Liste_KategorisiyleAdaGoreSiraliGosterir_StokaGoreRenklendirir() => UI(() => ListeyleCalis(f =>
        {
            // Name order, not the insert order Silgi, Kalem, Pil.
            Assert.Equal(new[] { "Kalem", "Pil", "Silgi" }, Adlar(f));
            Assert.Equal(new[] { "Kırtasiye", "Elektronik", "Kırtasiye" },
                Izgara(f).Rows.Cast<DataGridViewRow>().Select(r => r.Cells["Kategori"].Value.ToString()));
            Assert.Equal("Toplam: 3 kayıt", Al<Label>(f, "lblToplamKayit").Text);

            // Reading FormattedValue makes the grid format each stock cell, which the color checks
            // below rely on: Kalem (10) stays uncolored, Pil (3) is yellow, Silgi (0) red.
            foreach (DataGridViewRow r in Izgara(f).Rows) _ = r.Cells["Stok"].FormattedValue;
            Assert.Equal(Color.Empty, Satir(f, "Kalem").DefaultCellStyle.BackColor);
            Assert.Equal(Color.FromArgb(255, 255, 180), Satir(f, "Pil").DefaultCellStyle.BackColor);
            Assert.Equal(Color.FromArgb(255, 200, 200), Satir(f, "Silgi").DefaultCellStyle.BackColor);
        }));

        [Fact]
        public void Arama_AdVeyaBarkodIcerenleri_TumuHepsini() => UI(() => ListeyleCalis(f =>
        {
            TextBox arama = Al<TextBox>(f, "txtArama");
            Tikla(f, "btnAra");
            Assert.Equal(3, Adlar(f).Length);

            arama.Text = "Kal";
            Tikla(f, "btnAra");
            Assert.Equal(new[] { "Kalem" }, Adlar(f));

            // "0002" appears only in Pil's barcode 8690002, so this checks the barcode search.
            arama.Text = "0002";
            // OnKeyDown is protected, so reflection sends Enter to the search box.
            typeof(Control).GetMethod("OnKeyDown", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(arama, new object[] { new KeyEventArgs(Keys.Enter) });
            Assert.Equal(new[] { "Pil" }, Adlar(f));

            Tikla(f, "btnTumunuGoster");
            Assert.Equal("", arama.Text);
            Assert.Equal(3, Adlar(f).Length);
        }));

        [Fact]
        public void Sil_SecimYoksaUyarir_HayirKorur_EvetSiler()
        {
            List<string> mesajlar = UI(() => ListeyleCalis(f =>
            {
                Izgara(f).ClearSelection();
                // With nothing selected the first message is the selection warning.
                Tikla(f, "btnSil");

                Sec(f, "Pil");
                // The confirmation for this click is answered No, so all three rows stay.
                Tikla(f, "btnSil");
                Assert.Equal(3, Adlar(f).Length);

                // Pil is selected again and this time answered Yes; a success box follows.
                Sec(f, "Pil");
                Tikla(f, "btnSil");
                Assert.Equal(new[] { "Kalem", "Silgi" }, Adlar(f));
            }, s => s.Mesaj().Mesaj(DialogResult.No).Mesaj(DialogResult.Yes).Mesaj()));

            Assert.Equal(new[]
            {
                "Lütfen silmek istediğiniz ürünü seçin!",
                "'Pil' ürününü silmek istediğinizden emin misiniz?",
                "'Pil' ürününü silmek istediğinizden emin misiniz?",
                "✅ Ürün başarıyla silindi!"
            }, mesajlar);
        }

        [Fact]
        public void Duzenle_SecimYoksaUyarir_SeciliUrunuDoldururVeGunceller()
        {
            List<string> mesajlar = UI(() => ListeyleCalis(f =>
            {
                Izgara(f).ClearSelection();
                Tikla(f, "btnDuzenle");

                Sec(f, "Silgi");
                // The update form opens from this click; once it closes the grid shows the changed
                // row, so the list has been reloaded.
                Tikla(f, "btnDuzenle");
                DataGridViewRow guncel = Satir(f, "Beyaz Silgi");
                Assert.Equal("2", guncel.Cells["Stok"].Value.ToString());
                Assert.Equal("Elektronik", guncel.Cells["Kategori"].Value);
            }, s => s.Mesaj().Form<UrunGuncelleFormu>(g =>
            {
                ComboBox kategori = Al<ComboBox>(g, "cmbKategori");
                Assert.Equal("Silgi", Al<TextBox>(g, "txtUrunAdi").Text);
                // A NULL barcode is shown as an empty box.
                Assert.Equal("", Al<TextBox>(g, "txtBarkod").Text);
                // Parsed so a text like 2.50 still equals 2.5m.
                Assert.Equal(2.5m, decimal.Parse(Al<TextBox>(g, "txtFiyat").Text));
                Assert.Equal("0", Al<TextBox>(g, "txtStokMiktari").Text);
                Assert.Equal("Kırtasiye", kategori.SelectedItem.ToString());

                Al<TextBox>(g, "txtUrunAdi").Text = "Beyaz Silgi";
                Al<TextBox>(g, "txtStokMiktari").Text = "2";
                kategori.SelectedIndex = kategori.FindStringExact("Elektronik");
                Tikla(g, "btnGuncelle");
            }).Mesaj()));

            Assert.Equal(new[] { "Lütfen düzenlemek istediğiniz ürünü seçin!", "✅ Ürün başarıyla güncellendi!" }, mesajlar);
            // Saving the empty barcode back keeps NULL rather than an empty string.
            Assert.Equal(DBNull.Value, Tablo("SELECT Barkod FROM Urunler WHERE UrunAdi = 'Beyaz Silgi'").Rows[0][0]);
        }

        [Fact]
        public void Guncelle_GecersizAlanlarVeBaskaUrununBarkoduKaydedilmez()
        {
            List<string> mesajlar = UI(() => ListeyleCalis(f =>
            {
                Sec(f, "Kalem");
                Tikla(f, "btnDuzenle");
            }, s => s.Form<UrunGuncelleFormu>(g =>
            {
                // Each pair breaks one field, clicks update and restores the old text, so only one
                // check fails per try; 8690002 is Pil's barcode.
                foreach ((string alan, string deger) in new[]
                    { ("txtUrunAdi", " "), ("txtFiyat", "-1"), ("txtStokMiktari", "x"), ("txtBarkod", "8690002") })
                {
                    TextBox kutu = Al<TextBox>(g, alan);
                    string eski = kutu.Text;
                    kutu.Text = deger;
                    Tikla(g, "btnGuncelle");
                    kutu.Text = eski;
                }
                Al<ComboBox>(g, "cmbKategori").SelectedIndex = -1;
                Tikla(g, "btnGuncelle");
                // No update succeeded, so the step closes the form itself.
                g.Close();
            }).Mesaj().Mesaj().Mesaj().Mesaj().Mesaj()));

            Assert.Equal(new[]
            {
                "Ürün adı boş olamaz!", "Geçerli bir fiyat girin!", "Geçerli bir stok miktarı girin!",
                "Bu barkod zaten kayıtlı!", "Lütfen bir kategori seçin!"
            }, mesajlar);
            // Kalem still has its own barcode 8690001.
            Assert.Equal("8690001", Tablo("SELECT Barkod FROM Urunler WHERE UrunAdi = 'Kalem'").Rows[0][0]);
        }
    }
}
