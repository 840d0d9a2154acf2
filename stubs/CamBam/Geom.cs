// Plain stand-in for the CamBam host program (not rebuilt): the geometry types the plug-in calls.
using System.Collections.Generic;

namespace CamBam.Geom
{
    public struct Point3F
    {
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }

        public Point3F(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }
    }

    public class Point3FArray
    {
        private readonly List<Point3F> points = new List<Point3F>();

        public int Count
        {
            get { return points.Count; }
        }

        public Point3F this[int index]
        {
            get { return points[index]; }
        }

        public void Add(Point3F point)
        {
            points.Add(point);
        }
    }
}
