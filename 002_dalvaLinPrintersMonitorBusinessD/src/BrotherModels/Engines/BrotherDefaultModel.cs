/*
 * Wraps the given PrinterDevice as a Brother statistics engine with no model-specific behaviour,
 * storing it in the inherited Device property.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.BrotherModels.Engines
{
    public class BrotherDefaultModel : BrotherStatistics
    {
        public BrotherDefaultModel(PrinterDevice printerDevice) : base()
        {
            Device = printerDevice;
        }
    }
}
