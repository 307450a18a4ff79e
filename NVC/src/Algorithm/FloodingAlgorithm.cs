/*
 * Builds a level–volume curve for the part of a network reachable from the node tied to a pump id.
 * The constructor loads a Network from the input path, finds that node and checks the level range.
 * Run then walks each level from the start level to the end level. At each level a breadth-first
 * search from the start node collects flooded nodes and links into fresh dictionaries, and their
 * volumes are summed into one pair. After the last level, the pairs are written to the output
 * file.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using NVC.Elements;

namespace NVC.Algorithm
{
    public class FloodingAlgorithm
    {
        /// <summary>
        /// One point of the curve: a water level and the total flooded volume found at that level.
        /// </summary>
        public class HVRecord
        {
            public double H { get; private set; }

            public double V { get; private set; }

            public HVRecord(double h, double v)
            {
                H = h;
                V = v;
            }
        }

        private string _inputFile { get; set; }

        private string _outputFile { get; set; }

        private string _pumpId { get; set; }

        private double _fromLevel { get; set; }

        private double _toLevel { get; set; }

        private double _verticalStep { get; set; }

        private double _horizontalStep { get; set; }

        private Network _network { get; set; }

        private Node _startingNode { get; set; }

        public List<HVRecord> HVList { get; set; }

        /// <summary>
        /// Set false at the start of Run and true only after the file has been written, so it stays
        /// false if any level or the write throws.
        /// </summary>
        public bool Sucessfull { get; set; }

        /// <summary>
        /// A zero or negative vertical step is accepted only when both levels are equal, since then
        /// _getLevels yields just the end level.
        /// </summary>
        public FloodingAlgorithm(string inputFile, string outputFile, string pumpId, double fromLevel, double toLevel, double verticalStep, double horizontalStep)
        {
            _inputFile = inputFile;
            _outputFile = outputFile;
            _pumpId = pumpId;
            _fromLevel = fromLevel;
            _toLevel = toLevel;
            _verticalStep = verticalStep;
            _horizontalStep = horizontalStep;

            _network = new Network(_inputFile);
            _startingNode = _network.GetNodeForPumpId(_pumpId);

            if (_fromLevel > _toLevel)
                throw new Exception($"From level {_fromLevel} is greater than to level {_toLevel}.");
            if (_verticalStep <= 0 && _fromLevel < _toLevel)
                throw new Exception($"Vertical step {_verticalStep} is not positive.");

        }

        /// <summary>
        /// Each call replaces HVList, so results of an earlier run are not kept. The node and link
        /// objects are shared across levels; only the dictionaries are new for each level.
        /// </summary>
        public List<HVRecord> Run()
        {
            Sucessfull = false;
            HVList = new List<HVRecord>();

            var levels = _getLevels();

            foreach (var l in levels)
            {
                Dictionary<string, Node> flNodes = new Dictionary<string, Node>();
                Dictionary<string, Link> flLinks = new Dictionary<string, Link>();
                _getFloodedElements(l, ref flNodes, ref flLinks);
                var v = _calculateFloodedVolume(l, flNodes, flLinks);
                HVList.Add(new HVRecord(l, v));
            }

            _writeHVFile();
            Sucessfull = true;
            return HVList;
        }

        private void _writeHVFile()
        {
            try
            {
                string[] lines = new string[HVList.Count + 1];

                // The header line starts with ';'. Each further line is 'H, V' in invariant
                // culture, so the decimal separator is '.' whatever the machine locale.
                lines[0] = $"; hV curve calculated on {DateTime.Now.ToString(@"yyyy-MM-dd HH:mm:ss")} by Net volume calculator";

                for (int i = 0; i < HVList.Count; i++)
                {
                    lines[i + 1] = $"{HVList[i].H.ToString(CultureInfo.InvariantCulture)}, {HVList[i].V.ToString(CultureInfo.InvariantCulture)}";
                }

                File.WriteAllLines(_outputFile, lines);
            }
            catch (Exception ex)
            {
                throw new Exception($"Error in writing results to file: {ex.Message}");
            }
        }

        private double _calculateFloodedVolume(double level, Dictionary<string, Node> flNodes, Dictionary<string, Link> flLinks)
        {
            double v = 0;

            foreach (var n in flNodes.Values)
            {
                v += n.CalculateFloodedVolume(level);
            }

            foreach (var l in flLinks.Values)
            {
                v += l.CalculateFloodedVolume(level, _horizontalStep);
            }

            return v;
        }

        /// <summary>
        /// If the start node's invert is above the level, nothing is queued and the level gets
        /// volume zero. CheckUsageForFlooding is still called on the start node first.
        /// </summary>
        private void _getFloodedElements(double level, ref Dictionary<string, Node> flNodes, ref Dictionary<string, Link> flLinks)
        {
            Queue<Node> Q = new Queue<Node>();

            _startingNode.CheckUsageForFlooding(level, true);
            if (level >= _startingNode.InvertLevel)
            {
                Q.Enqueue(_startingNode);
                flNodes.Add(_startingNode.NodeID, _startingNode);
            }

            while (Q.Count > 0)
            {
                var n = Q.Dequeue();

                // Neighbour nodes are added and counted whatever their invert level. A node whose
                // invert lies above the level is not expanded, so flooding stops there.
                if (level >= n.InvertLevel)
                {
                    var ls = _network.NodeIdToLinks[n.NodeID];

                    foreach (var l in ls)
                    {
                        // A link is taken at most once: after the first end claims it, the other
                        // end skips it.
                        if (!flLinks.ContainsKey(l.LinkID))
                        {
                            // This link leaves the current node. It floods once the level reaches
                            // UpLevel, and its ToNode is then added and queued.
                            if (l.FromNode == n.NodeID)
                            {
                                if (level >= l.UpLevel)
                                {
                                    l.CheckUsageForFlooding(level);
                                    flLinks.Add(l.LinkID, l);
                                    if (!flNodes.ContainsKey(l.ToNode))
                                    {
                                        var tn = _network.Nodes[l.ToNode];
                                        tn.CheckUsageForFlooding(level, false);
                                        flNodes.Add(tn.NodeID, tn);
                                        Q.Enqueue(tn);
                                    }
                                }

                            }
                            else if (l.ToNode == n.NodeID)
                            {
                                // This link enters the current node. It is counted when the level
                                // is strictly above DwLevel, but the search crosses to its
                                // FromNode only when the level is also strictly above UpLevel.
                                // Example: DwLevel 1.0, UpLevel 1.5 and level 1.2 add the link but
                                // not its FromNode.
                                if (level > l.DwLevel)
                                {
                                    l.CheckUsageForFlooding(level);
                                    flLinks.Add(l.LinkID, l);
                                    if (level > l.UpLevel)
                                    {
                                        if (!flNodes.ContainsKey(l.FromNode))
                                        {
                                            var tn = _network.Nodes[l.FromNode];
                                            tn.CheckUsageForFlooding(level, false);
                                            flNodes.Add(tn.NodeID, tn);
                                            Q.Enqueue(tn);
                                        }
                                    }
                                }
                            }

                        }
                    }
                }
            }
        }

        private List<double> _getLevels()
        {
            List<double> levels = new List<double>();

            // Steps from the start level while below the end level, then the end level is
            // appended, so it always appears exactly once. Example: 1.0 to 2.0 by 0.4 gives 1.0,
            // 1.4, 1.8, 2.0. The constructor refuses a step that would never reach the end level.
            for (int i = 0; ((_fromLevel + i * _verticalStep) < _toLevel); i++)
            {
                levels.Add(_fromLevel + i * _verticalStep);
            }

            levels.Add(_toLevel);

            return levels;
        }
    }
}
