/*
 * Builds the matrix of Euclidean distances between each cluster center and each data row, which
 * stepfcm uses for its objective and its membership update. Row k of the result belongs to center
 * k and column i to data row i. Centers are processed in parallel, each iteration with its own
 * scratch copy of the data, and each iteration writes only its own row k, so no result cell is
 * shared between threads.
 */
using System;
using System.Threading.Tasks;

namespace Polygon
{
    partial class GOBCPA
    {            
        private double[,] distfcm(double[,] center, double[,] datat) // Distance measure in Fuzzy c-mean clustering.
        {
            int row = center.GetLength(0); int column = center.GetLength(1);
            int row1 = datat.GetLength(0); int column1 = datat.GetLength(1);
            double[,] outt = new double[row, row1];
            // Centers with no column give an all-zero matrix; one column gives the plain
            // difference, as the square root of its square.
            if (column > 0)
            {
                //          
                System.Threading.Tasks.Parallel.For(0, row, new System.Threading.Tasks.ParallelOptions { MaxDegreeOfParallelism = 16 }, k =>
                        {
                            //Threadlere özgü değişken tanımlanmalıdır. 
                            double[,] yedek = new double[row1, column1];
                            for (int i = 0; i < row1; i++)
                            {
                                for (int j = 0; j < column1; j++) { yedek[i, j] = datat[i, j]; }
                            }
                            // Squares each per-column difference against center k; the loop runs
                            // over datat's column count, so center needs at least that many
                            // columns.
                            for (int i = 0; i < row1; i++) { for (int j = 0; j < column1; j++) { yedek[i, j] = Math.Pow((yedek[i, j] - center[k, j]), 2); } }
                            double[] out1 = new double[row1];
                            // Example: center (0, 0) and data row (3, 4) give out1 = 9 + 16 = 25
                            // and a stored distance of 5.
                            for (int i = 0; i < row1; i++) { for (int j = 0; j < column1; j++) { out1[i] = out1[i] + yedek[i, j]; } outt[k, i] = Math.Sqrt(out1[i]); }
                        }
                );
                //
                return outt;
            }
            else
            {
                return outt;
            }
        }
    }
}
