/*
 * Binds a device to the Sato statistics base class and leaves counter loading entirely to that
 * base class's implementation.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.SatoModels.Engines
{
    public class SatoDefaultModel : SatoStatistics
    {
        public SatoDefaultModel(PrinterDevice printerDevice)
        {
            cj = printerDevice;
        }
        public override void LoadCountersList()
        {
            base.LoadCountersList();
        }
    }
}
