using System.Windows.Forms;

namespace GandalfXSec
{
    public partial class RescaleForm : Form
    {
        /// <summary>
        /// Asks for a new width and height of the cross section, prefilled with its current ones.
        /// </summary>
        public RescaleForm(double width, double height)
        {
            InitializeComponent();
            numericWidth.Value = (decimal)width;
            numericHeight.Value = (decimal)height;
        }

        public decimal RescaleWidth
        {
            get { return numericWidth.Value; }
        }

        public decimal RescaleHeight
        {
            get { return numericHeight.Value; }
        }
    }
}
