/*
 * Takes the counters from the base class, zeroes the mono count of its General counter, and adds a
 * Copy counter whose total and mono are both one SNMP reading.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.XeroxModels
{
    public class XeroxWorkCentreM123 : XeroxStatistics
    {
        public XeroxWorkCentreM123(PrinterDevice printerDevice)
        {
            device = printerDevice;
        }

        #region Public methods

        public override void LoadCountersList()
        {
            base.LoadCountersList();           

            #region Contadores (setAttributeList)

            // The base call must have added a General counter; otherwise Find returns null and
            // this assignment throws.
            device.CountersList.Find(x => x.Type == CounterType.General).Mono = 0;

            Counter copy = new Counter(CounterType.Copy);
            copy.Total = copy.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.253.8.53.13.2.1.6.103.20.3", device);
            Statistic.AddCounter(device, copy);

            #endregion
        }

        #endregion
    }
}
