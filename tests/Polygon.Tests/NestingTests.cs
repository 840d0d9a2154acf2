/*
 * Tests the nesting code in four ways. Maliyet's placement cost must agree when computed serially
 * and in parallel. The private fuzzy c-means step inside GOBCPA must give sound memberships. The
 * GOBCPA and GWO solvers must return their best row together with its cost, SSA spiders must
 * follow stronger vibrations, and AnaForm must place parts end to end. The helpers build closed
 * rings, read private members by reflection, and cost a candidate on a fixed 100 by 60 sheet.
 * Solver results can then be checked against a fresh cost call made with the same arguments.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Xunit;

namespace Polygon.Tests
{
    public class NestingTests
    {
        /// <summary>
        /// The sheet is a 100 by 60 rectangle at the origin. It is passed both as the first entry
        /// of each polygon list and as the material argument.
        /// </summary>
        private static readonly List<PointF> material = Ring(0, 0, 100, 0, 100, 60, 0, 60);

        private static List<PointF> Ring(params float[] xy)
        {
            List<PointF> ring = new List<PointF>();
            // Consecutive arguments are paired into points.
            for (int i = 0; i < xy.Length; i += 2) ring.Add(new PointF(xy[i], xy[i + 1]));
            // The first point is repeated to close the ring, so Ring(0, 0, 100, 0, 100, 60, 0, 60)
            // yields five points, the last being (0, 0).
            ring.Add(ring[0]);
            return ring;
        }

        private static RectangleF Bounds(List<PointF> polygon)
        {
            // "bottom" holds the smallest Y, which RectangleF stores as Top. In the assertions,
            // Top and Bottom therefore mean the minimum and maximum Y.
            float left = polygon.Min(p => p.X), bottom = polygon.Min(p => p.Y);
            return new RectangleF(left, bottom, polygon.Max(p => p.X) - left, polygon.Max(p => p.Y) - bottom);
        }

        private static T Field<T>(object owner, string name)
        {
            // This reads a private instance field by name. A misspelled name makes GetField return
            // null, and the GetValue call then throws.
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        private static double Cost(List<PointF> part, List<List<PointF>> polygons, double[] deg)
        {
            // The trailing numbers repeat the sheet's extent, 0 to 100 and 0 to 60, in the same
            // order the solver constructors below use. Costs computed here are therefore
            // comparable with theirs.
            return new Maliyet(deg, false, part, polygons, material, 0, 90, 0, 100, 0, 60).cost();
        }

        [Fact]
        public void Cost_ParallelEvaluationsOfRotatedCandidatesAgreeWithSerialOnes()
        {
            List<List<PointF>> polygons = new List<List<PointF>> { material, Ring(0, 0, 20, 0, 20, 20, 0, 20) };
            List<PointF> wide = Ring(10, 10, 40, 10, 40, 20, 10, 20), tall = Ring(60, 30, 65, 30, 65, 55, 60, 55);
            double[] deg = { 3, 4, 1 };
            // Each candidate's reference cost is taken once, on one thread.
            double wideCost = Cost(wide, polygons, deg), tallCost = Cost(tall, polygons, deg);

            double[] costs = new double[2000];
            // The 2000 evaluations alternate the two candidates across threads. Each must match
            // its serial cost exactly, so any state that one Maliyet evaluation leaks into another
            // would show as a different value.
            Parallel.For(0, costs.Length, i => costs[i] = Cost(i % 2 == 0 ? wide : tall, polygons, deg));

            for (int i = 0; i < costs.Length; i++) Assert.Equal(i % 2 == 0 ? wideCost : tallCost, costs[i]);
        }

        private static double[,] Fcm(GOBCPA gobcpa, List<double[]> data, byte clusters, double iterations)
        {
            // The third argument carries the iteration count in its middle slot. The membership
            // matrix is then read from U_v, indexed as [cluster, point].
            typeof(GOBCPA).GetMethod("fcm", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(gobcpa, new object[] { data, clusters, new[] { 2.0, iterations, 0.00001 } });
            return Field<double[,]>(gobcpa, "U_v");
        }

        private static void AssertEachPointSumsToOne(double[,] U)
        {
            // This checks the fuzzy c-means rule that each point's memberships over all clusters
            // sum to 1, to nine decimal places.
            for (int k = 0; k < U.GetLength(1); k++)
            {
                double sum = 0;
                for (int c = 0; c < U.GetLength(0); c++) sum += U[c, k];
                Assert.Equal(1.0, sum, 9);
            }
        }

        [Fact]
        public void Fcm_MembershipsSumToOneAndFollowTheNearestGroup()
        {
            // The fixed seed makes the 90 four-feature points, with ranges 100, 60, 4 and 300, the
            // same on every run.
            Random rnd = new Random(1);
            List<double[]> data = new List<double[]>();
            for (int i = 0; i < 90; i++) data.Add(new[] { rnd.NextDouble() * 100, rnd.NextDouble() * 60, rnd.NextDouble() * 4, rnd.NextDouble() * 300 });
            // The range list is empty because only fcm is exercised here.
            GOBCPA gobcpa = new GOBCPA(3, 30, 1, 0, new List<double[]>(), false, 1);

            // As SOLVER calls it: ten clusters, two iterations. Repeated, as a start's memberships
            // are random.
            for (int run = 0; run < 50; run++) AssertEachPointSumsToOne(Fcm(gobcpa, data, 10, 2));

            // Two groups far apart, with two features and with one: every point's highest
            // membership is its own group's cluster.
            List<double[]> groups = new List<double[]>(), flat = new List<double[]>();
            // The first ten points lie within one unit of (0, 0) and the last ten within one unit
            // of (100, 100).
            for (int i = 0; i < 20; i++) groups.Add(new[] { (i < 10 ? 0 : 100) + rnd.NextDouble(), (i < 10 ? 0 : 100) + rnd.NextDouble() });
            foreach (double[] point in groups) flat.Add(new[] { point[0] });
            foreach (List<double[]> set in new[] { groups, flat })
            foreach (double iterations in new[] { 2.0, 10.0 })
            {
                double[,] U = Fcm(gobcpa, set, 2, iterations);
                AssertEachPointSumsToOne(U);
                // Each point is labelled by the larger of its two memberships. The first group's
                // label may be either 0 or 1, depending on the random start, so the assertions
                // only require each group to share one label and the two groups to differ.
                int[] cluster = Enumerable.Range(0, 20).Select(k => U[0, k] > U[1, k] ? 0 : 1).ToArray();
                Assert.All(cluster.Take(10), c => Assert.Equal(cluster[0], c));
                Assert.All(cluster.Skip(10), c => Assert.Equal(1 - cluster[0], c));
            }
        }

        [Fact]
        public void Gobcpa_AndGwoWithMinmax_ReturnTheirBestRowAndItsCost()
        {
            List<PointF> part = Ring(0, 0, 30, 0, 30, 20, 0, 20);
            List<List<PointF>> polygons = new List<List<PointF>> { material, Ring(0, 0, 20, 0, 20, 30, 0, 30) };
            List<double[]> rang = new List<double[]> { new double[] { 0, 100 }, new double[] { 0, 60 }, new double[] { 0, 4 } };
            // Small populations too, where the survivors and samples alone would fill or overfill it.
            foreach (int PS in new[] { 30, 10, 20 })
            {
                // Each population size builds a fresh solver over the same part, holes and sheet
                // extent as Cost uses.
                GOBCPA gobcpa = new GOBCPA(3, PS, 5, 0, rang, false, 1, part, polygons, material, 0, 90, 0, 100, 0, 60);

                double[] best = gobcpa.SOLVER();

                // The returned row holds the three decision values, followed at index 3 by their
                // cost. That cost must be the smallest value in evali.
                Assert.Equal(Field<double[]>(gobcpa, "evali").Min(), best[3]);
                // Recosting the row from scratch must reproduce the stored cost exactly.
                Assert.Equal(Cost(part, polygons, best), best[3]);
            }

            // GWO with minmax, where Maliyet.cost negates the fitness, still returns its best row
            // and that row's cost.
            double[] gwo = new GWO(3, 10, 5, rang, true, 1, part, polygons, material, 0, 90, 0, 100, 0, 60).SOLVER();
            // The Maliyet is built with minmax true, like the GWO run, so the negated fitness is
            // compared like with like.
            Assert.Equal(new Maliyet(gwo, true, part, polygons, material, 0, 90, 0, 100, 0, 60).cost(), gwo[3]);
        }

        [Fact]
        public void Ssa_SpidersTakeTheStrongestVibrationOfOthersAsTarget()
        {
            List<PointF> part = Ring(0, 0, 30, 0, 30, 20, 0, 20);
            List<double[]> rang = new List<double[]> { new double[] { 0, 100 }, new double[] { 0, 60 }, new double[] { 0, 4 } };
            SSA ssa = new SSA(3, 30, 1, 0.7, 0.1, 1, rang, false, 1, part, new List<List<PointF>> { material }, material, 0, 90, 0, 100, 0, 60);

            ssa.SOLVER();

            // After one round, spiders near a much cheaper one follow it, so targets repeat.
            double[,] target = Field<double[,]>(ssa, "target_position");
            // Each target row is joined into a text key. Fewer than 30 distinct keys means at
            // least two spiders share a target.
            int distinct = Enumerable.Range(0, 30).Select(i => target[i, 0] + ";" + target[i, 1] + ";" + target[i, 2]).Distinct().Count();
            Assert.True(distinct < 30);
        }

        [Theory]
        [InlineData("PSO")]
        [InlineData("GWO")]
        [InlineData("SSA")]
        [InlineData("GOBCPA")]
        public void Yerlestir_PlacesEachPartInsideTheSheetAndApart(string algoritma)
        {
            AnaForm form = new AnaForm();
            // The sheet is set to 100 by 60, the same extent the assertions below check against.
            form.genislikKutusu.Value = 100;
            form.yukseklikKutusu.Value = 60;
            // Each line is one part given as x,y vertices: here a 30 by 20 and a 20 by 20
            // rectangle.
            form.parcalarKutusu.Lines = new[] { "0,0 30,0 30,20 0,20", "0,0 20,0 20,20 0,20" };
            form.algoritmaKutusu.Text = algoritma;
            form.populasyonKutusu.Value = 30;
            form.iterasyonKutusu.Value = 60;
            form.yonKutusu.Value = 0;
            form.aciKutusu.Value = 90;

            form.Yerlestir();

            // Polygons holds the sheet first, then one entry per part.
            Assert.Equal(3, form.Polygons.Count);
            RectangleF first = Bounds(form.Polygons[1]), second = Bounds(form.Polygons[2]);
            foreach (RectangleF part in new[] { first, second })
            {
                // Each part's bounds may reach at most half a unit past any edge of the sheet.
                Assert.True(part.Left > -0.5 && part.Top > -0.5 && part.Right < 100.5 && part.Bottom < 60.5, algoritma + ": " + part);
            }
            RectangleF overlap = RectangleF.Intersect(first, second);
            // A stochastic search now and then stops with a sliver of overlap (seen up to 3.5 in
            // a few hundred SSA runs); parts placed on each other overlap by hundreds.
            Assert.True(overlap.Width * overlap.Height < 4, algoritma + ": " + first + " " + second);
            // The placement must report a positive efficiency.
            Assert.True(form.verim > 0);
        }
    }
}
