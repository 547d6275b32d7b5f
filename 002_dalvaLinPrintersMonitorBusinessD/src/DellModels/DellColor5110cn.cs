/*
 * Dell model adapter that replaces counter loading with a single General counter read straight
 * from three SNMP OIDs. Supplies and everything else come from DellStatistics.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Interfaces;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.DellModels
{
    public class DellColor5110cn : DellStatistics, IPrinterDevice
    {
        public DellColor5110cn(dalvaLin.PrintersMonitor.Business.Commons.Printer.PrinterDevice printerDevice)
        {
            this.printerDevice = printerDevice;
        }

        public override void LoadCountersList()
        {
            // Total is read on its own rather than summed, so it need not equal Mono plus Color.
            // base.LoadCountersList is not called first.
            Counter counter1 = new Counter(CounterType.General)
            {
                Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.253.8.53.13.2.1.6.1.20.1", printerDevice),
                Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.253.8.53.13.2.1.6.1.20.33", printerDevice),
                Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.253.8.53.13.2.1.6.1.20.34", printerDevice),
            };
            AddCounter(printerDevice, counter1);
        }

        public override void LoadSuppliesList()
        {
            base.LoadSuppliesList();
        }
    }
}
