/*
 * Builds three sample sections in memory, an H-W pipe (type 1), a closed X-Z culvert (type 3) and
 * an open X-Z channel (type 4), and opens the cross-section editor on the list with the first
 * section's ID.
 */
using System;
using System.Collections.Generic;
using GandalfXSec;

namespace GandalfXSecExample
{
    static class Program
    {
        /// <summary>
        /// Opens the cross-section editor on three sections, as a host program does.
        /// </summary>
        [STAThread]
        static void Main()
        {
            List<CrossSection> xsections = new List<CrossSection>
            {
                // H-W: X holds levels, Z widths.
                new CrossSection { ID = "Pipe", Description = "H-W closed pipe", Type = "1",
                    X = new double[] { 0, 0.1, 0.3, 0.5, 0.7, 0.9, 1 }, Z = new double[] { 0, 0.6, 0.92, 1, 0.92, 0.6, 0 } },
                new CrossSection { ID = "Culvert", Description = "X-Z closed profile", Type = "3",
                    X = new double[] { 0, 2, 2, 0, 0 }, Z = new double[] { 0, 0, 1.5, 1.5, 0 } },
                new CrossSection { ID = "Channel", Description = "X-Z open channel", Type = "4",
                    X = new double[] { 0, 1, 3, 4 }, Z = new double[] { 2, 0, 0, 2 } }
            };
            // ShowDialog runs its own message loop and returns when the editor closes, so Main
            // needs no Application.Run.
            new CrossSectionForm(xsections, xsections[0].ID).ShowDialog();
        }
    }
}
