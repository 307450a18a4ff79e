using System.Collections.Generic;
using System.IO;
using System.Linq;
using GandalfXSec;

namespace NVC.Elements
{
    /// <summary>
    /// The MEX file's cross sections as GandalfXSec sections, which compute their processed data.
    /// </summary>
    public class GandalfXSecMgr
    {
        private Dictionary<string, CrossSection> _xsections = new Dictionary<string, CrossSection>();
        private HashSet<string> _computed = new HashSet<string>();

        public GandalfXSecMgr(string mexFile)
        {
            Network._loadMultiSection(File.ReadAllLines(mexFile), "[MOUSE_CROSS_SECTIONS]", "[Cross_Section]", lines =>
            {
                CRS crs = new CRS(null, lines);
                // The first section with an ID wins, as for the network's CRS lookup.
                if (!_xsections.ContainsKey(crs.CRSID))
                {
                    _xsections.Add(crs.CRSID, new CrossSection
                    {
                        ID = crs.CRSID,
                        Type = crs.TypeNo.ToString(),
                        X = crs.Data.Select(x => x[0]).ToArray(),
                        Z = crs.Data.Select(x => x[1]).ToArray()
                    });
                }
            });
        }

        /// <summary>
        /// Processed data of the section, computed on its first request; null where no section has
        /// the ID or its points give none.
        /// </summary>
        public ProcessedData[] GetProcessedData(string crsId)
        {
            if (!_xsections.TryGetValue(crsId, out CrossSection xsection)) return null;

            if (_computed.Add(crsId)) xsection.ComputeProcessedData();

            return xsection.GetProcessedData();
        }
    }
}
