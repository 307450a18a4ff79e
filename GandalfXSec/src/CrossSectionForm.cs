/*
 * Edits a list of cross-section profiles owned by the caller. A list box names each profile, a
 * grid shows its X and Z point pairs, and a panel draws a scaled preview. Selecting a profile
 * rebuilds the grid from its arrays and repaints the preview. Grid edits, inserts, deletes, pastes
 * and rescales write straight into those arrays and then refresh the grid or the preview. Handlers
 * that work on one profile find it through the list box's selected index, so list box item i must
 * stay the profile at list index i. Validation and the processed-data dialog recompute processed
 * data from the current points, and export writes every profile to a MOUSE cross-section text
 * file.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Globalization;

namespace GandalfXSec
{
    public partial class CrossSectionForm : Form
    {
        /// <summary>
        /// This is the list passed in by the caller, not a copy, so adding, deleting or editing
        /// profiles here changes the caller's list. Its order must match the list box items,
        /// because every selection is looked up by index.
        /// </summary>
        private List<CrossSection> _xsections;
        /// <summary>
        /// Spacing, in coordinate units, between preview grid lines. It starts at 0.25 and changes
        /// only through the Grid dialog.
        /// </summary>
        private double _gridSize;

        /// <summary>
        /// Main constructor of Cross-section editor Form.
        /// </summary>
        public CrossSectionForm(List<CrossSection> xsections, string selectedCRSID)
        {
            _xsections = xsections;
            _gridSize = 0.25;

            // The controls and their event handlers are wired before the list box is filled.
            // Selecting an index below therefore already runs SelectedIndexChanged, which loads
            // the grid and the preview.
            InitializeComponent();

            for (int i = 0; i < _xsections.Count; i++)
            {
                xsectionBox.Items.Add(_xsections[i].ID);
                // An ID equal to selectedCRSID selects that row. If several profiles share the ID,
                // the last one stays selected. A null selectedCRSID matches nothing, because
                // string.CompareTo(null) is positive.
                if (_xsections[i].ID.CompareTo(selectedCRSID) == 0)
                    xsectionBox.SelectedIndex = i;
            }

            // When no ID matched, the first profile is selected, so a non-empty list always opens
            // with a selection. An empty list leaves the index at -1, and the selection and paint
            // handlers then return early.
            if (_xsections.Count > 0 && xsectionBox.SelectedIndex < 0)
            {
                xsectionBox.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Calls CrossSection.ComputeProcessedData() method
        /// </summary>
        private void processedBtn_Click(object sender, EventArgs e)
        {
            // Returns when nothing is selected (index -1). The data is recomputed first so that
            // the dialog shows processed data built from any point edits made in this form.
            if ((xsectionBox.SelectedIndex < 0) || (xsectionBox.SelectedIndex > _xsections.Count))
                return;
            CrossSection xsection = _xsections[xsectionBox.SelectedIndex];
            xsection.ComputeProcessedData();
            ProcessedDataForm dataForm = new ProcessedDataForm(xsection);
            dataForm.ShowDialog();
        }

        /// <summary>
        /// Changes detail window to display details of the cross section selected in the list.
        /// </summary>
        private void xsectionBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if ((xsectionBox.SelectedIndex < 0) || (xsectionBox.SelectedIndex > _xsections.Count))
                return;
            CrossSection xsection = _xsections[xsectionBox.SelectedIndex];
            // Rows are rebuilt in array order. This is what lets the cell, insert and delete
            // handlers treat grid row i as point i.
            pointGridView.Rows.Clear();
            for (int i = 0; i < xsection.X.Length; i++)
            {
                pointGridView.Rows.Add(new object[] { xsection.GetX(i), xsection.GetZ(i) });
            }
            textBoxDescription.Text = xsection.Description;
            // Type holds a number as text, and the numbers map in order onto the combo items. "1"
            // selects item 0, "H-W Closed", and "3" selects "X-Z Closed". Text that is not an
            // integer makes int.Parse throw.
            comboBoxType.SelectedIndex = int.Parse(xsection.Type) - 1;
            previewPanel.Invalidate();
        }

        /// <summary>
        /// Draws cross section preview when the preview form is invalidated.
        /// </summary>
        private void previewPanel_Paint(object sender, PaintEventArgs e)
        {
            if ((xsectionBox.SelectedIndex < 0) || (xsectionBox.SelectedIndex > _xsections.Count))
                return;
            CrossSection xsection = _xsections[xsectionBox.SelectedIndex];
            // These hold the bounding box of all points. The preview maps this box, plus padding,
            // onto the panel.
            double minX = double.MaxValue;
            double maxX = double.MinValue;
            double minZ = double.MaxValue;
            double maxZ = double.MinValue;

            for (int i = 0; i < xsection.X.Length; i++)
            {
                if (minX > xsection.GetX(i)) minX = xsection.GetX(i);
                if (maxX < xsection.GetX(i)) maxX = xsection.GetX(i);
                if (minZ > xsection.GetZ(i)) minZ = xsection.GetZ(i);
                if (maxZ < xsection.GetZ(i)) maxZ = xsection.GetZ(i);
            }

            // For types 1 and 2 (the H-W items), Z is a width measured from a centre line. The box
            // therefore starts at zero width, and this is what centres the drawing below.
            if (xsection.Type == "1" || xsection.Type == "2") minZ = 0;

            // Each axis is padded by 10% of its extent on both sides. A flat axis gets 1 instead,
            // so the later divisions by maxX - minX and maxZ - minZ are never by zero. Example: X
            // from 0 to 2 gives stepX 0.2, so the box becomes -0.2 to 2.2.
            double stepX = 0.1 * (maxX - minX);
            double stepZ = 0.1 * (maxZ - minZ);
            if (stepX == 0) stepX = 1;
            if (stepZ == 0) stepZ = 1;
            minX -= stepX;
            maxX += stepX;
            minZ -= stepZ;
            maxZ += stepZ;

            Pen pointPen = new Pen(Color.Black);
            Pen gridPen = new Pen(Color.LightGray, 1);
            Brush gridBrush = new SolidBrush(Color.DarkGray);

            Point p1 = new Point();
            Point p2 = new Point();
            Point p3 = new Point();

            // In the H-W layout, X (height) runs up the panel and Z (width) is split evenly to
            // both sides of a vertical centre line. Because minZ was zero before padding, maxZ +
            // stepZ equals maxZ - minZ. The x formula then reduces to 0.5 + z / (2 * range): z = 0
            // lands at mid-width, and the two edges lie z / 2 to either side.
            if (xsection.Type == "1" || xsection.Type == "2")
            {
                //show grid if type is closed or open
                int gridStep = 0;

                // Vertical grid lines come in mirrored pairs, each gridStep * _gridSize / 2 from
                // the centre. gridStep rises by 2, so with _gridSize 0.25 the second pair sits
                // 0.25 each side and is labelled 0.25 and -0.25. The loop stops once gridStep *
                // _gridSize reaches previewPanel.Height.
                while (gridStep * _gridSize < previewPanel.Height)
                {
                    p1.X = (int)(((maxZ + stepZ) - (maxZ - minZ - gridStep * _gridSize) / 2) / (maxZ - minZ) * previewPanel.Width);
                    p1.Y = previewPanel.Height;
                    p2.X = (int)(((maxZ + stepZ) - (maxZ - minZ - gridStep * _gridSize) / 2) / (maxZ - minZ) * previewPanel.Width);
                    p2.Y = 0;
                    e.Graphics.DrawLine(gridPen, p1, p2);
                    string measure = string.Format("{0}", (gridStep / (double)2) * _gridSize);
                    p1.X += 5;
                    p1.Y -= 30;
                    e.Graphics.DrawString(measure, Control.DefaultFont, gridBrush, p1);

                    // At gridStep 0 the mirrored line falls on the centre line itself. The X
                    // comparison below then skips drawing and labelling it a second time.
                    p1.X = (int)(((maxZ + stepZ) - (maxZ - minZ + gridStep * _gridSize) / 2) / (maxZ - minZ) * previewPanel.Width);
                    p1.Y = previewPanel.Height;
                    //both points are same
                    if (p2.X != p1.X)
                    {
                        p2.X = (int)(((maxZ + stepZ) - (maxZ - minZ + gridStep * _gridSize) / 2) / (maxZ - minZ) * previewPanel.Width);
                        p2.Y = 0;
                        e.Graphics.DrawLine(gridPen, p1, p2);
                        measure = string.Format("-{0}", (gridStep / (double)2) * _gridSize);
                        p1.X += 5;
                        p1.Y -= 30;
                        e.Graphics.DrawString(measure, Control.DefaultFont, gridBrush, p1);
                    }

                    gridStep += 2;
                }

                // Horizontal lines start at the multiple of _gridSize at or below the padded minX.
                // With minX -0.2 and a spacing of 0.25, the first line is at -0.25 and maps below
                // the panel's bottom edge.
                int gridStepX = (int)Math.Floor(minX / _gridSize);
                while (gridStepX * _gridSize < maxX)
                {
                    p1.X = 0;
                    p1.Y = (int)(((maxX - gridStepX * _gridSize) / (maxX - minX)) * previewPanel.Height);
                    p2.X = previewPanel.Width;
                    p2.Y = (int)(((maxX - gridStepX * _gridSize) / (maxX - minX)) * previewPanel.Height);
                    e.Graphics.DrawLine(gridPen, p1, p2);
                    string measure = string.Format("{0}", gridStepX * _gridSize);
                    p1.Y += 5;
                    e.Graphics.DrawString(measure, Control.DefaultFont, gridBrush, p1);
                    gridStepX += 1;
                }

                Point p4 = new Point();
                // The first pass draws the right-hand outline, placing point i at +z/2 from the
                // centre, and keeps its first and last screen points in p3 and p4. With fewer than
                // two points neither pass runs, and only the grid is drawn.
                for (int i = 0; i < xsection.X.Length - 1; i++)
                {
                    p1.X = (int)(((maxZ + stepZ) - (maxZ - minZ - xsection.GetZ(i)) / 2) / (maxZ - minZ) * previewPanel.Width);
                    p1.Y = (int)(((maxX - xsection.GetX(i)) / (maxX - minX)) * previewPanel.Height);
                    p2.X = (int)(((maxZ + stepZ) - (maxZ - minZ - xsection.GetZ(i + 1)) / 2) / (maxZ - minZ) * previewPanel.Width);
                    p2.Y = (int)(((maxX - xsection.GetX(i + 1)) / (maxX - minX)) * previewPanel.Height);
                    e.Graphics.DrawLine(pointPen, p1, p2);
                    if (i == 0)
                    {
                        p3 = p1;
                    }
                    if (i == xsection.X.Length - 2)
                    {
                        p4 = p2;
                    }
                }

                // The second pass draws the left-hand mirror at -z/2 and joins its first and last
                // points to p3 and p4, closing the outline across the centre at both ends. Points
                // (0,0), (1,2), (2,2) give a shape that starts at a single point on the centre and
                // ends in a top edge 2 wide.
                for (int i = 0; i < xsection.X.Length - 1; i++)
                {
                    p1.X = (int)(((maxZ + stepZ) - (maxZ - minZ + xsection.GetZ(i)) / 2) / (maxZ - minZ) * previewPanel.Width);
                    p1.Y = (int)(((maxX - xsection.GetX(i)) / (maxX - minX)) * previewPanel.Height);
                    p2.X = (int)(((maxZ + stepZ) - (maxZ - minZ + xsection.GetZ(i + 1)) / 2) / (maxZ - minZ) * previewPanel.Width);
                    p2.Y = (int)(((maxX - xsection.GetX(i + 1)) / (maxX - minX)) * previewPanel.Height);
                    e.Graphics.DrawLine(pointPen, p1, p2);

                    if (i == 0)
                    {
                        e.Graphics.DrawLine(pointPen, p3, p1);
                    }
                    if (i == xsection.X.Length - 2)
                    {
                        e.Graphics.DrawLine(pointPen, p4, p2);
                    }
                }
            }
            else
            {
                // For the X-Z and other types, X runs across the panel and Z runs up it, with no
                // mirroring. Vertical grid lines are drawn in pairs on both sides of gridStep 0
                // and labelled with the unsigned offset gridStep * _gridSize. gridStep rises by 1.
                int gridStep = 0;
                while (gridStep * _gridSize < previewPanel.Height)
                {
                    p1.X = (int)(((maxX + stepX) - (maxX - minX - gridStep * _gridSize)) / (maxX - minX) * previewPanel.Width);
                    p1.Y = previewPanel.Height;
                    p2.X = (int)(((maxX + stepX) - (maxX - minX - gridStep * _gridSize)) / (maxX - minX) * previewPanel.Width);
                    p2.Y = 0;
                    e.Graphics.DrawLine(gridPen, p1, p2);
                    string measure = string.Format("{0}", gridStep * _gridSize);
                    p1.X += 5;
                    p1.Y -= 30;
                    e.Graphics.DrawString(measure, Control.DefaultFont, gridBrush, p1);

                    p1.X = (int)(((maxX + stepX) - (maxX - minX + gridStep * _gridSize)) / (maxX - minX) * previewPanel.Width);
                    p1.Y = previewPanel.Height;
                    p2.X = (int)(((maxX + stepX) - (maxX - minX + gridStep * _gridSize)) / (maxX - minX) * previewPanel.Width);
                    p2.Y = 0;
                    e.Graphics.DrawLine(gridPen, p1, p2);
                    measure = string.Format("{0}", gridStep * _gridSize);
                    p1.X += 5;
                    p1.Y -= 30;
                    e.Graphics.DrawString(measure, Control.DefaultFont, gridBrush, p1);

                    gridStep += 1;
                }

                // Horizontal lines start at the multiple of _gridSize at or below the padded minZ.
                // They use the same z-to-y mapping as the profile points.
                int gridStepZ = (int)Math.Floor(minZ / _gridSize);
                while (gridStepZ * _gridSize < maxZ)
                {
                    p1.X = 0;
                    p1.Y = (int)(((maxZ - gridStepZ * _gridSize) / (maxZ - minZ)) * previewPanel.Height);
                    p2.X = previewPanel.Width;
                    p2.Y = (int)(((maxZ - gridStepZ * _gridSize) / (maxZ - minZ)) * previewPanel.Height);
                    e.Graphics.DrawLine(gridPen, p1, p2);
                    string measure = string.Format("{0}", (gridStepZ) * _gridSize);
                    p1.Y += 5;
                    e.Graphics.DrawString(measure, Control.DefaultFont, gridBrush, p1);
                    gridStepZ += 1;
                }

                // Point i maps to x = (X - minX) / (maxX - minX) * Width and y = (maxZ - Z) /
                // (maxZ - minZ) * Height, so a larger Z is drawn higher. After the last segment,
                // the first and last points are joined: (0,0), (1,-1), (2,0) draw a V and then a
                // top line from (0,0) to (2,0).
                for (int i = 0; i < xsection.X.Length - 1; i++)
                {
                    p1.X = (int)((xsection.GetX(i) - minX) / (maxX - minX) * previewPanel.Width);
                    p1.Y = (int)(((maxZ - xsection.GetZ(i)) / (maxZ - minZ)) * previewPanel.Height);
                    p2.X = (int)((xsection.GetX(i + 1) - minX) / (maxX - minX) * previewPanel.Width);
                    p2.Y = (int)(((maxZ - xsection.GetZ(i + 1)) / (maxZ - minZ)) * previewPanel.Height);
                    e.Graphics.DrawLine(pointPen, p1, p2);
                    if (i == 0)
                    {
                        p3 = p1;
                    }
                    if (i == xsection.X.Length - 2)
                    {
                        e.Graphics.DrawLine(pointPen, p3, p2);
                    }
                }
            }

            // The pens and brush are created on every paint, after the early return, and are
            // released here.
            pointPen.Dispose();
            gridPen.Dispose();
            gridBrush.Dispose();
        }

        /// <summary>
        /// Updates cross section point after grid cell change.
        /// </summary>
        private void pointGridView_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if ((xsectionBox.SelectedIndex < 0) || (xsectionBox.SelectedIndex > _xsections.Count))
                return;
            CrossSection xsection = _xsections[xsectionBox.SelectedIndex];
            // Grid row i maps to point i, since rows are rebuilt in array order and inserted or
            // removed at the same index as the arrays. The cell text is parsed with the current
            // culture, unlike pasted values; a cleared cell or text that does not parse gets the
            // point's value back.
            if (!double.TryParse(Convert.ToString(pointGridView[e.ColumnIndex, e.RowIndex].Value), out double value))
            {
                // Writing the old number back into the cell raises CellValueChanged again, this
                // time with text that parses.
                pointGridView[e.ColumnIndex, e.RowIndex].Value = e.ColumnIndex == 0 ? xsection.X[e.RowIndex] : xsection.Z[e.RowIndex];
                return;
            }
            // Column 0 holds X and column 1 holds Z. The array element is changed in place, and
            // only the preview needs a repaint because the grid already shows the value.
            if (e.ColumnIndex == 0)
            {
                xsection.X[e.RowIndex] = value;
            }
            else
            {
                xsection.Z[e.RowIndex] = value;
            }
            previewPanel.Invalidate();
        }

        /// <summary>
        /// Where the grid itself fails to convert the typed text to the cell's type, as Mono does
        /// with text that is not a number or an emptied cell, the edit is cancelled so the cell
        /// shows its point's value again.
        /// </summary>
        private void pointGridView_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            pointGridView.CancelEdit();
        }

        /// <summary>
        /// Recomputes processed data of given cross section
        /// </summary>
        private void recomputeBtn_Click(object sender, EventArgs e)
        {
            if ((xsectionBox.SelectedIndex < 0) || (xsectionBox.SelectedIndex > _xsections.Count))
                return;
            CrossSection xsection = _xsections[xsectionBox.SelectedIndex];
            // Recomputes processed data without showing it. The designer layout creates this
            // button hidden.
            xsection.ComputeProcessedData();
        }

        /// <summary>
        /// Handles preview form resize event
        /// </summary>
        private void previewPanel_Resize(object sender, EventArgs e)
        {
            // Every coordinate mapping in the paint handler scales by the panel's current width
            // and height, so any size change needs a full repaint.
            previewPanel.Invalidate();
        }

        /// <summary>
        /// Handles addition of new cross-section. User will be asked whether he wants to create a new cross-section, or if he wants to copy an existing one.
        /// </summary>
        private void buttonAddXSec_Click(object sender, EventArgs e)
        {
            // The dialog receives the list by reference and the selected profile's ID, or an empty
            // string when nothing is selected.
            AddXSecForm xsecForm = new AddXSecForm(ref _xsections, xsectionBox.SelectedIndex != -1 ? _xsections[xsectionBox.SelectedIndex].ID : "");
            if (xsecForm.ShowDialog() == DialogResult.OK)
            {
                CrossSection newXSec = new CrossSection();
                // The new profile is appended before its fields are set, so it is already in
                // _xsections during the copy search below.
                _xsections.Add(newXSec);
                newXSec.ID = xsecForm.XSecName;
                newXSec.Description = xsecForm.Description;

                if (xsecForm.CopyXSec)
                {
                    CrossSection xsec = null;
                    // The source is the last profile whose ID equals CopyFrom. The search also
                    // covers the profile just added.
                    foreach (CrossSection mxsec in _xsections)
                    {
                        if (mxsec.ID == xsecForm.CopyFrom)
                            xsec = mxsec;

                    }
                    newXSec.Type = xsec.Type;
                    // New arrays are allocated and the values copied into them, so later edits to
                    // the new profile's points leave the source's arrays unchanged.
                    newXSec.X = new double[xsec.X.Length];
                    newXSec.Z = new double[xsec.Z.Length];
                    xsec.X.CopyTo(newXSec.X, 0);
                    xsec.Z.CopyTo(newXSec.Z, 0);

                }
                else
                {
                    newXSec.Type = xsecForm.Type;
                    // A new blank profile starts with the two points (0, 0) and (1, 0), which is
                    // enough for the preview to draw one segment.
                    newXSec.X = new double[2];
                    newXSec.Z = new double[2];
                    newXSec.X[0] = 0;
                    newXSec.X[1] = 1;
                    newXSec.Z[0] = 0;
                    newXSec.Z[1] = 0;
                }

                // Adding the item after the list entry keeps item i matching list index i.
                // Selecting the new last index loads its points and preview through
                // SelectedIndexChanged.
                xsectionBox.Items.Add(newXSec.ID);
                xsectionBox.SelectedIndex = _xsections.Count - 1;
            }
        }

        /// <summary>
        /// Handles deleting of the cross-section
        /// </summary>
        private void buttonDeleteXSec_Click(object sender, EventArgs e)
        {
            if (xsectionBox.SelectedIndex != -1)
            {
                int selIndex = xsectionBox.SelectedIndex;
                // The list entry and the list box item are removed at the same index, which keeps
                // them aligned. Afterwards the previous profile is selected, or the new first one
                // when index 0 was removed; for example, deleting index 3 selects 2.
                _xsections.RemoveAt(xsectionBox.SelectedIndex);
                xsectionBox.Items.RemoveAt(xsectionBox.SelectedIndex);
                if (xsectionBox.Items.Count > 0)
                    xsectionBox.SelectedIndex = selIndex > 0 ? selIndex - 1 : 0;
            }
        }

        /// <summary>
        /// Export MEX file on button click
        /// </summary>
        private void buttonExportMEX_Click(object sender, EventArgs e)
        {
            SaveFileDialog dlg = new SaveFileDialog();
            // The dialog asks before overwriting and adds .mex when no extension is typed. Nothing
            // is written if the dialog is cancelled.
            dlg.OverwritePrompt = true;
            dlg.CheckPathExists = true;
            dlg.Filter = "Mouse export files (*.mex)|*.mex";
            dlg.DefaultExt = "mex";

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                ExportMEX(dlg.FileName);
            }
        }

        /// <summary>
        /// Writes every profile, not only the selected one, and replaces any existing contents of
        /// the file.
        /// </summary>
        private void ExportMEX(string fileName)
        {
            using (StreamWriter sw = new StreamWriter(fileName))
            {
                //header of mex file
                sw.WriteLine("[MOUSE_CROSS_SECTIONS]");
                sw.WriteLine("   SYNTAX_VERSION = 1");
                sw.WriteLine("   UNIT_TYPE = 1");

                //write all cross sections
                string line;
                foreach (CrossSection xsection in _xsections)
                {
                    sw.WriteLine("   [Cross_Section]");
                    // The ID is written in quotes, while the description and the stored type text
                    // are written as they are.
                    line = string.Format("      CRSID = '{0}'", xsection.ID);
                    sw.WriteLine(line);
                    line = string.Format("      TypeNo = {0}", xsection.Type);
                    sw.WriteLine(line);
                    line = string.Format("      Description = {0}", xsection.Description);
                    sw.WriteLine(line);
                    for (int i = 0; i < xsection.X.Length; i++)
                    {
                        // The invariant culture keeps the decimal separator a dot whatever the
                        // user's locale, so X 1.5 and Z -0.25 always give "Data = 1.5, -0.25". The
                        // raw X and Z arrays are written, one line per point.
                        line = string.Format(System.Globalization.CultureInfo.InvariantCulture, "      Data = {0}, {1}", xsection.X[i], xsection.Z[i]);
                        sw.WriteLine(line);
                    }
                    sw.WriteLine("   EndSect  // Cross_Section");
                    sw.WriteLine("");
                }

                //footer
                sw.WriteLine("EndSect  // MOUSE_CROSS_SECTIONS");
                sw.Close();
            }
        }

        /// <summary>
        /// Handle insert of new cross-section point to the cross-section
        /// </summary>
        private void buttonInsert_Click(object sender, EventArgs e)
        {
            // Needs a selected profile and a current grid cell. A zero point goes before the
            // current row, in both arrays and in the grid at the same index, so row i still
            // matches point i.
            CrossSection xsec = _xsections[xsectionBox.SelectedIndex];
            int index = pointGridView.CurrentCell.RowIndex;

            //add empty row to cross-section points
            List<double> tmpList = xsec.X.ToList();
            tmpList.Insert(index, 0);
            xsec.X = tmpList.ToArray();

            tmpList = xsec.Z.ToList();
            tmpList.Insert(index, 0);
            xsec.Z = tmpList.ToArray();

            pointGridView.Rows.Insert(index);
            //fix data types of the row
            pointGridView.Rows[index].Cells[0].Value = 0;
            pointGridView.Rows[index].Cells[1].Value = 0;
        }

        /// <summary>
        /// Handle append of new cross-section point to the cross-section
        /// </summary>
        private void buttonAppend_Click(object sender, EventArgs e)
        {
            CrossSection xsec = _xsections[xsectionBox.SelectedIndex];
            //add empty row to cross-section points
            List<double> tmp = xsec.X.ToList();
            tmp.Add(0);
            xsec.X = tmp.ToArray();
            tmp = xsec.Z.ToList();
            tmp.Add(0);
            xsec.Z = tmp.ToArray();

            // The zero point is appended as the last element of both arrays and as the last grid
            // row, so the two indexes stay equal.
            pointGridView.Rows.Add();
            int index = pointGridView.Rows.Count - 1;
            //fix data types of the row
            pointGridView.Rows[index].Cells[0].Value = 0;
            pointGridView.Rows[index].Cells[1].Value = 0;
        }

        /// <summary>
        /// Handle deleting of cross-section point of the cross-section
        /// </summary>
        private void buttonDelete_Click(object sender, EventArgs e)
        {
            CrossSection xsec = _xsections[xsectionBox.SelectedIndex];
            int index = pointGridView.CurrentCell.RowIndex;

            // The grid row and both array entries are removed at the same index, so row i keeps
            // mapping to point i.
            pointGridView.Rows.RemoveAt(index);

            List<double> tmpList = xsec.X.ToList();
            tmpList.RemoveAt(index);
            xsec.X = tmpList.ToArray();

            tmpList = xsec.Z.ToList();
            tmpList.RemoveAt(index);
            xsec.Z = tmpList.ToArray();

            previewPanel.Invalidate();
        }

        /// <summary>
        /// Handle close event
        /// </summary>
        private void closeBtn_Click(object sender, EventArgs e)
        {
            // Yes runs the same save dialog as Export MEX. The button's DialogResult of Cancel
            // then closes the form when it is shown modally, whether or not a file was written.
            if (MessageBox.Show("Do you want to save changes to mex file?", "Close", MessageBoxButtons.YesNo) == DialogResult.Yes)
                buttonExportMEX_Click(sender, null);
        }

        /// <summary>
        /// Handle rescale of cross-section
        /// </summary>
        private void buttonRescale_Click(object sender, EventArgs e)
        {
            double minX = double.MaxValue;
            double maxX = double.MinValue;
            double minZ = double.MaxValue;
            double maxZ = double.MinValue;
            CrossSection xsec = _xsections[xsectionBox.SelectedIndex];

            // Profiles with fewer than two points return before any dialog is shown.
            if (xsec.X.Length <= 1) return;
            // For types 1 and 2, X is the height and Z the width; for the other types, X is the
            // width and Z the height. The extent order given to the dialog and the choice of
            // factors both follow this.
            bool isHW = xsec.Type == "1" || xsec.Type == "2";

            for (int i = 0; i < xsec.X.Length; i++)
            {
                if (xsec.X[i] < minX) minX = xsec.X[i];
                if (xsec.X[i] > maxX) maxX = xsec.X[i];
                if (xsec.Z[i] < minZ) minZ = xsec.Z[i];
                if (xsec.Z[i] > maxZ) maxZ = xsec.Z[i];
            }

            RescaleForm rescaleForm = isHW ? new RescaleForm(maxZ - minZ, maxX - minX) : new RescaleForm(maxX - minX, maxZ - minZ);

            if (rescaleForm.ShowDialog() == DialogResult.OK)
            {
                // Each factor is the requested size divided by that axis's current extent, or 1
                // when the extent is under 1e-6. Points are multiplied, not shifted, so scaling is
                // about zero: H-W X from 1 to 3 with height 4 gives factor 2 and X from 2 to 6.
                double rescaleH = isHW && Math.Abs(maxX - minX) > 1e-6
                    ? (double)rescaleForm.RescaleHeight / (maxX - minX)
                    : (!isHW && Math.Abs(maxZ - minZ) > 1e-6
                    ? (double)rescaleForm.RescaleHeight / (maxZ - minZ) : 1);
                double rescaleW = isHW && Math.Abs(maxZ - minZ) > 1e-6
                    ? (double)rescaleForm.RescaleWidth / (maxZ - minZ)
                    : (!isHW && Math.Abs(maxX - minX) > 1e-6 
                    ? (double)rescaleForm.RescaleWidth / (maxX - minX) : 1);
                for (int i = 0; i < xsec.X.Length; i++)
                {
                    if (!isHW)
                    {
                        xsec.X[i] = xsec.X[i] * rescaleW;
                        xsec.Z[i] = xsec.Z[i] * rescaleH;
                    } else
                    {
                        xsec.X[i] = xsec.X[i] * rescaleH;
                        xsec.Z[i] = xsec.Z[i] * rescaleW;
                    }

                }
            }

            // The grid and preview are rebuilt from the arrays whether or not the dialog was
            // confirmed.
            pointGridView.Rows.Clear();
            for (int i = 0; i < xsec.X.Length; i++)
            {
                pointGridView.Rows.Add(new object[] { xsec.GetX(i), xsec.GetZ(i) });
            }
            previewPanel.Invalidate();
        }

        /// <summary>
        /// Converts string value to culture-independent number.
        /// </summary>
        private double _getDouble(object val)
        {
            // Commas become dots before an invariant-culture parse, so "1,5" and "1.5" both give
            // 1.5. "1,234.5" becomes "1.234.5" and throws a FormatException.
            string str = val.ToString().Trim().Replace(",", ".");
            return double.Parse(str, System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Replaces all points of the selected profile with the X and Z pairs in the clipboard
        /// text. Each CRLF-separated line holds one tab-separated pair.
        /// </summary>
        private void buttonPaste_Click(object sender, EventArgs e)
        {
            CrossSection xsec = _xsections[xsectionBox.SelectedIndex];

            DataObject obj = (DataObject)Clipboard.GetDataObject();
            List<double> valX = new List<double>();
            List<double> valZ = new List<double>();
            if (obj.GetDataPresent(DataFormats.Text))
            {
                try
                {
                    // Trailing CR and LF characters are removed first, so a final line break adds
                    // no empty line. "0\t1\r\n2\t3\r\n" gives the lines "0\t1" and "2\t3".
                    string[] values = System.Text.RegularExpressions.Regex.Split(
                        obj.GetData(DataFormats.Text).ToString().TrimEnd("\r\n".ToCharArray()), "\r\n");
                    for (int i = 0; i < values.Length; i++)
                    {
                        // Leading and trailing tabs are dropped. The first two fields are X and Z,
                        // and any further columns are ignored.
                        string[] pair = values[i].Trim(new char[] { '\t' }).Split(new char[] { '\t' });
                        valX.Add(_getDouble(pair[0]));
                        valZ.Add(_getDouble(pair[1]));
                    }
                    // The arrays are replaced only after every line has parsed. A line with one
                    // field, or text that is not a number, throws; the exception is caught and the
                    // old points stay in place.
                    xsec.X = valX.ToArray();
                    xsec.Z = valZ.ToArray();
                }
                catch (Exception)
                {
                    // ignored, don't paste invalid data
                }
                // The grid is rebuilt from the arrays in every case, so after a failed paste it
                // shows the unchanged points.
                pointGridView.Rows.Clear();
                for (int i = 0; i < xsec.X.Length; i++)
                {
                    pointGridView.Rows.Add(new object[] { xsec.GetX(i), xsec.GetZ(i) });
                }
                previewPanel.Invalidate();
            }

        }

        private void buttonGrid_Click(object sender, EventArgs e)
        {
            GridForm gridForm = new GridForm(_gridSize);
            if (gridForm.ShowDialog() == DialogResult.OK)
            {
                // The spacing changes only when the dialog returns OK, but the repaint happens
                // either way.
                _gridSize = gridForm.GridSize;
            }
            previewPanel.Invalidate();
        }

        private string _filterErrors(Dictionary<string, string> errors, 
                                    string filterValue, string hint, 
                                        ref List<string> writtenList)
        {
            // Builds a block naming every profile whose error text equals filterValue, followed by
            // the hint if one is given, and adds those IDs to writtenList. When nothing matches,
            // it returns an empty string and adds nothing.
            var filter = from kvp in errors where kvp.Value == filterValue select kvp;
            if(filter.Count() > 0)
            {
                List<string> list = filter.Select(kvp => kvp.Key).Distinct().ToList();
                string str = "List of profiles with error '" + filterValue + "':\n" + string.Join(", ", list) + "\n\n";
                if (!string.IsNullOrEmpty(hint))
                    str += hint + "\n\n";
                foreach (var item in list)
                {
                    writtenList.Add(item);
                }
                return str;
            }
            return string.Empty;
        }

        private string _addRemainingErrors(Dictionary<string, string> errors, List<string> writtenList)
        {
            // Dictionary keys are unique, and the two filters in _formatErrors match different
            // texts, so writtenList holds each written ID once. A count above its size therefore
            // means some errors are not yet listed, and only those are added, each with its own
            // message.
            if(errors.Count > writtenList.Count)
            {
                string str = "List of profiles with different errors:\n";
                foreach (KeyValuePair<string, string> kvp in errors)
                {
                    if (!writtenList.Contains(kvp.Key))
                        str += kvp.Key + " Error:" + kvp.Value + "\n";
                }
                return str;
            }
            return string.Empty;
        }

        private string _formatErrors(Dictionary<string, string> errors)
        {
            // Groups the errors in a fixed order: mismatched endpoints with their hint, then
            // unknown reasons, then every other message, such as exception texts.
            string str = string.Empty;
            List<string> writtenList = new List<string>();
            str += _filterErrors(errors, "Wrong start & end coordinates",
                "The first and last coordinate should be same.",
                ref writtenList);
            str += _filterErrors(errors, "Unknown reason", "", ref writtenList);
            str += _addRemainingErrors(errors, writtenList);
            return str;
        }

        /// <summary>
        /// Run validation for given set of Cross-sections
        /// </summary>
        private void buttonValidate_Click(object sender, EventArgs e)
        {
            // Every profile is recomputed here, so validation also replaces each profile's
            // processed data. Each failing profile is recorded once under its ID.
            Dictionary<string, string> errors = new Dictionary<string, string>();
            foreach (CrossSection xsec in _xsections)
            {
                try
                {
                    // Each profile is computed on its current points first; an unknown type throws.
                    xsec.ComputeProcessedData();
                    // An empty result is explained by comparing the first and last points. X
                    // {0,1,0} with Z {0,1,1} passes the X test but fails the Z test, so it is
                    // reported as wrong start and end coordinates.
                    if (xsec.GetProcessedData() == null || xsec.GetProcessedDataCount() < 1)
                    {
                        if (xsec.GetX(0) != xsec.GetX(xsec.X.Count() - 1))
                            errors.Add(xsec.ID, "Wrong start & end coordinates");
                        else if (xsec.GetZ(0) != xsec.GetZ(xsec.Z.Count() - 1))
                            errors.Add(xsec.ID, "Wrong start & end coordinates");
                        else
                            errors.Add(xsec.ID, "Unknown reason");

                    }

                } catch (Exception ex)
                {
                    // An exception from any step is recorded as that profile's error, using its
                    // message.
                    errors.Add(xsec.ID, ex.Message);
                }
                               
               
            }
            // A failure opens with a count line such as "Unable to compute Processed Data for 2
            // from 5 profiles.", followed by the grouped lists.
            if(errors.Count == 0)
                MessageBox.Show(string.Format("Validation of all {0} profiles succeeded.", _xsections.Count), "Validation passed");
            else
            {
                MessageBox.Show(string.Format("Unable to compute Processed Data for {0} from {1} profiles.\n\n",
                    errors.Count, _xsections.Count) + _formatErrors(errors), "Validation failed");
            }
        }
    }
}
