/*
 * A plain data row with a location string and numeric values named DayMax through StorageOut, such
 * as drift, bias, shift and correlation figures and WMax, WMin and WRef; it has no logic.
 */
namespace GandalfXSec
{
    public class XSecData
    {
        public string Location { get; set; }
        public double DayMax { get; set; }
        public double DayMin { get; set; }
        public double HourMax { get; set; }
        public double HourMin { get; set; }
        public double Drift { get; set; }
        public double Bias { get; set; }
        public double ShiftMax { get; set; }
        public double ShiftMin { get; set; }
        public double BiasCorrelation { get; set; }
        public double RmsCorrelation { get; set; }
        public double WMax { get; set; }
        public double WMin { get; set; }
        public double WRef { get; set; }
        public double StorageOut { get; set; }
    }
}
