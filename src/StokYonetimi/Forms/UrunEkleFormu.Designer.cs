using System.Drawing;
using System.Windows.Forms;

namespace StokYonetimi.Forms
{
    partial class UrunEkleFormu
    {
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
        private Button btnKaydet;
        private Button btnTemizle;
        private Button btnIptal;
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            panelBaslik = new Panel();
            lblBaslik = new Label();
            panelForm = new Panel();
            lblUrunAdi = new Label();
            txtUrunAdi = new TextBox();
            lblBarkod = new Label();
            txtBarkod = new TextBox();
            lblFiyat = new Label();
            txtFiyat = new TextBox();
            lblStok = new Label();
            txtStokMiktari = new TextBox();
            lblKategori = new Label();
            cmbKategori = new ComboBox();
            panelButonlar = new Panel();
            btnKaydet = new Button();
            btnTemizle = new Button();
            btnIptal = new Button();
            panelBaslik.SuspendLayout();
            panelForm.SuspendLayout();
            panelButonlar.SuspendLayout();
            SuspendLayout();

            // panelBaslik
            panelBaslik.BackColor = Color.FromArgb(40, 167, 100);
            panelBaslik.Controls.Add(lblBaslik);
            panelBaslik.Dock = DockStyle.Top;
            panelBaslik.Height = 70;

            // lblBaslik
            lblBaslik.AutoSize = true;
            lblBaslik.Font = new Font("Segoe UI", 16f, FontStyle.Bold);
            lblBaslik.ForeColor = Color.White;
            lblBaslik.Text = "➕ Yeni Ürün Ekle";
            lblBaslik.Location = new Point(20, 20);

            // panelForm
            panelForm.BackColor = Color.White;
            panelForm.Controls.Add(cmbKategori);
            panelForm.Controls.Add(lblKategori);
            panelForm.Controls.Add(txtStokMiktari);
            panelForm.Controls.Add(lblStok);
            panelForm.Controls.Add(txtFiyat);
            panelForm.Controls.Add(lblFiyat);
            panelForm.Controls.Add(txtBarkod);
            panelForm.Controls.Add(lblBarkod);
            panelForm.Controls.Add(txtUrunAdi);
            panelForm.Controls.Add(lblUrunAdi);
            panelForm.Dock = DockStyle.Fill;
            panelForm.Padding = new Padding(30, 20, 30, 10);

            Font etiketFontu = new Font("Segoe UI", 10f, FontStyle.Bold);
            Font kutuFontu = new Font("Segoe UI", 11f);
            Color etiketRengi = Color.FromArgb(60, 80, 120);

            // lblUrunAdi
            lblUrunAdi.AutoSize = true;
            lblUrunAdi.Font = etiketFontu;
            lblUrunAdi.ForeColor = etiketRengi;
            lblUrunAdi.Text = "Ürün Adı *";
            lblUrunAdi.Location = new Point(30, 25);

            // txtUrunAdi
            txtUrunAdi.Font = kutuFontu;
            txtUrunAdi.Location = new Point(30, 50);
            txtUrunAdi.Size = new Size(360, 30);
            txtUrunAdi.BorderStyle = BorderStyle.FixedSingle;

            // lblBarkod
            lblBarkod.AutoSize = true;
            lblBarkod.Font = etiketFontu;
            lblBarkod.ForeColor = etiketRengi;
            lblBarkod.Text = "Barkod (opsiyonel)";
            lblBarkod.Location = new Point(30, 95);

            // txtBarkod
            txtBarkod.Font = kutuFontu;
            txtBarkod.Location = new Point(30, 120);
            txtBarkod.Size = new Size(360, 30);
            txtBarkod.BorderStyle = BorderStyle.FixedSingle;

            // lblFiyat
            lblFiyat.AutoSize = true;
            lblFiyat.Font = etiketFontu;
            lblFiyat.ForeColor = etiketRengi;
            lblFiyat.Text = "Fiyat (₺) *";
            lblFiyat.Location = new Point(30, 165);

