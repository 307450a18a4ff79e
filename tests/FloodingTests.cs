/*
 * Runs the flooding algorithm on small MEX networks written to files and checks the volume stored
 * at each level against hand-worked shaft and pipe volumes. Further cases cover a basin's tabular
 * volume, cross-section links, the curve file written under a comma culture, the faults that stop
 * a run, argument checks, and the program's exit codes and console output. Each network is
 * assembled from text sections and changed by string replacement per case.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using NVC.Algorithm;
using Xunit;

namespace Gandalf.Tests
{
    public class FloodingTests : FileTests
    {
        /// <summary>
        /// Plan area of a manhole of diameter 1, π·1²/4: the volume per unit of depth.
        /// </summary>
        const double Shaft = Math.PI / 4;

        static string Section(string name, string rows)
        {
            // Wraps rows in a named block with the syntax and unit header, then EndSect and a
            // blank line.
            return $"[{name}]\n   SYNTAX_VERSION = 1\n   UNIT_TYPE = 1\n{rows}EndSect  // {name}\n\n";
        }

        /// <summary>Manholes M1 and M2 (diameter 1, ground 5) joined by L1, with pump P1 at M1.</summary>
        static string Network(string link, string extra = "")
        {
            return Section("MOUSE_NODES",
                    "   Node = 'M1', 1, 0, 0, 1, 0, 5, 0, 0, 0, ''\n" +
                    "   Node = 'M2', 1, 30, 0, 1, 0, 5, 0, 0, 0, ''\n") +
                Section("MOUSE_LINKS", $"   Link = 'L1', {link}\n") +
                Section("MOUSE_PUMPS", "   Pump = 'P1', 'M1', ''\n") + extra;
        }

        FloodingAlgorithm Algorithm(string mex, string pump, double from, double to, double step)
        {
            string file = NewFile(".mex");
            File.WriteAllText(file, mex);
            // The curve goes next to the input file, with ".hv" appended to its name.
            return new FloodingAlgorithm(file, file + ".hv", pump, from, to, step, 0.01);
        }

        double[] Volumes(string mex, string pump, double from, double to, double step)
        {
            // Only the volumes are compared; the levels are fixed by from, to and step.
            return Algorithm(mex, pump, from, to, step).Run().Select(hv => hv.V).ToArray();
        }

        static void AssertVolumes(double[] expected, double[] actual)
        {
            Assert.Equal(expected.Length, actual.Length);
            for (int i = 0; i < expected.Length; i++)
                Assert.Equal(expected[i], actual[i], 9);
        }

        [Fact]
        public void CircularPipeBetweenManholes()
        {
            var mex = Network("'M1', 'M2', 1, '', 1, 1, , , 0, 0, 0, 0, 10, 1");

            // At 0.5 both shafts hold 0.5 depth and the pipe of diameter 1 and length 10 is half
            // full (π/8 × 10). At 1 the pipe is full (Shaft × 10). At 1.5 only the shafts grow.
            AssertVolumes(new[] { 0, 2 * Shaft * 0.5 + Math.PI / 8 * 10, 2 * Shaft + Shaft * 10, 2 * Shaft * 1.5 + Shaft * 10 },
                Volumes(mex, "P1", 0, 1.5, 0.5));
        }

        [Fact]
        public void SlopedRectangularPipeFillsFromItsLowerEnd()
        {
            // Width 2, height 1, from M1 (invert 1) down to M2 (invert 0) over 3 horizontally,
            // flooded from M2 given by its node ID.
            var mex = Network("'M1', 'M2', 3, '', 1, , 2, 1, 0, , , 0, 3, 1")
                .Replace("'M1', 1, 0, 0, 1, 0, 5", "'M1', 1, 0, 0, 1, 1, 5").Replace("'P1', 'M1'", "'P1', 'M2'");

            // At 2.5, M2 holds 2.5 depth and M1, with invert 1, holds 1.5. The full pipe holds 2 ×
            // 1 × √10, √10 being its length over 3 across and 1 down.
            AssertVolumes(new[] { Shaft * 0.5 + 5 / 6.0, Shaft * 2.5 + Shaft * 1.5 + 2 * Math.Sqrt(10) },
                Volumes(mex, "M2", 0.5, 2.5, 2));
        }

        [Fact]
        public void BasinHoldsItsTabularVolumeUpToTheLastRow()
        {
            var mex = Section("MOUSE_NODES",
                    "   Node = 'B', 2, 0, 0, , 0, 5, 0, 0, 0, 'T1'\n" +
                    "   Node = 'M', 1, 0, 0, 1, 6, 10, 0, 0, 0, ''\n") +
                Section("MOUSE_LINKS", "   Link = 'L1', 'M', 'B', 1, '', 1, 1, , , 0, 6, 5, 0, 10, 1\n") +
                Section("MOUSE_TABULAR_DATA", "   [DataSet]\n      DataSetID = 'T1'\n      TypeNo = 31\n      Data = 2, 0, 30\n      Data = 0, 0, 10\n   EndSect  // DataSet\n");

            // Volumes at levels 1, 2 and 3. Levels 2 and 3 both give 40: the basin holds nothing
            // past its last table row, and M's invert at 6 is above every level asked.
            AssertVolumes(new double[] { 15, 40, 40 }, Volumes(mex, "B", 1, 3, 1));

            // Rows before the type line are read by that type: kept for a basin, not parsed for
            // another table.
            mex = mex.Replace("      TypeNo = 31\n      Data = 2, 0, 30\n", "      Data = 2, 0, 30\n      TypeNo = 31\n")
                .Replace("   EndSect  // DataSet\n", "   EndSect  // DataSet\n   [DataSet]\n      DataSetID = 'T2'\n      Data = 1, 2\n      TypeNo = 2\n   EndSect  // DataSet\n");
            // TypeNo now follows a Data row, and a second table T2 of type 2 is added, yet the
            // volumes stay 15, 40, 40.
            AssertVolumes(new double[] { 15, 40, 40 }, Volumes(mex, "B", 1, 3, 1));
        }

        [Theory]
        [InlineData("1", "      Data = 1, 2\n      Data = 0, 2\n")]
        [InlineData("3", "      Data = 0, 0\n      Data = 2, 0\n      Data = 2, 1\n      Data = 0, 1\n      Data = 0, 0\n")]
        public void CrossSectionLinkTakesItsArea(string typeNo, string rows)
        {
            // Either way a section 2 wide and 1 high, over 10.
            var mex = Network("'M1', 'M2', 2, 'S', 1, , , , 0, 0, 0, 0, 10, 1",
                Section("MOUSE_CROSS_SECTIONS", $"   [Cross_Section]\n      CRSID = 'S'\n      TypeNo = {typeNo}\n      Description = S\n{rows}   EndSect  // Cross_Section\n"));

            // At 0.5 the section is half full, holding 1 × 10 plus two half-metre shafts. At 1.5
            // it is full, holding 2 × 10, and the shafts hold 1.5 each.
            AssertVolumes(new[] { 2 * Shaft * 0.5 + 10, 2 * Shaft * 1.5 + 20 }, Volumes(mex, "P1", 0.5, 1.5, 1));
        }

        [Fact]
        public void WritesTheCurveWithAHeader()
        {
            var algorithm = Algorithm(Network("'M1', 'M2', 1, '', 1, 1, , , 0, 0, 0, 0, 10, 1"), "P1", 0, 0.5, 1);
            var culture = Thread.CurrentThread.CurrentCulture;
            // Under de-DE the curve must still use '.' decimals with ", " between level and
            // volume.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                algorithm.Run();
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }

            // The output path is read from the compiler-generated field behind the _outputFile
            // auto-property.
            var lines = File.ReadAllLines(Ui.Get<string>(algorithm, "<_outputFile>k__BackingField"));
            Assert.StartsWith("; hV curve calculated on ", lines[0]);
            Assert.EndsWith(" by Net volume calculator", lines[0]);
            // The steps 0 and 1 overshoot the top level 0.5, yet the curve ends with a row exactly
            // at 0.5.
            Assert.Equal(new[] { "0, 0", "0.5, " + (Shaft + Math.PI / 8 * 10).ToString(CultureInfo.InvariantCulture) }, lines.Skip(1));
        }

        [Theory]
        [InlineData("'M2', 1, 30", "'M2', 3, 30", "Node M2 of type outlet reached.")]
        [InlineData(", 10, 1\n", ", 10, 0\n", "Link L1 is pressure main.")]
        [InlineData("'M2', 1, 30, 0, 1, 0, 5", "'M2', 1, 30, 0, 1, 0, 0.8", "Node M2 of type Manhole with ground level 0.8 is overflowing.")]
        [InlineData("'P1', 'M1', ''", "'P1', 'M1', 'M2'", "Node M2 is flowTo of pump P1.")]
        [InlineData("EndSect  // MOUSE_PUMPS", "EndSect\n[MOUSE_WEIRS]\n\n UNIT_TYPE = 1\n Weir = 'W1', 'M1', '', 0.5\nEndSect", "Node M1 is location of weir W1 with crest level 0.5 and overflows.")]
        [InlineData("1, '', 1, 1", "2, 'S', 1, 1", "CRS S data not found for link L1.")]
        [InlineData("1, '', 1, 1", "2, 'S', 1, 1", "CRS S data type for link L1 is not supported.", "5")]
        [InlineData("1, '', 1, 1", "2, 'S', 1, 1", "CRS S data not found in GandalfXSec for link L1.", "3")]
        public void StopsWhereTheNetworkCannotHoldTheWater(string find, string replace, string message, string crsType = null)
        {
            // The X-Z section's ends differ, so GandalfXSec computes no data for it.
            string crs = crsType == null ? "" : Section("MOUSE_CROSS_SECTIONS",
                $"   [Cross_Section]\n      CRSID = 'S'\n      TypeNo = {crsType}\n      Data = 0, 0\n      Data = 1, 0\n      Data = 1, 1\n   EndSect  // Cross_Section\n");
            // Each case makes one change to a working network and runs a single level, 1. The
            // expected message names the fault and ends with the level. The faults are an outlet
            // node, a pressure link, ground below the level, a pump's flowTo node, a weir crest
            // under the level, and a missing, unsupported or uncomputed cross-section.
            var mex = Network("'M1', 'M2', 1, '', 1, 1, , , 0, 0, 0, 0, 10, 1", crs).Replace(find, replace);

            Assert.Equal(message + " Terminating computation at level 1.", Assert.Throws<Exception>(() => Volumes(mex, "P1", 1, 1, 1)).Message);
        }

        [Fact]
        public void RejectsAnUnknownPumpAndLevelsItCannotStepThrough()
        {
            var mex = Network("'M1', 'M2', 1, '', 1, 1, , , 0, 0, 0, 0, 10, 1");

            // The constructor refuses an unknown pump, a from level above to, and a step that is
            // not positive.
            Assert.Equal("Pump X not found.", Assert.Throws<Exception>(() => Algorithm(mex, "X", 0, 1, 1)).Message);
            Assert.Equal("From level 2 is greater than to level 1.", Assert.Throws<Exception>(() => Algorithm(mex, "P1", 2, 1, 1)).Message);
            Assert.Equal("Vertical step 0 is not positive.", Assert.Throws<Exception>(() => Algorithm(mex, "P1", 0, 1, 0)).Message);
        }

        [Fact]
        public void ProgramPrintsTheCurveOrFailsWithExitCode1()
        {
            string file = NewFile(".mex");
            File.WriteAllText(file, Network("'M1', 'M2', 1, '', 1, 1, , , 0, 0, 0, 0, 10, 1"));
            // The program's entry point is invoked by reflection, its console output captured and
            // restored in finally.
            var main = typeof(FloodingAlgorithm).Assembly.EntryPoint;
            var output = new StringWriter();
            var console = Console.Out;
            Console.SetOut(output);
            try
            {
                Assert.Equal(0, main.Invoke(null, new object[] { new[] { file, file + ".hv", "P1", "0", "1", "0.5", "0.1" } }));
                // Six arguments instead of seven, or pump P9, make the program return 1.
                Assert.Equal(1, main.Invoke(null, new object[] { new[] { file, file + ".hv", "P1", "0", "1", "0.5" } }));
                Assert.Equal(1, main.Invoke(null, new object[] { new[] { file, file + ".hv", "P9", "0", "1", "0.5", "0.1" } }));
            }
            finally
            {
                Console.SetOut(console);
            }
            // The console holds exactly the three rows of the successful run, so the failing runs
            // write nothing to standard output. Trimming each line removes the '\r' of Windows
            // line ends.
            Assert.Equal(new[] { "0, 0", "0.5, " + (Shaft + Math.PI / 8 * 10).ToString(CultureInfo.InvariantCulture), "1, " + (2 * Shaft + Shaft * 10).ToString(CultureInfo.InvariantCulture) },
                output.ToString().Trim().Split('\n').Select(l => l.Trim()));
        }
    }
}
