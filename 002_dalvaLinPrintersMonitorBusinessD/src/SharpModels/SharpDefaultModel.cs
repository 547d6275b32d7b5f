/*
 * Binds a device to the Sharp statistics base class and forwards both counter and supply loading
 * to the inherited implementations without changes.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.SharpModels
{
    public class SharpDefaultModel : SharpStatistics
    {
        public SharpDefaultModel(PrinterDevice printerDevice)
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
