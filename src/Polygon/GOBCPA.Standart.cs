/*
 * Returns the sample standard deviation, dividing by n - 1; {1, 3} gives sqrt(2), and a single
 * element gives NaN.
 */
using System;

namespace Polygon
{
    partial class GOBCPA
    {
        private double standart(double[] dizi)
        {
            double c = ortalama(dizi);
            double fark = 0;
            for (int i = 0; i < dizi.Length; i++)
            {
                fark = fark + Math.Pow(dizi[i]-c,2);
            }
            return Math.Sqrt(fark / (dizi.Length - 1));
        }
    }
}
