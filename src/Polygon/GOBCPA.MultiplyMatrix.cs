/*
 * Computes the ordinary matrix product with three nested loops, summing over A's columns, so the
 * result has A's rows and B's columns. Example: row [1, 2] times column [3, 4] gives 1 * 3 + 2 * 4
 * = 11.
 */
namespace Polygon
{
    partial class GOBCPA
    {
        private double[,] MultiplyMatrix(double[,] A, double[,] B)//Product of two matrices. 
        {
            int rA = A.GetLength(0); int cA = A.GetLength(1);
            int rB = B.GetLength(0); int cB = B.GetLength(1);            
            double temp = 0; double[,] kHasil = new double[rA, cB];
            for (int i = 0; i < rA; i++)
            {
                for (int j = 0; j < cB; j++)
                {
                    temp = 0;
                    for (int k = 0; k < cA; k++) { temp = temp + A[i, k] * B[k, j]; }
                    kHasil[i, j] = temp;
                }
            }
            //
            return kHasil;
        }
    }
}
