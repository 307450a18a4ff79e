using System.Runtime.InteropServices;

namespace GandalfXSec
{
    /// <summary>
    /// What a COM host sees of a CrossSection, which exposes no class interface of its own.
    /// </summary>
    [ComVisible(true)]
    [Guid("8C8B4A96-A482-4FED-B374-E17E2F15BF5B")]
    public interface ICrossSection
    {
        string ID { get; set; }
        string Description { get; set; }
        string Type { get; set; }
        double[] X { get; set; }
        double[] Z { get; set; }
        double GetX(int idx);
        double GetZ(int idx);
        void ComputeProcessedData();
        ProcessedData GetProcessedData(int idx);
        int GetProcessedDataCount();
    }
}
