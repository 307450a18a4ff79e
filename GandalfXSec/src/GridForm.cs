using System.Windows.Forms;

namespace GandalfXSec
{
    public partial class GridForm : Form
    {
        /// <summary>
        /// Asks for the spacing of the preview grid, prefilled with the current one.
        /// </summary>
        public GridForm(double gridSize)
        {
            InitializeComponent();
            numericGridSize.Value = (decimal)gridSize;
        }

        public double GridSize
        {
            get { return (double)numericGridSize.Value; }
        }
    }
}
