/*
 * Parses one comma-separated weir line into an id, a location, a flow-to target and a crest level.
 * The first three fields are taken from between single quotes, and the fourth is parsed as a
 * number in invariant culture.
 */
using System;
using System.Globalization;

namespace NVC.Elements
{
    public class Weir
    {
        private Network _net;

        public string WeirID { get; private set; }

        public string Location { get; private set; }

        public string FlowTo { get; private set; }

        public double CrestLevel { get; private set; }

        public Weir(Network net, string line)
        {
            _net = net;

            var args = line.Split(',');

            if (args.Length <4)
                throw new NVCException($"Too few attributes on line: {line}.");

            WeirID = args[0].Trim().Split('\'')[1];
            Location = args[1].Trim().Split('\'')[1];
            FlowTo = args[2].Trim().Split('\'')[1];
            CrestLevel = Convert.ToDouble(args[3].Trim(), CultureInfo.InvariantCulture);
        }

    }
}
