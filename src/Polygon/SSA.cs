/*
 * Runs a social spider style search over D bounded real variables and returns the lowest-cost
 * point seen together with that cost. SOLVER seeds position and target_position through initial.
 * Each round it scores every spider with Calc_func_values and turns each cost into a vibration
 * strength. It weakens that vibration by the pairwise distance from pdist, relative to the
 * population spread from std and ort, and each spider then follows the strongest vibration it
 * feels. A per-dimension mask chooses between heading for the target and copying coordinates of
 * random spiders, and movement carries part of the last step forward. target_intensity, inactive,
 * mask, movement and g_best are fields that are not reset between SOLVER calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
namespace Polygon
{
    class SSA
    {
        Random rnd;
        int PS, iter, D;
        /// <summary>
        /// r_a is added to the mean spread when weakening vibrations by distance, p_c sets how
        /// likely a spider keeps its mask, and p_m feeds the mutation draw for new masks.
        /// </summary>
        double r_a, p_c, p_m;
        double g_best;
        double[] g_best_pos;
        double[,] position;
        double[,] target_position;
        /// <summary>
        /// target_intensity starts at 0 per spider. inactive counts the consecutive rounds its
        /// target was kept, and it is reset to 0 whenever the mask is replaced.
        /// </summary>
        double[] target_intensity, inactive;
        /// <summary>
        /// mask holds 0 or 1 per coordinate: 1 takes a random spider's coordinate, 0 takes the
        /// target's. movement is the previous step, reused as momentum.
        /// </summary>
        double[,] mask, movement;
        List<double[]> rang;
        byte resolution;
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
        public SSA(int D, int PS, double r_a, double p_c, double p_m, int iter, List<double[]> rang, bool minmax, byte resolution)
        {
            this.PS = PS;
            this.iter = iter;
            this.D = D;
            this.r_a = r_a;
            this.p_c = p_c;
            this.p_m = p_m;
            this.rang = rang;
            this.minmax = minmax;
            this.resolution = resolution;

            position = new double[PS, D];
            target_position = new double[PS, D];
            target_intensity = new double[PS];
            inactive = new double[PS];
            mask = new double[PS, D];
            movement = new double[PS, D];

            g_best_pos = new double[D];
            g_best = Double.PositiveInfinity;
            rnd = new Random();
        }
        public SSA(int D, int PS, double r_a, double p_c, double p_m, int iter, List<double[]> rang, bool minmax, byte resolution, List<PointF> TempPolygon, List<List<PointF>> Polygons, List<PointF> material, int dir, int angle, int X_Eksenmin, int X_Eksenmax, int Y_Eksenmin, int Y_Eksenmax)
        {
            this.PS = PS;
            this.iter = iter;
            this.D = D;
            this.r_a = r_a;
            this.p_c = p_c;
            this.p_m = p_m;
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

            position = new double[PS, D];
            target_position = new double[PS, D];
            target_intensity = new double[PS];
            inactive = new double[PS];
            mask = new double[PS, D];
            movement = new double[PS, D];

            g_best_pos = new double[D];
            g_best = Double.PositiveInfinity;
            rnd = new Random();
        }
        private void initial()
        {
            for (int i = 0; i < PS; i++)
                for (int j = 0; j < D; j++)
                {
                    position[i, j] = Math.Round((rnd.NextDouble() * (rang[j][1] - rang[j][0]) + rang[j][0]), resolution);
                    // Each spider starts out targeting its own position.
                    target_position[i, j] = position[i, j];
                }
        }

        /// <summary>
        /// Returns the Euclidean distance of every row pair i&lt;j in the order
        /// (0,1),(0,2),…,(0,PS-1),(1,2),…; PS = 4 gives 6 entries.
        /// </summary>
        private double[] pdist(double[,] veri)
        {
            int i, j, f, k = 0;
            double toplam;

            double[] sonuc = new double[(int)(Math.Pow(PS, 2) - PS) / 2];

            for (i = 0; i < PS - 1; i++)
            {
                for (j = i + 1; j < PS; j++)
                {
                    toplam = 0;
                    for (f = 0; f < D; f++)
                    {
                        toplam += Math.Pow(veri[i, f] - veri[j, f], 2);
                    }
                    sonuc[k++] = Math.Sqrt(toplam);
                }
            }

            return sonuc;
        }

        /// <summary>
        /// Per column sample standard deviation with divisor PS-1; with PS = 1 this is 0/0 and
        /// yields NaN.
        /// </summary>
        private double[] std(double[,] veri)
        {
            double[] sonuc = new double[D];
            double[] xortalama = new double[PS];
            double ortalama;
            double kokalti = 0;

            for (int i = 0; i < D; i++)
            {
                kokalti = 0;
                for (int j = 0; j < PS; j++)
                {
                    xortalama[j] = veri[j, i];
                }
                ortalama = ort(xortalama);
                for (int j = 0; j < PS; j++)
                {
                    kokalti += Math.Pow(ortalama - xortalama[j], 2);
                }
                sonuc[i] = Math.Sqrt(kokalti / (PS - 1));
            }
            return sonuc;
        }

        /// <summary>
        /// Arithmetic mean; an empty array gives 0/0, which is NaN.
        /// </summary>
        private double ort(double[] veri)
        {
            double toplam = 0;
            for (int i = 0; i < veri.Length; i++)
            {
                toplam += veri[i];
            }
            return toplam/veri.Length;
        }

        public double[] SOLVER()
        {
            int i = 0, j, z;

            double[] ret = new double[D + 1];
            double[] fitness = new double[PS];
            double[] stds;
            double r;
            double[] xpdist;


            double[,] zpdist = new double[PS, PS];

            initial();

            for (z = 0; z < iter; z++)
            {
                for (i = 0; i < PS; i++)
                {
                    fitness[i] = Calc_func_values(position, i);
                }

                stds = std(position);
                r = ort(stds);

                xpdist = pdist(position);
                int k = 0;

                // The condensed distances are unpacked into a symmetric PS×PS matrix whose
                // diagonal stays 0.
                for (i = 0; i < PS - 1; i++)
                {
                    for (j = i + 1; j < PS; j++)
                    {
                        zpdist[i, j] = xpdist[k++];
                    }
                }
                k = 0;
                // Walking columns then rows reads xpdist in the same pair order; for PS = 3,
                // xpdist = [d01,d02,d12] fills (1,0), (2,0) and (2,1).
                for (j = 0; j < PS - 1; j++)
                {
                    for (i = j + 1; i < PS; i++)
                    {
                        zpdist[i, j] = xpdist[k++];
                    }
                }

                var F_min = fitness.Min();

                // Array.IndexOf picks the first spider holding the minimum when several tie.
                if (F_min < g_best)
                {
                    g_best = F_min;

                    int ind = Array.IndexOf(fitness, F_min);

                    for (i = 0; i < D; i++)
                        g_best_pos[i] = position[ind, i];
                }


                double[] effect = new double[PS];

                for (i = 0; i < PS; i++)
                {
                    // Lower cost gives a stronger vibration: fitness 9 gives log10(1/9+1) ≈ 0.046,
                    // and fitness 0 gives 100 through the 10^-100 term. A fitness between -1 and 0
                    // makes the argument negative, and Math.Log10 returns NaN.
                    effect[i] = Math.Log10((1 / (fitness[i] + Math.Pow(10, -100))) + 1);
                }

                double[,] distancebaseweight = new double[PS, PS];

                for (i = 0; i < PS; i++)
                {
                    for (j = 0; j < PS; j++)
                    {
                        // Weight is 1 at distance 0 and exp(-1) ≈ 0.368 when the distance equals r
                        // + r_a.
                        distancebaseweight[i, j] = Math.Exp((-1 * zpdist[i, j]) / (r + r_a));
                    }
                }

                double[,] intensity = new double[PS, PS];

                for (i = 0; i < PS; i++)
                {
                    for (j = 0; j < PS; j++)
                    {
                        // Spider i feels spider j's vibration, weakened by their distance.
                        intensity[i, j] = effect[j] * distancebaseweight[i, j];
                    }
                }

                int[] enGucluIndeks = new int[PS];
                double[] enGucluTitresim = new double[PS];
                double[] hedefiKoru = new double[PS];

                for (i = 0; i < PS; i++)
                {
                    // Finds, for each spider, the strongest vibration and its source, including
                    // itself. The strict < keeps the lowest index on ties.
                    enGucluTitresim[i] = intensity[i, 0];
                    enGucluIndeks[i] = 0;
                    for (j = 1; j < PS; j++)
                    {
                        if (enGucluTitresim[i] < intensity[i, j])
                        {
                            enGucluTitresim[i] = intensity[i, j];
                            enGucluIndeks[i] = j;
                        }
                    }
                }

                for (i = 0; i < PS; i++)
                {
                    // hedefiKoru is 1 when the best vibration now felt is no stronger than the
                    // stored target, meaning the old target is kept.
                    if (enGucluTitresim[i] <= target_intensity[i])
                        hedefiKoru[i] = 1;
                    else
                        hedefiKoru[i] = 0;
                }

                for (i = 0; i < PS; i++)
                {
                    // With hedefiKoru 1 inactive becomes inactive+1, with 0 it becomes 0. The
                    // target intensity is likewise kept or replaced.
                    inactive[i] = inactive[i] * hedefiKoru[i] + hedefiKoru[i];
                    target_intensity[i] = target_intensity[i] * hedefiKoru[i] + enGucluTitresim[i] * (1 - hedefiKoru[i]);
                }

                for (i = 0; i < PS; i++)
                {
                    for (j = 0; j < D; j++)
                    {
                        // The target moves to the current position of the strongest vibration's
                        // source only when that vibration beats the stored one.
                        target_position[i, j] = target_position[i, j] * hedefiKoru[i] + position[enGucluIndeks[i], j] * (1 - hedefiKoru[i]);
                    }
                }

                double[,] rastgeleKoordinat = new double[PS, D];

                for (j = 0; j < D; j++)
                {
                    for (i = 0; i < PS; i++)
                    {
                        // Each entry is copied from an independently chosen spider in the same
                        // dimension; rnd.Next's upper bound PS is exclusive.
                        rastgeleKoordinat[i, j] = position[rnd.Next(0, PS), j];
                    }
                }
                double[,] fmutasyon = new double[PS, D];
                double[] fcaprazlama = new double[PS];

                for (i = 0; i < PS; i++)
                {
                    for (j = 0; j < D; j++)
                    {
                        // The entry is 1 when u1 + u2*p_m exceeds 1. With p_m = 0.5 and u2 = 0.6,
                        // u1 = 0.8 gives ceil(0.1) = 1, while u1 = 0.5 gives ceil(-0.2) = 0.
                        fmutasyon[i, j] = Math.Ceiling(rnd.NextDouble() + rnd.NextDouble() * p_m - 1);
                    }
                    // A spider keeps its mask with probability p_c^inactive. With inactive 0 that
                    // is 1, so it always keeps it; with p_c = 0.7 and inactive 2 it is 0.49.
                    // Replacing the mask also zeroes inactive.
                    fcaprazlama[i] = (rnd.NextDouble() < Math.Pow(p_c, inactive[i])) ? 1 : 0;
                    inactive[i] = inactive[i] * fcaprazlama[i];
                }

                // The mask field carries over between iterations, so a kept mask stays as it was.
                for (i = 0; i < PS; i++)
                {
                    for (j = 0; j < D; j++)
                    {
                        mask[i, j] = fcaprazlama[i] * mask[i, j] + (1 - fcaprazlama[i]) * fmutasyon[i, j];
                    }
                }

                double[,] newpos = new double[PS, D];

                for (i = 0; i < PS; i++)
                {
                    for (j = 0; j < D; j++)
                    {
                        // Because mask starts all zero, newpos equals target_position until a
                        // spider's mask is first replaced.
                        newpos[i, j] = mask[i, j] * rastgeleKoordinat[i, j] + (1 - mask[i, j]) * target_position[i, j];
                    }
                }

                for (i = 0; i < PS; i++)
                {
                    for (j = 0; j < D; j++)
                    {
                        // Example: previous movement 0, newpos 5, position 3 and a second draw of
                        // 0.5 give a step of 1, so position becomes 4 before rounding and
                        // clamping.
                        movement[i, j] = rnd.NextDouble() * movement[i, j] + (newpos[i, j] - position[i, j]) * rnd.NextDouble();
                        position[i, j] = Math.Round(position[i, j] + movement[i, j], resolution);
                        if (position[i, j] < rang[j][0])
                            position[i, j] = rang[j][0];
                        if (position[i, j] > rang[j][1])
                            position[i, j] = rang[j][1];
                    }
                }
            }
            // Returns an array of length D+1 holding g_best_pos in slots 0..D-1 and g_best in slot
            // D.
            for (i = 0; i < D; i++)
                ret[i] = g_best_pos[i];
            ret[D] = g_best;
            return ret;
        }
        /// <summary>
        /// Builds a new Maliyet per evaluation from row index's first three coordinates, so D below
        /// 3 throws IndexOutOfRangeException.
        /// </summary>
        private double Calc_func_values(double[,] sol, int index)
        {
            Maliyet maliyet = new Maliyet(new double[] { sol[index, 0], sol[index, 1], sol[index, 2] }, minmax, TempPolygon, Polygons, material, dir, angle, X_Eksenmin, X_Eksenmax, Y_Eksenmin, Y_Eksenmax);
            return maliyet.cost();
        }
    }
}
