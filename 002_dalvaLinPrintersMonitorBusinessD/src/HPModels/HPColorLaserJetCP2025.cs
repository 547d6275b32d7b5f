/*
 * Reads counters for an HP model over SNMP and leaves supplies to the inherited HPStatistics
 * logic. It builds a general counter and a duplex counter and registers each on the device through
 * Statistic.AddCounter.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.Commons.Supplies;
using System.Drawing;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;


namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.HPModels
{
    public class HPColorLaserjetCP2025 : HPStatistics
    {

		public HPColorLaserjetCP2025(PrinterDevice printerDevice)
		{
			this.mPrinterDevice = printerDevice;
		}
        
        public override void LoadCountersList()
        {
            Commons.Counters.Counter counter = new Commons.Counters.Counter(Commons.Counters.CounterType.General);
            counter.Total = SnmpHelper.GetResponseInt32(OidGeneral, mPrinterDevice);
            // Mono starts as the total. It is replaced by its own reading only when the color
            // reading is above zero, so a device with no color count reports every page as mono.
            counter.Mono = counter.Total;
            counter.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.4.1.2.7.0", mPrinterDevice);
            if (counter.Color > 0)
            {
                counter.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.4.1.2.6.0", mPrinterDevice);
            }
            Statistic.AddCounter(mPrinterDevice, counter);

            Commons.Counters.Counter counterDuplex = new Commons.Counters.Counter(Commons.Counters.CounterType.Duplex);
            counterDuplex.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.4.1.2.22.0", mPrinterDevice);
            Statistic.AddCounter(mPrinterDevice, counterDuplex);
        }

        public override void LoadSuppliesList()
        {
            base.LoadSuppliesList();
        }
    }
}
