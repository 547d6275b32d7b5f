using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.KyoceraModels.Engines
{
    /// <summary>
    /// Reader of a Kyocera model with no reader of its own: the Kyocera base reading alone.
    /// </summary>
    public class KyoceraDefaultModel : KyoceraStatistics
    {
        public KyoceraDefaultModel(PrinterDevice printerDevice)
        {
            cj = printerDevice;
        }
    }
}
