using System.Windows.Forms;

namespace GandalfXSec
{
    public partial class ProcessedDataForm : Form
    {
        /// <summary>
        /// Shows the processed data of the cross section, one row per level; none when the
        /// section has no processed data.
        /// </summary>
        public ProcessedDataForm(CrossSection xsection)
        {
            InitializeComponent();
            ProcessedData[] data = xsection.GetProcessedData();
            if (data == null)
                return;
            foreach (ProcessedData row in data)
            {
                dataGridView.Rows.Add(new object[] { row.Level, row.XSectionArea, row.Radius, row.StorageWidth, row.Conveyance });
            }
        }
    }
}