            // txtFiyat
            txtFiyat.Font = kutuFontu;
            txtFiyat.Location = new Point(30, 190);
            txtFiyat.Size = new Size(170, 30);
            txtFiyat.BorderStyle = BorderStyle.FixedSingle;

            // lblStok
            lblStok.AutoSize = true;
            lblStok.Font = etiketFontu;
            lblStok.ForeColor = etiketRengi;
            lblStok.Text = "Stok Miktarı *";
            lblStok.Location = new Point(220, 165);

            // txtStokMiktari
            txtStokMiktari.Font = kutuFontu;
            txtStokMiktari.Location = new Point(220, 190);
            txtStokMiktari.Size = new Size(170, 30);
            txtStokMiktari.BorderStyle = BorderStyle.FixedSingle;

            // lblKategori
            lblKategori.AutoSize = true;
            lblKategori.Font = etiketFontu;
            lblKategori.ForeColor = etiketRengi;
            lblKategori.Text = "Kategori *";
            lblKategori.Location = new Point(30, 235);

            // cmbKategori
            cmbKategori.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbKategori.Font = kutuFontu;
            cmbKategori.Location = new Point(30, 260);
            cmbKategori.Size = new Size(360, 30);
            cmbKategori.FlatStyle = FlatStyle.Flat;

            // panelButonlar
            panelButonlar.BackColor = Color.FromArgb(245, 248, 255);
            panelButonlar.Controls.Add(btnIptal);
            panelButonlar.Controls.Add(btnTemizle);
            panelButonlar.Controls.Add(btnKaydet);
            panelButonlar.Dock = DockStyle.Bottom;
            panelButonlar.Height = 65;

            // btnKaydet
            btnKaydet.BackColor = Color.FromArgb(40, 167, 100);
            btnKaydet.FlatStyle = FlatStyle.Flat;
            btnKaydet.FlatAppearance.BorderSize = 0;
            btnKaydet.Font = new Font("Segoe UI", 10f, FontStyle.Bold);
            btnKaydet.ForeColor = Color.White;
            btnKaydet.Text = "💾 Kaydet";
            btnKaydet.Size = new Size(120, 40);
            btnKaydet.Location = new Point(20, 12);
            btnKaydet.Cursor = Cursors.Hand;
            btnKaydet.Click += new System.EventHandler(btnKaydet_Click);

            // btnTemizle
            btnTemizle.BackColor = Color.FromArgb(100, 130, 180);
            btnTemizle.FlatStyle = FlatStyle.Flat;
            btnTemizle.FlatAppearance.BorderSize = 0;
            btnTemizle.Font = new Font("Segoe UI", 10f, FontStyle.Bold);
            btnTemizle.ForeColor = Color.White;
            btnTemizle.Text = "🗑\uFE0F Temizle";
            btnTemizle.Size = new Size(120, 40);
            btnTemizle.Location = new Point(155, 12);
            btnTemizle.Cursor = Cursors.Hand;
            btnTemizle.Click += new System.EventHandler(btnTemizle_Click);

            // btnIptal
            btnIptal.BackColor = Color.FromArgb(200, 60, 60);
            btnIptal.FlatStyle = FlatStyle.Flat;
            btnIptal.FlatAppearance.BorderSize = 0;
            btnIptal.Font = new Font("Segoe UI", 10f, FontStyle.Bold);
            btnIptal.ForeColor = Color.White;
            btnIptal.Text = "✖\uFE0F İptal";
            btnIptal.Size = new Size(120, 40);
            btnIptal.Location = new Point(290, 12);
            btnIptal.Cursor = Cursors.Hand;
            btnIptal.Click += new System.EventHandler(btnIptal_Click);

            // UrunEkleFormu
            AutoScaleDimensions = new SizeF(7f, 15f);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            ClientSize = new Size(440, 470);
            Controls.Add(panelForm);
            Controls.Add(panelButonlar);
            Controls.Add(panelBaslik);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "UrunEkleFormu";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Ürün Ekle";
            Load += new System.EventHandler(UrunEkleFormu_Load);

            panelBaslik.ResumeLayout(false);
            panelBaslik.PerformLayout();
            panelForm.ResumeLayout(false);
            panelForm.PerformLayout();
            panelButonlar.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
