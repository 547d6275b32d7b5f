using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.KonicaModels.Engines;

/// <summary>
/// The general Konica Minolta colour reader: the reader of a model not listed in the factory, and
/// the one MinoltaBizhubC284 takes its general counters from. It keeps the Konica reading.
/// </summary>
public class KonicaColor : KonicaStatistics
{
    public KonicaColor(PrinterDevice printerDevice)
    {
        currentPrinter = printerDevice;
    }
}
