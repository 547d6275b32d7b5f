/*
 * Builds counters from two SNMP readings without calling the base counter logic, and leaves
 * supplies entirely to the base class.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.Commons.Supplies;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.XeroxModels
{
    public class XeroxWorkCentreM20i : XeroxStatistics
    {
        public XeroxWorkCentreM20i(PrinterDevice printerDevice)
        {
            device = printerDevice;
        }

        /// <summary>
        /// Only a General counter and an A4 counter are added, each with just Total set from its
        /// own OID; since the base is not called, no other counters are loaded.
        /// </summary>
        public override void LoadCountersList()
        {

            //Carrega o Working Pages
            Counter counter = new Counter(CounterType.General);
            counter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.253.8.53.13.2.1.6.1.20.1", device);
            Statistic.AddCounter(device, counter);

            //Carrega o Printed Sheets
            Counter counterA4 = new Counter(CounterType.A4);
            counterA4.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.253.8.53.13.2.1.6.1.20.3", device);
            Statistic.AddCounter(device, counterA4);
        }

        public override void LoadSuppliesList()
        {
            base.LoadSuppliesList();
        }
    }
}
