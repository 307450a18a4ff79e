// Stand-in for the cross-section points of MIKE 1D's cross-section library, which no package
// registry here serves: only the members that GandalfXSec calls.
using System.Collections;
using System.Collections.Generic;

namespace DHI.Mike1D.CrossSectionModule
{
    public class CrossSectionPoint
    {
        public CrossSectionPoint(double x, double z)
        {
            X = x;
            Z = z;
        }

        public double X { get; set; }
        public double Z { get; set; }
    }

    public class CrossSectionPointList : IEnumerable<CrossSectionPoint>
    {
        public List<CrossSectionPoint> LstPoints { get; private set; } = new List<CrossSectionPoint>();

        public int Count
        {
            get { return LstPoints.Count; }
        }

        public CrossSectionPoint this[int index]
        {
            get { return LstPoints[index]; }
        }

        public void Add(CrossSectionPoint point)
        {
            LstPoints.Add(point);
        }

        public void AddRange(IEnumerable<CrossSectionPoint> points)
        {
            LstPoints.AddRange(points);
        }

        public IEnumerator<CrossSectionPoint> GetEnumerator()
        {
            return LstPoints.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
