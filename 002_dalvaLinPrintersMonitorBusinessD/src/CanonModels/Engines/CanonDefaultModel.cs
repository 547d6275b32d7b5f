/*
 * Attaches a Canon device to CanonStatistics and keeps the base counter and supply loading
 * unchanged, since both overrides only call base.
 */
namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.CanonModels.Engines;

public class CanonDefaultModel : CanonStatistics
{
    public CanonDefaultModel(Commons.Printer.PrinterDevice printerDevice)
    {
        cj = printerDevice;
    }

    public override void LoadCountersList()
    {
        base.LoadCountersList();
    }

    public override void LoadSuppliesList()
    {
        base.LoadSuppliesList();
    }
}
