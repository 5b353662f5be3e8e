/*
 * Main window: on load it tries to open a database connection and shows success or the error text
 * in a status label; its buttons open the product list or add-product forms modally, or exit.
 */
using Microsoft.Data.SqlClient;
using StokYonetimi.Helpers;

namespace StokYonetimi.Forms
{
    public partial class AnaSayfa : Form
    {
        public AnaSayfa()
        {
            InitializeComponent();
        }

        private void AnaSayfa_Load(object sender, EventArgs e)
        {
            try
            {
                using SqlConnection baglanti = DbHelper.GetConnection();
                baglanti.Open();
                lblDurum.Text = "✅ Veritabanı bağlantısı başarılı!";
                lblDurum.ForeColor = Color.FromArgb(30, 130, 70);
            }
            catch (Exception ex)
            {
                lblDurum.Text = "❌ Bağlantı hatası: " + ex.Message;
                lblDurum.ForeColor = Color.DarkRed;
            }
        }

        private void btnUrunler_Click(object sender, EventArgs e)
        {
            UrunListeFormu frm = new UrunListeFormu();
            // Blocks until the list form is closed.
            frm.ShowDialog();
        }

        private void btnEkle_Click(object sender, EventArgs e)
        {
            UrunEkleFormu frm = new UrunEkleFormu();
            frm.ShowDialog();
        }

        private void btnCikis_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }
    }
}
