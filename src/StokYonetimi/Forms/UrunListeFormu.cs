/*
 * Shows products with their category names in a read-only grid, searchable by part of the name or
 * barcode, and lets the user delete or edit the selected product. On load the grid is configured
 * and then filled. Every search, show-all, delete and return from the edit dialog calls
 * UrunleriYukle again, which queries the database and replaces the grid's DataSource with a new
 * DataTable. Delete, edit and row coloring look up cells by the query's column aliases ("ID",
 * "Ürün Adı", "Stok"), so those aliases and the lookups must change together.
 */
using StokYonetimi.Helpers;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Data.SqlClient;

namespace StokYonetimi.Forms
{
    public class UrunListeFormu : Form
    {
        private Panel panelBaslik;
        private Label lblBaslik;
        private Panel panelUst;
        private TextBox txtArama;
        private Button btnAra;
        private Button btnTumunuGoster;
        private Label lblToplamKayit;
        private DataGridView dgvUrunler;
        private Panel panelAlt;
        private Button btnSil;
        private Button btnDuzenle;
        private IContainer components = null;

        public UrunListeFormu()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Grid behaviour is set before the first load so the bound data appears with full-row,
        /// single, read-only selection.
        /// </summary>
        private void UrunListeFormu_Load(object sender, EventArgs e)
        {
            DataGridViewAyarla();
            UrunleriYukle();
        }

        private void DataGridViewAyarla()
        {
            dgvUrunler.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvUrunler.MultiSelect = false;
            dgvUrunler.ReadOnly = true;
            dgvUrunler.AllowUserToAddRows = false;
            dgvUrunler.AllowUserToDeleteRows = false;
            dgvUrunler.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
        }

