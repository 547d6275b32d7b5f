/*
 * Adapts C610's counter and supply loading for a mono model. It adds a Total counter whose Mono
 * and Total both come from vendor column 5, row 1, and zeroes Mono and Color on every General
 * counter. It then overwrites each toner's capacity with one vendor value.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.Commons.Supplies;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;
using System;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.OkidataModels
{
    public class Mb491 : OkidataStatistics
    {
        public Mb491(PrinterDevice printerDevice)
        {
            m_printerDevice = printerDevice;
        }

        public override void LoadCountersList()
        {
            C610 c610 = new(m_printerDevice);
            c610.LoadCountersList();

            Counter counter = new(CounterType.Total);
            // The Total counter is added after C610 has loaded its counters, so it sits after them
            // in the device's list.
            counter.Mono = counter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2001.1.1.1.1.11.1.10.170.1.5.1", m_printerDevice);
            Statistic.AddCounter(m_printerDevice, counter);

            foreach (Counter cntr in m_printerDevice.CountersList)
            {
                if (cntr.Type == CounterType.General)
                {
                    cntr.Mono = 0;
                    cntr.Color = 0;
                }
            }
        }

        public override void LoadSuppliesList()
        {
            C610 c610 = new(m_printerDevice);
            c610.LoadSuppliesList();

            foreach (Supply item in m_printerDevice.SuppliesList)
            {
                if (item.Type == SupplyType.Toner)
                {
                    // Every toner gets the same row-1 capacity. The raw response goes through
                    // Convert.ToInt32, and with no catch here a failure propagates to the caller.
                    item.MaxCapacity = Convert.ToInt32(SnmpHelper.GetResponse(".1.3.6.1.4.1.2001.1.1.1.1.100.3.1.1.110.1", m_printerDevice));
                }
            }
        }
    }
}
