/*
 * Parses one node record into coordinates, levels and a type, then serves two steps of a flooding
 * computation: checking whether water at a given level may reach this node, and returning the
 * volume it stores at that level. Both steps look up pumps, weirs and basin tables in the owning
 * Network by ID, so that network must be fully loaded first. The check is meant to run before the
 * volume call, which assumes the basin table exists.
 */
using System;
using System.Globalization;
using System.Linq;

namespace NVC.Elements
{
    /// <summary>
    /// A manhole, basin or outlet parsed from one node record; only manholes need a diameter and
    /// only basins a tabular data set.
    /// </summary>
    public class Node
    {
        private Network _net;
        public string NodeID { get; private set; }
        public NodeType Type { get; private set; }
        public Double X { get; private set; }
        public Double Y { get; private set; }
        public Double? Diameter { get; private set; }
        public Double InvertLevel { get; private set; }
        public Double GroundLevel { get; private set; }
        public string DataSetID { get; private set; }

        public Node(Network net, string line)
        {
            _net = net;

            try
            {
                var split = line.Split(',');

                // Fields 0 to 10 are required for every type, although field 10 is only read for
                // basins.
                if (split.Length < 11) throw new NVCException($"Too few attributes on line: {line}.");

                // The ID is the text between the first pair of single quotes; an unquoted ID
                // throws an index error that is rewrapped with the whole line below.
                NodeID = split[0].Trim().Split('\'')[1];
                var nodeType = Convert.ToInt32(split[1].Trim());

                switch (nodeType)
                {
                    case 1:
                        Type = NodeType.Manhole;
                        break;
                    case 2:
                        Type = NodeType.Basin;
                        break;
                    case 3:
                        Type = NodeType.Outlet;
                        break;
                    default:
                        // Unknown type numbers still load; they are rejected only when flooding
                        // reaches the node.
                        Type = NodeType.Unsupported;
                        break;
                }

                X = Convert.ToDouble(split[2].Trim(), CultureInfo.InvariantCulture);
                Y = Convert.ToDouble(split[3].Trim(), CultureInfo.InvariantCulture);

                if (Type == NodeType.Manhole)
                {
                    Diameter = Convert.ToDouble(split[4].Trim(), CultureInfo.InvariantCulture);
                }
                InvertLevel = Convert.ToDouble(split[5].Trim(), CultureInfo.InvariantCulture);
                GroundLevel = Convert.ToDouble(split[6].Trim(), CultureInfo.InvariantCulture);

                if (Type == NodeType.Basin)
                {
                    DataSetID = split[10].Trim().Split('\'')[1];
                }

                if (Type == NodeType.Manhole && !Diameter.HasValue) throw new Exception("Node type of " + NodeID + " is Manhole but Diameter is not defined.");
            }
            catch (NVCException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new Exception("Error occured when parsing line: " + line + ": " + ex.Message + ".");
            }
        }

        /// <summary>
        /// Volume stored in the node up to the level; a manhole counts only the shaft between
        /// invert and ground, e.g. 1 m diameter, 3 m deep, gives 2.356.
        /// </summary>
        public double CalculateFloodedVolume(double level)
        {
            if (Type == NodeType.Manhole)
            {
                // At or below the invert the shaft holds nothing and the method falls through to
                // return zero.
                if (level > InvertLevel)
                {
                    // Above ground the shaft counts as full and extra height adds nothing, e.g. a
                    // shaft from 0 to 3 gives the same volume at level 5 as at level 3.
                    if (level > GroundLevel)
                    {
                        return Math.PI * Diameter.Value * Diameter.Value / 4.0 * (GroundLevel - InvertLevel);
                    }
                    else
                    {
                        return Math.PI * Diameter.Value * Diameter.Value / 4.0 * (level - InvertLevel);
                    }
                }
            }
            else if (Type == NodeType.Basin)
            {
                var tabData = _net.Tabulars.FirstOrDefault(x => x.DataSetID == DataSetID);
                // Basin tables with fewer than two rows give zero, as no interpolation is
                // possible. A missing table would fail here, so CheckUsageForFlooding must have
                // run first.
                if (tabData.BasinData.Count > 1)
                {
                    var values = tabData.BasinData.Select(x => new Calculator.HValuePair(x.H, x.As)).ToList();
                    // The table is read by depth above the invert, not by absolute level.
                    return _net.Calc.Calculate(values, level - InvertLevel);
                }
            }

            // Outlets and unsupported nodes always contribute zero.
            return 0;
        }

        /// <summary>
        /// Throws with a message when flooding at level h reaches something the volume calculation
        /// cannot handle.
        /// </summary>
        public void CheckUsageForFlooding(double h, bool isStartingNode)
        {
            // Type checks come first, so an outlet or unsupported node stops the computation
            // before any table, pump or weir lookup.
            if (Type == NodeType.Unsupported) throw new Exception($"Node type for node {NodeID} is not supported. Terminating computation at level {h}.");
            if (Type == NodeType.Outlet) throw new Exception($"Node {NodeID} of type outlet reached. Terminating computation at level {h}.");
            // A manhole filled exactly to ground level still passes; only a strictly higher level
            // stops.
            if (Type == NodeType.Manhole && h > GroundLevel) throw new Exception($"Node {NodeID} of type Manhole with ground level {GroundLevel} is overflowing. Terminating computation at level {h}.");

            if (Type == NodeType.Basin)
            {
                var tabData = _net.Tabulars.FirstOrDefault(x => x.DataSetID == DataSetID);
                if (tabData != null)
                {
                    if (tabData.Type == Tabular.TabularType.Unsupported)
                    {
                        throw new Exception($"Tabular data {DataSetID} type for node {NodeID} is not supported. Terminating computation at level {h}.");
                    }
                }
                else
                {
                    throw new Exception($"Tabular data {DataSetID} not found for node {NodeID}. Terminating computation at level {h}.");
                }
            }

            // Pump nodes are allowed only as the starting node.
            if (!isStartingNode)
            {
                // Pump location and pump delivery node are checked separately, so a non-starting
                // node at either end of any pump stops the computation.
                var pump = _net.Pumps.FirstOrDefault(x => x.Location == NodeID);
                if (pump != null) throw new Exception($"Node {NodeID} is location of pump {pump.PumpID}. Terminating computation at level {h}.");

                pump = _net.Pumps.FirstOrDefault(x => x.FlowTo == NodeID);
                if (pump != null) throw new Exception($"Node {NodeID} is flowTo of pump {pump.PumpID}. Terminating computation at level {h}.");
            }

            // Unlike the pump checks, a node fed by a weir stops the computation even when it is
            // the starting node.
            var weir = _net.Weirs.FirstOrDefault(x => x.FlowTo == NodeID);
            if (weir != null) throw new Exception($"Node {NodeID} is flowTo of weir {weir.WeirID}. Terminating computation at level {h}.");

            var weirsAsLocation = _net.Weirs.Where(x => x.Location == NodeID).ToList();
            if (weirsAsLocation.Count > 0)
            {
                // A crest equal to h does not stop; each weir at the node is checked in turn and
                // the first one with a lower crest throws.
                foreach (var weirL in weirsAsLocation)
                {
                    // Water above the crest would spill over the weir, so the volume is no longer
                    // held.
                    if (weirL.CrestLevel < h) throw new Exception($"Node {NodeID} is location of weir {weirL.WeirID} with crest level {weirL.CrestLevel} and overflows. Terminating computation at level {h}.");
                }
            }
        }

        public enum NodeType
        {
            Manhole, Basin, Outlet, Unsupported
        }
    }
}
