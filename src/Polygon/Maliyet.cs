/*
 * Scores one candidate placement of a polygon for the particle swarm search and measures how
 * densely the placed polygons fill a region. cost rotates TempPolygon about its centroid by a
 * whole number of angle steps, keeps it within the axis bounds, and translates it by deg[0] and
 * deg[1]. It then adds a term that pushes the polygon toward the side chosen by dir, a penalty for
 * area outside material, and a penalty for overlap with each of Polygons[1..]. polyRotate must run
 * Compute2DPolygonCentroid first, because the centroid passes through the fields Xx and Yy.
 * Overlap areas come from Clipper on coordinates scaled to integers, while plain areas use a
 * shoelace sum.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using ClipperLib;

namespace Polygon
{
    class Maliyet
    {
        /// <summary>
        /// Candidate vector: deg[0] and deg[1] are the X and Y offsets, and deg[2] is rounded to a
        /// whole count of rotation steps of angle degrees.
        /// </summary>
        private double[] deg;
        /// <summary>
        /// When true, cost negates its result, so a search that minimises the returned value
        /// maximises the fitness.
        /// </summary>
        private bool minmax;
        /// <summary>
        /// Coordinates are multiplied by this before rounding to Clipper's integer points, so they
        /// keep a resolution of 0.01; areas are divided by its square afterwards.
        /// </summary>
        private float scale = 100f;
        /// <summary>
        /// Axis bounds that polyRotate keeps a rotated polygon within; they also mark which
        /// original vertices lie on a bound.
        /// </summary>
        private int X_Eksenmin;
        private int X_Eksenmax;
        private int Y_Eksenmin;
        private int Y_Eksenmax;
        private List<PointF> TempPolygon;
        /// <summary>
        /// Index 0 is left out of the overlap sum in cost and is the region cut by division in
        /// verimhesapla; the overlap of the candidate with each index from 1 on is penalised, and
        /// verimhesapla sums the areas of those polygons.
        /// </summary>
        private List<List<PointF>> Polygons;
        /// <summary>
        /// Centroid written by Compute2DPolygonCentroid and read straight afterwards by polyRotate,
        /// so the two calls must stay in that order on the same instance.
        /// </summary>
        private double Xx;
        private double Yy;
        /// <summary>
        /// Region the candidate is meant to lie inside; each unit of candidate area outside it adds
        /// 10 to the cost.
        /// </summary>
        private List<PointF> material;
        /// <summary>
        /// Selects the packing side in both cost and verimhesapla: 0 and 1 use the largest and
        /// smallest X, 2 and 3 the largest and smallest Y.
        /// </summary>
        private int dir;
        /// <summary>
        /// Rotation step in degrees; the rounded deg[2] multiplies it.
        /// </summary>
        private int angle;
        /// <summary>
        /// Sets only deg and minmax; the polygon fields stay null, so cost and verimhesapla need
        /// the full constructor.
        /// </summary>
        public Maliyet(double[] deg, bool minmax)
        {
            this.deg = deg;
            this.minmax = minmax;
        }
        /// <summary>
        /// Stores the list references, not copies, so the lists stay shared with the caller.
        /// </summary>
        public Maliyet(double[] deg, bool minmax, List<PointF> TempPolygon, List<List<PointF>> Polygons, List<PointF> material, int dir, int angle,
            int X_Eksenmin, int X_Eksenmax, int Y_Eksenmin, int Y_Eksenmax)
        {
            this.deg = deg;
            this.minmax = minmax;
            this.TempPolygon = TempPolygon;
            this.Polygons = Polygons;
            this.material = material;
            this.dir = dir;
            this.angle = angle;
            this.X_Eksenmin = X_Eksenmin;
            this.X_Eksenmax = X_Eksenmax;
            this.Y_Eksenmin = Y_Eksenmin;
            this.Y_Eksenmax = Y_Eksenmax;
        }
        //ana cost fonksiyonu
        public double cost()
        {
            // mali[0] is never written; slots from 1 on receive the overlap penalty for each
            // polygon, so the parallel loop needs no shared accumulator.
            double[] mali = new double[Polygons.Count];
            double[] poly = new double[TempPolygon.Count];
            double fitness = 0;

            List<float> list1 = new List<float>();
            List<float> list2 = new List<float>();

            List<PointF> Temp = new List<PointF>();
            // Rotation comes first, about the polygon's own centroid and clamped to the bounds;
            // the translation by deg[0] and deg[1] follows, so the offsets are not rotated.
            List<PointF> poly2 = polyRotate(TempPolygon, Math.Round(deg[2]) * angle);

            for (int i = 0; i < TempPolygon.Count; i++)
            {
                Temp.Add(new PointF(Convert.ToSingle(poly2[i].X + deg[0]), Convert.ToSingle(poly2[i].Y + deg[1])));

                list1.Add(Temp[i].X);
                list2.Add(Temp[i].Y);
            }

            // For dir 0 with a largest X of 50, an area of 100 and all 100 inside material,
            // fitness is 2*50 + 10*(100-100) = 100; dir 1 and 3 negate the minimum, so moving
            // toward lower coordinates lowers the score. A dir outside 0..3 leaves only the
            // overlap terms.
            if (dir == 0) fitness = 2 * max(list1) + 10 * (areaOfpolygon(Temp) - areaOfintersection(Temp, material));
            else if (dir == 1) fitness = -2 * min(list1) + 10 * (areaOfpolygon(Temp) - areaOfintersection(Temp, material));
            else if (dir == 2) fitness = 2 * max(list2) + 10 * (areaOfpolygon(Temp) - areaOfintersection(Temp, material));
            else if (dir == 3) fitness = -2 * min(list2) + 10 * (areaOfpolygon(Temp) - areaOfintersection(Temp, material));

            // Each iteration writes only its own slot mali[j], and Parallel.For returns only after
            // every iteration finishes, so the sum below sees every slot.
            Parallel.For(1, Polygons.Count, new ParallelOptions { MaxDegreeOfParallelism = (Polygons.Count > 1) ? Polygons.Count - 1 : 1 }, (j =>
            {
                mali[j] = 10 * areaOfintersection(Temp, Polygons[j]);
            }));

            // Example: an overlap of 3 with one polygon adds 30, turning the 100 above into 130.
            for (int j = 1; j < Polygons.Count; j++)
            {
                fitness += mali[j];
            }

            // Rounding to an integer makes moves that change the score by less than 0.5
            // indistinguishable; with minmax set, 130 is returned as -130.
            if (!minmax) return Math.Round(fitness);
            else return -Math.Round(fitness);
        }

        /// <summary>
        /// Returns the covered area of Polygons[1..] as a percentage of the part of Polygons[0] on
        /// the dir side of their furthest coordinate; for example, a placed total of 40 over a cut
        /// region of 80 gives 50. It returns 0 with fewer than two polygons or with a dir outside
        /// 0..3.
        /// </summary>
        internal double verimhesapla()
        {
            if (Polygons.Count > 1)
            {
                double total_yerlestirilmis_area = 0;
                List<float> list1 = new List<float>();
                List<float> list2 = new List<float>();
                // Collects every vertex coordinate of the counted polygons, so the cut line falls
                // at their furthest extent in the dir direction.
                for (int i = 1; i < Polygons.Count; i++)
                {
                    total_yerlestirilmis_area += areaOfpolygon(Polygons[i]);
                    for (int j = 0; j < Polygons[i].Count; j++)
                    {
                        list1.Add(Polygons[i][j].X);
                        list2.Add(Polygons[i][j].Y);
                    }
                }
                if (dir == 0)
                {
                    // For dir 0 the cut is the vertical line at the largest X; division ignores
                    // the Y of the point for X cuts, and the Y cuts ignore X the same way.
                    return 100 * total_yerlestirilmis_area / areaOfpolygon(division(Polygons[0], new PointF(Convert.ToSingle(max(list1)), 0), 0));
                }
                else if (dir == 1)
                {
                    return 100 * total_yerlestirilmis_area / areaOfpolygon(division(Polygons[0], new PointF(Convert.ToSingle(min(list1)), 0), 1));
                }
                else if (dir == 2)
                {
                    return 100 * total_yerlestirilmis_area / areaOfpolygon(division(Polygons[0], new PointF(0, Convert.ToSingle(max(list2))), 2));
                }
                else if (dir == 3)
                {
                    return 100 * total_yerlestirilmis_area / areaOfpolygon(division(Polygons[0], new PointF(0, Convert.ToSingle(min(list2))), 3));
                }
            }
            return 0;
        }
        //dışarıdan basılan poligonun arka plandaki poligonu hangi konuma göre böldüğünü hesaplayan metot
        private List<PointF> division(List<PointF> poly, PointF pt, int dir)
        {
            // Walks the edges i to i+1 with no wrap-around edge, so poly is expected to repeat its
            // first vertex at the end. Each edge keeps its start vertex when that vertex is on the
            // kept side, and adds the crossing point when the edge crosses the cut line.
            List<PointF> Pts = new List<PointF>();
            if (dir == 0)
            {
                // dir 0 keeps X <= pt.X. Example: the edge (0,0) to (10,10) with pt.X 4 starts
                // inside and ends outside, so it adds (0,0) and the crossing (4, 4*10/10 + 0) =
                // (4,4), with Y rounded to one decimal. The crossing branches are reached only
                // when the endpoint X values differ, so the denominator is never zero.
                for (int i = 0; i < poly.Count - 1; i++)
                {
                    if (poly[i].X <= pt.X && poly[i + 1].X <= pt.X)
                    {
                        Pts.Add(new PointF(poly[i].X, poly[i].Y));
                    }
                    else if (poly[i].X <= pt.X && poly[i + 1].X >= pt.X)
                    {
                        Pts.Add(new PointF(poly[i].X, poly[i].Y));
                        Pts.Add(new PointF(pt.X, Convert.ToSingle(Math.Round(((pt.X - poly[i].X) * (poly[i + 1].Y - poly[i].Y) / (poly[i + 1].X - poly[i].X)) + poly[i].Y, 1))));
                    }
                    else if(poly[i].X >= pt.X && poly[i + 1].X <= pt.X)
                    {
                        Pts.Add(new PointF(pt.X, Convert.ToSingle(Math.Round(((pt.X - poly[i].X) * (poly[i + 1].Y - poly[i].Y) / (poly[i + 1].X - poly[i].X)) + poly[i].Y, 1))));
                        Pts.Add(new PointF(poly[i + 1].X, poly[i + 1].Y));
                    }
                }
            }
            else if (dir == 1)
            {
                // dir 1 mirrors dir 0 and keeps X >= pt.X.
                for (int i = 0; i < poly.Count - 1; i++)
                {
                    if (poly[i].X >= pt.X && poly[i + 1].X >= pt.X)
                    {
                        Pts.Add(new PointF(poly[i].X, poly[i].Y));
                    }
                    else if (poly[i].X >= pt.X && poly[i + 1].X <= pt.X)
                    {
                        Pts.Add(new PointF(poly[i].X, poly[i].Y));
                        Pts.Add(new PointF(pt.X, Convert.ToSingle(Math.Round(((pt.X - poly[i].X) * (poly[i + 1].Y - poly[i].Y) / (poly[i + 1].X - poly[i].X)) + poly[i].Y, 1))));
                    }
                    else if (poly[i].X <= pt.X && poly[i + 1].X >= pt.X)
                    {
                        Pts.Add(new PointF(pt.X, Convert.ToSingle(Math.Round(((pt.X - poly[i].X) * (poly[i + 1].Y - poly[i].Y) / (poly[i + 1].X - poly[i].X)) + poly[i].Y, 1))));
                        Pts.Add(new PointF(poly[i + 1].X, poly[i + 1].Y));
                    }
                }
            }
            else if (dir == 2)
            {
                // dir 2 and 3 do the same on Y, keeping Y <= pt.Y and Y >= pt.Y respectively, and
                // interpolate X at the crossing.
                for (int i = 0; i < poly.Count - 1; i++)
                {
                    if (poly[i].Y <= pt.Y && poly[i + 1].Y <= pt.Y)
                    {
                        Pts.Add(new PointF(poly[i].X, poly[i].Y));
                    }
                    else if (poly[i].Y <= pt.Y && poly[i + 1].Y >= pt.Y)
                    {
                        Pts.Add(new PointF(poly[i].X, poly[i].Y));
                        Pts.Add(new PointF(Convert.ToSingle(Math.Round(((pt.Y - poly[i].Y) * (poly[i + 1].X - poly[i].X) / (poly[i + 1].Y - poly[i].Y)) + poly[i].X, 1)), pt.Y));
                    }
                    else if (poly[i].Y >= pt.Y && poly[i + 1].Y <= pt.Y)
                    {
                        Pts.Add(new PointF(Convert.ToSingle(Math.Round(((pt.Y - poly[i].Y) * (poly[i + 1].X - poly[i].X) / (poly[i + 1].Y - poly[i].Y)) + poly[i].X, 1)), pt.Y));
                        Pts.Add(new PointF(poly[i + 1].X, poly[i + 1].Y));
                    }
                }
            }
            else if (dir == 3)
            {
                for (int i = 0; i < poly.Count - 1; i++)
                {
                    if (poly[i].Y >= pt.Y && poly[i + 1].Y >= pt.Y)
                    {
                        Pts.Add(new PointF(poly[i].X, poly[i].Y));
                    }
                    else if (poly[i].Y >= pt.Y && poly[i + 1].Y <= pt.Y)
                    {
                        Pts.Add(new PointF(poly[i].X, poly[i].Y));
                        Pts.Add(new PointF(Convert.ToSingle(Math.Round(((pt.Y - poly[i].Y) * (poly[i + 1].X - poly[i].X) / (poly[i + 1].Y - poly[i].Y)) + poly[i].X, 1)), pt.Y));
                    }
                    else if (poly[i].Y <= pt.Y && poly[i + 1].Y >= pt.Y)
                    {
                        Pts.Add(new PointF(Convert.ToSingle(Math.Round(((pt.Y - poly[i].Y) * (poly[i + 1].X - poly[i].X) / (poly[i + 1].Y - poly[i].Y)) + poly[i].X, 1)), pt.Y));
                        Pts.Add(new PointF(poly[i + 1].X, poly[i + 1].Y));
                    }
                }
            }

            // Closes the ring by repeating the first kept point, which areaOfpolygon needs; if no
            // edge contributed a point, Pts[0] throws.
            Pts.Add(Pts[0]);

            return Pts;
        }
        //bir noktadan herhangi bir poligona olan en yakın mesafeyi hesaplayan fonksiyon
        //bayrak=0 ise nokta poligon içindeyse m, dışındaysa 100*m döner; diğer durumda tersi
        private double distanceFrompointTopolygon(PointF pt, List<PointF> pl, int bayrak)
        {
            // Measures pt against each consecutive edge, so pl must repeat its first vertex at the
            // end for the closing edge to count; with fewer than two points m stays empty and min
            // throws.
            List<float> m = new List<float>();
            for (int i = 0; i < pl.Count - 1; i++)
                m.Add(FindDistanceToSegment(pt, new PointF(pl[i].X, pl[i].Y), new PointF(pl[i + 1].X, pl[i + 1].Y)));

            // Example: a nearest edge 0.5 away from an outside point gives 50 with bayrak 0 and
            // 0.5 with bayrak 1.
            if (PointInPolygon(pt, pl))
            {
                if (bayrak == 0) return Math.Round(min(m), 3);
                else return Math.Round(100 * min(m), 3);
            }
            else
            {
                if (bayrak == 0) return Math.Round(100 * min(m), 3);
                else return Math.Round(min(m), 3);
            }
        }
        //bir noktanın iki nokta arasındaki doğru parçasına olan en kısa uzaklığını hesaplayan metot
        private static float FindDistanceToSegment(PointF pt, PointF p1, PointF p2)
        {
            PointF closest;
            float dx = p2.X - p1.X;
            float dy = p2.Y - p1.Y;
            // The degenerate segment is handled first, because the projection below would divide
            // by zero.
            if ((dx == 0) && (dy == 0))
            {
                // It's a point not a line segment.
                closest = p1;
                dx = pt.X - p1.X;
                dy = pt.Y - p1.Y;
                return (float)Math.Sqrt(dx * dx + dy * dy);
            }

            // Calculate the t that minimizes the distance.
            float t = ((pt.X - p1.X) * dx + (pt.Y - p1.Y) * dy) / (dx * dx + dy * dy);

            // See if this represents one of the segment's
            // end points or a point in the middle.
            if (t < 0)
            {
                closest = new PointF(p1.X, p1.Y);
                dx = pt.X - p1.X;
                dy = pt.Y - p1.Y;
            }
            else if (t > 1)
            {
                closest = new PointF(p2.X, p2.Y);
                dx = pt.X - p2.X;
                dy = pt.Y - p2.Y;
            }
            else
            {
                // t is the projection of pt onto the segment as a fraction of its length; for pt
                // (5,5) on (0,0) to (10,0), t = 50/100 = 0.5, closest is (5,0) and the distance is
                // 5.
                closest = new PointF(p1.X + t * dx, p1.Y + t * dy);
                dx = pt.X - closest.X;
                dy = pt.Y - closest.Y;
            }
            return (float)Math.Sqrt(dx * dx + dy * dy);
        }
        //bir noktanın poligon içerisinde olup olmadığını kontrol eden fonksiyon
        private static bool PointInPolygon(PointF pt, List<PointF> Points)
        {
            int i;
            float angle = 0;

            int n = Points.Count - 1;

            // Sums the signed angle that each edge subtends at pt, starting with the closing edge
            // from the last vertex back to the first; a repeated closing vertex makes that first
            // term zero.
            angle = GetAngle(Points[n].X, Points[n].Y, pt.X, pt.Y, Points[0].X, Points[0].Y);

            for (i = 0; i < n; i++)
            {
                angle += GetAngle(Points[i].X, Points[i].Y, pt.X, pt.Y, Points[i + 1].X, Points[i + 1].Y);
            }

            // The total is about ±2π when pt lies inside and about 0 outside, so any magnitude
            // above 1e-6 counts as inside; a region wound twice gives ±4π and also counts.
            return Math.Abs(angle) > 0.000001;
        }
        /// <summary>
        /// B is the vertex; Atan2 of the cross and dot products of BA and BC gives the signed turn
        /// from BA to BC in the range -π to π, and PointInPolygon adds these turns up.
        /// </summary>
        private static float GetAngle(float Ax, float Ay, float Bx, float By, float Cx, float Cy)
        {
            // Get the dot product.
            float dot_product = DotProduct(Ax, Ay, Bx, By, Cx, Cy);

            // Get the cross product.
            float cross_product = CrossProductLength(Ax, Ay, Bx, By, Cx, Cy);

            // Calculate the angle.
            return (float)Math.Atan2(cross_product, dot_product);
        }
        // Return the dot product AB · BC.
        // Note that AB · BC = |AB| * |BC| * Cos(theta).
        private static float DotProduct(float Ax, float Ay, float Bx, float By, float Cx, float Cy)
        {
            // Get the vectors' coordinates.
            float BAx = Ax - Bx;
            float BAy = Ay - By;
            float BCx = Cx - Bx;
            float BCy = Cy - By;

            // Calculate the dot product.
            return (BAx * BCx + BAy * BCy);
        }

        // Return the cross product AB x BC.
        // The cross product is a vector perpendicular to AB
        // and BC having length |AB| * |BC| * Sin(theta) and
        // with direction given by the right-hand rule.
        // For two vectors in the X-Y plane, the result is a
        // vector with X and Y components 0 so the Z component
        // gives the vector's length and direction.
        private static float CrossProductLength(float Ax, float Ay, float Bx, float By, float Cx, float Cy)
        {
            // Get the vectors' coordinates.
            float BAx = Ax - Bx;
            float BAy = Ay - By;
            float BCx = Cx - Bx;
            float BCy = Cy - By;

            // Calculate the Z coordinate of the cross product.
            return (BAx * BCy - BAy * BCx);
        }
        /// <summary>
        /// Compares the counts and then the vertices in the same order from index 1 with exact
        /// float equality, so a polygon listed from another start vertex, or one that differs by
        /// rounding, counts as different.
        /// </summary>
        private bool PolygonIsEqual(List<PointF> p_1, List<PointF> p_2)
        {

            if (p_1.Count != p_2.Count)
                return false;

            for (int i = 1; i < p_1.Count; i++)
            {
                if (p_1[i] != p_2[i])
                    return false;
            }
            return true;
        }
        /// <summary>
        /// Linear scan returning the largest value as a double; an empty list throws at mind[0].
        /// </summary>
        private double max(List<float> mind)
        {
            double max = mind[0];
            for (int i = 1; i < mind.Count; i++)
            {
                if (max < mind[i]) max = mind[i];
            }
            return max;
        }
        /// <summary>
        /// Same scan for the smallest value; an empty list throws as well.
        /// </summary>
        private double min(List<float> mind)
        {
            double min = mind[0];
            for (int i = 1; i < mind.Count; i++)
            {
                if (min > mind[i]) min = mind[i];
            }
            return min;
        }
        /// <summary>
        /// Shoelace sum over consecutive pairs only, so it equals the polygon area when the last
        /// vertex repeats the first. The absolute value makes the winding direction irrelevant, and
        /// the result is rounded to two decimals. Example: (0,0),(4,0),(4,3),(0,3),(0,0) sums
        /// 0+12+12+0 = 24, giving 12.
        /// </summary>
        private double areaOfpolygon(List<PointF> p2)
        {
            int i, j;
            float toplam = 0;
            for (i = 1; i < p2.Count; i++)
            {
                j = i - 1;
                toplam = toplam + p2[j].X * p2[i].Y - p2[j].Y * p2[i].X;
            }
            return Math.Round((Math.Abs(toplam / 2)), 2);
        }
        /// <summary>
        /// Equal polygons short-cut to their own area. Otherwise the coordinates are scaled and
        /// rounded to Int64 for Clipper, intersected with the non-zero fill rule, and the summed
        /// areas are divided by scale squared. Example: a unit square becomes 100 by 100, Clipper
        /// reports 10000, and 10000/10000 gives 1.
        /// </summary>
        private double areaOfintersection(List<PointF> p1, List<PointF> p2)
        {
            if (PolygonIsEqual(p1, p2)) return areaOfpolygon(p1);
            List<List<IntPoint>> polygons1 = new List<List<IntPoint>>(1);
            polygons1.Add(new List<IntPoint>());
            for (int i = 0; i < p1.Count; i++)
            {
                polygons1[0].Add(new IntPoint(Convert.ToInt64(Math.Round(p1[i].X * scale)), Convert.ToInt64(Math.Round(p1[i].Y * scale))));
            }
            List<List<IntPoint>> polygons2 = new List<List<IntPoint>>(1);
            polygons2.Add(new List<IntPoint>());
            for (int i = 0; i < p2.Count; i++)
            {
                polygons2[0].Add(new IntPoint(Convert.ToInt64(Math.Round(p2[i].X * scale)), Convert.ToInt64(Math.Round(p2[i].Y * scale))));
            }
            List<List<IntPoint>> result1 = new List<List<IntPoint>>();
            Clipper c = new Clipper();
            c.AddPaths(polygons1, PolyType.ptSubject, true);
            c.AddPaths(polygons2, PolyType.ptClip, true);

            c.Execute(ClipType.ctIntersection, result1, PolyFillType.pftNonZero, PolyFillType.pftNonZero);
            float m = 0;
            foreach (List<IntPoint> poly in result1)
            {
                // Clipper.Area is signed by orientation, so hole rings in the result subtract from
                // the total.
                m += (float)Clipper.Area(poly);
            }
            return (m / Convert.ToSingle(Math.Pow(scale, 2)));
        }
        /// <summary>
        /// Rotates Poly by ang degrees about its centroid, then shifts the result back inside the
        /// bounds. A negative X or Y moves the polygon so its minimum becomes 0, and a value past
        /// X_Eksenmax or Y_Eksenmax moves it back so its maximum equals that bound; for example,
        /// rotated X values from -3 to 7 shift by 3 to run from 0 to 10. The flags then re-snap the
        /// polygon to a bound that an original vertex touched, and later vertices override the
        /// flags set by earlier ones.
        /// </summary>
        internal List<PointF> polyRotate(List<PointF> Poly, double ang)
        {
            float bayrakx = -1, bayraky = -1;
            // al_x and al_y start at the upper bounds and sol_x and sol_y at the lower bounds, as
            // markers meaning no shift is needed; only out-of-range coordinates replace them.
            double al_x = X_Eksenmax, al_y = Y_Eksenmax, sol_x = X_Eksenmin, sol_y = Y_Eksenmin;
            List<PointF> PolyRotate = new List<PointF>(Poly.Count);
            // Sets this instance's Xx and Yy.
            Compute2DPolygonCentroid(Poly);
            ang = (Math.PI / 180) * ang;
            for (int i = 0; i < Poly.Count; i++)
            {
                if (Poly[i].X == X_Eksenmin) bayrakx = 0;
                else if (Poly[i].X == X_Eksenmax) bayrakx = X_Eksenmax;

                if (Poly[i].Y == Y_Eksenmin) bayraky = Y_Eksenmin;
                else if (Poly[i].Y == Y_Eksenmax) bayraky = Y_Eksenmax;

                // Rotation about (Xx, Yy): x' = (x-Xx)cos - (y-Yy)sin + Xx and y' = (x-Xx)sin +
                // (y-Yy)cos + Yy.
                PolyRotate.Add(new PointF(Convert.ToSingle((Poly[i].X - Xx) * Math.Cos(ang) - (Poly[i].Y - Yy) * Math.Sin(ang) + Xx), Convert.ToSingle((Poly[i].X - Xx) * Math.Sin(ang) + Yy + (Poly[i].Y - Yy) * Math.Cos(ang))));
                if (PolyRotate[i].X < 0 && PolyRotate[i].X < al_x) al_x = PolyRotate[i].X;
                if (PolyRotate[i].Y < 0 && PolyRotate[i].Y < al_y) al_y = PolyRotate[i].Y;
                if (PolyRotate[i].X > X_Eksenmax && PolyRotate[i].X > sol_x) sol_x = PolyRotate[i].X;
                if (PolyRotate[i].Y > Y_Eksenmax && PolyRotate[i].Y > sol_y) sol_y = PolyRotate[i].Y;
            }
            if (al_x != X_Eksenmax)
            {
                for (int i = 0; i < Poly.Count; i++)
                {
                    PolyRotate[i] = new PointF(PolyRotate[i].X - Convert.ToSingle(al_x), PolyRotate[i].Y);
                }
            }
            if (al_y != Y_Eksenmax)
            {
                for (int i = 0; i < Poly.Count; i++)
                {
                    PolyRotate[i] = new PointF(PolyRotate[i].X, PolyRotate[i].Y - Convert.ToSingle(al_y));
                }
            }
            if (sol_x != X_Eksenmin)
            {
                for (int i = 0; i < Poly.Count; i++)
                {
                    PolyRotate[i] = new PointF(PolyRotate[i].X - (Convert.ToSingle(sol_x) - X_Eksenmax), PolyRotate[i].Y);
                }
            }
            if (sol_y != Y_Eksenmin)
            {
                for (int i = 0; i < Poly.Count; i++)
                {
                    PolyRotate[i] = new PointF(PolyRotate[i].X, PolyRotate[i].Y - (Convert.ToSingle(sol_y) - Y_Eksenmax));
                }
            }
            // When the flag matches X_Eksenmin, the polygon shifts so its minimum X becomes 0;
            // when it matches X_Eksenmax, it shifts so its maximum X equals that bound.
            if (bayrakx == X_Eksenmin)
            {
                List<float> Liste = new List<float>();
                for (int i = 0; i < Poly.Count; i++) Liste.Add(PolyRotate[i].X);
                al_x = min(Liste);
                for (int i = 0; i < Poly.Count; i++)
                {
                    PolyRotate[i] = new PointF(PolyRotate[i].X - Convert.ToSingle(al_x), PolyRotate[i].Y);
                }
            }
            else if (bayrakx == X_Eksenmax)
            {
                List<float> Liste = new List<float>();
                for (int i = 0; i < Poly.Count; i++) Liste.Add(PolyRotate[i].X);
                sol_x = max(Liste);
                for (int i = 0; i < Poly.Count; i++)
                {
                    PolyRotate[i] = new PointF(PolyRotate[i].X - (Convert.ToSingle(sol_x) - X_Eksenmax), PolyRotate[i].Y);
                }
            }
            // The same snap on Y, using Y_Eksenmin and Y_Eksenmax.
            if (bayraky == Y_Eksenmin)
            {
                List<float> Liste = new List<float>();
                for (int i = 0; i < Poly.Count; i++) Liste.Add(PolyRotate[i].Y);
                al_y = min(Liste);
                for (int i = 0; i < Poly.Count; i++)
                {
                    PolyRotate[i] = new PointF(PolyRotate[i].X, PolyRotate[i].Y - Convert.ToSingle(al_y));
                }
            }
            else if (bayraky == Y_Eksenmax)
            {
                List<float> Liste = new List<float>();
                for (int i = 0; i < Poly.Count; i++) Liste.Add(PolyRotate[i].Y);
                sol_y = max(Liste);
                for (int i = 0; i < Poly.Count; i++)
                {
                    PolyRotate[i] = new PointF(PolyRotate[i].X, PolyRotate[i].Y - (Convert.ToSingle(sol_y) - Y_Eksenmax));
                }
            }
            return PolyRotate;
        }
        /// <summary>
        /// Signed-area centroid, written into the instance fields Xx and Yy. A zero-area polygon
        /// divides by zero and gives NaN or infinity.
        /// </summary>
        private void Compute2DPolygonCentroid(List<PointF> vertices)
        {

            // Reset first, because the sums accumulate directly into the fields.
            Xx = 0;
            Yy = 0;
            double dTwiceArea = 0, x0 = 0, y0 = 0, x1 = 0, y1 = 0, f = 0;

            int i = 0;

            // Example: the square (0,0),(2,0),(2,2),(0,2) gives f terms of 0, 4, 4 and a closing
            // 0, so the area is 4 and Xx = 24/(6*4) = 1, Yy = 1.
            for (i = 0; i < vertices.Count - 1; i++)
            {
                x0 = vertices[i].X;
                y0 = vertices[i].Y;
                x1 = vertices[i + 1].X;
                y1 = vertices[i + 1].Y;
                f = x0 * y1 - x1 * y0;

                dTwiceArea += f;

                Xx += (x0 + x1) * f;
                Yy += (y0 + y1) * f;
            }
            // The loop leaves i at the last index, so this adds the closing edge back to vertex 0;
            // it contributes nothing when the last vertex already repeats the first.
            x0 = vertices[i].X;
            y0 = vertices[i].Y;
            x1 = vertices[0].X;
            y1 = vertices[0].Y;
            f = x0 * y1 - x1 * y0;
            dTwiceArea += f;
            Xx += (x0 + x1) * f;
            Yy += (y0 + y1) * f;
            dTwiceArea *= 0.5;
            Xx /= (6 * dTwiceArea);
            Yy /= (6 * dTwiceArea);
        }
    }
}
