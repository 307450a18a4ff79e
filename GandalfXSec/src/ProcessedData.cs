namespace GandalfXSec
{
    /// <summary>
    /// One processing level of a cross section and the values computed at it.
    /// </summary>
    public class ProcessedData
    {
        public double Level { get; set; }
        public double XSectionArea { get; set; }
        public double Radius { get; set; }
        public double StorageWidth { get; set; }
        public double Conveyance { get; set; }
    }
}
