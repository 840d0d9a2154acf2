using System.Collections.Generic;
using System.Threading.Tasks;

namespace Polygon
{
    partial class GOBCPA
    {
        private double[,] center_v; private double[,] U_v;

        private void fcm(List<double[]> data, byte cluster_n, double[] options)
        {
            int data_n = data.Count; int data_m = data[0].Length;
            #region Options
            // options holds the fuzziness exponent, the iteration count, and a minimum-improvement
            // value that this method reads but never uses.
            double expo = options[0];
            int max_iter = (int)options[1];
            double min_impro = options[2];
            #endregion

            double[] obj_fcn = new double[max_iter];
            // U has one row per cluster and one column per data point, and each column sums to 1.
            var U = initfcm(cluster_n, data_n);
            var center = new double[cluster_n, data[0].Length];
            //
            // Each iteration needs the previous one's U, so they run one after the other.
            for (int i = 0; i < max_iter; i++)
  {
      stepfcm(data, U, cluster_n, expo);
      obj_fcn[i] = obj_fcn_v;
      for (int x1 = 0; x1 < cluster_n; x1++)
      {
          for (int y1 = 0; y1 < data[0].Length; y1++)
          {
              center[x1, y1] = center_v[x1, y1];
          }
      }
      // U_new is the membership matrix from the last stepfcm call, which becomes the input of the
      // next iteration.
      U = U_new;
  }
            //
            U_v = new double[cluster_n, data_n]; for (int i = 0; i < cluster_n; i++) { for (int d = 0; d < data_n; d++) { U_v[i, d] = U[i, d]; } }
        }
    }
}
