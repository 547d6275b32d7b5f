/*
 * Reads counter values for another device model over SNMP, leaving capability flags and supplies
 * to RicohStatistics. LoadCountersList queries fixed OIDs for seven counter categories and
 * computes any missing total or mono figure. It then registers each counter with
 * Statistic.AddCounter for the device held in cj.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.RicohModels
{
    public class RicohMPC3300 : RicohStatistics
    {
        public RicohMPC3300(PrinterDevice printerDevice) { cj = printerDevice; }

        public override void LoadCountersList()
        {
            Counter cCounter = new(CounterType.General);
            cCounter.Total = SnmpHelper.GetResponseInt32(OidGeneral, cj);
            // This model reads the color share of the general count, so Mono is derived as Total
            // minus Color, the reverse of the other models. For example, Total 5000 and Color 1200
            // give Mono 3800.
            cCounter.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.367.3.2.1.2.19.5.1.9.21", cj);
            cCounter.Mono = cCounter.Total - cCounter.Color;
            Statistic.AddCounter(cj, cCounter);

            cCounter = new(CounterType.Print);
            cCounter.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.367.3.2.1.2.19.5.1.9.19", cj);
            cCounter.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.367.3.2.1.2.19.5.1.9.20", cj);
            cCounter.Total = cCounter.Color + cCounter.Mono;
            Statistic.AddCounter(cj, cCounter);
            
            cCounter = new(CounterType.Copy);
            cCounter.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.367.3.2.1.2.19.5.1.9.17", cj);
            cCounter.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.367.3.2.1.2.19.5.1.9.18", cj);
            cCounter.Total = cCounter.Color + cCounter.Mono;
            Statistic.AddCounter(cj, cCounter);

            cCounter = new(CounterType.A3);
            // A3 reads OID suffix 47 and Duplex reads suffix 48. That is one position later than
            // the Duplex OID used by RicohMPC3003 and RicohMPC305.
            cCounter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.367.3.2.1.2.19.5.1.9.47", cj);
            Statistic.AddCounter(cj, cCounter);

            cCounter = new(CounterType.Duplex);
            cCounter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.367.3.2.1.2.19.5.1.9.48", cj);
            Statistic.AddCounter(cj, cCounter);

            // Only Total and Mono are read here; Color is not assigned for this counter.
            cCounter = new(CounterType.FaxReceived);
            cCounter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.367.3.2.1.2.19.5.1.9.6", cj);
            cCounter.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.367.3.2.1.2.19.5.1.9.7", cj);
            Statistic.AddCounter(cj, cCounter);
            
            // Scan reads suffixes 75 and 76, also shifted by one from the other models, and sums
            // them into Total.
            cCounter = new(CounterType.Scan);
            cCounter.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.367.3.2.1.2.19.5.1.9.75", cj);
            cCounter.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.367.3.2.1.2.19.5.1.9.76", cj);
            cCounter.Total = cCounter.Color + cCounter.Mono;
            Statistic.AddCounter(cj, cCounter);
        }

        public override void LoadSuppliesList()
        {
            base.LoadSuppliesList();
        }
    }
}
