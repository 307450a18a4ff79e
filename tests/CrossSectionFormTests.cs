/*
 * Exercises the cross-section editor form on three sample sections, opened on "Box". Grid edits,
 * inserts, appends, deletes and pastes must show up in the selected section's X and Z arrays, and
 * bad input must leave the points as they were. Further cases add a copy and delete a section,
 * drive the processed-data, rescale and grid-size dialogs, export one section to MEX text, and
 * validate all sections, grouping failures by error message.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GandalfXSec;
using Xunit;
using static Gandalf.Tests.CrossSectionTests;

namespace Gandalf.Tests
{
    public class CrossSectionFormTests : FileTests
    {
        /// <summary>
        /// Pipe has three points; Box is a closed rectangle 2 wide and 1 high with five points, its
        /// last repeating the first; Channel is an open trapezoid with four points.
        /// </summary>
        static List<CrossSection> Sections()
        {
            return new List<CrossSection> {
                Section("Pipe", "1", 0, 0, 0.5, 1, 1, 0),
                Section("Box", "3", 0, 0, 2, 0, 2, 1, 0, 1, 0, 0),
                Section("Channel", "4", 0, 2, 1, 0, 3, 0, 4, 2) };
        }

        /// <summary>
        /// Shown rather than only constructed, so WinForms creates the controls and raises Load
        /// before a test reads the grid.
        /// </summary>
        static CrossSectionForm Editor(List<CrossSection> xsections, string selected)
        {
            var form = new CrossSectionForm(xsections, selected);
            form.Show();
            return form;
        }

        static DataGridView Points(CrossSectionForm form)
        {
            return Ui.Get<DataGridView>(form, "pointGridView");
        }

        [Fact]
        public void EditsPointsOfTheSelectedSection()
        {
            var xsections = Sections();
            using (var form = Editor(xsections, "Box"))
            {
                var grid = Points(form);
                // One grid row per point: Box's five points give five rows.
                Assert.Equal(5, grid.Rows.Count);
                var box = xsections[1];

                // With row 1 current, insert puts a (0, 0) point at index 1, shifting the old
                // second point (2, 0) to index 2.
                grid.CurrentCell = grid[0, 1];
                Ui.Click(form, "buttonInsert_Click");
                Assert.Equal(new double[] { 0, 0, 2, 2, 0, 0 }, box.X);
                Assert.Equal(new double[] { 0, 0, 0, 1, 1, 0 }, box.Z);

                // Append adds a seventh point and the grid grows in step; the delete below shows
                // the new point is (0, 0).
                Ui.Click(form, "buttonAppend_Click");
                Assert.Equal(7, box.X.Length);
                Assert.Equal(7, grid.Rows.Count);

                // Deleting row 3 drops the (2, 1) point: X {0,0,2,2,0,0,0} becomes {0,0,2,0,0,0},
                // and Z {0,0,0,1,1,0,0} becomes {0,0,0,1,0,0}.
                grid.CurrentCell = grid[0, 3];
                Ui.Click(form, "buttonDelete_Click");
                Assert.Equal(new double[] { 0, 0, 2, 0, 0, 0 }, box.X);
                Assert.Equal(new double[] { 0, 0, 0, 1, 0, 0 }, box.Z);
                Assert.Equal(6, grid.Rows.Count);

                // Column 1 is Z, and a value set in the grid reaches the section's array at once.
                grid[1, 0].Value = 0.5;
                Assert.Equal(0.5, box.Z[0]);

                // A cleared or non-numeric cell gets its point's value back.
                grid[1, 0].Value = "x";
                // "x" in the Z cell and null in the X cell are both refused: the point keeps (0,
                // 0.5) and both cells show those values again, as doubles.
                grid[0, 0].Value = null;
                Assert.Equal(new double[] { 0, 0.5 }, new[] { box.X[0], box.Z[0] });
                Assert.Equal(new object[] { 0d, 0.5 }, new[] { grid[0, 0].Value, grid[1, 0].Value });

                // So does text typed into a cell, and the editor goes on to other sections.
                var sections = Ui.Get<ListBox>(form, "xsectionBox");
                // Channel is selected, and "x" is typed through the editing control into its Z
                // cell of row 1.
                sections.SelectedIndex = 2;
                grid.CurrentCell = grid[1, 1];
                grid.BeginEdit(true);
                grid.EditingControl.Text = "x";
                grid.EndEdit();
                // Ending the edit must succeed rather than hold the cell in edit mode, and both
                // cell and point are left at 0.
                Assert.False(grid.IsCurrentCellInEditMode);
                Assert.Equal(new object[] { 0d, 0d }, new[] { grid[1, 1].Value, xsections[2].Z[1] });
                // Switching away and back reloads Channel from its section: its Z is unchanged and
                // it shows four rows.
                sections.SelectedIndex = 1;
                sections.SelectedIndex = 2;
                Assert.Equal(new double[] { 2, 0, 0, 2 }, xsections[2].Z);
                Assert.Equal(4, grid.Rows.Count);
            }
        }

        [Fact]
        public void PastesTabSeparatedLinesOrNothing()
        {
            var xsections = Sections();
            using (var form = Editor(xsections, "Box"))
            {
                var box = xsections[1];
                // Tab separates X from Z and each line is one point; here "3,5" is read as 3.5
                // just like "3.5". A valid paste replaces all of Box's points, and the grid shows
                // three rows.
                Clipboard.SetText("0\t0\r\n3,5\t0\r\n3.5\t2\r\n");
                Ui.Click(form, "buttonPaste_Click");
                Assert.Equal(new double[] { 0, 3.5, 3.5 }, box.X);
                Assert.Equal(new double[] { 0, 0, 2 }, box.Z);
                Assert.Equal(3, Points(form).Rows.Count);

                // The second line has one value, so the whole paste is refused and Box keeps the
                // three points from the first paste.
                Clipboard.SetText("1\t1\r\n2\r\n");
                Ui.Click(form, "buttonPaste_Click");
                Assert.Equal(new double[] { 0, 3.5, 3.5 }, box.X);
            }
        }

        [Fact]
        public void AddsACopyAndDeletesASection()
        {
            var xsections = Sections();
            using (var form = Editor(xsections, "Box"))
            {
                // Adding opens a dialog titled "Add Cross Section". After the name Box2 is given
                // and OK pressed, a copy of the selected section goes to the end of both the list
                // and the list box.
                var shown = Ui.Answer(() => Ui.Click(form, "buttonAddXSec_Click"), dialog =>
                {
                    Ui.Get<TextBox>(dialog, "textBoxXSecName").Text = "Box2";
                    Ui.Get<Button>(dialog, "buttonOK").PerformClick();
                });
                Assert.Equal(new[] { "Add Cross Section" }, shown);
                var copy = xsections[3];
                Assert.Equal(new object[] { "Pipe", "Box", "Channel", "Box2" }, Ui.Get<ListBox>(form, "xsectionBox").Items.Cast<object>());
                Assert.Equal("3", copy.Type);
                // The copy has Box's type and values in its own array, so editing one section
                // cannot change the other.
                Assert.Equal(xsections[1].X, copy.X);
                Assert.NotSame(xsections[1].X, copy.X);

                // The delete removes Box2, which the asserts show was selected after adding;
                // selection then falls on index 2, Channel, the last section left.
                Ui.Click(form, "buttonDeleteXSec_Click");
                Assert.Equal(new[] { "Pipe", "Box", "Channel" }, xsections.Select(x => x.ID));
                Assert.Equal(2, Ui.Get<ListBox>(form, "xsectionBox").SelectedIndex);
            }
        }

        [Fact]
        public void DialogsShowProcessedDataRescaleAndSetTheGrid()
        {
            var xsections = Sections();
            using (var form = Editor(xsections, "Box"))
            {
                int rows = 0;
                Ui.Answer(() => Ui.Click(form, "processedBtn_Click"), dialog =>
                {
                    rows = Ui.Get<DataGridView>(dialog, "dataGridView").Rows.Count;
                    dialog.Close();
                });
                // 50 rows, matching the 50 levels ComputeProcessedData gives a section.
                Assert.Equal(50, rows);

                Ui.Answer(() => Ui.Click(form, "buttonRescale_Click"), dialog =>
                {
                    var width = Ui.Get<NumericUpDown>(dialog, "numericWidth");
                    var height = Ui.Get<NumericUpDown>(dialog, "numericHeight");
                    // The dialog opens with Box's current extent, 2 wide and 1 high. Setting 300
                    // and 0.5 scales X by 150 and Z by 0.5: X {0,2,2,0,0} becomes {0,300,300,0,0}
                    // and Z {0,0,1,1,0} becomes {0,0,0.5,0.5,0}.
                    Assert.Equal(new decimal[] { 2, 1 }, new[] { width.Value, height.Value });
                    width.Value = 300;
                    height.Value = 0.5m;
                    Ui.Get<Button>(dialog, "buttonOK").PerformClick();
                });
                Assert.Equal(new double[] { 0, 300, 300, 0, 0 }, xsections[1].X);
                Assert.Equal(new double[] { 0, 0, 0.5, 0.5, 0 }, xsections[1].Z);

                Ui.Answer(() => Ui.Click(form, "buttonGrid_Click"), dialog =>
                {
                    var size = Ui.Get<NumericUpDown>(dialog, "numericGridSize");
                    Assert.Equal(0.25m, size.Value);
                    // The grid size starts at 0.25, cannot be set to zero, and the value accepted
                    // with OK is stored in the form's _gridSize.
                    Assert.True(size.Minimum > 0);
                    size.Value = 0.5m;
                    Ui.Get<Button>(dialog, "buttonOK").PerformClick();
                });
                Assert.Equal(0.5, Ui.Get<double>(form, "_gridSize"));
            }
        }

        [Fact]
        public void ExportsMex()
        {
            string file = NewFile(".mex");
            // A single Pipe section is exported. The file gets the MEX header, one Cross_Section
            // block with quoted CRSID, unquoted Description, one Data line per point with '.'
            // decimals, and the closing EndSect.
            using (var form = Editor(new List<CrossSection> { Section("Pipe", "1", 0, 0, 0.5, 1.25) }, "Pipe"))
                Ui.Call(form, "ExportMEX", file);

            Assert.Equal(new[] {
                "[MOUSE_CROSS_SECTIONS]",
                "   SYNTAX_VERSION = 1",
                "   UNIT_TYPE = 1",
                "   [Cross_Section]",
                "      CRSID = 'Pipe'",
                "      TypeNo = 1",
                "      Description = Pipe section",
                "      Data = 0, 0",
                "      Data = 0.5, 1.25",
                "   EndSect  // Cross_Section",
                "",
                "EndSect  // MOUSE_CROSS_SECTIONS" }, File.ReadAllLines(file));
        }

        [Fact]
        public void ValidationComputesEachSectionAndGroupsTheErrors()
        {
            // Open is Box without its closing point, Flat has every point at elevation 0, and
            // Processed has type 5. These three fail in three ways; the form's first three
            // sections pass, giving "3 from 6".
            var xsections = Sections();
            xsections.Add(Section("Open", "3", 0, 0, 2, 0, 2, 1, 0, 1));
            xsections.Add(Section("Flat", "3", 0, 0, 1, 0, 0, 0));
            xsections.Add(Section("Processed", "5", 0, 1, 1, 0, 2, 1));
            using (var form = Editor(xsections, "Pipe"))
            {
                // Errors named by a known reason get their own list, with a hint for the start/end
                // one. A thrown exception's message goes under "different errors", after the
                // section name.
                Assert.Equal(new[] {
                    "Unable to compute Processed Data for 3 from 6 profiles.\n\n" +
                    "List of profiles with error 'Wrong start & end coordinates':\nOpen\n\n" +
                    "The first and last coordinate should be same.\n\n" +
                    "List of profiles with error 'Unknown reason':\nFlat\n\n" +
                    "List of profiles with different errors:\nProcessed Error:Unknown xs type\n" },
                    Ui.Answer(() => Ui.Click(form, "buttonValidate_Click")));

                // With the three bad sections removed, validation reports success for all 3.
                xsections.RemoveRange(3, 3);
                Assert.Equal(new[] { "Validation of all 3 profiles succeeded." }, Ui.Answer(() => Ui.Click(form, "buttonValidate_Click")));
            }
        }
    }
}
