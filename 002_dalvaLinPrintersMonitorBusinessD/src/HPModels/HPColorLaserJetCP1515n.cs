/*
 * Statistics for one HP model that take supplies from the inherited HPStatistics logic and then
 * overwrite every supply's MaxCapacity with -2. Counter loading goes to an HPFutureSmartDefault
 * engine built on the same device.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.Commons.Supplies;
using System.Net.Sockets;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.HPModels.Engines;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.HPModels
{
    public class HPColorLaserJetCP1515n : HPStatistics
	{
		public HPColorLaserJetCP1515n(PrinterDevice printerDevice)
		{
			this.mPrinterDevice = printerDevice;
		}

		public override void LoadSuppliesList()
		{
			base.LoadSuppliesList();
            foreach (Supply supp in mPrinterDevice.SuppliesList)
            {
                // This runs after the base load, so it replaces whatever capacity the base read.
                supp.MaxCapacity = -2;
            }
		}

        public override void LoadCountersList()
        {
            HPFutureSmartDefault engine = new HPFutureSmartDefault(mPrinterDevice);
            engine.LoadCountersList();
        }
	}
}
