/*
 * Stores the device for the Sato base class and loads counters through the inherited
 * implementation unchanged.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.SatoModels
{
    public class SatoWS208 : SatoStatistics
    {
        public SatoWS208(PrinterDevice printerDevice)
        {
            cj = printerDevice;
        }

        public override void LoadCountersList()
        {
            base.LoadCountersList();
        }
    }
}
