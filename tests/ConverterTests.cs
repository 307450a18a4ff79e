/*
 * Drives the GND conversion dialog through its Convert button and checks what each version's
 * conversion does to a file. Each case writes input lines to a .gnd file, names it in the dialog's
 * text box, presses Convert, and compares the rewritten file, the .old copy and the messages. The
 * 2011 case also repeats the conversion under a comma-decimal culture and requires identical
 * output. Further cases cover the empty path and unknown version, the version shown in the title,
 * and the static InsertLineInFile helper.
 */
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using GandalfConverter;
using Xunit;

namespace Gandalf.Tests
{
    public class ConverterTests : FileTests
    {
        /// <summary>Writes lines to a new .gnd file, converts it behind the Convert button and
        /// returns the messages shown.</summary>
        static string[] Convert(string version, string file, params string[] lines)
        {
            // An empty name skips writing, so the dialog gets an empty path; the button test
            // relies on this to expect no messages at all.
            if (file.Length > 0)
                File.WriteAllLines(file, lines);
            // The dialog is disposed after one conversion, so each call works on a fresh instance
            // with its own version.
            using (var dialog = new CovertDialog(version))
            {
                Ui.Get<TextBox>(dialog, "txbFile").Text = file;
                return Ui.Answer(() => Ui.Click(dialog, "buttonConvert_Click")).ToArray();
            }
        }

        [Fact]
        public void Converts2011LinesAboveActiveSubItems()
        {
            string file = NewFile(".gnd");
            // Two values lines sit above status 1 and one above status 0. The expected file shows
            // only the first line rewritten, from 3, 2.5 to 0.3333, -2.5; the 0, 7 lines are left
            // alone whatever their status.
            var original = new[] {
                "      [SubItem]",
                "         subitem_values = 3, 2.5, false, 0",
                "         subitem_status = 1",
                "         subitem_values = 0, 7, false, 0",
                "         subitem_status = 1",
                "         subitem_values = 4, 7, false, 0",
                "         subitem_status = 0",
                "      EndSect  // SubItem" };

            // A successful run reports only "Finished.", with no error line before it.
            Assert.Equal(new[] { "Finished." }, Convert("2011", file, original));

            Assert.Equal(new[] {
                "      [SubItem]",
                "         subitem_values = 0.3333, -2.5, false, 0",
                "         subitem_status = 1",
                "         subitem_values = 0, 7, false, 0",
                "         subitem_status = 1",
                "         subitem_values = 4, 7, false, 0",
                "         subitem_status = 0",
                "      EndSect  // SubItem" }, File.ReadAllLines(file));
            // The input is kept unchanged beside the converted file, under the same name with .old
            // appended.
            Assert.Equal(original, File.ReadAllLines(file + ".old"));

            // The file's values keep '.' as the decimal point whatever the user's culture.
            string commaCulture = NewFile(".gnd");
            var culture = Thread.CurrentThread.CurrentCulture;
            // de-DE writes 2.5 as "2,5", so this run shows whether the converter formats with the
            // thread culture or with a fixed one.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                Convert("2011", commaCulture, original);
            }
            finally
            {
                // Restored in finally, so a throwing conversion cannot leave later tests on this
                // thread running under de-DE.
                Thread.CurrentThread.CurrentCulture = culture;
            }
            // The de-DE output must match the first run's file line for line, including "0.3333"
            // with a dot.
            Assert.Equal(File.ReadAllLines(file), File.ReadAllLines(commaCulture));
        }

