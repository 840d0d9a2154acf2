/*
 * Reads a sheet size, polygon pieces and solver settings from the form, places the pieces one at a
 * time on the sheet and draws the result. The button handler calls Yerlestir, which parses each
 * text line with ParcaOku and resets Polygons to the sheet outline. For every piece it runs the
 * chosen solver against Polygons, then appends the rotated and shifted piece, so later pieces are
 * solved against it. After the loop it computes verim with Maliyet.verimhesapla and invalidates
 * the panel, whose Paint handler scales Polygons to fit and draws it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace Polygon
{
    /// <summary>
    /// Yerleşim programının ana penceresi: levha, parçalar ve algoritma seçilir, parçalar sırayla
    /// yerleştirilip çizilir.
    /// </summary>
    public partial class AnaForm : Form
    {
        // SSA'nın sabit parametreleri: titreşim sönümü, maske koruma ve maske değiştirme olasılığı.
        private const double r_a = 1, p_c = 0.7, p_m = 0.1;

        /// <summary>
        /// Polygons[0] levha, sonrakiler yerleştirilmiş parçalardır.
        /// </summary>
        internal List<List<PointF>> Polygons = new List<List<PointF>>();
        /// <summary>
        /// Set only by Yerlestir, from Maliyet.verimhesapla over the sheet and every placed piece,
        /// and shown with two decimals in verimEtiketi.
        /// </summary>
        internal double verim;

        public AnaForm()
        {
            InitializeComponent();
        }

        private void yerlestirButonu_Click(object sender, EventArgs e)
        {
            Yerlestir();
        }

        /// <summary>
        /// Her parçayı seçilen algoritma ile, levhaya ve önceki parçalara göre Maliyet.cost ile
        /// yerleştirir; sonuçları yazar ve verimi hesaplar.
        /// </summary>
        internal void Yerlestir()
        {
            List<List<PointF>> parcalar = new List<List<PointF>>();
            foreach (string satir in parcalarKutusu.Lines)
            {
                // Blank and whitespace-only lines are skipped, so ParcaOku is never given a line
                // with no pairs.
                if (satir.Trim().Length == 0) continue;
                List<PointF> parca = ParcaOku(satir);
                if (parca == null)
                {
                    // Returns before Polygons is reset, so a bad line leaves the previous layout
                    // and drawing as they were.
                    MessageBox.Show("Satır x,y sayı çiftlerinden oluşmuyor: " + satir, Text);
                    return;
                }
                parcalar.Add(parca);
            }

            int X_Eksenmin = 0, X_Eksenmax = (int)genislikKutusu.Value, Y_Eksenmin = 0, Y_Eksenmax = (int)yukseklikKutusu.Value;
            int PS = (int)populasyonKutusu.Value, iter = (int)iterasyonKutusu.Value, dir = (int)yonKutusu.Value, angle = (int)aciKutusu.Value;
            List<PointF> material = new List<PointF> { new PointF(X_Eksenmin, Y_Eksenmin), new PointF(X_Eksenmax, Y_Eksenmin), new PointF(X_Eksenmax, Y_Eksenmax), new PointF(X_Eksenmin, Y_Eksenmax), new PointF(X_Eksenmin, Y_Eksenmin) };
            // Search bounds are x in [0, width], y in [0, height] and a rotation index in [0, 360
            // / angle] by integer division: angle 90 gives [0, 4] and angle 7 gives [0, 51].
            // aciKutusu's minimum of 1 keeps the divisor nonzero.
            List<double[]> rang = new List<double[]> { new double[] { X_Eksenmin, X_Eksenmax }, new double[] { Y_Eksenmin, Y_Eksenmax }, new double[] { 0, 360 / angle } };
            // Polygons starts again from the sheet alone. The same list is passed to every solver
            // and grows by one piece per pass, so each piece is solved against the sheet and all
            // pieces placed before it.
            Polygons = new List<List<PointF>> { material };
            sonucKutusu.Clear();

            for (int i = 0; i < parcalar.Count; i++)
            {
                List<PointF> TempPolygon = parcalar[i];
                double[] best;
                // The combo box is a drop-down list of PSO, GWO, SSA and GOBCPA, so PSO is handled
                // by the default branch.
                switch (algoritmaKutusu.Text)
                {
                    case "GWO":
                        best = new GWO(3, PS, iter, rang, false, 1, TempPolygon, Polygons, material, dir, angle, X_Eksenmin, X_Eksenmax, Y_Eksenmin, Y_Eksenmax).SOLVER();
                        break;
                    case "SSA":
                        best = new SSA(3, PS, r_a, p_c, p_m, iter, rang, false, 1, TempPolygon, Polygons, material, dir, angle, X_Eksenmin, X_Eksenmax, Y_Eksenmin, Y_Eksenmax).SOLVER();
                        break;
                    case "GOBCPA":
                        best = new GOBCPA(3, PS, iter, 0, rang, false, 1, TempPolygon, Polygons, material, dir, angle, X_Eksenmin, X_Eksenmax, Y_Eksenmin, Y_Eksenmax).SOLVER();
                        break;
                    default:
                        best = new PSO(3, PS, iter, 0, rang, false, 1, TempPolygon, Polygons, material, dir, angle, X_Eksenmin, X_Eksenmax, Y_Eksenmin, Y_Eksenmax).SOLVER();
                        break;
                }

                // Parça, maliyetin kullandığı döndürme ve kaydırma ile yerleştirilir.
                double donme = Math.Round(best[2]) * angle;
                // best[2] is a rotation index: 2.6 with angle 90 rounds to 3 and gives 270
                // degrees. best[0] and best[1] are the shift added after rotating, and best[3] is
                // printed as the cost.
                Maliyet maliyet = new Maliyet(best, false, TempPolygon, Polygons, material, dir, angle, X_Eksenmin, X_Eksenmax, Y_Eksenmin, Y_Eksenmax);
                Polygons.Add(maliyet.polyRotate(TempPolygon, donme).Select(p => new PointF(Convert.ToSingle(p.X + best[0]), Convert.ToSingle(p.Y + best[1]))).ToList());
                sonucKutusu.AppendText(string.Format("Parça {0}: kaydırma ({1}; {2}), dönme {3}°, maliyet {4}\r\n", i + 1, best[0], best[1], donme, best[3]));
            }

            // With null passed for the solution and the piece, this Maliyet is used only to
            // compute verim over the finished Polygons list.
            verim = new Maliyet(null, false, null, Polygons, material, dir, angle, X_Eksenmin, X_Eksenmax, Y_Eksenmin, Y_Eksenmax).verimhesapla();
            verimEtiketi.Text = "Verim: %" + verim.ToString("0.00");
            // Invalidate raises cizimPaneli_Paint, which redraws from the new Polygons.
            cizimPaneli.Invalidate();
        }

        /// <summary>
        /// "x,y x,y …" satırını noktalara çevirir ve halkayı ilk noktayla kapatır; sayı çifti
        /// olmayan bir satırda null döner.
        /// </summary>
        private static List<PointF> ParcaOku(string satir)
        {
            List<PointF> parca = new List<PointF>();
            // Pairs are separated by spaces or tabs, and runs of separators give no empty tokens.
            foreach (string cift in satir.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] sayilar = cift.Split(',');
                float x, y;
                // Each token must be two numbers around one comma, parsed with the invariant
                // culture. A decimal comma, as in 1,5,2, fails the length test, and then the whole
                // line gives null.
                if (sayilar.Length != 2
                    || !float.TryParse(sayilar[0], NumberStyles.Float, CultureInfo.InvariantCulture, out x)
                    || !float.TryParse(sayilar[1], NumberStyles.Float, CultureInfo.InvariantCulture, out y))
                    return null;
                parca.Add(new PointF(x, y));
            }
            // Closes the ring: 0,0 30,0 15,20 becomes four points ending at 0,0, while a line that
            // already ends at its first point is left as it is.
            if (parca[0] != parca[parca.Count - 1]) parca.Add(parca[0]);
            return parca;
        }

        /// <summary>
        /// Levhayı ve parçaları y ekseni yukarı bakacak biçimde panele sığdırarak çizer.
        /// </summary>
        private void cizimPaneli_Paint(object sender, PaintEventArgs e)
        {
            // Nothing is drawn until the first Yerlestir call that gets past parsing.
            if (Polygons.Count == 0) return;
            float genislik = Polygons[0].Max(p => p.X), yukseklik = Polygons[0].Max(p => p.Y);
            // The sheet's largest x and y set the size, with a 10-pixel margin on each side. The
            // smaller ratio makes the sheet fit in both directions: a 100 by 60 sheet in a 500 by
            // 538 panel gives min(4.8, 8.63) = 4.8.
            float olcek = Math.Min((cizimPaneli.Width - 20) / genislik, (cizimPaneli.Height - 20) / yukseklik);
            // Flips y so drawing y grows upward from the bottom margin: (100, 60) at scale 4.8
            // maps to (490, 240) in a 538-pixel-high panel.
            Func<PointF, PointF> ekrana = p => new PointF(10 + p.X * olcek, cizimPaneli.Height - 10 - p.Y * olcek);
            e.Graphics.DrawPolygon(Pens.Black, Polygons[0].Select(ekrana).ToArray());
            for (int i = 1; i < Polygons.Count; i++)
            {
                PointF[] noktalar = Polygons[i].Select(ekrana).ToArray();
                // The fill is drawn before the outline, so each piece's border stays visible over
                // its fill.
                e.Graphics.FillPolygon(Brushes.LightSteelBlue, noktalar);
                e.Graphics.DrawPolygon(Pens.Navy, noktalar);
            }
        }
    }
}
