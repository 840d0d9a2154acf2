/*
 * Mirrors max_dizi: for each column of center, returns the smallest value in zzm and that value's
 * row in mmz. Because the comparison is strict, ties keep the lowest row index.
 */
namespace Polygon
{
    partial class GOBCPA
    {
        private void min_dizi(double[,] center, out double[] zzm, out byte[] mmz)
        {
            int rows = center.GetLength(0);
            int columns = center.GetLength(1);
            mmz = new byte[columns]; zzm = new double[columns];
            for (int i = 0; i < columns; i++)
            {
                zzm[i] = center[0, i]; mmz[i] = 0;
                for (int j = 1; j < rows; j++)
                {
                    if (zzm[i] > center[j, i])
                    {
                        zzm[i] = center[j, i]; mmz[i] = (byte)j;
                    }
                }
            }
        }
    }
}
