/*
 * A modal WinForms dialog that edits one existing row of the Urunler table, chosen by the id
 * passed to the constructor. When the form loads, it first fills the category drop-down from
 * Kategoriler and then reads the row, copies its columns into the text boxes and selects the
 * matching category. The save button checks the inputs, writes all five columns back with a single
 * parameterized UPDATE, and closes the dialog only if that succeeds. Each database step opens and
 * disposes its own connection from DbHelper.GetConnection.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Data.SqlClient;
using StokYonetimi.Helpers;

namespace StokYonetimi.Forms
{
    public class UrunGuncelleFormu : Form
    {
        /// <summary>
        /// Set once in the constructor and used as the WHERE key in both the SELECT and the UPDATE,
        /// so the dialog can only ever touch that one row.
        /// </summary>
        private readonly int _urunId;

        private Panel panelBaslik;
        private Label lblBaslik;

        private Panel panelForm;

        private Label lblUrunAdi;
        private TextBox txtUrunAdi;

        private Label lblBarkod;
        private TextBox txtBarkod;

        private Label lblFiyat;
        private TextBox txtFiyat;

        private Label lblStok;
        private TextBox txtStokMiktari;

        private Label lblKategori;
        private ComboBox cmbKategori;

        private Panel panelButonlar;
        private Button btnGuncelle;
        private Button btnIptal;

        private System.ComponentModel.IContainer components = null;

        public UrunGuncelleFormu(int urunId)
        {
            // Only the field is set here; no data is read until the Load event that
            // InitializeComponent subscribes fires, and by then _urunId is already set.
            InitializeComponent();
            _urunId = urunId;
        }

        private void UrunGuncelleFormu_Load(object sender, EventArgs e)
        {
            // Categories must be loaded first, because UrunBilgileriniGetir selects the row's
            // category by searching the combo box items; in the reverse order it would find
            // nothing to select.
            KategorileriYukle();
            UrunBilgileriniGetir();
        }

        private void KategorileriYukle()
        {
            try
            {
                using (SqlConnection conn = DbHelper.GetConnection())
                {
                    conn.Open();

                    string query = "SELECT KategoriID, KategoriAdi FROM Kategoriler ORDER BY KategoriAdi";

                    using (SqlCommand command = new SqlCommand(query, conn))
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        // Clearing first means a repeated call replaces the list instead of
                        // appending duplicate entries.
                        cmbKategori.Items.Clear();
                        while (reader.Read())
                        {
                            cmbKategori.Items.Add(new KategoriItem
                            {
                                ID = reader.GetInt32(0),
                                Ad = reader.GetString(1)
                            });
                        }
                    }
                }

                cmbKategori.DisplayMember = "Ad";
                cmbKategori.ValueMember   = "ID";
            }
            catch (Exception ex)
            {
                // On failure the list stays empty, so the row's category cannot be matched and
                // saving is blocked until a category exists to choose.
                MessageBox.Show($"Kategori yükleme hatası: {ex.Message}", "Hata",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void UrunBilgileriniGetir()
        {
            try
            {
                using (SqlConnection conn = DbHelper.GetConnection())
                {
                    conn.Open();

                    string query = @"SELECT UrunAdi, Barkod, Fiyat, StokMiktari, KategoriID
                                   FROM Urunler WHERE UrunID = @UrunID";

                    using (SqlCommand comm = new SqlCommand(query, conn))
                    {
                        comm.Parameters.AddWithValue("@UrunID", _urunId);

                        using (SqlDataReader reader = comm.ExecuteReader())
                        {
                            // If no row has this id, the fields stay blank and no message is
                            // shown.
                            if (reader.Read())
                            {
                                txtUrunAdi.Text      = reader["UrunAdi"].ToString();
                                // Only Barkod is mapped from DBNull to an empty string explicitly;
                                // saving maps a blank box back to DBNull, so a missing barcode
                                // stays NULL across an edit.
                                txtBarkod.Text       = reader["Barkod"] == DBNull.Value ? "" : reader["Barkod"].ToString();
                                // Price is formatted with the current culture, and the same
                                // culture is used by decimal.TryParse on save, so an unedited
                                // value parses back.
                                txtFiyat.Text        = reader["Fiyat"].ToString();
                                txtStokMiktari.Text  = reader["StokMiktari"].ToString();

                                int kategoriId = Convert.ToInt32(reader["KategoriID"]);
                                // This is a linear search on ID; if no item matches, SelectedIndex
                                // stays at -1 and the null check in btnGuncelle_Click forces the
                                // user to choose one.
                                for (int i = 0; i < cmbKategori.Items.Count; i++)
                                {
                                    KategoriItem item = cmbKategori.Items[i] as KategoriItem;
                                    if (item != null && item.ID == kategoriId)
                                    {
                                        cmbKategori.SelectedIndex = i;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Veri getirme hatası: {ex.Message}", "Hata",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnGuncelle_Click(object sender, EventArgs e)
        {
            // The checks run in order, and the first failure shows a warning and returns before
            // any connection is opened.
            if (string.IsNullOrWhiteSpace(txtUrunAdi.Text))
            {
                MessageBox.Show("Ürün adı boş olamaz!", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Zero is allowed. For example, "-5" parses but fails the range check, and "abc" fails
            // the parse.
            if (!decimal.TryParse(txtFiyat.Text, out decimal fiyat) || fiyat < 0)
            {
                MessageBox.Show("Geçerli bir fiyat girin!", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // The stock quantity must be a whole number, so "2.5" is rejected along with negative
            // values.
            if (!int.TryParse(txtStokMiktari.Text, out int stokMiktari) || stokMiktari < 0)
            {
                MessageBox.Show("Geçerli bir stok miktarı girin!", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // This guarantees that the cast below is not null. Because the style is DropDownList,
            // only the loaded items can be selected.
            if (cmbKategori.SelectedItem == null)
            {
                MessageBox.Show("Lütfen bir kategori seçin!", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            try
            {
                KategoriItem selectedKategori = (KategoriItem)cmbKategori.SelectedItem;
                int kategoriId = selectedKategori.ID;

                using (SqlConnection conn = DbHelper.GetConnection())
                {
                    conn.Open();

                    string query = @"UPDATE Urunler SET
                                       UrunAdi     = @UrunAdi,
                                       Barkod      = @Barkod,
                                       Fiyat       = @Fiyat,
                                       StokMiktari = @StokMiktari,
                                       KategoriID  = @KategoriID
                                   WHERE UrunID = @UrunID";

                    using (SqlCommand command = new SqlCommand(query, conn))
                    {
                        // The name is stored trimmed, so "  Kalem " is saved as "Kalem".
                        command.Parameters.AddWithValue("@UrunAdi",     txtUrunAdi.Text.Trim());
                        // The (object) cast gives both branches of the conditional a common type,
                        // so DBNull.Value can be passed.
                        command.Parameters.AddWithValue("@Barkod",      string.IsNullOrWhiteSpace(txtBarkod.Text)
                                                            ? DBNull.Value
                                                            : (object)txtBarkod.Text.Trim());
                        command.Parameters.AddWithValue("@Fiyat",       fiyat);
                        command.Parameters.AddWithValue("@StokMiktari", stokMiktari);
                        command.Parameters.AddWithValue("@KategoriID",  kategoriId);
                        command.Parameters.AddWithValue("@UrunID",      _urunId);

                        command.ExecuteNonQuery();
                    }
                }

                MessageBox.Show("✅ Ürün başarıyla güncellendi!", "Başarılı",
                                MessageBoxButtons.OK, MessageBoxIcon.Information);
                // The dialog closes only on success; after a failure it stays open with the user's
                // entries intact.
                Close();
            }
            catch (SqlException sqlEx) when (sqlEx.Number == 2627)
            {
                // SQL Server error 2627 is a unique-key violation. It gets its own barcode
                // message, while every other error falls through to the general handler below.
                MessageBox.Show("Bu barkod zaten kayıtlı!", "Hata",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Güncelleme hatası: {ex.Message}", "Hata",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Closes the dialog without writing anything.
        /// </summary>
        private void btnIptal_Click(object sender, EventArgs e) => Close();

        // ──────────────────────────────────────────────────────────────────
        // Dispose
        // ──────────────────────────────────────────────────────────────────
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only during explicit disposal, then lets the base
            // Form dispose its controls.
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds every control and wires both button Click handlers and the form's Load handler.
        /// The fill panel is added before the bottom and top panels, so it is docked last and takes
        /// only the space those two leave.
        /// </summary>
        private void InitializeComponent()
        {
            panelBaslik = new Panel();
            lblBaslik   = new Label();

            panelForm = new Panel();

            lblUrunAdi  = new Label();
            txtUrunAdi  = new TextBox();

            lblBarkod   = new Label();
            txtBarkod   = new TextBox();

            lblFiyat    = new Label();
            txtFiyat    = new TextBox();

            lblStok     = new Label();
            txtStokMiktari = new TextBox();

            lblKategori = new Label();
            cmbKategori = new ComboBox();

            panelButonlar = new Panel();
            btnGuncelle   = new Button();
            btnIptal      = new Button();

            panelBaslik.SuspendLayout();
            panelForm.SuspendLayout();
            panelButonlar.SuspendLayout();
            SuspendLayout();

            // ── panelBaslik ───────────────────────────────────────────────
            panelBaslik.BackColor = Color.FromArgb(210, 140, 30);
            panelBaslik.Controls.Add(lblBaslik);
            panelBaslik.Dock      = DockStyle.Top;
            panelBaslik.Height    = 70;

            lblBaslik.AutoSize  = true;
            lblBaslik.Font      = new Font("Segoe UI", 16, FontStyle.Bold);
            lblBaslik.ForeColor = Color.White;
            lblBaslik.Text      = "✏️ Ürün Güncelle";
            lblBaslik.Location  = new Point(20, 20);

            // ── panelForm ─────────────────────────────────────────────────
            panelForm.BackColor = Color.White;
            panelForm.Controls.AddRange(new Control[]
            {
                cmbKategori, lblKategori,
                txtStokMiktari, lblStok,
                txtFiyat,   lblFiyat,
                txtBarkod,  lblBarkod,
                txtUrunAdi, lblUrunAdi
            });
            panelForm.Dock = DockStyle.Fill;

            Font fontLabel = new Font("Segoe UI", 10, FontStyle.Bold);
            Font fontInput = new Font("Segoe UI", 11);
            Color labelColor = Color.FromArgb(60, 80, 120);

            lblUrunAdi.AutoSize  = true;
            lblUrunAdi.Font      = fontLabel;
            lblUrunAdi.ForeColor = labelColor;
            lblUrunAdi.Text      = "Ürün Adı *";
            lblUrunAdi.Location  = new Point(30, 25);

            txtUrunAdi.Font        = fontInput;
            txtUrunAdi.Location    = new Point(30, 50);
            txtUrunAdi.Size        = new Size(360, 30);
            txtUrunAdi.BorderStyle = BorderStyle.FixedSingle;

            lblBarkod.AutoSize  = true;
            lblBarkod.Font      = fontLabel;
            lblBarkod.ForeColor = labelColor;
            lblBarkod.Text      = "Barkod";
            lblBarkod.Location  = new Point(30, 95);

            txtBarkod.Font        = fontInput;
            txtBarkod.Location    = new Point(30, 120);
            txtBarkod.Size        = new Size(360, 30);
            txtBarkod.BorderStyle = BorderStyle.FixedSingle;

            lblFiyat.AutoSize  = true;
            lblFiyat.Font      = fontLabel;
            lblFiyat.ForeColor = labelColor;
            lblFiyat.Text      = "Fiyat (₺) *";
            lblFiyat.Location  = new Point(30, 165);

            txtFiyat.Font        = fontInput;
            txtFiyat.Location    = new Point(30, 190);
            txtFiyat.Size        = new Size(170, 30);
            txtFiyat.BorderStyle = BorderStyle.FixedSingle;

            lblStok.AutoSize  = true;
            lblStok.Font      = fontLabel;
            lblStok.ForeColor = labelColor;
            lblStok.Text      = "Stok Miktarı *";
            lblStok.Location  = new Point(220, 165);

            txtStokMiktari.Font        = fontInput;
            txtStokMiktari.Location    = new Point(220, 190);
            txtStokMiktari.Size        = new Size(170, 30);
            txtStokMiktari.BorderStyle = BorderStyle.FixedSingle;

            lblKategori.AutoSize  = true;
            lblKategori.Font      = fontLabel;
            lblKategori.ForeColor = labelColor;
            lblKategori.Text      = "Kategori *";
            lblKategori.Location  = new Point(30, 235);

            cmbKategori.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbKategori.Font          = fontInput;
            cmbKategori.Location      = new Point(30, 260);
            cmbKategori.Size          = new Size(360, 30);
            cmbKategori.FlatStyle     = FlatStyle.Flat;

            // ── panelButonlar ─────────────────────────────────────────────
            panelButonlar.BackColor = Color.FromArgb(245, 248, 255);
            panelButonlar.Controls.AddRange(new Control[] { btnIptal, btnGuncelle });
            panelButonlar.Dock   = DockStyle.Bottom;
            panelButonlar.Height = 65;

            btnGuncelle.BackColor = Color.FromArgb(210, 140, 30);
            btnGuncelle.FlatStyle = FlatStyle.Flat;
            btnGuncelle.FlatAppearance.BorderSize = 0;
            btnGuncelle.Font      = new Font("Segoe UI", 10, FontStyle.Bold);
            btnGuncelle.ForeColor = Color.White;
            btnGuncelle.Text      = "💾 Güncelle";
            btnGuncelle.Size      = new Size(150, 40);
            btnGuncelle.Location  = new Point(20, 12);
            btnGuncelle.Cursor    = Cursors.Hand;
            btnGuncelle.Click    += btnGuncelle_Click;

            btnIptal.BackColor = Color.FromArgb(200, 60, 60);
            btnIptal.FlatStyle = FlatStyle.Flat;
            btnIptal.FlatAppearance.BorderSize = 0;
            btnIptal.Font      = new Font("Segoe UI", 10, FontStyle.Bold);
            btnIptal.ForeColor = Color.White;
            btnIptal.Text      = "✖️ İptal";
            btnIptal.Size      = new Size(150, 40);
            btnIptal.Location  = new Point(185, 12);
            btnIptal.Cursor    = Cursors.Hand;
            btnIptal.Click    += btnIptal_Click;

            // ── Form ──────────────────────────────────────────────────────
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode       = AutoScaleMode.Font;
            BackColor           = Color.White;
            ClientSize          = new Size(440, 470);
            Controls.Add(panelForm);
            Controls.Add(panelButonlar);
            Controls.Add(panelBaslik);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox     = false;
            MinimizeBox     = false;
            Name            = "UrunGuncelleFormu";
            StartPosition   = FormStartPosition.CenterParent;
            Text            = "Ürün Güncelle";
            Load           += UrunGuncelleFormu_Load;

            panelBaslik.ResumeLayout(false);
            panelBaslik.PerformLayout();
            panelForm.ResumeLayout(false);
            panelForm.PerformLayout();
            panelButonlar.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
