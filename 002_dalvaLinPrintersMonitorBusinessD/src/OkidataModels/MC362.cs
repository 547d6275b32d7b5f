/*
 * Supplies page counters for another device model from row 3 of the same vendor counter table
 * instead of row 1; supply loading is not overridden here.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.OkidataModels
{
    public class MC362 : OkidataStatistics
    {
        public MC362(PrinterDevice printerDevice)
        {
            m_printerDevice = printerDevice;
        }

        public override void LoadCountersList()
        {
            Counter counter = new(CounterType.General);
            counter.Total = SnmpHelper.GetResponseInt32(OidGeneral, m_printerDevice);
            Statistic.AddCounter(m_printerDevice, counter);

            // Total colour and mono are single cells here (columns 3 and 5), with no second column
            // added. For example, 1200 colour + 3400 mono gives Total 4600.
            counter = new(CounterType.Total);
            counter.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2001.1.1.1.1.11.1.10.170.1.3.3", m_printerDevice);
            counter.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2001.1.1.1.1.11.1.10.170.1.5.3", m_printerDevice);
            counter.Total = counter.Mono + counter.Color;
            Statistic.AddCounter(m_printerDevice, counter);

            // A4-unit totals read columns 6 and 7 of row 3.
            counter = new(CounterType.Total_A4_Units);
            counter.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2001.1.1.1.1.11.1.10.170.1.6.3", m_printerDevice);
            counter.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2001.1.1.1.1.11.1.10.170.1.7.3", m_printerDevice);
            counter.Total = counter.Mono + counter.Color;
            Statistic.AddCounter(m_printerDevice, counter);
        }
    }
}
