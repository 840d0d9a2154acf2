/*
 * Runs a population search for the best point in a box of D ranges, alternating evaluation,
 * clustering and sampling. Each round appends the current population and its costs to an
 * ever-growing data list and clusters it with fuzzy c-means. It then scores the clusters'
 * truncated centers and refines the best clusters by fitting a parabola to cost in each dimension.
 * The next population is built from the two best rows, the refined centers, noisy samples around
 * them, samples near the best rows and fresh random rows. Rows are clamped to the ranges,
 * evaluated and ranked, and the loop stops early when the best cost reaches target.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Polygon
{
    partial class GOBCPA
    {
        /// <summary>
        /// size_kum and size_pop, with kume below, are set in SOLVER; dir, angle and the axis
        /// limits are only passed on to each Maliyet.
        /// </summary>
        private int size_kum; private int size_pop; private int dir; private int angle; private int X_Eksenmin; private int X_Eksenmax; private int Y_Eksenmin; private int Y_Eksenmax;
        /// <summary>
        /// minmax sets the ranking direction in sort_dizi, where false ranks low costs first and
        /// true ranks high costs first; resolution is the number of decimals population values are
        /// rounded to.
        /// </summary>
        private byte kume; private bool minmax; private byte resolution;
        private List<double> ma_temp; private List<double> mi_temp;
        /// <summary>
        /// mi and ma repeat each dimension's lower and upper bound once per row; popu holds one
        /// D-column candidate per row; performance keeps one row per epoch.
        /// </summary>
        private double[,] ma; private double[,] mi; private double[,] popu; private double[,] performance;
        private double[] evali; private double[] tend;
        private List<PointF> TempPolygon; private List<List<PointF>> Polygons; private List<PointF> material;
        private Random rnd;
        private int D; private int PS; private int epoch; private double target; private List<double[]> rang;
        /// <summary>
        /// obj_fcn_v and U_new are written by stepfcm and read back by fcm; broken_epoch keeps the
        /// value epoch unless the target test ends the loop early.
        /// </summary>
        private List<double[]> popu_yedek; private int broken_epoch; private double obj_fcn_v; private double[,] U_new;
        /// <summary>
        /// 10e-12 equals 1e-11, the tolerance of the target test.
        /// </summary>
        private double limit = 10e-12;
        /// <summary>
        /// This constructor leaves the polygon lists, material, direction, angle and axis fields at
        /// their defaults.
        /// </summary>
        public GOBCPA(int D, int PS, int epoch, double target, List<double[]> rang, bool minmax, byte resolution)
        {
            this.PS = PS;this.epoch = epoch;this.rang = rang;this.target = target;this.D = D;this.minmax = minmax;this.resolution = resolution;
        }
        public GOBCPA(int D, int PS, int epoch, double target, List<double[]> rang, bool minmax, byte resolution, List<PointF> TempPolygon, List<List<PointF>> Polygons, List<PointF> material,int dir, int angle, int X_Eksenmin, int X_Eksenmax, int Y_Eksenmin, int Y_Eksenmax)
        {
            this.PS = PS; this.epoch = epoch; this.rang = rang; this.target = target; this.D = D; this.minmax = minmax; this.resolution = resolution;
            this.TempPolygon = TempPolygon; this.Polygons = Polygons; this.material = material;this.dir = dir; this.angle = angle; this.X_Eksenmin = X_Eksenmin; this.X_Eksenmax = X_Eksenmax; this.Y_Eksenmin = Y_Eksenmin; this.Y_Eksenmax = Y_Eksenmax;
        }
        public double[] SOLVER()
        {
            // c returns the best row's D values, followed by its cost in the last slot.
            double[] c = new double[D + 1];
            rnd = new Random();
            // Example: PS 30 gives kume = ceil(30 / 3) = 10 clusters and size_kum = ceil(10 / 3) =
            // 4 refined clusters.
            kume = (byte)Math.Ceiling((double)PS / 3); size_kum = (int)Math.Ceiling((double)kume / 3); size_pop = 2;

            //
            mi_temp = new List<double>(); ma_temp = new List<double>();
            // rang[i][0] is dimension i's lower bound and rang[i][1] its upper bound; these copies
            // are used later for clamping and refilling.
            for (int i = 0; i < D; i++) { mi_temp.Add(rang[i][0]); ma_temp.Add(rang[i][1]); }
            mi = new double[PS, D]; ma = new double[PS, D]; popu = new double[PS, D];

            //
            // System.Random is not thread-safe, so the draws are made one after the other.
            for (int i = 0; i < PS; i++)
           {
               for (int j = 0; j < D; j++)
               {
                   mi[i, j] = rang[j][0];
                   ma[i, j] = rang[j][1];
                   // Each value is uniform in its range, so range [2, 6] maps a draw of 0.25 to 3,
                   // before rounding to resolution decimals.
                   popu[i, j] = Math.Round(((rnd.NextDouble() * (rang[j][1] - rang[j][0])) + rang[j][0]), resolution);
               }
           }
            //
            this.performance = new double[epoch, D + 1];
            //
            evali = Calc_func_values(popu);
            // p ranks the initial population best first; the first epoch uses it for its neighbor
            // samples and survivors.
            double[] zz; List<int> p; sort_dizi(evali, out zz, out p);broken_epoch = epoch;

            //
            List<double[]> data = new List<double[]>();
            double[] veriSatiri = new double[D + 1];
            //
            for (int i = 0; i < epoch; i++) // Ana döngü
            {               
                // data is never cleared, so the clustering in epoch i sees (i + 1) * PS rows, each
                // holding D values and the cost in column D.
                for (int r = 0; r < PS; r++)
                {
                    veriSatiri = new double[D + 1];
                    for (int j = 0; j < D; j++)
                    {
                        veriSatiri[j] = popu[r, j];
                    }
                    veriSatiri[D] = evali[r];
                    data.Add(veriSatiri);
                }                
                //
                fcm(data, kume, new double[] { 2.0, 2.0, 0.00001 });
                //
                int rows = center_v.GetLength(0);int columns = center_v.GetLength(1);
                // center has D + 1 columns: D coordinates, plus a cost coordinate in the last
                // column that comes from clustering.
                double[,] center = new double[rows, columns];
                double[,] cc = new double[rows, columns - 1];
                for (int r = 0; r < rows; r++)
                {
                    for (int j = 0; j < columns; j++)
                    {
                        center[r, j] = center_v[r, j];
                        // cc keeps only the coordinates, truncated toward zero by the int cast, so
                        // 2.7 becomes 2 and -2.7 becomes -2.
                        if (j < columns - 1) cc[r, j] = (int)center[r, j];
                    }
                }
                rows = U_v.GetLength(0); columns = U_v.GetLength(1);
                double[,] U = new double[rows, columns];
                for (int r = 0; r < rows; r++) { for (int j = 0; j < columns; j++) { U[r, j] = U_v[r, j]; } }
                // The truncated centers are evaluated like a population, and their costs replace
                // the cost column of center.
                tend = Calc_func_values(cc);
                //
                rows = tend.GetLength(0); columns = center.GetLength(1);
                for (int r = 0; r < rows; r++) { center[r, columns - 1] = tend[r]; }
                //
                double[] z; List<int> pk; z = new double[rows]; pk = new List<int>();
                tend = new double[rows]; for (int r = 0; r < rows; r++) { tend[r] = center[r, columns - 1]; }
                // pk ranks the clusters by that cost, best first, in the same direction as the
                // population ranking.
                sort_dizi(tend, out z, out pk);
                //
                z = new double[U.GetLength(1)];byte[] m = new byte[U.GetLength(1)];
                // m gives, for each data row, the cluster in which that row has its largest
                // membership.
                max_dizi(U, out z, out m);


                //
                for (int r = 0; r < size_kum; r++)
                {
                    //üyelik dereceleri küme içinde
                    List<byte> below = find(m, pk[r]);
                    // Only the first size_kum ranking positions are checked for a cluster that
                    // holds no data row.
                    if (below.Count == 0)
                    {
                        // The empty cluster moves to the end of the ranking.
                        int bos = pk[r]; pk.RemoveAt(r); pk.Add(bos);
                    }
                }
                //
                z = new double[U.GetLength(1)]; m = new byte[U.GetLength(1)];
                max_dizi(U, out z, out m);
                List<float> satirKumeleri = new List<float>();
                // The current population is the last PS rows appended to data.
                for (int r = 0; r < PS; r++) { satirKumeleri.Add(m[data.Count - PS + r]); }
                //
                List<double[]> ornekler = new List<double[]>();

                // uyeSayisi counts the current population rows whose strongest cluster is pk[r];
                // kumeUyesi flags them with 1, one flag per population row.
                byte uyeSayisi = 0;
                for (int r = 0; r < size_kum; r++)
                {
                    List<byte> kumeUyesi = new List<byte>();
                    uyeSayisi = 0;
                    for (int j = 0; j < satirKumeleri.Count; j++)
                    {
                        if (satirKumeleri[j] == pk[r])
                        {
                            kumeUyesi.Add(1); uyeSayisi++;
                        }
                        else { kumeUyesi.Add(0); }
                    }
                    // A parabola has three coefficients, so at least three members are needed to
                    // fit one.
                    if (uyeSayisi > 2)
                    {
                        double[] parabolTepesi = new double[D];
                        for (int j = 0; j < D; j++)
                        {
                            List<double[]> A_satirlari = new List<double[]>(); List<double> B_degerleri = new List<double>();
                            // Each member gives one least-squares row [x², x, 1] for its
                            // coordinate x in dimension j, with its cost as the target.
                            for (int j2 = 0; j2 < kumeUyesi.Count; j2++) if (kumeUyesi[j2] == 1) { A_satirlari.Add(new double[] { Math.Pow(popu[j2, j], 2), popu[j2, j], 1.0 }); B_degerleri.Add(evali[j2]); }
                            rows=A_satirlari.Count;columns=A_satirlari[0].Length;
                            double[,] A = new double[rows, columns];double[,] B = new double[rows, 1];
                            for (int i1 = 0; i1 < rows; i1++)
                            {
                                for (int j1 = 0; j1 < columns; j1++) { A[i1, j1] = A_satirlari[i1][j1]; }
                                B[i1, 0] = B_degerleri[i1];
                            }
                            MathNet.Numerics.LinearAlgebra.Matrix<double> M = MathNet.Numerics.LinearAlgebra.Double.DenseMatrix.OfArray(A);
                            MathNet.Numerics.LinearAlgebra.Matrix<double> N = MathNet.Numerics.LinearAlgebra.Double.DenseMatrix.OfArray(B);
                            // X holds the coefficients a, b and c of cost = a x² + b x + c.
                            var X = M.Solve(N);
                            // Only a clearly upward-opening parabola yields a vertex; for example
                            // a = 1 and b = -4 put it at x = 2. Any other fit marks the dimension
                            // infinite.
                            if (X[0, 0] > 0.01)
                            {
                                parabolTepesi[j] = -1 * X[1, 0] / (2 * X[0, 0]);
                            }
                            else { parabolTepesi[j] = double.PositiveInfinity; }
                        }
                        for (int j = 0; j < D; j++)
                        {
                            if (double.IsInfinity(parabolTepesi[j]) != true)
                            {
                                // Finite vertex coordinates replace the cluster center's
                                // coordinates; the others keep the clustering result.
                                center[pk[r], j] = parabolTepesi[j];
                            }
                        }
                    }
                    // objGrup holds one spread per dimension, taken across the members' values in
                    // that dimension.
                    double[] objGrup = new double[D];
                    for (int j2 = 0; j2 < D; j2++)
                    {
                        List<double> vNewMat = new List<double>();
                        for (int j = 0; j < PS; j++)
                        {
                            if (kumeUyesi[j] == 1) vNewMat.Add(popu[j, j2]);
                        }
                        // With exactly one member, standart returns NaN, which the branch below
                        // replaces with 1; with no members it receives an empty array.
                        objGrup[j2] = standart(vNewMat.ToArray());
                    }
                    // With no members every spread becomes NaN, so these samples turn NaN, and any
                    // that survive the trim are redrawn at random later.
                    if (uyeSayisi == 0)
                    {
                        objGrup = new double[D];
                        for (int j = 0; j < D; j++) objGrup[j] = double.NaN;
                    }
                    else if (uyeSayisi == 1)
                    {
                        objGrup = new double[D];
                        for (int j = 0; j < D; j++) objGrup[j] = 1;
                    }

                    //
                    for (int j3 = 0; j3 < 3; j3++)
                    {
                        double[] ornek = new double[D];
                        // Each of the three samples jitters the center by up to half the spread,
                        // shrinking with the epoch: a spread of 2 gives offsets in [-1, 1) at i =
                        // 0 and [-0.5, 0.5) at i = 1.
                        for (int jS = 0; jS < D; jS++) { ornek[jS] = center[pk[r], jS] + (1 / ((double)i + 1)) * objGrup[jS] * (rnd.NextDouble() - 0.5); }
                        ornekler.Add(ornek);
                    }
                }
                //
                //YAKIN CUMLELERİN DE BULANABİLMESİ İÇİN YENİ POPU OLUŞTURULMALIDIR.
                List<double[]> yakin = new List<double[]>();
                double[] zm; byte[] mm;
                for (int r = 0; r < size_pop; r++)
                {
                    // z and zm are each dimension's largest and smallest population value, and
                    // they are the same in every size_pop pass.
                    max_dizi(popu, out z, out m);
                    min_dizi(popu, out zm, out mm);
                    for (int j = 0; j < 3; j++)
                    {
                        double[] yeni = new double[D];
                        // Neighbors of the r-th best row lie within (max - min) / (2 * kume) of
                        // it; for example, a spread of 10 with kume 10 gives offsets of up to 0.5.
                        for (int j1 = 0; j1 < D; j1++) { yeni[j1] = (z[j1] - zm[j1]) / (2 * kume) * (rnd.NextDouble() - 0.5) * 2 + popu[p[r], j1]; }
                        yakin.Add(yeni);
                    }
                }
                //
                popu_yedek = new List<double[]>();
                // The best two of the ranking, p[0] and p[1], are carried over.
                double[] yedekSatir = new double[D]; for (int i1 = 0; i1 < D; i1++) { yedekSatir[i1] =Math.Round(popu[p[0], i1],resolution); }
                // Only the best row is rounded here, but every carried value is rounded again when
                // popu is rebuilt.
                popu_yedek.Add(yedekSatir);
                yedekSatir = new double[D]; for (int i1 = 0; i1 < D; i1++) { yedekSatir[i1] = popu[p[1], i1]; }
                popu_yedek.Add(yedekSatir);
                //
                for (int i1 = 0; i1 < size_kum; i1++) { yedekSatir = new double[D]; for (int j = 0; j < D; j++) { yedekSatir[j] = center[pk[i1], j]; } popu_yedek.Add(yedekSatir); }

                //
                popu_yedek.AddRange(ornekler);
                // The order of popu_yedek is best rows, refined centers, center samples, then
                // neighbors, and this order decides what survives the trim; PS 30 gives 2 + 4 + 12
                // + 6 = 24 rows.
                popu_yedek.AddRange(yakin);
                //
                // Only the first PS survivors and samples are kept, the best rows coming first; a
                // small PS such as 10 gives more than PS of them.
                if (popu_yedek.Count > PS) popu_yedek.RemoveRange(PS, popu_yedek.Count - PS);
                // The kept rows fill the top of popu, and the remaining PS - popu_yedek.Count rows
                // are drawn uniformly inside the ranges; PS 30 gives 6 fresh rows.
                popu = new double[PS, D];
                for (int i1 = 0; i1 < popu_yedek.Count; i1++) { for (int j = 0; j < D; j++) { popu[i1, j] =Math.Round( popu_yedek[i1][j],resolution); } }
                //
                mi = new double[PS - popu_yedek.Count, D]; ma = new double[PS - popu_yedek.Count, D];
                for (int i1 = 0; i1 < mi.GetLength(0); i1++) { for (int j = 0; j < D; j++) { mi[i1, j] = mi_temp[j]; ma[i1, j] = ma_temp[j]; } }
                for (int i1 = 0; i1 < mi.GetLength(0); i1++) { for (int j = 0; j < D; j++) { popu[popu_yedek.Count + i1, j] =Math.Round( (mi[i1, j] + ((ma[i1, j] - mi[i1, j]) * rnd.NextDouble())),resolution); } }
                //
                //İLK POP İÇSİNDE Mİ POP ARALIĞINDA MI KONTROLÜ
                System.Threading.Tasks.Parallel.For(0, PS, new System.Threading.Tasks.ParallelOptions { MaxDegreeOfParallelism = 16 }, j =>
                        {
                            // Clamping to the ranges leaves NaN values in place, because both
                            // comparisons are false for NaN.
                            for (int i2=0; i2<D; i2++)
                            {
                                if (popu[j, i2] > ma_temp[i2]) popu[j, i2] = ma_temp[i2];
                                if (popu[j, i2] < mi_temp[i2]) popu[j, i2] = mi_temp[i2];
                            }
                        }
                );

                // Redrawn serially, because System.Random is not thread-safe.
                for (int j = 0; j < PS; j++)
                {
                    for (int i2 = 0; i2 < D; i2++)
                    {
                        // A row with any NaN value is redrawn entirely inside the ranges, and the
                        // break then moves on to the next row.
                        if (Double.IsNaN(popu[j, i2]))
                        {
                            for (int i3 = 0; i3 < D; i3++)
                            {
                                popu[j, i3] = Math.Round(rang[i3][0] + ((rang[i3][1] - rang[i3][0]) * rnd.NextDouble()), resolution);
                            }
                            break;
                        }
                    }
                }
                //
                evali = Calc_func_values(popu);
                // p now ranks the new population; it drives the record below, the next epoch's
                // neighbors and survivors, and the returned result.
                sort_dizi(evali, out z, out p);
                for (int i2 = 0; i2 < D; i2++)
                {
                    // Each round records the best entry and its cost.
                    performance[i, i2] = popu[p[0], i2];
                }
                performance[i, D] = evali[p[0]];
                // The loop stops once the best cost is within limit of target.
                if (Math.Abs(target - evali[p[0]]) < limit) { broken_epoch = (byte)i; break; }
            }
            for (int i = 0; i < D; i++)
            {
                c[i] = popu[p[0], i];
            }
            c[D] = evali[p[0]];
            return c;
        }        
    }
}
