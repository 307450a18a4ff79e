/*
 * Parses a comma-separated pump record into its ID, location and flow target, each taken from a
 * quoted field.
 */
using System;

namespace NVC.Elements
{
    public class Pump
    {
        private Network _net;
        public string PumpID { get; private set; }
        public string Location { get; private set; }
        public string FlowTo { get; private set; }

        public Pump(Network net, string line)
        {
            _net = net;

            var split = line.Split(',');

            if (split.Length < 3) throw new NVCException($"Too few attributes on line: {line}.");

            // Each value is the text between the first two apostrophes of its field.
            PumpID = split[0].Trim().Split('\'')[1];
            Location = split[1].Trim().Split('\'')[1];
            FlowTo = split[2].Trim().Split('\'')[1];
        }
    }
}
