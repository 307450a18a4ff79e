/*
 * Loads a network model from one text file into node and link dictionaries and lists of weirs,
 * pumps, cross sections and tabular data sets, each built by a per-record or per-block callback.
 * Every section loader scans the whole line array from the top, so section order in the file does
 * not matter, but call order does: nodes load first, links are then prepared against them, and
 * only then is the index of links by node built. The Network passes itself to every element it
 * creates, and those elements later read its collections, Calc and GXSecMgr.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace NVC.Elements
{
    /// <summary>
    /// Whole model loaded from one file, with links indexed by each end node for traversal.
    /// </summary>
    public class Network
    {
        public string FileName { get; set; }
        public Dictionary<string, Node> Nodes { get; private set; } = new Dictionary<string, Node>();
        public Dictionary<string, Link> Links { get; private set; } = new Dictionary<string, Link>();
        public List<Weir> Weirs { get; private set; } = new List<Weir>();
        public List<Pump> Pumps { get; private set; } = new List<Pump>();
        public List<CRS> CRSs { get; private set; } = new List<CRS>();
        public List<Tabular> Tabulars { get; private set; } = new List<Tabular>();
        /// <summary>
        /// Filled only at the end of the constructor, after every link has been prepared, so it is
        /// null while sections load; keys are node IDs, and a link appears once under each of its
        /// known end nodes.
        /// </summary>
        public Dictionary<string, List<Link>> NodeIdToLinks { get; private set; }

        public Calculator Calc { get; private set; } = new Calculator();
        public GandalfXSecMgr GXSecMgr { get; private set; }

        /// <summary>
        /// Nodes must load before links, since preparing links reads node levels and coordinates.
        /// Duplicate node or link IDs throw from Dictionary.Add.
        /// </summary>
        public Network(string mexFile)
        {
            if (!File.Exists(mexFile)) throw new NVCException("File " + mexFile + " not found.");
            FileName = mexFile;

            var all = File.ReadAllLines(mexFile);

            // Nodes and links are required and a missing header stops loading; the weir, pump,
            // cross-section and tabular sections are optional and their return values are ignored.
            if (!_loadSection(all, "[MOUSE_NODES]", _createNode)) throw new NVCException("Section [MOUSE_NODES] not found.");
            if (!_loadSection(all, "[MOUSE_LINKS]", _createLink)) throw new NVCException("Section [MOUSE_LINKS] not found.");
            _loadSection(all, "[MOUSE_WEIRS]", _createWeir);
            _loadSection(all, "[MOUSE_PUMPS]", _createPump);
            _loadMultiSection(all, "[MOUSE_CROSS_SECTIONS]", "[Cross_Section]", _createCRS);
            _loadMultiSection(all, "[MOUSE_TABULAR_DATA]", "[DataSet]", _createTabular);

            NodeIdToLinks = new Dictionary<string, List<Link>>();
            // Links whose end nodes are unknown are left out of NodeIdToLinks for that end.
            foreach (var val in Links)
            {
                // PrepareValuesForCalculation may swap FromNode and ToNode and fills missing
                // levels and length, so from and to are the oriented ends; either is null when
                // that node ID is unknown, and _addToNodeLinkDict then skips it.
                val.Value.PrepareValuesForCalculation(out var from, out var to);
                _addToNodeLinkDict(from, val.Value);
                _addToNodeLinkDict(to, val.Value);
            }

            // Created last and given the file path rather than the parsed lines; until this line
            // GXSecMgr is null.
            GXSecMgr = new GandalfXSecMgr(mexFile);
        }

        /// <summary>
        /// Falls back to treating the ID as a node ID when no pump has it.
        /// </summary>
        public Node GetNodeForPumpId(string pumpId)
        {
            // Pumps is a list, so with repeated pump IDs the first one in file order wins.
            var pump = Pumps.FirstOrDefault(x => x.PumpID == pumpId);

            if (pump != null)
            {
                if (Nodes.TryGetValue(pump.Location, out Node node))
                {
                    return node;
                }
                else
                {
                    throw new Exception("Node " + pump.Location + " as localtion of pump " + pumpId + " not found.");
                }
            }
            else
            {
                if (Nodes.TryGetValue(pumpId, out Node node))
                {
                    return node;
                }
                else throw new Exception("Pump " + pumpId + " not found.");
            }
        }

        /// <summary>
        /// Lists are created on first use per node ID; a link whose two ends resolve to the same
        /// node is added twice to that node's list.
        /// </summary>
        private void _addToNodeLinkDict(Node node, Link link)
        {
            if (node != null)
            {
                if (!NodeIdToLinks.TryGetValue(node.NodeID, out List<Link> list))
                {
                    list = new List<Link>();
                    NodeIdToLinks.Add(node.NodeID, list);
                }
                list.Add(link);
            }
        }

        /// <summary>
        /// The header's second following line must state UNIT_TYPE=1; records follow until a line
        /// starting with endsect, case-insensitively. Returns whether the header was found.
        /// </summary>
        private bool _loadSection(string[] lines, string sectionName, Action<string> createObjectMethod)
        {
            bool isSectionFound = false;
            for (int i = 0; i < lines.Length; i++)
            {
                // Matching is on the whole trimmed line. Only the first occurrence of the section
                // is read, since the loop breaks at its endsect; with no endsect, every remaining
                // line of the file is treated as a record.
                if (lines[i].Trim() == sectionName)
                {
                    isSectionFound = true;
                    if (i + 2 >= lines.Length) throw new NVCException("Section " + sectionName + " is too short.");
                    if (lines[i + 2].Trim().ToUpper().Replace(" ", "") != "UNIT_TYPE=1") throw new NVCException("Section " + sectionName + " must have 'UNIT_TYPE = 1'.");
                    // Together with the loop's own increment this skips the header, the line after
                    // it and the unit line, so records start on the third line after the header.
                    i += 2;
                    continue;
                }
                else if (isSectionFound)
                {
                    if (lines[i].Trim().ToLower().StartsWith("endsect"))
                    {
                        break;
                    }
                    // Every line is handed over unfiltered, including blank lines; the create
                    // methods ignore anything they do not recognise.
                    createObjectMethod(lines[i]);
                }
            }

            return isSectionFound;
        }

        /// <summary>
        /// Collects each sub-section's lines up to its endsect and hands them over as one block; an
        /// endsect outside a sub-section ends the whole section.
        /// </summary>
        internal static bool _loadMultiSection(string[] lines, string sectionName, string subSectionName, Action<List<string>> createObjectMethod)
        {
            bool isSectionFound = false;
            for (int i = 0; i < lines.Length; i++)
            {
                if (lines[i].Trim() == sectionName)
                {
                    isSectionFound = true;
                    if (i + 2 >= lines.Length) throw new NVCException("Section " + sectionName + " is too short.");
                    if (lines[i + 2].Trim().ToUpper().Replace(" ", "") != "UNIT_TYPE=1") throw new NVCException("Section " + sectionName + " must have 'UNIT_TYPE = 1'.");
                    // Skips the header, the line after it and the unit line.
                    i += 3;

                    bool isSubSectionFound = false;
                    List<string> subSectionLines = new List<string>();
                    // Lines between the unit line and a sub-section header are skipped unless one
                    // starts with endsect; a sub-section still open at the end of the file is
                    // never handed to the callback.
                    for (int j = i; j < lines.Length; j++)
                    {
                        if (lines[j].Trim() == subSectionName)
                        {
                            isSubSectionFound = true;
                            continue;
                        }
                        else if (isSubSectionFound)
                        {
                            if (lines[j].Trim().ToLower().StartsWith("endsect"))
                            {
                                createObjectMethod(subSectionLines);
                                // The same list instance is cleared and reused for the next block,
                                // so the callback must take what it needs from it during the call.
                                subSectionLines.Clear();
                                isSubSectionFound = false;
                                continue;
                            }
                            subSectionLines.Add(lines[j]);
                        }
                        else
                        {
                            if (lines[j].Trim().ToLower().StartsWith("endsect")) return isSectionFound;
                        }
                    }
                }
            }

            return isSectionFound;
        }

        /// <summary>
        /// Lines not of the form "node = ..." with a single '=' are ignored.
        /// </summary>
        private void _createNode(string line)
        {
            // Splitting on every '=' means a record holding a second '=' gives more than two parts
            // and is skipped without error, as are blank lines.
            var split = line.Split('=');

            if (split.Length == 2)
            {
                if (split[0].Trim().ToLower() == "node")
                {
                    // Only the text after '=' is passed on; the node's own parsed ID becomes the
                    // dictionary key.
                    Node node = new Node(this, split[1]);
                    Nodes.Add(node.NodeID, node);
                }
            }
        }

        private void _createLink(string line)
        {
            var split = line.Split('=');

            if (split.Length == 2)
            {
                if (split[0].Trim().ToLower() == "link")
                {
                    // A parse error in a link record propagates out of the Network constructor and
                    // stops loading altogether.
                    Link link = new Link(this, split[1]);
                    Links.Add(link.LinkID, link);
                }
            }
        }

        private void _createWeir(string line)
        {
            var split = line.Split('=');

            if (split.Length == 2)
            {
                if (split[0].Trim().ToLower() == "weir")
                {
                    Weir weir = new Weir(this, split[1]);
                    Weirs.Add(weir);
                }
            }
        }

        private void _createPump(string line)
        {
            var split = line.Split('=');

            if (split.Length == 2)
            {
                if (split[0].Trim().ToLower() == "pump")
                {
                    Pump pump = new Pump(this, split[1]);
                    Pumps.Add(pump);
                }
            }
        }

        private void _createCRS(List<string> lines)
        {
            // Each block holds the lines between one sub-section header and its endsect, excluding
            // both.
            CRS crs = new CRS(this, lines);
            CRSs.Add(crs);
        }

        private void _createTabular(List<string> lines)
        {
            Tabular tabular = new Tabular(this, lines);
            Tabulars.Add(tabular);
        }
    }
}
