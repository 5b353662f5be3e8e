namespace StokYonetimi.Forms
{
    partial class AnaSayfa
    {
        private System.Windows.Forms.Label lblBaslik;
        private System.Windows.Forms.Label lblAltBaslik;
        private System.Windows.Forms.Button btnUrunler;
        private System.Windows.Forms.Button btnEkle;
        private System.Windows.Forms.Button btnCikis;
        private System.Windows.Forms.Panel panelUst;
        private System.Windows.Forms.Panel panelMerkez;
        private System.Windows.Forms.Label lblDurum;
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblBaslik = new System.Windows.Forms.Label();
            this.lblAltBaslik = new System.Windows.Forms.Label();
            this.btnUrunler = new System.Windows.Forms.Button();
            this.btnEkle = new System.Windows.Forms.Button();
            this.btnCikis = new System.Windows.Forms.Button();
            this.panelUst = new System.Windows.Forms.Panel();
            this.panelMerkez = new System.Windows.Forms.Panel();
            this.lblDurum = new System.Windows.Forms.Label();
            this.panelUst.SuspendLayout();
            this.panelMerkez.SuspendLayout();
            this.SuspendLayout();

            // Üst panel
            this.panelUst.BackColor = Color.FromArgb(31, 40, 60);
            this.panelUst.Controls.Add(this.lblAltBaslik);
            this.panelUst.Controls.Add(this.lblBaslik);
            this.panelUst.Dock = DockStyle.Top;
            this.panelUst.Height = 110;

            // Başlık
            this.lblBaslik.AutoSize = true;
            this.lblBaslik.Font = new Font("Segoe UI", 22, FontStyle.Bold);
            this.lblBaslik.ForeColor = Color.White;
            this.lblBaslik.Text = "📦 STOK YÖNETİM SİSTEMİ";
            this.lblBaslik.Location = new Point(30, 22);

            // Alt başlık
            this.lblAltBaslik.AutoSize = true;
            this.lblAltBaslik.Font = new Font("Segoe UI", 10);
            this.lblAltBaslik.ForeColor = Color.FromArgb(150, 180, 220);
            this.lblAltBaslik.Text = "C# WinForms + SQL Server Eğitim Uygulaması";
            this.lblAltBaslik.Location = new Point(33, 68);

            // Merkez panel
            this.panelMerkez.BackColor = Color.FromArgb(240, 245, 255);
            this.panelMerkez.Controls.Add(this.btnCikis);
            this.panelMerkez.Controls.Add(this.btnEkle);
            this.panelMerkez.Controls.Add(this.btnUrunler);
            this.panelMerkez.Controls.Add(this.lblDurum);
            this.panelMerkez.Dock = DockStyle.Fill;

            // btnUrunler
            this.btnUrunler.BackColor = Color.FromArgb(52, 120, 210);
            this.btnUrunler.FlatStyle = FlatStyle.Flat;
            this.btnUrunler.FlatAppearance.BorderSize = 0;
            this.btnUrunler.Font = new Font("Segoe UI", 13, FontStyle.Bold);
            this.btnUrunler.ForeColor = Color.White;
            this.btnUrunler.Text = "📋  Ürün Listesi";
            this.btnUrunler.Size = new Size(260, 60);
            this.btnUrunler.Location = new Point(120, 60);
            this.btnUrunler.Cursor = Cursors.Hand;
            this.btnUrunler.Click += new EventHandler(this.btnUrunler_Click);

            // btnEkle
            this.btnEkle.BackColor = Color.FromArgb(40, 167, 100);
            this.btnEkle.FlatStyle = FlatStyle.Flat;
            this.btnEkle.FlatAppearance.BorderSize = 0;
            this.btnEkle.Font = new Font("Segoe UI", 13, FontStyle.Bold);
            this.btnEkle.ForeColor = Color.White;
            this.btnEkle.Text = "➕  Yeni Ürün Ekle";
            this.btnEkle.Size = new Size(260, 60);
            this.btnEkle.Location = new Point(120, 145);
            this.btnEkle.Cursor = Cursors.Hand;
            this.btnEkle.Click += new EventHandler(this.btnEkle_Click);

            // btnCikis
            this.btnCikis.BackColor = Color.FromArgb(200, 60, 60);
            this.btnCikis.FlatStyle = FlatStyle.Flat;
            this.btnCikis.FlatAppearance.BorderSize = 0;
            this.btnCikis.Font = new Font("Segoe UI", 13, FontStyle.Bold);
            this.btnCikis.ForeColor = Color.White;
            this.btnCikis.Text = "🚪  Çıkış";
            this.btnCikis.Size = new Size(260, 60);
            this.btnCikis.Location = new Point(120, 230);
            this.btnCikis.Cursor = Cursors.Hand;
            this.btnCikis.Click += new EventHandler(this.btnCikis_Click);

            // lblDurum
            this.lblDurum.AutoSize = false;
            this.lblDurum.TextAlign = ContentAlignment.MiddleCenter;
            this.lblDurum.Font = new Font("Segoe UI", 9);
            this.lblDurum.ForeColor = Color.FromArgb(80, 120, 80);
            this.lblDurum.Size = new Size(500, 30);
            this.lblDurum.Location = new Point(0, 320);
            this.lblDurum.Name = "lblDurum";

            // Form
            this.AutoScaleDimensions = new SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(240, 245, 255);
            this.ClientSize = new Size(500, 450);
            this.Controls.Add(this.panelMerkez);
            this.Controls.Add(this.panelUst);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "AnaSayfa";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Stok Yönetim Sistemi";
            this.Load += new EventHandler(this.AnaSayfa_Load);
            this.panelUst.ResumeLayout(false);
            this.panelUst.PerformLayout();
            this.panelMerkez.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
