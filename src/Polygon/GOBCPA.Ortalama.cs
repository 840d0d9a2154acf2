/*
 * Returns the arithmetic mean of dizi; an empty array divides zero by zero and gives NaN.
 */
namespace Polygon
{
    partial class GOBCPA
    {
        private double ortalama(double[] dizi)
        {
            double ortalama = 0;
            for (int i = 0; i < dizi.Length; i++)
            {
                ortalama = ortalama + dizi[i];
            }
            return ortalama / dizi.Length;
        }
    }
}
