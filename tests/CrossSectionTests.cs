/*
 * Checks the processed data of CrossSection against hand-worked geometry and supplies the Section
 * builder that the form tests import. A height-width section, a closed box, an open V and an open
 * section with uneven banks are each computed at 50 levels and compared with closed forms. Other
 * cases show that a rejected point set keeps the earlier data list, that type 5 throws, and that
 * the MiM variant takes its levels from the points' elevations.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DHI.Mike1D.Generic;
using GandalfXSec;
using Xunit;

namespace Gandalf.Tests
{
    public class CrossSectionTests
    {
        /// <summary>A section from its type and its points as x, z pairs.</summary>
        internal static CrossSection Section(string id, string type, params double[] xz)
        {
            // Even positions of xz become X and odd ones Z: (0, 0, 2, 0) gives X {0, 2} and Z {0,
            // 0}. The description "<id> section" is what the MEX export test expects.
            return new CrossSection
            {
                ID = id,
                Description = id + " section",
                Type = type,
                X = xz.Where((v, i) => i % 2 == 0).ToArray(),
                Z = xz.Where((v, i) => i % 2 == 1).ToArray()
            };
        }

        static void AssertLevel(ProcessedData data, double area, double width, double radius)
        {
            Assert.Equal(area, data.XSectionArea, 9);
            Assert.Equal(width, data.StorageWidth, 9);
            Assert.Equal(radius, data.Radius, 9);
            // Conveyance must equal area × radius^(2/3); for the full box that is 2 × (1/3)^(2/3).
            Assert.Equal(area * Math.Pow(radius, 2.0 / 3.0), data.Conveyance, 9);
        }

        [Fact]
        public void ProcessedDataFollowsTheGeometry()
        {
            // Levels 0 and 1 with widths 0 and 2: the triangle (-1,1), (0,0), (1,1).
            var hwClosed = Section("HW", "1", 0, 0, 1, 2);
            // Box 2 wide and 1 high: at depth h the wetted bottom and walls measure 2 + 2h, so the
            // radius is 2h / (2 + 2h).
            var xzClosed = Section("Box", "3", 0, 0, 2, 0, 2, 1, 0, 1, 0, 0);
            var xzOpen = Section("V", "4", -1, 1, 0, 0, 1, 1);
            // An open section holds water up to its lower bank, so this one matches the V.
            var xzBanks = Section("Banks", "4", -1, 1, 0, 0, 2, 2);
            foreach (var xsec in new[] { hwClosed, xzClosed, xzOpen, xzBanks })
            {
                xsec.ComputeProcessedData();
                Assert.Equal(50, xsec.GetProcessedDataCount());
                Assert.Equal(0, xsec.GetProcessedData(0).Level);
                // The 50 levels run evenly from bottom to top, level j being j/49; the last is
                // compared to 12 places because of rounding.
                Assert.Equal(1, xsec.GetProcessedData(49).Level, 12);
            }

            for (int j = 0; j < 49; j++)
            {
                double level = j / 49.0;
                // Sides of slope 1 give area h², width 2h and a wetted length of 2·√2·h, so the
                // radius is h / (2√2); at h = 0.5 that is 0.25, 1, 0.177.
                AssertLevel(hwClosed.GetProcessedData(j), level * level, 2 * level, level / (2 * Math.Sqrt(2)));
                AssertLevel(xzClosed.GetProcessedData(j), 2 * level, 2, 2 * level / (2 + 2 * level));
                AssertLevel(xzOpen.GetProcessedData(j), level * level, 2 * level, level / (2 * Math.Sqrt(2)));
                AssertLevel(xzBanks.GetProcessedData(j), level * level, 2 * level, level / (2 * Math.Sqrt(2)));
            }
            // Full, a closed section's roof is wetted too; an open one has none.
            AssertLevel(hwClosed.GetProcessedData(49), 1, 2, 1 / (2 * Math.Sqrt(2) + 2));
            AssertLevel(xzClosed.GetProcessedData(49), 2, 2, 2 / 6.0);
            AssertLevel(xzOpen.GetProcessedData(49), 1, 2, 1 / (2 * Math.Sqrt(2)));
            AssertLevel(xzBanks.GetProcessedData(49), 1, 2, 1 / (2 * Math.Sqrt(2)));
        }

        [Fact]
        public void RejectedPointsKeepEarlierDataAndUnknownTypesThrow()
        {
            var xzClosed = Section("Box", "3", 0, 0, 2, 0, 2, 1, 0, 1, 0, 0);
            var hw = Section("HW", "1", 0, 0, 1, 2);
            xzClosed.ComputeProcessedData();
            hw.ComputeProcessedData();
            var boxData = xzClosed.GetProcessedData();
            var hwData = hw.GetProcessedData();

            // The last point no longer matches the first, so the box is rejected and the same list
            // object remains.
            xzClosed.Z[4] = 0.5;
            xzClosed.ComputeProcessedData();
            Assert.Same(boxData, xzClosed.GetProcessedData());

            // Two points on a flat line are refused as well.
            xzClosed.X = new double[] { 0, 1 };
            xzClosed.Z = new double[] { 0, 0 };
            xzClosed.ComputeProcessedData();
            Assert.Same(boxData, xzClosed.GetProcessedData());

            // Levels 0, 1, 1 repeat a level, and the earlier height-width data is kept.
            hw.X = new double[] { 0, 1, 1 };
            hw.Z = new double[] { 0, 2, 3 };
            hw.ComputeProcessedData();
            Assert.Same(hwData, hw.GetProcessedData());

            var processedOpen = Section("P", "5", 0, 1, 1, 0, 2, 1);
            // Type 5 throws "Unknown xs type" and, with nothing computed before, leaves the data
            // null.
            Assert.Equal("Unknown xs type", Assert.Throws<Mike1DException>(() => processedOpen.ComputeProcessedData()).Message);
            Assert.Null(processedOpen.GetProcessedData());
        }

        [Fact]
        public void ComputeProcessedDataMiMTakesThePointsElevations()
        {
            var xsec = Section("V", "4", 0, 1, 1, 0, 2, 0.5, 3, 1);
            // Instead of 50 even steps, levels are the distinct elevations 1, 0, 0.5, 1 sorted to
            // 0, 0.5, 1; the bottom level holds no area.
            xsec.ComputeProcessedDataMiM();

            Assert.Equal(new[] { 0, 0.5, 1 }, xsec.GetProcessedData().Select(d => d.Level));
            Assert.Equal(0, xsec.GetProcessedData(0).XSectionArea);
        }
    }
}
