/*
 * Collects statistics for an HP PageWide colour MFP model over SNMP. Capability flags are fixed at
 * true, and the firmware string joins two decoded OIDs. Supplies the base class classifies as
 * Other are re-typed as PaperFeed. Counters come entirely from three engine classes run on the
 * shared printerDevice.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.Commons.Supplies;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.HPModels.Engines;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.HPModels
{
    public class HPPageWideColorMFPP77940 : HPStatistics
    {
        public HPPageWideColorMFPP77940(PrinterDevice printerDevice) { this.printerDevice = printerDevice; }

        public override void GetIsCopier()
        {
            printerDevice.IsCopier = true;
        }

        public override void GetIsDuplex()
        {
            printerDevice.IsDuplex = true;
        }

        public override void GetIsColor()
        {
            printerDevice.IsColor = true;
        }

        public override void GetIsFax()
        {
            printerDevice.IsFax = true;
        }

        public override void GetIsScan()
        {
            printerDevice.IsScan = true;
        }
        public override string GetFirmwareVersion()
        {
            try
            {
                // Reads 3.6.0 before 3.5.0, decodes each with the inherited HexToString and drops
                // its first two characters. The two are joined with "¬", and any exception returns
                // an empty string.
                string firmwareVersion = HexToString(SnmpHelper.GetResponse(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.3.6.0", printerDevice).ToString()).Remove(0, 2);
                string firmwareData = HexToString(SnmpHelper.GetResponse(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.3.5.0", printerDevice).ToString()).Remove(0, 2);

                return firmwareVersion + "¬" + firmwareData;
            }
            catch
            {
                return string.Empty;
            }
        }

        public override void LoadSuppliesList()
        {
            // The base load fills SuppliesList before the re-typing pass below.
            base.LoadSuppliesList();

            foreach (Supply currentSupply in printerDevice.SuppliesList)
            {
                if (currentSupply.Type == SupplyType.Other)
                {
                    currentSupply.Type = SupplyType.PaperFeed;
                }
            }
        }

        public override void LoadCountersList()
        {
            // Engines run in this order, each adding its counters to the same device.
            new HPFutureSmartDefault(printerDevice).LoadCountersList();
            new HPFourthAccentCountersRule(printerDevice).LoadCountersList();
            new HPScan(printerDevice).LoadCountersList();
        }
    }
}
