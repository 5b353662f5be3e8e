/*
 * Windows Forms dialog for adding a product row to the Urunler table. On load it fills the
 * category combo box with KategoriItem objects read from Kategoriler, sorted by name. Saving
 * checks the text boxes in order and stops at the first invalid one; only then does it insert the
 * product and take the category ID from the selected item. SQL error 2627 gets its own
 * duplicate-barcode message, and the inputs are cleared only after a successful insert.
 */
using System;
using System.Windows.Forms;
using Microsoft.Data.SqlClient;
using StokYonetimi.Helpers;

namespace StokYonetimi.Forms
{
    public partial class UrunEkleFormu : Form
    {
        public UrunEkleFormu()
        {
            InitializeComponent();
        }

        // ✅ Form açılırken kategorileri ComboBox'a yükle
        private void UrunEkleFormu_Load(object sender, EventArgs e)
        {
            // KategorileriYukle catches its own errors, so a failed load leaves the combo empty
            // and the save handler's null-selection check then blocks every insert.
            KategorileriYukle();
        }

        // ComboBox'a kategorileri doldur
        private void KategorileriYukle()
        {
            try
            {
                using (SqlConnection conn = DbHelper.GetConnection())
                {
                    conn.Open();
                    string sorgu = "SELECT KategoriID, KategoriAdi FROM Kategoriler ORDER BY KategoriAdi";
                    using (SqlCommand cmd = new SqlCommand(sorgu, conn))
                    {
                        using (SqlDataReader okuyucu = cmd.ExecuteReader())
                        {
                            // Clearing first means a repeated load replaces the list instead of
                            // appending duplicate categories.
                            cmbKategori.Items.Clear();
                            while (okuyucu.Read())
                            {
                                // Whole KategoriItem objects are stored so the save handler can
                                // cast SelectedItem back and read its ID.
                                cmbKategori.Items.Add(new KategoriItem
                                {
                                    ID  = okuyucu.GetInt32(0),
                                    Ad  = okuyucu.GetString(1)
                                });
                            }
                        }
                    }
                }

                // "Ad" must match the KategoriItem property name, or the list falls back to
                // ToString, which also returns Ad.
                cmbKategori.DisplayMember = "Ad";
                cmbKategori.ValueMember  = "ID";
            }
            catch (Exception ex)
            {
                // The error is only shown and the form stays open with whatever items were added
                // before the failure.
                MessageBox.Show(
                    "Kategori yükleme hatası: " + ex.Message,
                    "Hata",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
        }

        // ✅ Kaydet butonu
        private void btnKaydet_Click(object sender, EventArgs e)
        {
            // Boş alan kontrolü
            if (string.IsNullOrWhiteSpace(txtUrunAdi.Text))
            {
                // Each guard returns before any database work, so at most one warning appears per
                // click.
                MessageBox.Show("Ürün adı boş olamaz!", "Uyarı",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtUrunAdi.Focus();
                return;
            }

            // Fiyat sayı mı kontrol
            if (!decimal.TryParse(txtFiyat.Text, out decimal fiyat) || fiyat < 0)
            {
                // TryParse follows the current culture, so "12,50" parses as 12.50 where the comma
                // is the decimal separator. Zero is accepted and negatives are rejected.
                MessageBox.Show("Geçerli bir fiyat girin!", "Uyarı",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtFiyat.Focus();
                return;
            }

            // Stok sayı mı kontrol
            if (!int.TryParse(txtStokMiktari.Text, out int stok) || stok < 0)
            {
                // Only whole non-negative numbers pass, so "3.5" and "-1" both land here.
                MessageBox.Show("Geçerli bir stok miktarı girin!", "Uyarı",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtStokMiktari.Focus();
                return;
            }

            // Kategori seçili mi
            if (cmbKategori.SelectedItem == null)
            {
                // Focus is not moved here. This is also the path when the category load failed.
                MessageBox.Show("Lütfen bir kategori seçin!", "Uyarı",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            try
            {
                // ✅ Seçilen kategorinin ID'sini al
                KategoriItem seciliKategori = (KategoriItem)cmbKategori.SelectedItem;
                // The cast relies on every combo item being a KategoriItem, as KategorileriYukle
                // adds them.
                int kategoriID = seciliKategori.ID;

                // ✅ Bağlantı aç
                using (SqlConnection conn = DbHelper.GetConnection())
                {
                    conn.Open();

                    // All values go in as parameters, so user text is never spliced into the SQL.
                    string sorgu = @"INSERT INTO Urunler
                                   (UrunAdi, Barkod, Fiyat, StokMiktari, KategoriID)
                                   VALUES
                                   (@UrunAdi, @Barkod, @Fiyat, @StokMiktari, @KategoriID)";

                    using (SqlCommand cmd = new SqlCommand(sorgu, conn))
                    {
                        cmd.Parameters.AddWithValue("@UrunAdi",      txtUrunAdi.Text.Trim());
                        // A blank barcode is sent as NULL instead of an empty string. The object
                        // cast lets both branches of the conditional share one type.
                        cmd.Parameters.AddWithValue("@Barkod",
                            string.IsNullOrWhiteSpace(txtBarkod.Text)
                                ? (object)DBNull.Value
                                : txtBarkod.Text.Trim());
                        // AddWithValue infers the SQL type from the CLR value: decimal for price,
                        // int for stock and category.
                        cmd.Parameters.AddWithValue("@Fiyat",        fiyat);
                        cmd.Parameters.AddWithValue("@StokMiktari",  stok);
                        cmd.Parameters.AddWithValue("@KategoriID",   kategoriID);

                        cmd.ExecuteNonQuery();
                    }
                }

                // ✅ Başarı mesajı
                MessageBox.Show("✅ Ürün başarıyla eklendi!", "Başarılı",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);

                // Clearing only after the insert succeeds means a failed save keeps the input for
                // correction.
                FormTemizle();
            }
            catch (SqlException ex) when (ex.Number == 2627)
            {
                // 2627 = UNIQUE constraint hatası (barkod zaten var)
                MessageBox.Show("Bu barkod zaten kayıtlı! Farklı bir barkod girin.",
                    "Hata", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                // Any other failure lands here, including SQL errors whose number is not 2627,
                // since the filtered clause above only catches that number.
                MessageBox.Show("Kayıt hatası: " + ex.Message, "Hata",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        // ✅ Temizle butonu
        private void btnTemizle_Click(object sender, EventArgs e)
        {
            FormTemizle();
        }

        private void FormTemizle()
        {
            txtUrunAdi.Clear();
            txtBarkod.Clear();
            txtFiyat.Clear();
            txtStokMiktari.Clear();
            // Setting the index to -1 deselects the category, so the next save must pick one
            // again.
            cmbKategori.SelectedIndex = -1;
            txtUrunAdi.Focus();
        }

        // ✅ İptal butonu
        private void btnIptal_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }

    // Basit kategori sınıfı (ComboBox için)
    internal class KategoriItem
    {
        public int ID { get; set; }
        public string Ad { get; set; } = "";
        /// <summary>
        /// ToString returning Ad makes the combo box show category names.
        /// </summary>
        public override string ToString() => Ad;
    }
}
