using System.Drawing;
using System.Windows.Forms;

namespace Polygon
{
    public partial class AnaForm
    {
        private System.ComponentModel.IContainer components;
        private Label genislikEtiketi;
        internal NumericUpDown genislikKutusu;
        private Label yukseklikEtiketi;
        internal NumericUpDown yukseklikKutusu;
        private Label parcalarEtiketi;
        internal TextBox parcalarKutusu;
        private Label algoritmaEtiketi;
        internal ComboBox algoritmaKutusu;
        private Label populasyonEtiketi;
        internal NumericUpDown populasyonKutusu;
        private Label iterasyonEtiketi;
        internal NumericUpDown iterasyonKutusu;
        private Label yonEtiketi;
        internal NumericUpDown yonKutusu;
        private Label aciEtiketi;
        internal NumericUpDown aciKutusu;
        private Button yerlestirButonu;
        private Panel cizimPaneli;
        private TextBox sonucKutusu;
        private Label verimEtiketi;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.genislikEtiketi = new Label();
            this.genislikKutusu = new NumericUpDown();
            this.yukseklikEtiketi = new Label();
            this.yukseklikKutusu = new NumericUpDown();
            this.parcalarEtiketi = new Label();
            this.parcalarKutusu = new TextBox();
            this.algoritmaEtiketi = new Label();
            this.algoritmaKutusu = new ComboBox();
            this.populasyonEtiketi = new Label();
            this.populasyonKutusu = new NumericUpDown();
            this.iterasyonEtiketi = new Label();
            this.iterasyonKutusu = new NumericUpDown();
            this.yonEtiketi = new Label();
            this.yonKutusu = new NumericUpDown();
            this.aciEtiketi = new Label();
            this.aciKutusu = new NumericUpDown();
            this.yerlestirButonu = new Button();
            this.cizimPaneli = new Panel();
            this.sonucKutusu = new TextBox();
            this.verimEtiketi = new Label();
            ((System.ComponentModel.ISupportInitialize)this.genislikKutusu).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.yukseklikKutusu).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.populasyonKutusu).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.iterasyonKutusu).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.yonKutusu).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.aciKutusu).BeginInit();
            this.SuspendLayout();
            // 
            // genislikEtiketi
            // 
            this.genislikEtiketi.AutoSize = true;
            this.genislikEtiketi.Location = new Point(12, 15);
            this.genislikEtiketi.Name = "genislikEtiketi";
            this.genislikEtiketi.Text = "Levha genişliği";
            // 
            // genislikKutusu
            // 
            this.genislikKutusu.Location = new Point(130, 12);
            this.genislikKutusu.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.genislikKutusu.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.genislikKutusu.Name = "genislikKutusu";
            this.genislikKutusu.Size = new Size(80, 20);
            this.genislikKutusu.TabIndex = 0;
            this.genislikKutusu.Value = new decimal(new int[] { 100, 0, 0, 0 });
            // 
            // yukseklikEtiketi
            // 
            this.yukseklikEtiketi.AutoSize = true;
            this.yukseklikEtiketi.Location = new Point(12, 41);
            this.yukseklikEtiketi.Name = "yukseklikEtiketi";
            this.yukseklikEtiketi.Text = "Levha yüksekliği";
            // 
            // yukseklikKutusu
            // 
            this.yukseklikKutusu.Location = new Point(130, 38);
            this.yukseklikKutusu.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.yukseklikKutusu.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.yukseklikKutusu.Name = "yukseklikKutusu";
            this.yukseklikKutusu.Size = new Size(80, 20);
            this.yukseklikKutusu.TabIndex = 1;
            this.yukseklikKutusu.Value = new decimal(new int[] { 60, 0, 0, 0 });
            // 
            // parcalarEtiketi
            // 
            this.parcalarEtiketi.AutoSize = true;
            this.parcalarEtiketi.Location = new Point(12, 67);
            this.parcalarEtiketi.Name = "parcalarEtiketi";
            this.parcalarEtiketi.Text = "Parçalar (her satırda x,y x,y ...)";
            // 
            // parcalarKutusu
            // 
            this.parcalarKutusu.Location = new Point(12, 85);
            this.parcalarKutusu.Multiline = true;
            this.parcalarKutusu.Name = "parcalarKutusu";
            this.parcalarKutusu.ScrollBars = ScrollBars.Vertical;
            this.parcalarKutusu.Size = new Size(260, 120);
            this.parcalarKutusu.TabIndex = 2;
            this.parcalarKutusu.Lines = new string[] { "0,0 30,0 30,20 0,20", "0,0 20,0 20,20 0,20", "0,0 30,0 15,20" };
            // 
            // algoritmaEtiketi
            // 
            this.algoritmaEtiketi.AutoSize = true;
            this.algoritmaEtiketi.Location = new Point(12, 216);
            this.algoritmaEtiketi.Name = "algoritmaEtiketi";
            this.algoritmaEtiketi.Text = "Algoritma";
            // 
            // algoritmaKutusu
            // 
            this.algoritmaKutusu.DropDownStyle = ComboBoxStyle.DropDownList;
            this.algoritmaKutusu.Items.AddRange(new object[] { "PSO", "GWO", "SSA", "GOBCPA" });
            this.algoritmaKutusu.Location = new Point(130, 213);
            this.algoritmaKutusu.Name = "algoritmaKutusu";
            this.algoritmaKutusu.Size = new Size(80, 21);
            this.algoritmaKutusu.TabIndex = 3;
            this.algoritmaKutusu.SelectedIndex = 0;
            // 
            // populasyonEtiketi
            // 
            this.populasyonEtiketi.AutoSize = true;
            this.populasyonEtiketi.Location = new Point(12, 243);
            this.populasyonEtiketi.Name = "populasyonEtiketi";
            this.populasyonEtiketi.Text = "Popülasyon";
            // 
            // populasyonKutusu
            // 
            this.populasyonKutusu.Location = new Point(130, 240);
            this.populasyonKutusu.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.populasyonKutusu.Minimum = new decimal(new int[] { 2, 0, 0, 0 });
            this.populasyonKutusu.Name = "populasyonKutusu";
            this.populasyonKutusu.Size = new Size(80, 20);
            this.populasyonKutusu.TabIndex = 4;
            this.populasyonKutusu.Value = new decimal(new int[] { 30, 0, 0, 0 });
            // 
            // iterasyonEtiketi
            // 
            this.iterasyonEtiketi.AutoSize = true;
            this.iterasyonEtiketi.Location = new Point(12, 269);
            this.iterasyonEtiketi.Name = "iterasyonEtiketi";
            this.iterasyonEtiketi.Text = "İterasyon";
            // 
            // iterasyonKutusu
            // 
            this.iterasyonKutusu.Location = new Point(130, 266);
            this.iterasyonKutusu.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.iterasyonKutusu.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.iterasyonKutusu.Name = "iterasyonKutusu";
            this.iterasyonKutusu.Size = new Size(80, 20);
            this.iterasyonKutusu.TabIndex = 5;
            this.iterasyonKutusu.Value = new decimal(new int[] { 30, 0, 0, 0 });
            // 
            // yonEtiketi
            // 
            this.yonEtiketi.AutoSize = true;
            this.yonEtiketi.Location = new Point(12, 295);
            this.yonEtiketi.Name = "yonEtiketi";
            this.yonEtiketi.Text = "Yön (dir 0-3)";
            // 
            // yonKutusu
            // 
            this.yonKutusu.Location = new Point(130, 292);
            this.yonKutusu.Maximum = new decimal(new int[] { 3, 0, 0, 0 });
            this.yonKutusu.Name = "yonKutusu";
            this.yonKutusu.Size = new Size(80, 20);
            this.yonKutusu.TabIndex = 6;
            // 
            // aciEtiketi
            // 
            this.aciEtiketi.AutoSize = true;
            this.aciEtiketi.Location = new Point(12, 321);
            this.aciEtiketi.Name = "aciEtiketi";
            this.aciEtiketi.Text = "Dönme adımı (derece)";
            // 
            // aciKutusu
            // 
            this.aciKutusu.Location = new Point(130, 318);
            this.aciKutusu.Maximum = new decimal(new int[] { 360, 0, 0, 0 });
            this.aciKutusu.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.aciKutusu.Name = "aciKutusu";
            this.aciKutusu.Size = new Size(80, 20);
            this.aciKutusu.TabIndex = 7;
            this.aciKutusu.Value = new decimal(new int[] { 90, 0, 0, 0 });
            // 
            // yerlestirButonu
            // 
            this.yerlestirButonu.Location = new Point(12, 350);
            this.yerlestirButonu.Name = "yerlestirButonu";
            this.yerlestirButonu.Size = new Size(100, 25);
            this.yerlestirButonu.TabIndex = 8;
            this.yerlestirButonu.Text = "Yerleştir";
            this.yerlestirButonu.UseVisualStyleBackColor = true;
            this.yerlestirButonu.Click += new System.EventHandler(this.yerlestirButonu_Click);
            // 
            // verimEtiketi
            // 
            this.verimEtiketi.AutoSize = true;
            this.verimEtiketi.Location = new Point(130, 356);
            this.verimEtiketi.Name = "verimEtiketi";
            this.verimEtiketi.Text = "Verim:";
            // 
            // sonucKutusu
            // 
            this.sonucKutusu.Location = new Point(12, 385);
            this.sonucKutusu.Multiline = true;
            this.sonucKutusu.Name = "sonucKutusu";
            this.sonucKutusu.ReadOnly = true;
            this.sonucKutusu.ScrollBars = ScrollBars.Vertical;
            this.sonucKutusu.Size = new Size(260, 165);
            this.sonucKutusu.TabIndex = 9;
            // 
            // cizimPaneli
            // 
            this.cizimPaneli.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.cizimPaneli.BackColor = Color.White;
            this.cizimPaneli.BorderStyle = BorderStyle.FixedSingle;
            this.cizimPaneli.Location = new Point(285, 12);
            this.cizimPaneli.Name = "cizimPaneli";
            this.cizimPaneli.Size = new Size(500, 538);
            this.cizimPaneli.TabIndex = 10;
            this.cizimPaneli.Paint += new PaintEventHandler(this.cizimPaneli_Paint);
            // 
            // AnaForm
            // 
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(797, 562);
            this.Controls.Add(this.genislikEtiketi);
            this.Controls.Add(this.genislikKutusu);
            this.Controls.Add(this.yukseklikEtiketi);
            this.Controls.Add(this.yukseklikKutusu);
            this.Controls.Add(this.parcalarEtiketi);
            this.Controls.Add(this.parcalarKutusu);
            this.Controls.Add(this.algoritmaEtiketi);
            this.Controls.Add(this.algoritmaKutusu);
            this.Controls.Add(this.populasyonEtiketi);
            this.Controls.Add(this.populasyonKutusu);
            this.Controls.Add(this.iterasyonEtiketi);
            this.Controls.Add(this.iterasyonKutusu);
            this.Controls.Add(this.yonEtiketi);
            this.Controls.Add(this.yonKutusu);
            this.Controls.Add(this.aciEtiketi);
            this.Controls.Add(this.aciKutusu);
            this.Controls.Add(this.yerlestirButonu);
            this.Controls.Add(this.verimEtiketi);
            this.Controls.Add(this.sonucKutusu);
            this.Controls.Add(this.cizimPaneli);
            this.Name = "AnaForm";
            this.Text = "Poligon Yerleştirme";
            ((System.ComponentModel.ISupportInitialize)this.genislikKutusu).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.yukseklikKutusu).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.populasyonKutusu).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.iterasyonKutusu).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.yonKutusu).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.aciKutusu).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
