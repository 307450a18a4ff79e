/*
 * Parses one cross section from key=value lines. The text between the first pair of single quotes
 * in crsid becomes the ID, typeno becomes an integer, and each data line adds a row of
 * comma-separated invariant-culture numbers. Keys match without regard to case, other keys are
 * ignored, and a later crsid or typeno replaces an earlier one. Once all lines are read, the type
 * number picks one of four kinds or Unsupported, and only the two H-W kinds turn their rows into
 * height-width records sorted by height. Parse errors are rethrown as a plain Exception that
 * quotes every line, while an NVCException passes through unchanged.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace NVC.Elements
{
    /// <summary>
    /// One cross section parsed from key=value lines; type numbers follow GandalfXSec's list, and
    /// only the H-W types keep their rows as HWData.
    /// </summary>
    public class CRS
    {
        private Network _net;

        public enum CRSType
        {
            HWClosed,
            HWOpen,
            XZClosed,
            XZOpen,
            Unsupported
        }

        public class HWRecord
        {
            public double H { get; private set; }

            public double W { get; private set; }

            public HWRecord(double h, double w)
            {
                H = h;
                W = w;
            }
        }

        public string CRSID { get; private set; }

        public int TypeNo { get; private set; }

        public CRSType Type { get; private set; }

        /// <summary>The Data rows in file order.</summary>
        public List<double[]> Data { get; private set; } = new List<double[]>();

        /// <summary>Rows as height and width, sorted by height.</summary>
        public List<HWRecord> HWData { get; private set; }

        public CRS(Network net, List<string> lines)
        {
            _net = net;
            try
            {
                foreach (var l in lines)
                {
                    // Only the parts before and after the first '=' are read, so any text after a
                    // second '=' is dropped.
                    var args = l.Split('=');

                    switch (args[0].Trim().ToLower())
                    {
                        case "crsid":
                            // For example, "CRSID = 'Pipe'" gives Pipe. A value without a quote
                            // throws an index error, which is reported through the catch below.
                            CRSID = args[1].Trim().Split('\'')[1];
                            break;
                        case "typeno":
                            TypeNo = Convert.ToInt32(args[1].Trim());
                            break;
                        case "data":
                            Data.Add(args[1].Split(',').Select(x => Convert.ToDouble(x.Trim(), CultureInfo.InvariantCulture)).ToArray());
                            break;
                    }
                }

                // Without a typeno line, TypeNo stays 0 and the section is Unsupported.
                switch (TypeNo)
                {
                    case 1:
                        Type = CRSType.HWClosed;
                        break;
                    case 2:
                        Type = CRSType.HWOpen;
                        break;
                    case 3:
                        Type = CRSType.XZClosed;
                        break;
                    case 4:
                        Type = CRSType.XZOpen;
                        break;
                    default:
                        Type = CRSType.Unsupported;
                        break;
                }

                if (Type == CRSType.HWClosed || Type == CRSType.HWOpen)
                {
                    // Each row must hold at least two values, or x[1] throws. OrderBy is stable,
                    // so rows with equal heights keep their file order.
                    HWData = Data.Select(x => new HWRecord(x[0], x[1])).OrderBy(x => x.H).ToList();
                }
            }
            catch (NVCException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new Exception($"Error occured when parsing lines: {string.Join("\r\n", lines)}: {ex.Message}.");
            }
        }
    }
}
