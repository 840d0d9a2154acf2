using System;

namespace Polygon
{
    partial class GOBCPA
    {
        /// <summary>
        /// Builds a random fuzzy partition whose memberships for each data point sum to 1 over the
        /// clusters.
        /// </summary>
        private double[,] initfcm(byte cluster_n, int data_n) // initial fuzzy partition // Cluster_n: Küme sayısı
        {
            //
            rnd = new Random();
            double[,] U = new double[cluster_n, data_n];
            double[] sums = new double[data_n];
            //
            for (int i = 0; i < cluster_n; i++)  //---üyelik vektörünü rastegele atiyor (for dongüsü)
            {
                for (int j = 0; j < data_n; j++) { U[i, j] = rnd.NextDouble(); }
            }
            // For example, raw values 0.2 and 0.6 sum to 0.8 and normalise to 0.25 and 0.75.
            for (int j = 0; j < data_n; j++)
            {
                for (int i = 0; i < cluster_n; i++) { sums[j] = sums[j] + U[i, j]; }//sums[j] üyelerin toplamı. Toplamlara göre üyelikleri normalize edicez.
                for (int i = 0; i < cluster_n; i++) { U[i, j] = U[i, j] / sums[j]; }//Normalize edilmiş üyelik değerleri.
            }
            //
            return U;
        }        
    }
}
