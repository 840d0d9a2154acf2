/*
 * Ranks evali without changing it: zz receives a sorted copy and vv the original index of each
 * sorted entry. An exchange sort compares every pair and swaps values and indices together. It
 * sorts ascending when minmax is false and descending when it is true, so vv[0] points to the best
 * entry for that mode.
 */
using System.Collections.Generic;

namespace Polygon
{
    partial class GOBCPA
    {
        //'zz' sorted array and 'vv' index matched array .
        private void sort_dizi(double[] evali, out double[] zz, out List<int> vv)
        {
           
            // An empty evali gives empty outputs, because none of the loops run.
            int z = evali.GetLength(0);
            zz = new double[z];
            vv = new List<int>();
            for (int i = 0; i < z; i++)
            {
                vv.Add(i);
            }
            for (int i = 0; i < z; i++)
            {
                zz[i] = evali[i];
            }
            //
            int uv;
            if (minmax != true)
            {
                for (int i = 0; i < z - 1; i++)
                {
                    for (int j = i + 1; j < z; j++)
                    {
                        // Example with minmax false: {3, 1, 2} becomes zz {1, 2, 3} with vv {1, 2,
                        // 0}.
                        if (zz[i] > zz[j])
                        {
                            double zz1 = zz[i];
                            zz[i] = zz[j];
                            zz[j] = zz1;
                            uv = vv[i];
                            vv[i] = vv[j];
                            vv[j] = uv;

                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < z - 1; i++)
                {
                    for (int j = i + 1; j < z; j++)
                    {
                        if (zz[i] < zz[j])
                        {
                            double zz1 = zz[i];
                            zz[i] = zz[j];
                            zz[j] = zz1;
                            uv = vv[i];
                            vv[i] = vv[j];
                            vv[j] = uv;
                        }
                    }
                }
            }
        }
    }
}
