/*
 * Parses one comma-separated link record into a pipe link and computes how much water the pipe
 * holds when the water surface stands at a given level. The constructor reads IDs, shape and
 * levels from the record. PrepareValuesForCalculation then fills missing levels and length from
 * the end nodes, turns the length into a sloped length and orders the ends so UpLevel is the
 * higher invert. CheckUsageForFlooding rejects links the volume code cannot handle, and
 * CalculateFloodedVolume relies on that preparation and on _getPipeHeight and _getArea, which
 * resolve circular, rectangular or cross-section (CRS) shapes, the last through the shared
 * Network.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using GandalfXSec;

namespace NVC.Elements
{
    public class Link
    {
        /// <summary>
        /// Shared network that supplies the nodes, the CRS list, the GandalfXSec manager and the
        /// calculator used for cross-section areas.
        /// </summary>
        private Network _net;
        public string LinkID { get; private set; }
        public string FromNode { get; private set; }
        public string ToNode { get; private set; }
        public LinkType Type { get; private set; }
        public string CrsID { get; private set; }
        public double? Diameter { get; private set; }
        public double? ScaleOrWidth { get; private set; }
        public double? Height { get; private set; }
        /// <summary>
        /// Levels and length are settable because PrepareValuesForCalculation fills them from the
        /// end nodes when the record leaves them empty.
        /// </summary>
        public double? UpLevel { get; set; }
        public double? DwLevel { get; set; }
        public double? Length { get; set; }
        public bool PressureMain { get; private set; }

        public Link(Network net, string line)
        {
            _net = net;

            try
            {
                var split = line.Split(',');

                // Fields 0 to 14 are read, so 15 is the minimum; fields 9 and 12 are not used by
                // this class.
                if (split.Length < 15) throw new NVCException($"Too few attributes on line: {line}.");

                // IDs are quoted, and the value is the text between the first and second
                // apostrophe; a field without an apostrophe raises an index error, which the catch
                // below wraps with the line text.
                LinkID = split[0].Trim().Split('\'')[1];
                FromNode = split[1].Trim().Split('\'')[1];
                ToNode = split[2].Trim().Split('\'')[1];

                // Codes other than 1, 2 and 3 are accepted here as Unsupported and only rejected
                // later by CheckUsageForFlooding.
                var linkType = Convert.ToInt32(split[3].Trim());
                switch (linkType)
                {
                    case 1:
                        Type = LinkType.Circular;
                        break;
                    case 2:
                        Type = LinkType.CRS;
                        break;
                    case 3:
                        Type = LinkType.Rectangular;
                        break;
                    default:
                        Type = LinkType.Unsupported;
                        break;
                }

                if (Type == LinkType.CRS) CrsID = split[4].Trim().Split('\'')[1];
                // Only scaling type "1" is accepted; as an NVCException this passes out unwrapped.
                if (split[5].Trim() != "1") throw new NVCException("Unsupported ScalingTypeNo " + split[5].Trim() + " for link " + LinkID + ".");
                if (Type == LinkType.Circular) Diameter = Convert.ToDouble(split[6].Trim(), CultureInfo.InvariantCulture);
                // An empty field leaves the nullable value null instead of failing the parse.
                if (split[7].Trim() != "") ScaleOrWidth = Convert.ToDouble(split[7].Trim(), CultureInfo.InvariantCulture);
                if (split[8].Trim() != "") Height = Convert.ToDouble(split[8].Trim(), CultureInfo.InvariantCulture);
                if (split[10].Trim() != "") UpLevel = Convert.ToDouble(split[10].Trim(), CultureInfo.InvariantCulture);
                if (split[11].Trim() != "") DwLevel = Convert.ToDouble(split[11].Trim(), CultureInfo.InvariantCulture);
                if (split[13].Trim() != "") Length = Convert.ToDouble(split[13].Trim(), CultureInfo.InvariantCulture);

                // Any value other than "1", including an empty field, marks the link as a pressure
                // main.
                if (split[14].Trim() != "1") PressureMain = true;
                else PressureMain = false;

                // These shape checks throw a plain Exception, so the catch below prefixes them
                // with the offending line.
                if (Type == LinkType.Circular && !Diameter.HasValue) throw new Exception("Link type of " + LinkID + " is Circular but Diameter is not defined.");
                if (Type == LinkType.Rectangular && !(ScaleOrWidth.HasValue && Height.HasValue)) throw new Exception("Link type of " + LinkID + " is Rectangular but ScaleOrWidth or Height is not defined.");
            }
            catch (NVCException)
            {
                throw;
            }
            catch (Exception ex)
            {
                // Any other parse failure, such as a bad number, is rethrown as a plain Exception
                // carrying the line and the original message.
                throw new Exception("Error occured when parsing line: " + line + ": " + ex.Message + ".");
            }
        }

        /// <summary>
        /// Expects PrepareValuesForCalculation to have run, so that UpLevel is at least DwLevel and
        /// Length is the sloped length. Returns 0 when the level is at or below the downstream
        /// invert, or when DwLevel is null, since the lifted comparison is then false.
        /// </summary>
        public double CalculateFloodedVolume(double level, double horizontalStep)
        {
            if (level > DwLevel)
            {
                var pipeHeight = _getPipeHeight();

                // The water is above the crown at the upper end, so the whole pipe is full.
                if (level >= UpLevel + pipeHeight)
                {
                    return _getArea(pipeHeight) * Length.Value;
                }
                else
                {
                    // The downstream end is fully submerged but the upstream end is not, so the
                    // pipe splits into a full part and a partly filled wedge.
                    if (level >= DwLevel + pipeHeight)
                    {
                        double pipeVolume = 0.0;

                        // Distance along the pipe from the downstream end to where the water
                        // surface meets the invert; for example, L=100, DwLevel=10, UpLevel=12 and
                        // level 11 give 100*1/2 = 50.
                        var triangleLength1 = (Length.Value * (level - DwLevel.Value)) / (UpLevel.Value - DwLevel.Value);
                        // Horizontal projection of the sloped length, from L² = run² + rise².
                        var runLength = Math.Sqrt(Length.Value * Length.Value - (UpLevel.Value - DwLevel.Value) * (UpLevel.Value - DwLevel.Value));
                        // Length of the downstream stretch that is filled to the crown, which is
                        // the triangle length less the run-to-rise share of one pipe height.
                        var pentagonWidth = triangleLength1 - (runLength * pipeHeight) / (UpLevel.Value - DwLevel.Value);

                        pipeVolume += pentagonWidth * _getArea(pipeHeight);
                        // The remaining stretch is a wedge that starts at full pipe height and
                        // tapers to zero depth at the waterline.
                        pipeVolume += _calculateSlantPipeTriangle(Length.Value - pentagonWidth, triangleLength1 - pentagonWidth, pipeHeight, horizontalStep);

                        return pipeVolume;
                    }
                    else
                    {
                        // A flat pipe has the same depth everywhere, and this branch also avoids
                        // dividing by a zero rise below.
                        if (DwLevel == UpLevel) return _getArea(level - DwLevel.Value) * Length.Value;

                        double pipeVolume = 0.0;

                        var triangleLength2 = (Length.Value * (level - DwLevel.Value)) / (UpLevel.Value - DwLevel.Value);
                        var runLength = Math.Sqrt(Length.Value * Length.Value - (UpLevel.Value - DwLevel.Value) * (UpLevel.Value - DwLevel.Value));
                        // Depth at the downstream end of the wedge, derived from the wedge length
                        // and the rise over run slope.
                        var triangleStartingW2 = (triangleLength2 * (UpLevel.Value - DwLevel.Value)) / runLength;

                        pipeVolume += _calculateSlantPipeTriangle(Length.Value, triangleLength2, triangleStartingW2, horizontalStep);

                        return pipeVolume;
                    }
                }
            }
            else return 0.0;
        }

        /// <summary>
        /// Integrates the wetted area over a wedge whose depth falls linearly from
        /// triangleStartingW at x=0 to zero at triangleLength, stopping at whichever of pipeLength
        /// or triangleLength is shorter.
        /// </summary>
        private double _calculateSlantPipeTriangle(double pipeLength, double triangleLength, double triangleStartingW, double horizontalStep)
        {
            // Additional calculation for slanting pipes => triangle with starting height(W) which is not zero.
            double pipeVolume = 0.0;

            List<double> range = new List<double>();
            // Collects sample positions 0, step, 2*step and so on that lie inside both the pipe
            // and the wedge; for example, step 1, triangleLength 2.5 and pipeLength 10 give 0, 1
            // and 2.
            for (int i = 0; i * horizontalStep < pipeLength; i++)
            {
                if (i * horizontalStep < triangleLength)
                {
                    range.Add(i * horizontalStep);
                }
            }
            // Closes the range at the true end point, so the example above becomes 0, 1, 2, 2.5
            // with a final slice of 0.5.
            if (pipeLength > triangleLength) range.Add(triangleLength);
            else range.Add(pipeLength);

            for (int i = 1; i < range.Count; i++)
            {
                var wTriangle1 = (triangleLength - range[i - 1]) * triangleStartingW / triangleLength; // Current W by X position
                var wTriangle2 = (triangleLength - range[i]) * triangleStartingW / triangleLength;
                var at1 = _getArea(wTriangle1);  // Area of current W
                var at2 = _getArea(wTriangle2);

                // These two lines form a trapezoid slice, (at1+at2)/2 times the slice width.
                pipeVolume += at2 * (range[i] - range[i - 1]);
                pipeVolume += (at1 - at2) * (range[i] - range[i - 1]) / 2.0;
            }
            return pipeVolume;
        }

        /// <summary>
        /// Full internal height of the section, used to decide when the pipe runs full.
        /// </summary>
        private double _getPipeHeight()
        {
            switch (Type)
            {
                case LinkType.Circular:
                    return Diameter.Value;
                case LinkType.Rectangular:
                    return Height.Value;
                case LinkType.CRS:
                    // CheckUsageForFlooding confirms this CRS exists before flooding calculations,
                    // so the lookup is expected to succeed here.
                    CRS crs = _net.CRSs.FirstOrDefault(x => x.CRSID == CrsID);

                    if (crs.Type == CRS.CRSType.HWClosed || crs.Type == CRS.CRSType.HWOpen)
                    {
                        // The last entry of the height-width table is taken as the top of the
                        // section.
                        return crs.HWData[crs.HWData.Count - 1].H;
                    }
                    else if (crs.Type == CRS.CRSType.XZClosed || crs.Type == CRS.CRSType.XZOpen)
                    {
                        var data = _net.GXSecMgr.GetProcessedData(CrsID);
                        if (data == null) throw new Exception("CRS " + CrsID + " data not found in GandalfXSec for link " + LinkID + ". Terminating computation.");
                        // The last processed GandalfXSec point supplies the top level of the
                        // section.
                        return data[data.Length - 1].Level;
                    }
                    else
                    {
                        throw new Exception("CRS " + CrsID + " data type for link " + LinkID + " is not supported. Terminating computation.");
                    }
                default:
                    throw new Exception("Link type for link " + LinkID + " is not supported. Terminating computation.");
            }
        }

        /// <summary>
        /// Wetted cross-section area at the given depth above the invert, capped at the full
        /// section area.
        /// </summary>
        private double _getArea(double relativeH)
        {
            switch (Type)
            {
                case LinkType.Circular:
                    double r = Diameter.Value / 2.0;
                    double h = relativeH;

                    // Circular segment area for fill depth h; for example, h=r gives r²·acos(0) =
                    // πr²/2, which is half the circle.
                    if (relativeH < Diameter)
                        return r * r * Math.Acos((r - h) / (r)) - (r - h) * Math.Sqrt(2 * h * r - h * h);
                    else
                        return Math.PI * r * r;
                case LinkType.Rectangular:
                    // Rectangle area is width times depth, with the depth capped at the section
                    // height.
                    if (relativeH <= Height.Value)
                        return relativeH * ScaleOrWidth.Value;
                    else
                        return Height.Value * ScaleOrWidth.Value;
                case LinkType.CRS:
                    CRS crs = _net.CRSs.FirstOrDefault(x => x.CRSID == CrsID);

                    if (crs.Type == CRS.CRSType.HWClosed || crs.Type == CRS.CRSType.HWOpen)
                    {
                        // Height-width tables are converted to calculator pairs, and the area at
                        // the depth is left to the network calculator.
                        var values = crs.HWData.Select(x => new Calculator.HValuePair(x.H, x.W)).ToList();
                        return _net.Calc.Calculate(values, relativeH);
                    }
                    else if (crs.Type == CRS.CRSType.XZClosed || crs.Type == CRS.CRSType.XZOpen)
                    {
                        var data = _net.GXSecMgr.GetProcessedData(CrsID);
                        if (data == null) throw new Exception("CRS " + CrsID + " data not found in GandalfXSec for link " + LinkID + ". Terminating computation.");
                        return _net.Calc.CalculateArea(data, relativeH);
                    }
                    else
                    {
                        throw new Exception("CRS " + CrsID + " data type for link " + LinkID + " is not supported. Terminating computation.");
                    }
                default:
                    throw new Exception("Link type for link " + LinkID + " is not supported. Terminating computation.");
            }
        }

        /// <summary>
        /// Outputs the end nodes, or null for any node that is missing, and fills derived geometry
        /// only when both nodes exist.
        /// </summary>
        public void PrepareValuesForCalculation(out Node from, out Node to)
        {
            if (_net.Nodes.TryGetValue(FromNode, out from))
            {
                if (_net.Nodes.TryGetValue(ToNode, out to))
                {
                    // Inverts from the record take priority over the node inverts.
                    if (!UpLevel.HasValue) UpLevel = from.InvertLevel;
                    if (!DwLevel.HasValue) DwLevel = to.InvertLevel;
                    if (!Length.HasValue)
                        Length = Math.Sqrt(Math.Abs(to.X - from.X) * Math.Abs(to.X - from.X) + Math.Abs(to.Y - from.Y) * Math.Abs(to.Y - from.Y));
                    // Length at this point is taken as the plan length and becomes the sloped
                    // length; for example, a plan length of 5 with a rise of 12 gives 13.
                    if (UpLevel != DwLevel)
                    {
                        Length = Math.Sqrt(Length.Value * Length.Value + (UpLevel.Value - DwLevel.Value) * (UpLevel.Value - DwLevel.Value));
                    }

                    // Swap nodes if DwLevel is greater than UpLevel.
                    if (UpLevel < DwLevel)
                    {
                        // CalculateFloodedVolume assumes UpLevel is the higher end, so the node
                        // IDs and levels are swapped together.
                        var tmpNode = FromNode;
                        FromNode = ToNode;
                        ToNode = tmpNode;

                        var tmpLevel = (double)UpLevel;
                        UpLevel = DwLevel;
                        DwLevel = tmpLevel;
                    }
                }
            }
            else
            {
                // When the from node is missing, the to node is still returned and from stays
                // null.
                _net.Nodes.TryGetValue(ToNode, out to);
            }
        }

        /// <summary>
        /// Rejects links the volume code cannot handle; h only appears in the error messages.
        /// </summary>
        public void CheckUsageForFlooding(double h)
        {
            if (!_net.Nodes.ContainsKey(FromNode)) throw new Exception($"FromNode of link {LinkID} does not exist. Terminating computation at level {h}.");
            if (!_net.Nodes.ContainsKey(ToNode)) throw new Exception($"ToNode of link {LinkID} does not exist. Terminating computation at level {h}.");
            if (Type == LinkType.Unsupported) throw new Exception($"Link type for link {LinkID} is not supported. Terminating computation at level {h}.");
            if (PressureMain) throw new Exception($"Link {LinkID} is pressure main. Terminating computation at level {h}.");

            // Cross-section links also need a known CRS type and, for XZ sections, processed
            // GandalfXSec data, which _getArea and _getPipeHeight read.
            if (Type == LinkType.CRS)
            {
                var crs = _net.CRSs.FirstOrDefault(x => x.CRSID == CrsID);
                if (crs != null)
                {
                    if (crs.Type == CRS.CRSType.Unsupported)
                    {
                        throw new Exception($"CRS {CrsID} data type for link {LinkID} is not supported. Terminating computation at level {h}.");
                    }
                    else if (crs.Type == CRS.CRSType.XZClosed || crs.Type == CRS.CRSType.XZOpen)
                    {
                        var data = _net.GXSecMgr.GetProcessedData(CrsID);
                        if (data == null) throw new Exception($"CRS {CrsID} data not found in GandalfXSec for link {LinkID}. Terminating computation at level {h}.");
                    }
                }
                else
                {
                    throw new Exception($"CRS {CrsID} data not found for link {LinkID}. Terminating computation at level {h}.");
                }
            }
        }

        /// <summary>
        /// The enum order differs from the record codes 1 to 3, which the constructor maps
        /// explicitly.
        /// </summary>
        public enum LinkType
        {
            Circular, CRS, Rectangular, Unsupported
        }
    }
}
