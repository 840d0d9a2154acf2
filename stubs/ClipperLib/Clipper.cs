// Stand-in for the Clipper 6 library (ClipperLib), which no registry serves here: only the members
// that Maliyet calls, handing the clipping on to the served Clipper2 package.
using System.Collections.Generic;
using System.Linq;
using Clipper2Lib;

namespace ClipperLib
{
    public struct IntPoint
    {
        public long X;
        public long Y;

        public IntPoint(long X, long Y)
        {
            this.X = X;
            this.Y = Y;
        }
    }

    public enum ClipType { ctIntersection }

    public enum PolyType { ptSubject, ptClip }

    public enum PolyFillType { pftNonZero }

    public class Clipper
    {
        private readonly Paths64 subject = new Paths64();
        private readonly Paths64 clip = new Paths64();

        public bool AddPaths(List<List<IntPoint>> ppg, PolyType polyType, bool closed)
        {
            (polyType == PolyType.ptSubject ? subject : clip).AddRange(ppg.Select(ToPath64));
            return true;
        }

        /// <summary>
        /// The only clip type and fill rule the callers use are intersection and non-zero.
        /// </summary>
        public bool Execute(ClipType clipType, List<List<IntPoint>> solution, PolyFillType subjFillType, PolyFillType clipFillType)
        {
            Clipper64 clipper = new Clipper64();
            clipper.AddSubject(subject);
            clipper.AddClip(clip);
            Paths64 result = new Paths64();
            bool succeeded = clipper.Execute(Clipper2Lib.ClipType.Intersection, FillRule.NonZero, result);
            solution.Clear();
            solution.AddRange(result.Select(path => path.Select(pt => new IntPoint(pt.X, pt.Y)).ToList()));
            return succeeded;
        }

        public static double Area(List<IntPoint> poly)
        {
            return Clipper2Lib.Clipper.Area(ToPath64(poly));
        }

        private static Path64 ToPath64(List<IntPoint> poly)
        {
            return new Path64(poly.Select(pt => new Point64(pt.X, pt.Y)));
        }
    }
}
