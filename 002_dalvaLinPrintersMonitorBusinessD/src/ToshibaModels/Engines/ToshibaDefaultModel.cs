/*
 * Fallback Toshiba statistics for models without their own OIDs. Both load methods defer entirely
 * to ToshibaStatistics, and the constructor only stores the given device.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.ToshibaModels.Engines
{
    /// <summary>
    /// Default Toshiba statistics implementation for unknown models.
    /// </summary>
    public class ToshibaDefaultModel : ToshibaStatistics
    {
        public ToshibaDefaultModel(PrinterDevice printerDevice)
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
}
