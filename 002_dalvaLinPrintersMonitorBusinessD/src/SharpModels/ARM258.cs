/*
 * Reads a Sharp ARM258's usage counters over SNMP and registers them with Statistic. Each counter
 * is built, filled from one integer OID read against the stored device, and added before the next
 * one is read. Supplies are loaded entirely by the base class. The constructor stores the device
 * that every read here then uses.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.SharpModels
{
    /// <summary>
    /// Sharp ARM258 statistics implementation.
    /// </summary>
    public class ARM258 : SharpStatistics
    {
        public ARM258(PrinterDevice printerDevice)
        {
            cj = printerDevice;
        }

        public override void LoadCountersList()
        {
            // General
            Counter totalCounter = new(CounterType.General);
            // The general total comes from the inherited OidGeneral rather than a model-specific
            // OID, and only Total is set.
            totalCounter.Total = SnmpHelper.GetResponseInt32(OidGeneral, cj);
            Statistic.AddCounter(cj, totalCounter);


            // Prints
            Counter totalPrintCounter = new(CounterType.Print);
            // The chained assignment sets Mono first and copies the same reading into Total, so
            // prints are reported as all monochrome. The duplex, copy and fax-received counters
            // below follow the same pattern.
            totalPrintCounter.Total = totalPrintCounter.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2385.1.1.19.2.1.3.1.4.60", cj);
            Statistic.AddCounter(cj, totalPrintCounter);

            // Duplex
            Counter totalDuplexCounter = new(CounterType.Duplex);
            totalDuplexCounter.Total = totalDuplexCounter.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2385.1.1.19.2.1.3.1.4.75", cj);
            Statistic.AddCounter(cj, totalDuplexCounter);

            // Copies
            Counter totalCopiesCounter = new(CounterType.Copy);
            totalCopiesCounter.Total = totalCopiesCounter.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2385.1.1.19.2.1.3.5.4.60", cj);
            Statistic.AddCounter(cj, totalCopiesCounter);

            // Fax received
            Counter totalFaxReceived = new(CounterType.FaxReceived);
            totalFaxReceived.Total = totalFaxReceived.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2385.1.1.19.2.1.3.9.4.60", cj);
            Statistic.AddCounter(cj, totalFaxReceived);

            // Fax sent
            Counter totalFaxSent = new(CounterType.FaxSent);
            // Unlike fax received, fax sent and scan set only Total, leaving Mono unassigned here.
            totalFaxSent.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2385.1.1.19.2.1.3.9.4.50", cj);
            Statistic.AddCounter(cj, totalFaxSent);

            // Scan
            Counter totalScan = new(CounterType.ScanToStorage);
            totalScan.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2385.1.1.19.2.1.3.8.4.50", cj);
            Statistic.AddCounter(cj, totalScan);
        }

        public override void LoadSuppliesList()
        {
            base.LoadSuppliesList();
        }
    }
}
