using System;
using System.Windows.Forms;

namespace GandalfConverter
{
    static class Program
    {
        /// <summary>
        /// The optional argument is the GND version to convert from, "2009" or "2011".
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.Run(new CovertDialog(args.Length > 0 ? args[0] : ""));
        }
    }
}
