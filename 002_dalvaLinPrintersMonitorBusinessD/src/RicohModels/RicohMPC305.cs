/*
 * Reads counter values for another device model over SNMP, leaving capability flags and supplies
 * to RicohStatistics. The constructor stores the device in cj. LoadCountersList then reads eight
 * counters from fixed OIDs, derives any missing total or color figure by addition or subtraction,
 * and registers each one through Statistic.AddCounter.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.RicohModels
{
    public class RicohMPC305 : RicohStatistics
    {
        public RicohMPC305(PrinterDevice printerDevice) { cj = printerDevice; }

        public override void LoadCountersList()
        {
            Counter cCounter = new(CounterType.General);
            cCounter.Total = SnmpHelper.GetResponseInt32(OidGeneral, cj);
            cCounter.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.367.3.2.1.2.19.5.1.9.22", cj);
            // Color is Total minus Mono taken as is, with no zeroing when the two disagree. For
            // example, Total 900 and Mono 950 would give Color −50.
            cCounter.Color = cCounter.Total - cCounter.Mono;
            Statistic.AddCounter(cj, cCounter);

            cCounter = new(CounterType.Print);
            // Print, Copy and Scan read color and mono separately and sum them into Total.
            cCounter.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.367.3.2.1.2.19.5.1.9.19", cj);
            cCounter.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.367.3.2.1.2.19.5.1.9.20", cj);
            cCounter.Total = cCounter.Color + cCounter.Mono;
            Statistic.AddCounter(cj, cCounter);

            cCounter = new(CounterType.Copy);
            cCounter.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.367.3.2.1.2.19.5.1.9.17", cj);
            cCounter.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.367.3.2.1.2.19.5.1.9.18", cj);
            cCounter.Total = cCounter.Color + cCounter.Mono;
            Statistic.AddCounter(cj, cCounter);

            cCounter = new(CounterType.Scan);
            cCounter.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.367.3.2.1.2.19.5.1.9.74", cj);
            cCounter.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.367.3.2.1.2.19.5.1.9.75", cj);
            cCounter.Total = cCounter.Color + cCounter.Mono;
            Statistic.AddCounter(cj, cCounter);

            // FaxReceived, A3, Duplex and FaxSent carry only a Total. The A3 OID here ends in 46,
            // while RicohMPC3003 reads A3 from suffix 69.
            cCounter = new(CounterType.FaxReceived);
            cCounter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.367.3.2.1.2.19.5.1.9.6", cj);
            Statistic.AddCounter(cj, cCounter);

            cCounter = new(CounterType.A3);
            cCounter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.367.3.2.1.2.19.5.1.9.46", cj);
            Statistic.AddCounter(cj, cCounter);

            cCounter = new(CounterType.Duplex);
            cCounter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.367.3.2.1.2.19.5.1.9.47", cj);
            Statistic.AddCounter(cj, cCounter);

            cCounter = new(CounterType.FaxSent);
            cCounter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.367.3.2.1.2.19.5.1.9.73", cj);
            Statistic.AddCounter(cj, cCounter);
        }

        public override void LoadSuppliesList()
        {
            base.LoadSuppliesList();
        }
    }
}