        [Fact]
        public void Converts2009ItemsWithoutTheirSubItem()
        {
            // Only the Flow item changes: its units line is followed by item_values and it has no
            // [SubItem]. Note has no item_values and Level already has a SubItem, so both stay as
            // written.
            string file = NewFile(".gnd");
            // An item whose units are not followed by item_values is left as it is.
            Convert("2009", file,
                "[Items]",
                "   [Item]",
                "      info = 'Note'",
                "      units = '-'",
                "   EndSect  // Item",
                "   [Item]",
                "      info = 'Flow'",
                "      units = 'm3/s'",
                "      item_values = 1, 0, 5, 0",
                "   EndSect  // Item",
                "   [Item]",
                "      info = 'Level'",
                "      units = 'm'",
                "      item_values = 1, 0, 2, 0",
                "      [SubItem]",
                "         units = 'm'",
                "      EndSect  // SubItem",
                "   EndSect  // Item",
                "EndSect  // Items",
                "   item = 'Flow'",
                "   item = 'Level'");

            // After item_values come item_defunit and item_status lines, a blank line, and a
            // SubItem block built from the item. Its info and units are copied, and item_values 1,
            // 0, 5, 0 become subitem_values 1, 0, false, 5. The item = 'Flow' line also gains a
            // unit_name line; item = 'Level' does not.
            Assert.Equal(new[] {
                "[Items]",
                "   [Item]",
                "      info = 'Note'",
                "      units = '-'",
                "   EndSect  // Item",
                "   [Item]",
                "      info = 'Flow'",
                "      units = 'm3/s'",
                "      item_values = 1, 0, 5, 0",
                "         item_defunit = 'Flow'",
                "         item_status  = 0",
                "",
                "         [SubItem]",
                "          info = 'Flow', false, false, true",
                "          units = 'm3/s'",
                "          subitem_values = 1, 0, false, 5",
                "          subitem_status  = 0",
                "         EndSect // SubItem",
                "   EndSect  // Item",
                "   [Item]",
                "      info = 'Level'",
                "      units = 'm'",
                "      item_values = 1, 0, 2, 0",
                "      [SubItem]",
                "         units = 'm'",
                "      EndSect  // SubItem",
                "   EndSect  // Item",
                "EndSect  // Items",
                "   item = 'Flow'",
                "               unit_name = 'Flow'",
                "   item = 'Level'" }, File.ReadAllLines(file));
        }

        [Fact]
        public void ConvertButtonNeedsAFileAndAKnownVersion()
        {
            // With no path, Convert yields no messages at all; not even "Finished." is shown.
            Assert.Empty(Convert("2011", ""));

            string file = NewFile(".gnd");
            // 2010 is not a version the dialog converts: it reports the wrong version, still ends
            // with "Finished.", and the next assert shows the file left byte for byte as written.
            Assert.Equal(new[] { "Incorrect input parameter (GND version).", "Finished." }, Convert("2010", file, "a = 1, 2, 3", "subitem_status = 1"));
            Assert.Equal(new[] { "a = 1, 2, 3", "subitem_status = 1" }, File.ReadAllLines(file));
        }

        [Fact]
        public void VersionComesFromTheArgumentOrThePicker()
        {
            // A non-empty argument fixes the version. An empty one leaves it to the comboVer
            // picker, which starts at 2011.
            using (var fixedVersion = new CovertDialog("2009"))
            using (var picked = new CovertDialog(""))
            {
                Assert.Equal("Convert GND file from version 2009 to version 2012", fixedVersion.Text);
                Assert.Equal("2011", Ui.Get<string>(picked, "_version"));
                // Picking index 0 selects 2009 and retitles the form exactly as the fixed 2009
                // dialog is titled.
                Ui.Get<ComboBox>(picked, "comboVer").SelectedIndex = 0;
                Assert.Equal("Convert GND file from version 2009 to version 2012", picked.Text);
            }
        }

        [Fact]
        public void InsertLineInFileInsertsOrRewrites()
        {
            string file = NewFile(".gnd");
            File.WriteAllLines(file, new[] { "a", "b", "c" });

            // With false, the text goes in before the line at index 1. With true, below, it
            // replaces the line at index 2, so "b" and "c" keep their places around "y". Each text
            // ends in "\n", yet no empty line appears in the results.
            CovertDialog.InsertLineInFile(file, "x\n", 1, false);
            Assert.Equal(new[] { "a", "x", "b", "c" }, File.ReadAllLines(file));

            CovertDialog.InsertLineInFile(file, "y\n", 2, true);
            Assert.Equal(new[] { "a", "x", "y", "c" }, File.ReadAllLines(file));
        }
    }
}
