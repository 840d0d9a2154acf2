/*
 * Performs one fuzzy c-means step. From the membership matrix U it computes weighted cluster
 * centers, their distances to every data row, the objective value and a new membership matrix. The
 * results leave through the shared fields center_v, obj_fcn_v and U_new, which fcm reads after
 * each call, so the next call overwrites them. Rows of U are clusters and its columns are data
 * rows, so U needs data.Count columns. Each parallel loop writes only its own row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Polygon
{
    partial class GOBCPA
    {  
        private void stepfcm(List<double[]> data, double[,] U, byte cluster_n, double expo)
        {
            int row = U.GetLength(0); int column = U.GetLength(1);
            double[,] center = new double[row, data[0].Length];
            double[,] mf = new double[row, column];
            //
            System.Threading.Tasks.Parallel.For(0, row, new System.Threading.Tasks.ParallelOptions { MaxDegreeOfParallelism = 4 }, i1 =>
                    {
                        // mf holds the memberships raised to the exponent; with expo 2, a
                        // membership of 0.5 weighs 0.25.
                        for (int j1 = 0; j1 < column; j1++) { mf[i1, j1] = Math.Pow(U[i1, j1], expo); }
                    }
            );
            
            double[,] datat = new double[data.Count, data[0].Length];
            System.Threading.Tasks.Parallel.For(0, data.Count, new System.Threading.Tasks.ParallelOptions { MaxDegreeOfParallelism = 4 }, i2 =>
                    {
                        for (int j2 = 0; j2 < data[0].Length; j2++) { datat[i2, j2] = data[i2][j2]; }
                    }
            );
            //
            double[,] arasonuc = MultiplyMatrix(mf, datat);
            //
            double[] aratoplam = new double[row];
            // aratoplam[c] is the total weight of cluster c, the denominator of its weighted mean.
            System.Threading.Tasks.Parallel.For(0, row, new System.Threading.Tasks.ParallelOptions { MaxDegreeOfParallelism = 4 }, i3 =>
                    {
                        for (int j5 = 0; j5 < column; j5++) { aratoplam[i3] = aratoplam[i3] + mf[i3, j5]; }
                    }
            );    
            //
            center_v = new double[row, data[0].Length]; //center_v sınıf seviyesindeki bir değişkendir.
            System.Threading.Tasks.Parallel.For(0, row, new System.Threading.Tasks.ParallelOptions { MaxDegreeOfParallelism = 4 }, i4 =>
                    {
                        for (int j4 = 0; j4 < data[0].Length; j4++)
                        {
                            // Each center coordinate is a weighted mean; for example, weights 0.25
                            // and 0.75 on values 0 and 4 give 3.
                            center[i4, j4] = arasonuc[i4, j4] / aratoplam[i4];
                            center_v[i4, j4] = center[i4, j4];
                        }
                    }
            );   
            //
            double[,] dist = distfcm(center, datat);
            row = dist.GetLength(0); column = dist.GetLength(1);
            //
            double obj_fcn = 0;
            // The objective sums squared distance times weight; dist itself stays the plain
            // distance, which the membership update below reads. The sum is done serially because
            // several threads adding into one shared variable would lose updates.
            for (int d1 = 0; d1 < row; d1++) { for (int d2 = 0; d2 < column; d2++) { obj_fcn = obj_fcn + Math.Pow(dist[d1, d2], 2) * mf[d1, d2]; } }
            obj_fcn_v = obj_fcn;
            U_new = new double[row, column]; 
            System.Threading.Tasks.Parallel.For(0, row, new System.Threading.Tasks.ParallelOptions { MaxDegreeOfParallelism = 4 }, i7 =>
                    {
                        // With expo 2 the exponent is -2, giving 1 / d²; for example, distances 1
                        // and 2 give 1 and 0.25.
                        for (int j7 = 0; j7 < column; j7++) { U_new[i7, j7] = Math.Pow(dist[i7, j7], (-2 / (expo - 1))); }
                    }
            );   
            //
            double[] xx = new double[column];
            // xx[i] sums column i over clusters, so after the division each column of U_new sums to
            // 1.
            for (int i8 = 0; i8 < column; i8++)
            {
                for (int j8 = 0; j8 < row; j8++) { xx[i8] = xx[i8] + U_new[j8, i8]; }
            }
            //
            for (int i10 = 0; i10 < column; i10++)
            {
                // Continuing the example, 1 and 0.25 divided by their sum 1.25 give memberships
                // 0.8 and 0.2.
                for (int j10 = 0; j10 < row; j10++) { U_new[j10, i10] = U_new[j10, i10] / xx[i10]; }
            }
        }
    }
}
