using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.DevelopModels.Engines;

/// <summary>
/// Classe padrão para impressoras Develop
/// </summary>
public class DevelopDefaultModel : DevelopStatistics
{
    /// <summary>
    /// Reader for Develop models with no special handling, using only what the base class provides.
    /// </summary>
    public DevelopDefaultModel(PrinterDevice printerDevice) => Printer = printerDevice;
}
