/*
 * Runs a grey wolf style search over D bounded real variables and returns the best point found
 * together with its score. SOLVER first fills Positions through initial. Then, for iter rounds, it
 * clamps each wolf into rang, scores it with Calc_func_values, and lets the three lowest scores
 * seen so far (Alpha, Beta, Delta) pull every coordinate toward them. The leader scores and
 * positions are fields that are never reset, so they carry over between SOLVER calls on one
 * instance. Only the first three coordinates reach the cost, so D must be at least 3.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Drawing;
namespace Polygon
{
    class GWO
    {
        /// <summary>
        /// One generator per instance, shared by initial and by the update step in SOLVER.
        /// </summary>
        Random rnd;
        /// <summary>
        /// PS is the number of wolves (rows of Positions), iter the number of rounds and D the
        /// number of coordinates per wolf.
        /// </summary>
        int PS, iter, D;
        /// <summary>
        /// Leader coordinates stay all zero until some wolf beats the matching score.
        /// </summary>
        double[] Alpha_pos, Beta_pos, Delta_pos;
        /// <summary>
        /// Lower is better. Starting at double.MaxValue lets the first finite fitness become Alpha.
        /// </summary>
        double Alpha_score, Beta_score, Delta_score;
        double[,] Positions;
        /// <summary>
        /// rang[j][0] is the lower and rang[j][1] the upper bound of coordinate j, and rang needs
        /// at least D entries.
        /// </summary>
        List<double[]> rang;
        /// <summary>
        /// Number of decimal places kept by every Math.Round on a coordinate.
        /// </summary>
        byte resolution;
        /// <summary>
        /// These polygon and axis fields are only handed on, unchanged, to each Maliyet built in
        /// Calc_func_values.
        /// </summary>
        private List<PointF> TempPolygon;
        private List<List<PointF>> Polygons;
        private List<PointF> material;
        private int dir;
        private int angle;
        private int X_Eksenmin;
        private int X_Eksenmax;
        private int Y_Eksenmin;
        private int Y_Eksenmax;
        private bool minmax;
        /// <summary>
        /// This constructor leaves the polygon and axis fields at their defaults, null or zero, and
        /// Calc_func_values passes them on as they are.
        /// </summary>
        public GWO(int D, int PS, int iter, List<double[]> rang, bool minmax, byte resolution)
        {
            this.PS = PS;
            this.iter = iter;
            this.D = D;
            this.rang = rang;
            this.minmax = minmax;
            this.resolution = resolution;

            Alpha_pos = new double[D];
            Beta_pos = new double[D];
            Delta_pos = new double[D];
            // Maliyet.cost already negates the fitness when minmax is set, so SOLVER minimises in
            // both modes and the leaders start at double.MaxValue in both.
            if (minmax)
                Delta_score = Beta_score = Alpha_score = double.MaxValue;
            else
                Delta_score = Beta_score = Alpha_score = double.MaxValue;

            rnd = new Random();

        }
        public GWO(int D, int PS, int iter, List<double[]> rang, bool minmax, byte resolution, List<PointF> TempPolygon, List<List<PointF>> Polygons, List<PointF> material, int dir, int angle, int X_Eksenmin, int X_Eksenmax, int Y_Eksenmin, int Y_Eksenmax)
        {
            this.PS = PS;
            this.iter = iter;
            this.D = D;
            this.rang = rang;
            this.minmax = minmax;
            this.resolution = resolution;

            this.TempPolygon = TempPolygon;
            this.Polygons = Polygons;
            this.material = material;
            this.dir = dir;
            this.angle = angle;
            this.X_Eksenmin = X_Eksenmin;
            this.X_Eksenmax = X_Eksenmax;
            this.Y_Eksenmin = Y_Eksenmin;
            this.Y_Eksenmax = Y_Eksenmax;

            Alpha_pos = new double[D];
            Beta_pos = new double[D];
            Delta_pos = new double[D];
            if (minmax)
                Delta_score = Beta_score = Alpha_score = double.MaxValue;
            else
                Delta_score = Beta_score = Alpha_score = double.MaxValue;

            rnd = new Random();
        }
        private void initial()
        {
            Positions = new double[PS,D];
            // The rows are drawn one after the other, because System.Random is not thread-safe.
            for (int jj = 0; jj < PS; jj++)
            {
                for (int j = 0; j < D; j++)
                {
                    // Uniform draw scaled into the range and rounded; for example, range [0,10],
                    // draw 0.12345 and resolution 2 give 1.2345, then 1.23.
                    Positions[jj, j] = Math.Round((rnd.NextDouble() * (rang[j][1] - rang[j][0]) + rang[j][0]), resolution);                    
                }
            }
        }
        /// <summary>
        /// Returns an array of length D+1 holding Alpha_pos in slots 0..D-1 and Alpha_score in slot
        /// D.
        /// </summary>
        public double[] SOLVER()
        {
            
            int l, i, j, p;
            double r1, r2, a, A1, r2r, A2, C2, A3, C3;
            double C1, r1r, D_alpha, D_beta, D_delta, X1, X2, X3;
            double[] ret = new double[D + 1];
            initial();
            for (l = 0; l < iter; l++)
            {
                for (i = 0; i < PS; i++)
                {
                    for (p = 0; p < D; p++)
                    {
                        // Clamping happens here, before scoring, because the update at the end of
                        // the previous round can push a coordinate outside rang. The positions
                        // produced by the last round's update are never scored.
                        if (Positions[i, p] < rang[p][0])
                            Positions[i, p] = rang[p][0];
                        if (Positions[i, p] > rang[p][1])
                            Positions[i, p] = rang[p][1];
                    }

                    var fitness = Calc_func_values(Positions, i);

                    // The three tests run independently. A wolf that takes Alpha does not move the
                    // old Alpha down to Beta, and a fitness equal to a leader score changes
                    // nothing.
                    if (fitness < Alpha_score)
                    {
                        Alpha_score = fitness;

                        // Parallel.For returns only after every k is copied, so the captured loop
                        // variable i is still the current wolf.
                        Parallel.For(0, D, new ParallelOptions { MaxDegreeOfParallelism = D > 1 ? D - 1 : 1 }, k =>
                        {
                            Alpha_pos[k] = Positions[i, k];
                        });

                       
                    }

                    // If the first branch just fired, Alpha_score now equals fitness, so the
                    // strict > stops the same wolf from also taking Beta.
                    if (fitness > Alpha_score && fitness < Beta_score)
                    {
                        Beta_score = fitness;
                        
                        Parallel.For(0, D, new ParallelOptions { MaxDegreeOfParallelism = D > 1 ? D - 1 : 1 }, k =>
                        {
                            Beta_pos[k] = Positions[i, k];
                        });
                    }


                    if (fitness > Alpha_score && fitness > Beta_score && fitness < Delta_score)
                    {
                        Delta_score = fitness;
                        Parallel.For(0, D, new ParallelOptions { MaxDegreeOfParallelism = D > 1 ? D - 1 : 1 }, k =>
                        {
                            Delta_pos[k] = Positions[i, k];
                        });
                    }
                }

                // a falls linearly from 2 toward 0; with iter = 100 it is 2 at l = 0, 1 at l = 50
                // and 0.02 at l = 99.
                a = 2 - l * ((double)2 / iter);

                for (i = 0; i < PS; i++)
                {
                    for (j = 0; j < D; j++)
                    {
                        r1 = rnd.NextDouble();
                        r2 = rnd.NextDouble();

                        // A1 lies in [-a, a) and C1 in [0, 2); A2/C2 and A3/C3 are drawn the same
                        // way from fresh random numbers.
                        A1 = 2 * a * r1 - a;

                        C1 = 2 * r2;


                        r1r = rnd.NextDouble();
                        r2r = rnd.NextDouble();

                        A2 = 2 * a * r1r - a;

                        C2 = 2 * r2r;

                        r1r = rnd.NextDouble();
                        r2r = rnd.NextDouble();

                        A3 = 2 * a * r1r - a;

                        C3 = 2 * r2r;

                        // Example: a = 1, r1 = 0.75 gives A1 = 0.5, and r2 = 0.5 gives C1 = 1.
                        // With Alpha_pos[j] = 4 and Positions = 2, D_alpha = 2 and X1 = 4 - 0.5*2
                        // = 3.
                        D_alpha = Math.Abs(C1 * Alpha_pos[j] - Positions[i, j]);
                        X1 = Alpha_pos[j] - A1 * D_alpha;

                        D_beta = Math.Abs(C2 * Beta_pos[j] - Positions[i, j]);
                        X2 = Beta_pos[j] - A2 * D_beta;

                        D_delta = Math.Abs(C3 * Delta_pos[j] - Positions[i, j]);
                        X3 = Delta_pos[j] - A3 * D_delta;

                        // The new coordinate is the mean of the three leader-guided moves. It is
                        // not clamped until the next round's scoring loop.
                        Positions[i, j] = Math.Round((X1 + X2 + X3) / 3, resolution);

                    }
                }

            }
            for (i = 0; i < D; i++)
                ret[i] = Alpha_pos[i];
            ret[D] = Alpha_score;
            return ret;
        }

        /// <summary>
        /// Builds a new Maliyet for every evaluation from row index's first three coordinates; any
        /// further coordinates take no part in the cost.
        /// </summary>
        private double Calc_func_values(double[,] sol,int index)
        {
            Maliyet maliyet = new Maliyet(new double[] { sol[index, 0], sol[index, 1], sol[index, 2] }, minmax, TempPolygon, Polygons, material, dir, angle, X_Eksenmin, X_Eksenmax, Y_Eksenmin, Y_Eksenmax);
            return maliyet.cost();
        }
    }


}
