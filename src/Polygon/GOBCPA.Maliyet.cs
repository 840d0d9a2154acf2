/*
 * Scores every population row in parallel, at most four at once. Each row builds a Maliyet from
 * its first three values plus the shared geometry, direction, angle and axis limits, and stores
 * its cost at the same index. Each iteration writes only its own slot of evali.
 */
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using ClipperLib;

namespace Polygon
{
    partial class GOBCPA
    {
        private double[] Calc_func_values(double[,] popu)
        {
            int n = popu.GetLength(0); //Popülasyon sayısı        
            double[] evali = new double[n];

            //Parallel İşlem Yapılır.
            System.Threading.Tasks.Parallel.For(0, n, new System.Threading.Tasks.ParallelOptions { MaxDegreeOfParallelism = 4 }, i =>
            {
                //Threadlere özgü değişken tanımlanmalıdır. 
                Maliyet maliyet = new Maliyet(new double[] { popu[i, 0], popu[i, 1], popu[i, 2] }, minmax, TempPolygon, Polygons, material, dir, angle, X_Eksenmin, X_Eksenmax, Y_Eksenmin, Y_Eksenmax); evali[i] = maliyet.cost();
            }
            );
            return evali;
        }
    }
}
