/*
 * Reads counters for one device model from fixed SNMP OIDs instead of discovering them. Print,
 * duplex, copy and fax-received counters set Total and Mono to the same reading and leave Color
 * untouched. The scan counter takes Total, Mono and Color from three separate OIDs without
 * checking that they add up. Each counter goes to Statistic.AddCounter as soon as it is read,
 * after the general counter.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.SharpModels
{
    public class MXM753N : SharpStatistics
    {

        public MXM753N(PrinterDevice printerDevice)
        {
            cj = printerDevice;
        }

        public override void LoadCountersList()
        {
            Counter c;

            c = new Counter(CounterType.General);
            c.Total = SnmpHelper.GetResponseInt32(OidGeneral, cj);
            Statistic.AddCounter(cj, c);

            // Impressões
            c = new Counter(CounterType.Print);
            c.Total = c.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2385.1.1.19.2.1.3.1.4.60", cj);
            Statistic.AddCounter(cj, c);

            // Impressões Duplex
            c = new Counter(CounterType.Duplex);
            c.Total = c.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2385.1.1.19.2.1.3.1.4.75", cj);
            Statistic.AddCounter(cj, c);

            // Cópias
            c = new Counter(CounterType.Copy);
            c.Total = c.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2385.1.1.19.2.1.3.4.4.60", cj);
            Statistic.AddCounter(cj, c);

            // Fax Recebidos
            c = new Counter(CounterType.FaxReceived);
            c.Total = c.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2385.1.1.19.2.1.3.10.4.60", cj);
            // If the first fax-received OID yields zero or less, a second OID is read and its
            // value replaces the first, even when it is also zero or less.
            if (c.Total <= 0)
            {
                c.Total = c.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2385.1.1.19.2.1.3.10.4.61", cj);
            }
            Statistic.AddCounter(cj, c);
            c = new Counter(CounterType.Scan);
            c.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2385.1.1.19.2.1.3.10.4.50", cj);

            c.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2385.1.1.19.2.1.3.10.4.51", cj);

            c.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2385.1.1.19.2.1.3.10.4.53", cj);
            Statistic.AddCounter(cj, c);
        }

        public override void LoadSuppliesList()
        {
            // Supplies come unchanged from the base class.
            base.LoadSuppliesList();
        }
    }
}
