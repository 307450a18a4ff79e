// Stand-in for the cross-section geometry of MIKE 1D's cross-section library, which no package
// registry here serves: only the members that GandalfXSec calls, computing flow area, storage
// width and hydraulic radius from the raw points.
using System;
using System.Collections.Generic;
using System.Linq;

namespace DHI.Mike1D.CrossSectionModule
{
    public class ProcessingLevelsSpecs
    {
        /// <summary>Null until set by the factory or taken from the points' elevations.</summary>
        internal double[] Levels;

        public int NoOfLevels
        {
            get { return Levels == null ? 0 : Levels.Length; }
        }
    }

    /// <summary>
    /// A section is the polygon of its raw points. A closed one joins its last point to the
    /// first; an open one does not, and holds water above its lower bank between vertical walls
    /// rising from both ends to its highest point.
    /// </summary>
    public class XSBase
    {
        private readonly bool _isOpen;
        private double[] _flowArea;
        private double[] _storageWidth;
        private double[] _hydraulicRadius;

        public XSBase(bool isOpen)
        {
            _isOpen = isOpen;
        }

        public CrossSectionPointList Points { get; private set; } = new CrossSectionPointList();
        public ProcessingLevelsSpecs ProcessingLevelsSpecs { get; private set; } = new ProcessingLevelsSpecs();

        public double Level(int index)
        {
            return ProcessingLevelsSpecs.Levels[index];
        }

        public double GetFlowArea(int index)
        {
            return _flowArea[index];
        }

        public double GetStorageWidth(int index)
        {
            return _storageWidth[index];
        }

        public double GetHydraulicRadius(int index)
        {
            return _hydraulicRadius[index];
        }

        /// <summary>
        /// Computes the processed data at each processing level; with no levels set, the levels
        /// are the points' distinct elevations, ascending.
        /// </summary>
        public void CalculateProcessedData()
        {
            if (ProcessingLevelsSpecs.Levels == null)
                ProcessingLevelsSpecs.Levels = Points.Select(p => p.Z).Distinct().OrderBy(z => z).ToArray();

            List<CrossSectionPoint> polygon = Points.ToList();
            if (_isOpen && polygon.Count > 0)
            {
                double top = polygon.Max(p => p.Z);
                polygon.Add(new CrossSectionPoint(polygon[polygon.Count - 1].X, top));
                polygon.Add(new CrossSectionPoint(polygon[0].X, top));
            }

            int n = ProcessingLevelsSpecs.NoOfLevels;
            _flowArea = new double[n];
            _storageWidth = new double[n];
            _hydraulicRadius = new double[n];
            for (int i = 0; i < n; i++)
            {
                double level = Level(i);
                _flowArea[i] = _areaBelow(polygon, level);
                _storageWidth[i] = Math.Max(_surfaceWidth(polygon, level, true), _surfaceWidth(polygon, level, false));
                double perimeter = _wettedPerimeter(level);
                _hydraulicRadius[i] = perimeter > 0 ? _flowArea[i] / perimeter : 0;
            }
        }

        /// <summary>Area of the polygon clipped to the part at or below the level.</summary>
        private static double _areaBelow(List<CrossSectionPoint> polygon, double level)
        {
            List<CrossSectionPoint> clipped = new List<CrossSectionPoint>();
            for (int i = 0; i < polygon.Count; i++)
            {
                CrossSectionPoint a = polygon[i];
                CrossSectionPoint b = polygon[(i + 1) % polygon.Count];
                if (a.Z <= level)
                    clipped.Add(a);
                if ((a.Z <= level) != (b.Z <= level))
                    clipped.Add(new CrossSectionPoint(_crossingX(a, b, level), level));
            }

            double area = 0;
            for (int i = 0; i < clipped.Count; i++)
            {
                CrossSectionPoint a = clipped[i];
                CrossSectionPoint b = clipped[(i + 1) % clipped.Count];
                area += a.X * b.Z - b.X * a.Z;
            }
            return Math.Abs(area) / 2;
        }

        /// <summary>Where the segment from a to b, which crosses the level, meets it.</summary>
        private static double _crossingX(CrossSectionPoint a, CrossSectionPoint b, double level)
        {
            return a.X + (level - a.Z) * (b.X - a.X) / (b.Z - a.Z);
        }

        /// <summary>
        /// Length of the horizontal line at the level inside the polygon. A point exactly at the
        /// level counts as below it when belowIncludesLevel, else as above, so that a flat bottom
        /// and a flat top each get their width from one of the two calls.
        /// </summary>
        private static double _surfaceWidth(List<CrossSectionPoint> polygon, double level, bool belowIncludesLevel)
        {
            List<double> crossings = new List<double>();
            for (int i = 0; i < polygon.Count; i++)
            {
                CrossSectionPoint a = polygon[i];
                CrossSectionPoint b = polygon[(i + 1) % polygon.Count];
                bool aBelow = belowIncludesLevel ? a.Z <= level : a.Z < level;
                bool bBelow = belowIncludesLevel ? b.Z <= level : b.Z < level;
                if (aBelow != bBelow)
                    crossings.Add(_crossingX(a, b, level));
            }
            crossings.Sort();

            double width = 0;
            for (int i = 0; i + 1 < crossings.Count; i += 2)
                width += crossings[i + 1] - crossings[i];
            return width;
        }

        /// <summary>
        /// Length of the raw outline at or below the level; the water surface and an open
        /// section's walls above its ends are not counted.
        /// </summary>
        private double _wettedPerimeter(double level)
        {
            double perimeter = 0;
            int segments = _isOpen ? Points.Count - 1 : Points.Count;
            for (int i = 0; i < segments; i++)
            {
                CrossSectionPoint a = Points[i];
                CrossSectionPoint b = Points[(i + 1) % Points.Count];
                double length = Math.Sqrt((b.X - a.X) * (b.X - a.X) + (b.Z - a.Z) * (b.Z - a.Z));
                double low = Math.Min(a.Z, b.Z);
                double high = Math.Max(a.Z, b.Z);
                if (high <= level)
                    perimeter += length;
                else if (low < level)
                    perimeter += length * (level - low) / (high - low);
            }
            return perimeter;
        }
    }

    public class XSBaseRaw : XSBase
    {
        public XSBaseRaw(bool isOpen) : base(isOpen)
        {
        }
    }
}
