/*
 * Holds a cross section's raw X and Z arrays, a numeric type code and a per-level table of
 * processed hydraulic data built with the Mike1D cross-section module. Codes "1" and "2" treat X
 * as a level and Z as a width; these are mirrored about the centreline into a symmetric X-Z
 * outline, while other codes use the points as given. CRS_RecomputeProcessedData, also reached
 * through ComputeProcessedData, validates the points and configures a CrossSectionFactory,
 * returning early and leaving the previous table untouched whenever a check or the calculation
 * fails. ComputeProcessedDataMiM takes a separate route through XSBaseRaw. Both end in
 * _fillProcessDataArray, which replaces the table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml;
using System.Xml.Serialization;
using DHI.Mike1D.Generic;
using DHI.Mike1D.CrossSectionModule;

namespace GandalfXSec
{
    /// <summary>Implementation of the ICrossSection interface.</summary>
    [Guid("2EFFB90E-CB33-4D1A-AD23-2E5CEB788D87")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public class CrossSection : ICrossSection
    {

        #region Variables

        /// <summary>
        /// _x and _z are parallel: every loop runs over _x.Length and reads _z at the same index,
        /// so _z must be at least as long as _x.
        /// </summary>
        [XmlElement]
        private string _ID;
        [XmlElement]
        private string _description;
        [XmlElement]
        private string _type;
        [XmlElement]
        private double[] _x;
        [XmlElement]
        private double[] _z;
        /// <summary>
        /// Null until a compute method succeeds, so the processed-data getters need one of them to
        /// run first.
        /// </summary>
        [XmlIgnore]
        private ProcessedData[] _processedData;
        #endregion

        #region Properties
        public string ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }
        public string Type
        {
            get { return _type; }
            set { _type = value; }
        }
        public double[] X
        {
            get { return _x; }
            set { _x = value; }
        }
        public double[] Z
        {
            get { return _z; }
            set { _z = value; }
        }
        #endregion

        #region Methods
        public CrossSection()
        {
            _processedData = null;
        }

        public double GetX(int idx)
        {
            return _x[idx];
        }
        public double GetZ(int idx)
        {
            return _z[idx];
        }
        public ProcessedData GetProcessedData(int idx)
        {
            return _processedData[idx];
        }
        public ProcessedData[] GetProcessedData()
        {
            return _processedData;
        }
        /// <summary>
        /// Throws NullReferenceException while no processed data has been computed.
        /// </summary>
        public int GetProcessedDataCount()
        {
            return _processedData.Length;
        }

        #endregion

        /// <summary>
        /// SortedList orders entries by level and keeps only the first width of a repeated level.
        /// The downward pass adds the left bank at minus half the width, the upward pass the right
        /// bank, tracing top-left to bottom to top-right. Example: levels 0, 1, 2 with widths 0, 4,
        /// 6 give (-3,2), (-2,1), (0,0), (2,1), (3,2).
        /// </summary>
        private void _fillXSBaseRawFromHW(ref XSBaseRaw xSBaseRaw)
        {
            SortedList<double, double> lstHW = new SortedList<double, double>();

            for (int i = 0; i < _x.Length; i++)
            {
                //HW has no redundancy
                if (!lstHW.ContainsKey(_x[i]))
                {
                    lstHW.Add(_x[i], _z[i]);
                }
            }

            for (int i = lstHW.Count - 1; i >= 0; i--)
            {
                double x = -lstHW.Values[i] / 2.0;
                double z = lstHW.Keys[i];
                xSBaseRaw.Points.Add(new CrossSectionPoint(x, z));
            }
            for (int i = 0; i < lstHW.Count; i++)
            {
                //Terminal point
                if (i == 0 && lstHW.Values[i] == 0)
                {
                    // A zero width at the lowest level is already the single bottom point from the
                    // first pass, so it is not added twice.
                    continue;
                }
                double x = lstHW.Values[i] / 2.0;
                double z = lstHW.Keys[i];
                xSBaseRaw.Points.Add(new CrossSectionPoint(x, z));
            }
        }

        public void ComputeProcessedData()
        {
            CRS_RecomputeProcessedData(this.Type);
        }

        /// <summary>
        /// Recomputation of the processed data based on the stored information
        /// </summary>
        public void ComputeProcessedDataMiM()
        {
            int nCrsType;
            // TryParse leaves 0 for an unparseable type, which counts as neither height-width nor
            // open.
            int.TryParse(Type, out nCrsType);

            bool bIsCrsHW = (nCrsType == 1 || nCrsType == 2);
            // The open codes 2, 4, 5 and 7 are the entries whose label ends in "Open" in the add
            // dialog's type list.
            bool bIsCrsOpen = (nCrsType == 2 || nCrsType == 4 || nCrsType == 5 || nCrsType == 7);

            XSBaseRaw xSBaseRaw = new XSBaseRaw(bIsCrsOpen);

            if (!bIsCrsHW)
            {
                for (int idx = 0; idx < _x.Length; idx++)
                {
                    xSBaseRaw.Points.Add(new CrossSectionPoint(this.GetX(idx), this.GetZ(idx)));
                }
            }
            else
            {
                _fillXSBaseRawFromHW(ref xSBaseRaw);
            }
            xSBaseRaw.CalculateProcessedData();
            _fillProcessDataArray(xSBaseRaw);
        }

        /// <summary>
        /// Produces one entry per processing level, each with conveyance as area times radius to
        /// the power 2/3; e.g. area 10 and radius 8 give 10 × 4 = 40.
        /// </summary>
        private void _fillProcessDataArray(XSBase xSBaseRaw)
        {
            int nLevels = xSBaseRaw.ProcessingLevelsSpecs.NoOfLevels;
            double level = 0, storageWidth = 0, flowArea = 0, radius = 0, conveyance = 0;

            _processedData = new ProcessedData[nLevels];
            for (int j = 0; j < nLevels; j++)
            {
                level = xSBaseRaw.Level(j);
                storageWidth = xSBaseRaw.GetStorageWidth(j);
                flowArea = xSBaseRaw.GetFlowArea(j);
                radius = xSBaseRaw.GetHydraulicRadius(j);
                conveyance = flowArea * Math.Pow(radius, (2.0 / 3.0));
                _processedData[j] = new ProcessedData { Level = level, Radius = radius, XSectionArea = flowArea, StorageWidth = storageWidth, Conveyance = conveyance };
            }
        }
        private void _fillProcessDataArray(CrossSectionLocated crsCreated)
        {
            _fillProcessDataArray(crsCreated.BaseCrossSection);
        }

        /// <summary>
        /// Check whether a certain crossection is of HW type
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        private bool IsCRSHW(string type)
        {
            // Only the exact strings "1" and "2" match, whereas the int.TryParse in
            // ComputeProcessedDataMiM would also read "01" as 1.
            return type == "1" || type == "2";
        }

        public void CRS_RecomputeProcessedData(string crsType)
        {
            #region crosssection verification
            // A missing type, fewer than 2 height-width rows or fewer than 3 X-Z points leave the
            // table unchanged.
            int nCRSPoints = _x.Length;
            if (string.IsNullOrEmpty(crsType) || (IsCRSHW(crsType) && nCRSPoints < 2) || (!IsCRSHW(crsType) && nCRSPoints < 3))
            {
                return;
            }
            #endregion

            #region create factory
            CrossSectionFactory crsFactory = new CrossSectionFactory();
            // Only codes "1" to "4" are built here; any other type that passed the point checks,
            // such as "5", throws instead of returning.
            switch (crsType)
            {
                case "1":
                    // Closed shapes get a vertical top extension and height-width shapes are
                    // marked symmetric.
                    crsFactory.BuildPolygon("");
                    crsFactory.SetTopExtension(TopExtensionType.VerticalUp);
                    crsFactory.CrossSectionIsSymmetric();
                    break;
                case "2":
                    crsFactory.BuildOpen("");
                    crsFactory.CrossSectionIsSymmetric();
                    break;
                case "3":
                    crsFactory.BuildPolygon("");
                    crsFactory.SetTopExtension(TopExtensionType.VerticalUp);
                    break;
                case "4":
                    crsFactory.BuildOpen("");
                    break;
                default:
                    throw new Mike1DException("Unknown xs type");
            }

            // all
            FlowResistance fr = new FlowResistance
            {
                Formulation = ResistanceFormulation.StricklerManning,
                ResistanceDistribution = ResistanceDistribution.SingleParameter
            };
            // Every supported type uses single-parameter Strickler-Manning resistance and the XZ16
            // radius type.
            crsFactory.SetFlowResistance(fr);
            crsFactory.SetRadiusType(RadiusType.XZ16);
                        

            // deal with raw points
            CrossSectionPoint[] pts = new CrossSectionPoint[_x.Length];
            for (int i = 0; i < _x.Length; i++)
            {
                pts[i] = new CrossSectionPoint(_x[i], _z[i]);
            }
            //-
            var crsRaw = new CrossSectionPointList();
            crsRaw.AddRange(pts);
            #endregion

            if (IsCRSHW(crsType))
            {
                // deal with HW crosssection
                if (crsRaw.Count <= 1)
                    return;

                // Height-width rows are ordered by level (X) before checking; a repeated level or
                // a negative width then aborts, unlike the XSBaseRaw route, which drops repeats.
                crsRaw.LstPoints.SortStable((p1, p2) => p1.X.CompareTo(p2.X));

                double prevX = double.MinValue;

                #region raw X test
                foreach (var p in crsRaw)
                {
                    if (p.X <= prevX)
                        return;
                    prevX = p.X;
                }

                foreach (var p in crsRaw)
                {
                    if (p.Z < 0)
                        return;
                }
                #endregion

                // Same mirroring as _fillXSBaseRawFromHW: Z (width) becomes a horizontal offset of
                // ±Z/2 and X (level) becomes the elevation.
                var hwpoints = new CrossSectionPointList();

                // add mirrored
                for (int i = crsRaw.Count - 1; i >= 0; i--)
                {
                    var p = crsRaw[i];
                    hwpoints.Add(new CrossSectionPoint(-p.Z / 2d, p.X));
                }

                // add right side
                for (int i = 0; i < crsRaw.Count; i++)
                {
                    var p = crsRaw[i];
                    if (i == 0 && p.Z == 0)
                        // for terminal point
                        continue;
                    hwpoints.Add(new CrossSectionPoint(p.Z / 2d, p.X));
                }

                double minProcessingLevels = crsRaw[0].X;
                double maxProcessingLevels = crsRaw[crsRaw.Count - 1].X;

                if (minProcessingLevels >= maxProcessingLevels)
                    return;

                // Fifty equidistant levels span the lowest to the highest height-width level.
                crsFactory.SetEquidistantProcessingLevelSpecs(50, minProcessingLevels, maxProcessingLevels);
                crsFactory.SetRawPoints(hwpoints);
            }
            else
            {
                // deal with other crosssection
                if (crsType == "4" && crsRaw[0].X > crsRaw[crsRaw.Count - 1].X)
                    return;

                crsFactory.SetRawPoints(crsRaw);

                // The scan finds the lowest and highest Z over all points as the level range.
                double minProcessingLevels = double.MaxValue;
                double maxProcessingLevels = double.MinValue;

                foreach (var p in crsRaw)
                {
                    if (p.Z < minProcessingLevels)
                    {
                        minProcessingLevels = p.Z;
                    }
                    if (p.Z > maxProcessingLevels)
                    {
                        maxProcessingLevels = p.Z;
                    }
                }
                if (crsType == "4")
                {
                    // Caps an open section at its lower bank, e.g. banks at 5 and 3 give a top of
                    // 3.
                    maxProcessingLevels = Math.Min(crsRaw[0].Z, crsRaw[crsRaw.Count - 1].Z);
                }

                // A closed X-Z shape needs equal end elevations; an open one may have unequal
                // banks and is capped above at the lower.
                if (crsType != "4" && crsRaw[0].Z != crsRaw.LstPoints[crsRaw.LstPoints.Count - 1].Z)
                {
                    return;
                }
               
                // E.g. an open section whose lower bank equals its lowest point leaves no range
                // and aborts.
                if (maxProcessingLevels <= minProcessingLevels)
                {
                    return;
                }

                crsFactory.SetEquidistantProcessingLevelSpecs(50, minProcessingLevels, maxProcessingLevels);
            }

            crsFactory.SetDefaultMarkers();

            var csl = crsFactory.GetCrossSection();
            // Failures during processing are swallowed, so the previous table, possibly null,
            // remains.
            try
            {
                csl.BaseCrossSection.CalculateProcessedData();
            }
            catch (Exception)
            {
                // the cross-section can have special cases where the processed data cannot be found.
                return;
            }

            _fillProcessDataArray(csl.BaseCrossSection);
        }
    }
}
