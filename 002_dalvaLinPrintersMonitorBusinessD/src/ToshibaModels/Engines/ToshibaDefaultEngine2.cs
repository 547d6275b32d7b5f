using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.ToshibaModels.Engines
{
    /// <summary>
    /// The shared Toshiba engine: the reader of a model not listed in the factory, and the counter
    /// reader the listed models hand their counters to. It keeps the Toshiba reading.
    /// </summary>
    public class ToshibaDefaultEngine2 : ToshibaStatistics
    {
        public ToshibaDefaultEngine2(PrinterDevice printerDevice)
        {
            cj = printerDevice;
        }
    }
}
