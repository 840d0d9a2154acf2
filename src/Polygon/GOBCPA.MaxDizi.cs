/*
 * For each column of center, finds the largest value and the row holding it, returning them in zz
 * and mm. The comparison is strict, so a tie keeps the earlier row, and mm stores the row as a
 * byte.
 */
namespace Polygon
{
    partial class GOBCPA
    {
        private void max_dizi(double[,] center, out double[] zz, out byte[] mm)
        {
            int rows = center.GetLength(0);
            int columns = center.GetLength(1);
            mm = new byte[columns]; zz = new double[columns];
            for (int i = 0; i < columns; i++)
            {
                zz[i] = center[0, i]; mm[i] = 0;
                for (int j = 1; j < rows; j++)
                {
                    if (zz[i] < center[j, i])
                    {
                        zz[i] = center[j, i]; mm[i] = (byte)j;
                    }
                }
            }
        }
    }
}
