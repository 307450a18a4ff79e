using System;
using System.Globalization;
using NVC.Algorithm;

namespace NVC
{
    static class Program
    {
        /// <summary>
        /// Runs the flooding algorithm with FloodingAlgorithm's arguments, in its order, and prints
        /// the H, V rows; exit code 1 on wrong arguments or when the computation stops.
        /// </summary>
        static int Main(string[] args)
        {
            if (args.Length != 7)
            {
                Console.Error.WriteLine("Usage: NVC.exe <MEX file> <output file> <pump ID or node ID> <from level> <to level> <vertical step> <horizontal step>");
                return 1;
            }

            try
            {
                var algorithm = new FloodingAlgorithm(args[0], args[1], args[2], _toDouble(args[3]), _toDouble(args[4]), _toDouble(args[5]), _toDouble(args[6]));
                foreach (var hv in algorithm.Run())
                {
                    Console.WriteLine($"{hv.H.ToString(CultureInfo.InvariantCulture)}, {hv.V.ToString(CultureInfo.InvariantCulture)}");
                }
                return 0;
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex.Message);
                return 1;
            }
        }

        private static double _toDouble(string value)
        {
            return double.Parse(value, CultureInfo.InvariantCulture);
        }
    }
}
