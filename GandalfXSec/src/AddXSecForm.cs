/*
 * A dialog that collects a name, description, type code and optional copy source for a new cross
 * section. The constructor lists the IDs of the passed sections as copy sources, preselects
 * copyFrom when it is non-empty, and starts the type list at its first entry. Results are copied
 * into the fields only when OK is clicked, so the read-only properties stay null after Cancel.
 * EnableItems keeps the type controls and the source list in step with the checkbox.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;

namespace GandalfXSec
{
    public partial class AddXSecForm : Form
    {
        #region Variables

        private string _xSecName;
        private string _copyFrom;
        private string _description;
        private string _type;
        private bool _copyXSec;
        #endregion

        #region Properties
        /// <summary>
        /// Get the crossection name
        /// </summary>
        public string XSecName
        {
            get { return _xSecName; }
        }
        /// <summary>
        /// Copy crossection
        /// </summary>
        public string CopyFrom
        {
            get { return _copyFrom; }
        }
        /// <summary>
        /// Crossection description
        /// </summary>
        public string Description
        {
            get { return _description; }
        }
        /// <summary>
        /// Crossection type
        /// </summary>
        public string Type
        {
            get { return _type; }
        }
        /// <summary>
        /// Create from another 
        /// </summary>
        public bool CopyXSec
        {
            get { return _copyXSec; }
        }
        #endregion

        public AddXSecForm(ref List<CrossSection> xsections, string copyFrom)
        {
            InitializeComponent();
            for (int i = 0; i < xsections.Count; i++)
            {
                comboBoxXSec.Items.Add(xsections[i].ID);
            }
            // Only a non-empty copyFrom turns copying on; setting Checked here already raises
            // CheckedChanged and runs EnableItems.
            if (copyFrom != "")
            {
                checkBoxCopy.Checked = true;
                comboBoxXSec.SelectedItem = copyFrom;
            }
            comboBoxType.SelectedIndex = 0;
            // Still needed when copying stays off, because no CheckedChanged event fires if
            // Checked never changes.
            EnableItems();
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            _xSecName = textBoxXSecName.Text;
            _description = textBoxDescription.Text;
            // Stored whether or not copying is checked, so callers must test CopyXSec before using
            // CopyFrom.
            _copyFrom = comboBoxXSec.Text;
            _copyXSec = checkBoxCopy.Checked;
            // The type is the one-based position in the list, e.g. index 0 "H-W Closed" gives "1"
            // and index 3 "X-Z Open" gives "4", matching the numeric codes CrossSection reads.
            _type = (comboBoxType.SelectedIndex + 1).ToString();
        }

        private void checkBoxCopy_CheckedChanged(object sender, EventArgs e)
        {
            EnableItems();
        }

        private void EnableItems()
        {
            // Type controls are enabled only while not copying, and the source list only while
            // copying.
            labelType.Enabled = !checkBoxCopy.Checked;
            comboBoxType.Enabled = !checkBoxCopy.Checked;
            comboBoxXSec.Enabled = checkBoxCopy.Checked;
        }
    }
}
