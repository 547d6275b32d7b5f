/*
 * Dell model adapter that keeps DellStatistics behaviour for everything except counters. Counter
 * loading is handed to a LexmarkX656de instance built on the same printerDevice.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.LexmarkModels;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.LexmarkModels.Engines;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Interfaces;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.DellModels
{
    public class DellB5465 : DellStatistics, IPrinterDevice
    {
        public DellB5465(dalvaLin.PrintersMonitor.Business.Commons.Printer.PrinterDevice printerDevice)
        {
            this.printerDevice = printerDevice;
        }

        public override void LoadCountersList()
        {
            // The helper is a local, so its counter work reaches this adapter only through the
            // shared printerDevice.
            LexmarkX656de lexmarkManual = new(printerDevice);
            lexmarkManual.LoadCountersList();
        }
    }
}
