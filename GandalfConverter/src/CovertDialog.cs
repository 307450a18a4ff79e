/*
 * A Windows Forms dialog that rewrites a GND text file in place from its 2009 or 2011 layout into
 * the 2012 layout. The Convert click first copies the file to a ".old" backup, then picks a
 * conversion routine by _version, which comes from the constructor argument or the version combo
 * box. Each routine first reads the file to record line positions and closes the reader, then
 * edits through InsertLineInFile, which rewrites the whole file once per edit. Insertions shift
 * every later line, so edits are applied from the bottom of the file upward. Errors are shown in
 * message boxes and processing goes on.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using System.Linq;


namespace GandalfConverter
{
    public class CovertDialog : Form
    {
        /// <summary>
        /// A non-empty fromversion fixes the version, hides the selector and makes the dialog close
        /// after converting. An empty one selects index 1 ("2011"), which raises
        /// comboVer_SelectedIndexChanged to set _version and the title. fromversion must not be
        /// null, because Length is read first.
        /// </summary>
        public CovertDialog(string fromversion)
        {
            InitializeComponent();
            if (fromversion.Length > 0)
            {
                this.labelVer.Visible = false;
                this.comboVer.Visible = false;
                this._version = fromversion;
                this.Text = defaultTitle.Replace("XXX", this._version);
                this._autoclose = true;
            }
            else
                this.comboVer.SelectedIndex = 1;
        }

        /// <summary>
        /// True only when the caller supplied the version, so the dialog closes itself after the
        /// "Finished." message.
        /// </summary>
        private bool _autoclose;
        /// <summary>
        /// Compared with "2009" and "2011" in buttonConvert_Click; any other value, including this
        /// empty default, only shows an error message.
        /// </summary>
        private string _version = "";
        /// <summary>
        /// "XXX" is replaced by the source version to form the window title.
        /// </summary>
        private readonly string defaultTitle = "Convert GND file from version XXX to version 2012";

        /// <summary>
        /// Rewrites the line before each "subitem_status = 1" line: its first value becomes its
        /// reciprocal and its second value changes sign. Each edit replaces one line with one line,
        /// so line numbers stay valid and the dictionary order does not matter.
        /// </summary>
        private void convert2011()
        {
            Dictionary<int, string> middic = new Dictionary<int, string>();
            using (System.IO.StreamReader sral = new System.IO.StreamReader(txbFile.Text, System.Text.Encoding.Default))
            {
                int line = 0;
                string prevS = "";
                string s = sral.ReadLine();
                // line is the 1-based number of s, so after the first read it is 1.
                ++line;
                while (s != null)
                {
                    try
                    {
                        // line - 1 is the 1-based number of prevS, the line holding the values.
                        // Line numbers only grow, so keys never repeat.
                        if (s.Trim().StartsWith("subitem_status = 1"))
                            middic.Add(line - 1, prevS);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.ToString());
                    }
                    prevS = s;
                    s = sral.ReadLine(); ++line;
                }
                sral.Close();
            }
            foreach (KeyValuePair<int, string> kvpair in middic)
            {
                try
                {
                    int equals_pos = kvpair.Value.IndexOf('=');
                    int comma2_pos = kvpair.Value.IndexOf(',', equals_pos + 1);
                    // Example "x = 2, 5, c": equals_pos 2, comma2_pos 5 (the first comma),
                    // value1_len 5-2-2 = 1, giving "2"; the next comma at 8 gives value2_len 1 and
                    // "5". The result is "x = 0.5, -5, c".
                    int value1_len = comma2_pos - equals_pos - 2;

                    double r = double.Parse(kvpair.Value.Substring(equals_pos + 2, value1_len), System.Globalization.CultureInfo.InvariantCulture);
                    // A zero first value leaves the line unchanged.
                    if (r == 0)
                        continue;
                    r = 1 / r;
                    // Four decimals, so a value of 3 becomes 0.3333.
                    r = Math.Round(r, 4);
                    int value2_len = kvpair.Value.IndexOf(',', comma2_pos + 1) - comma2_pos - 2;
                    double x_offset = double.Parse(kvpair.Value.Substring(comma2_pos + 2, value2_len), System.Globalization.CultureInfo.InvariantCulture);
                    x_offset *= -1;
                    string nstr = kvpair.Value;
                    // The second value is replaced before the first so that equals_pos and
                    // value1_len still point at the first value.
                    nstr = nstr.Remove(comma2_pos + 2, value2_len); // removing old value
                    // ToString follows the current culture, so a comma decimal separator is turned
                    // into '.' to match the invariant parsing above.
                    nstr = nstr.Insert(comma2_pos + 2, x_offset.ToString().Replace(',', '.')); // adding new value
                    nstr = nstr.Remove(equals_pos + 2, value1_len); //removing old value
                    nstr = nstr.Insert(equals_pos + 2, r.ToString().Replace(',', '.')); // adding new value
                    nstr += "\n";
                    // Key - 1 turns the 1-based number into the 0-based index that
                    // InsertLineInFile uses, and rewriteExisting replaces that line.
                    InsertLineInFile(txbFile.Text, nstr, kvpair.Key - 1, true);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.ToString());
                }
            }
        }

        /// <summary>
        /// For each [Item] with item_values but no subitem whose units match the item's units,
        /// queues a SubItem and writes it in. A second pass then adds a unit_name line after every
        /// "item = '&lt;info&gt;'" line that matches an added subitem. Both passes apply their
        /// insertions from the highest line position down, so positions recorded earlier still
        /// point at the right lines.
        /// </summary>
        private void convert2009()
        {
            List<SubItem> subitems = new List<SubItem>();
            using (System.IO.StreamReader sral = new System.IO.StreamReader(txbFile.Text, System.Text.Encoding.Default))
            {
                int line = 0;
                string s = sral.ReadLine(); ++line;
                // find items start
                while (s != null && s.Trim() != "[Items]") { s = sral.ReadLine(); ++line; }
                // find first item
                s = sral.ReadLine(); ++line;
                // Skips to the first [Item] after [Items]; the for loop below then handles one
                // item per pass.
                while (s != null && s.Trim() != "[Item]") { s = sral.ReadLine(); ++line; }
                for (; s != null; s = sral.ReadLine(), ++line)
                {
                    // read info_P1, units
                    string units = "";
                    string info_P1 = "";
                    string subitem_values_p4 = "";
                    int seek4InsertItemRows = 0;
                    // read info field
                    while (s != null && !s.Trim().StartsWith("units = '"))
                    {
                        if (s.Trim().StartsWith("info = '"))
                        {
                            // After trimming, "info = '" is 8 characters long, so "info = 'Depth',
                            // false" gives "Depth".
                            int p_end = s.Trim().IndexOf('\'', 8);
                            info_P1 = s.Trim().Substring(8, p_end - 8);
                        }
                        s = sral.ReadLine(); ++line;
                    }
                    // read units field
                    if (s == null)
                        break;
                    {
                        bool existing_subitem = false;
                        int existing_subitem_start_pos = 0;
                        int existing_subitem_end_pos = 0;
                        // "units = '" is 9 characters long, and the units text runs up to the next
                        // quote.
                        int p_end = s.Trim().IndexOf('\'', 9);
                        units = s.Trim().Substring(9, p_end - 9);
                        s = sral.ReadLine(); ++line;
                        // read density values
                        if (!s.Trim().StartsWith("item_values = "))
                            continue; // an item without item_values is left as it is
                        {
                            // "item_values = " is 14 characters long. The line needs at least
                            // three commas; "item_values = 1, 2, 3, x" gives "1", "2" and "3", and
                            // the third value becomes the new subitem's last value.
                            p_end = s.Trim().IndexOf(',', 14);
                            string subitem_values_p1 = s.Trim().Substring(14, p_end - 14);
                            int p_end2 = s.Trim().IndexOf(',', p_end + 1);
                            string subitem_values_p2 = s.Trim().Substring(p_end + 2, p_end2 - p_end - 2);
                            int p_end3 = s.Trim().IndexOf(',', p_end2 + 1);
                            subitem_values_p4 = s.Trim().Substring(p_end2 + 2, p_end3 - p_end2 - 2);

                            // This 1-based line number, used as a 0-based index, is the position
                            // just after the item_values line, where the item rows go.
                            seek4InsertItemRows = line;
                            int subitem_pos = 0;

                            // Scans to the item's end line and marks the item as existing if any
                            // line in it starts with the same units text.
                            for (; s != null && s.Trim() != "EndSect  // Item"; s = sral.ReadLine(), ++line)
                            {
                                if (s.Trim().StartsWith("[SubItem]"))
                                    subitem_pos = line;
                                // read existing subitems
                                if (s.Trim().StartsWith("units = '" + units + "'"))
                                {
                                    existing_subitem = true;
                                    existing_subitem_start_pos = subitem_pos;
                                }
                                if (s.Trim().StartsWith("EndSect  // SubItem") && existing_subitem && existing_subitem_end_pos == 0)
                                    existing_subitem_end_pos = line;
                            }
                            if (!existing_subitem)
                            {
                                // At loop exit, line is the 1-based number of "EndSect  // Item",
                                // so line - 1 inserts the subitem block just before that line.
                                SubItem subitem = new SubItem(txbFile.Text, line - 1, seek4InsertItemRows, info_P1);
                                subitem._units = units;
                                subitem._subitem_values_p4 = subitem_values_p4;
                                if (existing_subitem)
                                {
                                    subitem._existing_subitem_start_pos = existing_subitem_start_pos;
                                    subitem._existing_subitem_end_pos = existing_subitem_end_pos;
                                }
                                // Inserting at the front reverses the order, so items lower in the
                                // file are written first and earlier positions are not shifted.
                                subitems.Insert(0, subitem);
                            }
                        }
                    }
                }
                sral.Close();
            }
            foreach (SubItem item in subitems)
                item.write2File();

            string spaces = "               ";
            Dictionary<int, string> middic = new Dictionary<int, string>();
            foreach (SubItem item in subitems)
            {
                try
                {
                    int line = 0;
                    // Each SubItem rescans the whole file. If two SubItems share the same info
                    // text, the second Add throws on the existing key, and that scan ends at the
                    // message box.
                    string startString = String.Format("item = '{0}'", item._info_p1);
                    string insertString = String.Format("{0}unit_name = '{1}'\n", spaces, item._info_p1);
                    using (System.IO.StreamReader sral = new System.IO.StreamReader(txbFile.Text, System.Text.Encoding.Default))
                    {
                        string s = sral.ReadLine(); ++line;
                        while (s != null)
                        {
                            if (s.Trim().StartsWith(startString))
                                middic.Add(line, insertString);
                            s = sral.ReadLine(); ++line;
                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.ToString());
                }
            }
            // Descending order inserts the bottom lines first, so the smaller positions still
            // hold.
            foreach (KeyValuePair<int, string> kvpair in middic.OrderByDescending(kvpair => kvpair.Key))
            {
                try
                {
                    InsertLineInFile(txbFile.Text, kvpair.Value, kvpair.Key, false);

                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.ToString());
                }
            }
        }

        private void buttonConvert_Click(object sender, EventArgs e)
        {
            // With an empty path the click does nothing.
            if (this.txbFile.Text == "")
                return;

            try
            {
                // create backup file
                System.IO.File.Copy(this.txbFile.Text, this.txbFile.Text + ".old", true);
                Thread.Sleep(500);
                
                // do actual work
                if (this._version == "2009")
                    convert2009();
                else if (this._version == "2011")
                    convert2011();
                else
                    MessageBox.Show("Incorrect input parameter (GND version).");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }

            // Shown after errors and unknown versions too.
            MessageBox.Show("Finished.");
            if (this._autoclose)
                this.Close();
        }

        /// <summary>
        /// Puts a chosen existing .gnd path into the text box; Cancel leaves the box unchanged.
        /// </summary>
        private void buttonBrowse_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "Gandalf data file (*.gnd)|*.gnd";
            ofd.CheckFileExists = true;
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                this.txbFile.Text = ofd.FileName;
            }
        }

        #region IO tools

        /// <summary>
        /// Writes lines[0..position), then text as given without an added newline, then the
        /// remaining lines; rewriteExisting skips lines[position]. For A,B,C with position 1 and
        /// "X\n", false gives A,X,B,C and true gives A,X,C. The file is truncated before writing,
        /// so a position beyond the line count throws partway through; the .old backup still holds
        /// the original.
        /// </summary>
        public static void InsertLineInFile(string path, string text, int position, bool rewriteExisting)
        {
            string[] lines;
            lines = System.IO.File.ReadAllLines(path, System.Text.Encoding.Default);
            using (System.IO.StreamWriter sr = new System.IO.StreamWriter(path, false, System.Text.Encoding.Default))
            {
                for (int x = 0; x < position; x++)
                    sr.WriteLine(lines[x]);
                sr.Write(text);
                if (rewriteExisting)
                    position++;
                for (int x = position; x < lines.Length; x++)
                    sr.WriteLine(lines[x]);
            }
            Thread.Sleep(100);
        }

        /// <summary>
        /// One pending subitem block plus the item rows for one item. Both positions are 0-based
        /// line indices for InsertLineInFile.
        /// </summary>
        public class SubItem
        {
            string _filepath;
            long _seek4InsertSubitem;
            long _seek4InsertItemRows;
            public string _info_p1;
            /// <summary>
            /// Fixed values written into the new info and subitem_values lines.
            /// </summary>
            private string _info_p2 = "false";
            private string _info_p3 = "false";
            private string _info_p4 = "true";
            public string _units = "-";
            private string _subitem_values_p1 = "1";
            private string _subitem_values_p2 = "0";
            private string _subitem_values_p3 = "false";
            public string _subitem_values_p4 = "0";
            public int _existing_subitem_start_pos;
            public int _existing_subitem_end_pos;
            public SubItem(string filepath, long seek4InsertSubitem, long seek4InsertItemRows, string info_p1)
            {
                this._filepath = filepath;
                this._seek4InsertSubitem = seek4InsertSubitem;
                this._seek4InsertItemRows = seek4InsertItemRows;
                this._info_p1 = info_p1;
            }
            /// <summary>
            /// Inserts the subitem block first, at a position at or beyond the item-row position,
            /// so the second insertion's index is unchanged. Errors are reported and do not stop
            /// the other SubItems.
            /// </summary>
            public void write2File()
            {
                try
                {
                    string spaces = "         ";
                    string _subitem = "";
                    _subitem += String.Format("\n{0}[SubItem]", spaces);
                    _subitem += String.Format("\n{0} info = '{1}', {2}, {3}, {4}", spaces, this._info_p1, this._info_p2, this._info_p3, this._info_p4);
                    _subitem += String.Format("\n{0} units = '{1}'", spaces, _units);
                    _subitem += String.Format("\n{0} subitem_values = {1}, {2}, {3}, {4}", spaces, _subitem_values_p1, _subitem_values_p2, _subitem_values_p3, _subitem_values_p4);
                    _subitem += String.Format("\n{0} subitem_status  = 0", spaces);
                    _subitem += String.Format("\n{0}EndSect // SubItem", spaces);
                    _subitem += String.Format("\n");
                    string _item = "";
                    // The item rows set the default unit to the info text and set item_status to
                    // 0.
                    _item += String.Format("{0}item_defunit = '{1}'", spaces, this._info_p1);
                    _item += String.Format("\n{0}item_status  = 0\n", spaces);

                    InsertLineInFile(this._filepath, _subitem, (int)this._seek4InsertSubitem, false);
                    InsertLineInFile(this._filepath, _item, (int)this._seek4InsertItemRows, false);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.ToString());
                }
            }
        }
        #endregion

        private void comboVer_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Also runs when the constructor selects index 1, so the default version is "2011".
            this._version = this.comboVer.GetItemText(this.comboVer.Items[this.comboVer.SelectedIndex]);
            this.Text = this.defaultTitle.Replace("XXX", this._version);
        }

        #region Designer
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label labelFile;
        private System.Windows.Forms.TextBox txbFile;
        private System.Windows.Forms.Button buttonConvert;
        private System.Windows.Forms.Button buttonBrowse;
        private System.Windows.Forms.Label labelVer;
        private System.Windows.Forms.ComboBox comboVer;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Of these controls, only comboVer's two items, "2009" and "2011", supply versions that
        /// buttonConvert_Click accepts.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelFile = new System.Windows.Forms.Label();
            this.txbFile = new System.Windows.Forms.TextBox();
            this.buttonConvert = new System.Windows.Forms.Button();
            this.buttonBrowse = new System.Windows.Forms.Button();
            this.labelVer = new System.Windows.Forms.Label();
            this.comboVer = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // labelFile
            // 
            this.labelFile.AutoSize = true;
            this.labelFile.Location = new System.Drawing.Point(12, 36);
            this.labelFile.Name = "label1";
            this.labelFile.Size = new System.Drawing.Size(50, 13);
            this.labelFile.TabIndex = 0;
            this.labelFile.Text = "GND file:";
            // 
            // txbFile
            // 
            this.txbFile.Location = new System.Drawing.Point(85, 33);
            this.txbFile.Name = "txb_File";
            this.txbFile.Size = new System.Drawing.Size(287, 20);
            this.txbFile.TabIndex = 1;
            // 
            // buttonConvert
            // 
            this.buttonConvert.Location = new System.Drawing.Point(402, 31);
            this.buttonConvert.Name = "button_Convert";
            this.buttonConvert.Size = new System.Drawing.Size(75, 23);
            this.buttonConvert.TabIndex = 2;
            this.buttonConvert.Text = "Convert";
            this.buttonConvert.UseVisualStyleBackColor = true;
            this.buttonConvert.Click += new System.EventHandler(this.buttonConvert_Click);
            // 
            // buttonBrowse
            // 
            this.buttonBrowse.Location = new System.Drawing.Point(374, 31);
            this.buttonBrowse.Name = "button_Browse";
            this.buttonBrowse.Size = new System.Drawing.Size(24, 23);
            this.buttonBrowse.TabIndex = 3;
            this.buttonBrowse.Text = "...";
            this.buttonBrowse.UseVisualStyleBackColor = true;
            this.buttonBrowse.Click += new System.EventHandler(this.buttonBrowse_Click);
            // 
            // labelVer
            // 
            this.labelVer.AutoSize = true;
            this.labelVer.Location = new System.Drawing.Point(12, 13);
            this.labelVer.Name = "label_VER";
            this.labelVer.Size = new System.Drawing.Size(70, 13);
            this.labelVer.TabIndex = 4;
            this.labelVer.Text = "From version:";
            // 
            // comboVer
            // 
            this.comboVer.FormattingEnabled = true;
            this.comboVer.Items.AddRange(new object[] {
            "2009",
            "2011"});
            this.comboVer.Location = new System.Drawing.Point(85, 9);
            this.comboVer.Name = "combo_VER";
            this.comboVer.Size = new System.Drawing.Size(88, 21);
            this.comboVer.TabIndex = 5;
            this.comboVer.SelectedIndexChanged += new System.EventHandler(this.comboVer_SelectedIndexChanged);
            // 
            // CovertDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(490, 75);
            this.Controls.Add(this.comboVer);
            this.Controls.Add(this.labelVer);
            this.Controls.Add(this.buttonBrowse);
            this.Controls.Add(this.buttonConvert);
            this.Controls.Add(this.txbFile);
            this.Controls.Add(this.labelFile);
            this.Name = "CovertDialog";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