        /// <summary>
        /// The inner JOIN leaves out products whose KategoriID has no matching category. Because
        /// the aliases become the DataTable's column names, they are also the grid's column names.
        /// With the default empty text the pattern is "%%", which matches every row whose name or
        /// barcode is not null.
        /// </summary>
        private void UrunleriYukle(string aramaMetni = "")
        {
            try
            {
                using (SqlConnection conn = DbHelper.GetConnection())
                {
                    conn.Open();
                    string sql = @"
                        SELECT
                            u.UrunID        AS [ID],
                            u.UrunAdi       AS [Ürün Adı],
                            u.Barkod        AS [Barkod],
                            k.KategoriAdi   AS [Kategori],
                            u.Fiyat         AS [Fiyat (₺)],
                            u.StokMiktari   AS [Stok],
                            u.EklenmeTarihi AS [Eklenme Tarihi]
                        FROM Urunler u
                        JOIN Kategoriler k ON u.KategoriID = k.KategoriID
                        WHERE u.UrunAdi LIKE @Arama OR u.Barkod LIKE @Arama
                        ORDER BY u.UrunAdi";

                    using (SqlCommand cmd = new SqlCommand(sql, conn))
                    {
                        // The text is sent as a parameter, not spliced into the SQL, but any % or
                        // _ the user types still acts as a LIKE wildcard; for example "kal"
                        // becomes "%kal%".
                        cmd.Parameters.AddWithValue("@Arama", "%" + aramaMetni + "%");

                        SqlDataAdapter adapter = new SqlDataAdapter(cmd);
                        DataTable dt = new DataTable();
                        adapter.Fill(dt);

                        dgvUrunler.DataSource = dt;
                        // The count is of the filtered rows, not of all products.
                        lblToplamKayit.Text = $"Toplam: {dt.Rows.Count} kayıt";
                    }
                }
            }
            catch (Exception ex)
            {
                // On failure the grid and count keep whatever the previous load showed.
                MessageBox.Show("Veri yükleme hatası: " + ex.Message, "Hata",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnAra_Click(object sender, EventArgs e)
        {
            // Trimming keeps leading or trailing spaces out of the LIKE pattern.
            UrunleriYukle(txtArama.Text.Trim());
        }

        private void btnTumunuGoster_Click(object sender, EventArgs e)
        {
            // The box is cleared first so it matches the unfiltered list that follows.
            txtArama.Clear();
            UrunleriYukle("");
        }

        private void txtArama_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                UrunleriYukle(txtArama.Text.Trim());
        }

        private void dgvUrunler_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Header cells arrive with RowIndex -1 and have no data row.
            if (e.RowIndex < 0) return;

            DataGridViewRow row = dgvUrunler.Rows[e.RowIndex];
            DataGridViewCell stokCell = row.Cells["Stok"];

            // A DBNull stock turns into an empty string, which fails to parse, so that row's
            // colors are left unchanged.
            if (stokCell.Value != null && int.TryParse(stokCell.Value.ToString(), out int stok))
            {
                // A stock of 0 gives red; 1 to 4, and any negative value, gives yellow; for
                // example 3 gives yellow. Any other value resets both colors to Empty, so the
                // grid's defaults and alternating row color apply again.
                if (stok == 0)
                {
                    row.DefaultCellStyle.BackColor = Color.FromArgb(255, 200, 200);
                    row.DefaultCellStyle.ForeColor = Color.DarkRed;
                }
                else if (stok < 5)
                {
                    row.DefaultCellStyle.BackColor = Color.FromArgb(255, 255, 180);
                    row.DefaultCellStyle.ForeColor = Color.FromArgb(100, 80, 0);
                }
                else
                {
                    row.DefaultCellStyle.BackColor = Color.Empty;
                    row.DefaultCellStyle.ForeColor = Color.Empty;
                }
            }
        }

        private void btnSil_Click(object sender, EventArgs e)
        {
            if (dgvUrunler.SelectedRows.Count == 0)
            {
                MessageBox.Show("Lütfen silmek istediğiniz ürünü seçin!", "Uyarı",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            DataGridViewRow row = dgvUrunler.SelectedRows[0];
            // MultiSelect is off, so SelectedRows[0] is the only selected row.
            int urunId = Convert.ToInt32(row.Cells["ID"].Value);
            string urunAdi = row.Cells["Ürün Adı"].Value?.ToString() ?? "";

            DialogResult cevap = MessageBox.Show(
                $"'{urunAdi}' ürününü silmek istediğinizden emin misiniz?",
                "Silme Onayı",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question);

            // Closing the dialog or choosing No cancels the delete.
            if (cevap != DialogResult.Yes) return;

            try
            {
                using (SqlConnection conn = DbHelper.GetConnection())
                {
                    conn.Open();
                    string sql = "DELETE FROM Urunler WHERE UrunID = @UrunID";
                    using (SqlCommand cmd = new SqlCommand(sql, conn))
                    {
                        cmd.Parameters.AddWithValue("@UrunID", urunId);
                        cmd.ExecuteNonQuery();
                    }
                }

                MessageBox.Show("✅ Ürün başarıyla silindi!", "Başarılı",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                // This reloads with no filter even if the search box still holds text.
                UrunleriYukle();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Silme hatası: " + ex.Message, "Hata",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnDuzenle_Click(object sender, EventArgs e)
        {
            if (dgvUrunler.SelectedRows.Count == 0)
            {
                MessageBox.Show("Lütfen düzenlemek istediğiniz ürünü seçin!", "Uyarı",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            int urunId = Convert.ToInt32(dgvUrunler.SelectedRows[0].Cells["ID"].Value);
            UrunGuncelleFormu form = new UrunGuncelleFormu(urunId);
            // ShowDialog blocks until the edit form closes, and the list is then reloaded whatever
            // the dialog's result.
            form.ShowDialog();
            UrunleriYukle();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// The grid is added to Controls before the docked panels, so it is laid out last and fills
        /// the space left by the two top panels and the bottom panel.
        /// </summary>
        private void InitializeComponent()
        {
            panelBaslik = new Panel();
            lblBaslik = new Label();
            panelUst = new Panel();
            txtArama = new TextBox();
            btnAra = new Button();
            btnTumunuGoster = new Button();
            lblToplamKayit = new Label();
            dgvUrunler = new DataGridView();
            panelAlt = new Panel();
            btnSil = new Button();
            btnDuzenle = new Button();
            panelBaslik.SuspendLayout();
            panelUst.SuspendLayout();
            ((ISupportInitialize)dgvUrunler).BeginInit();
            panelAlt.SuspendLayout();
            SuspendLayout();

            // panelBaslik
            panelBaslik.BackColor = Color.FromArgb(52, 120, 210);
            panelBaslik.Controls.Add(lblBaslik);
            panelBaslik.Dock = DockStyle.Top;
            panelBaslik.Height = 65;

            // lblBaslik
            lblBaslik.AutoSize = true;
            lblBaslik.Font = new Font("Segoe UI", 16f, FontStyle.Bold);
            lblBaslik.ForeColor = Color.White;
            lblBaslik.Text = "📋 Ürün Listesi";
            lblBaslik.Location = new Point(20, 18);

            // panelUst
            panelUst.BackColor = Color.FromArgb(240, 245, 255);
            panelUst.Controls.Add(lblToplamKayit);
            panelUst.Controls.Add(btnTumunuGoster);
            panelUst.Controls.Add(btnAra);
            panelUst.Controls.Add(txtArama);
            panelUst.Dock = DockStyle.Top;
            panelUst.Height = 55;
            panelUst.Padding = new Padding(10, 10, 10, 5);

            // txtArama
            txtArama.Font = new Font("Segoe UI", 10f);
            txtArama.Location = new Point(15, 14);
            txtArama.PlaceholderText = "🔍 Ürün adı veya barkod ara...";
            txtArama.Size = new Size(280, 27);
            txtArama.BorderStyle = BorderStyle.FixedSingle;
            txtArama.KeyDown += new KeyEventHandler(txtArama_KeyDown);

            // btnAra
            btnAra.BackColor = Color.FromArgb(52, 120, 210);
            btnAra.FlatStyle = FlatStyle.Flat;
            btnAra.FlatAppearance.BorderSize = 0;
            btnAra.Font = new Font("Segoe UI", 9f, FontStyle.Bold);
            btnAra.ForeColor = Color.White;
            btnAra.Text = "🔍 Ara";
            btnAra.Size = new Size(80, 27);
            btnAra.Location = new Point(305, 14);
            btnAra.Cursor = Cursors.Hand;
            btnAra.Click += new EventHandler(btnAra_Click);

            // btnTumunuGoster
            btnTumunuGoster.BackColor = Color.FromArgb(100, 130, 180);
            btnTumunuGoster.FlatStyle = FlatStyle.Flat;
            btnTumunuGoster.FlatAppearance.BorderSize = 0;
            btnTumunuGoster.Font = new Font("Segoe UI", 9f, FontStyle.Bold);
            btnTumunuGoster.ForeColor = Color.White;
            btnTumunuGoster.Text = "📋 Tümü";
            btnTumunuGoster.Size = new Size(80, 27);
            btnTumunuGoster.Location = new Point(393, 14);
            btnTumunuGoster.Cursor = Cursors.Hand;
            btnTumunuGoster.Click += new EventHandler(btnTumunuGoster_Click);

            // lblToplamKayit
            lblToplamKayit.AutoSize = true;
            lblToplamKayit.Font = new Font("Segoe UI", 9f, FontStyle.Italic);
            lblToplamKayit.ForeColor = Color.FromArgb(80, 100, 140);
            lblToplamKayit.Text = "Toplam: 0 kayıt";
            lblToplamKayit.Location = new Point(490, 18);
            lblToplamKayit.Name = "lblToplamKayit";

            // dgvUrunler
            dgvUrunler.Dock = DockStyle.Fill;
            dgvUrunler.BackgroundColor = Color.White;
            dgvUrunler.BorderStyle = BorderStyle.None;
            dgvUrunler.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvUrunler.Name = "dgvUrunler";
            dgvUrunler.RowHeadersVisible = false;
            dgvUrunler.CellFormatting += new DataGridViewCellFormattingEventHandler(dgvUrunler_CellFormatting);
            dgvUrunler.ColumnHeadersDefaultCellStyle.BackColor = Color.FromArgb(52, 120, 210);
            dgvUrunler.ColumnHeadersDefaultCellStyle.ForeColor = Color.White;
            dgvUrunler.ColumnHeadersDefaultCellStyle.Font = new Font("Segoe UI", 9.5f, FontStyle.Bold);
            dgvUrunler.EnableHeadersVisualStyles = false;
            dgvUrunler.RowTemplate.Height = 28;
            dgvUrunler.AlternatingRowsDefaultCellStyle.BackColor = Color.FromArgb(245, 248, 255);

            // panelAlt
            panelAlt.BackColor = Color.FromArgb(240, 245, 255);
            panelAlt.Controls.Add(btnDuzenle);
            panelAlt.Controls.Add(btnSil);
            panelAlt.Dock = DockStyle.Bottom;
            panelAlt.Height = 58;

            // btnSil
            btnSil.BackColor = Color.FromArgb(200, 60, 60);
            btnSil.FlatStyle = FlatStyle.Flat;
            btnSil.FlatAppearance.BorderSize = 0;
            btnSil.Font = new Font("Segoe UI", 10f, FontStyle.Bold);
            btnSil.ForeColor = Color.White;
            btnSil.Text = "🗑\uFE0F  Seçileni Sil";
            btnSil.Size = new Size(150, 38);
            btnSil.Location = new Point(15, 10);
            btnSil.Cursor = Cursors.Hand;
            btnSil.Click += new EventHandler(btnSil_Click);

            // btnDuzenle
            btnDuzenle.BackColor = Color.FromArgb(210, 140, 30);
            btnDuzenle.FlatStyle = FlatStyle.Flat;
            btnDuzenle.FlatAppearance.BorderSize = 0;
            btnDuzenle.Font = new Font("Segoe UI", 10f, FontStyle.Bold);
            btnDuzenle.ForeColor = Color.White;
            btnDuzenle.Text = "✏\uFE0F  Düzenle";
            btnDuzenle.Size = new Size(150, 38);
            btnDuzenle.Location = new Point(180, 10);
            btnDuzenle.Cursor = Cursors.Hand;
            btnDuzenle.Click += new EventHandler(btnDuzenle_Click);

            // UrunListeFormu
            AutoScaleDimensions = new SizeF(7f, 15f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(800, 520);
            Controls.Add(dgvUrunler);
            Controls.Add(panelAlt);
            Controls.Add(panelUst);
            Controls.Add(panelBaslik);
            MinimumSize = new Size(700, 450);
            Name = "UrunListeFormu";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Ürün Listesi";
            Load += new EventHandler(UrunListeFormu_Load);
            panelBaslik.ResumeLayout(false);
            panelBaslik.PerformLayout();
            panelUst.ResumeLayout(false);
            panelUst.PerformLayout();
            ((ISupportInitialize)dgvUrunler).EndInit();
            panelAlt.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
