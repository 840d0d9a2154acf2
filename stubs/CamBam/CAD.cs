// Plain stand-in for the CamBam host program (not rebuilt): the drawing and its entities.
using System.Collections.Generic;
using CamBam.Geom;

namespace CamBam.CAD
{
    public class Entity
    {
    }

    public class Polyline : Entity
    {
        public List<Point3F> Points { get; } = new List<Point3F>();

        public bool Closed { get; set; }

        public void Add(Point3F point)
        {
            Points.Add(point);
        }
    }

    public class CADFile
    {
        public List<Entity> Entities { get; } = new List<Entity>();

        public void Add(Entity entity)
        {
            Entities.Add(entity);
        }
    }
}
