/*
 * Fills a PrinterDevice for this colour plotter model: the capability flags are fixed (colour
 * only), while counters and supplies are delegated entirely to an HPPlotterXmlEngine created for
 * the same device in the constructor. The firmware version combines two HP SNMP values, each
 * converted by HexToString with its first two characters dropped, joined by "¬"; any failure there
 * returns an empty string.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.Commons.Supplies;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.HPModels.Engines;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.HPModels.Helpers;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.HPModels
{
    public class HPDesignJetT2530 : HPStatistics
    {
        private HPPlotterXmlEngine _engine;
        public HPDesignJetT2530(PrinterDevice printerDevice)
        {
            PrinterDevice = printerDevice;
            _engine = new HPPlotterXmlEngine(PrinterDevice);
        }

        public override void GetIsCopier()
        {
            PrinterDevice.IsCopier = false;
        }

        public override void GetIsFax()
        {
            PrinterDevice.IsFax = false;
        }

        public override void GetIsColor()
        {
            PrinterDevice.IsColor = true;
        }

        public override void GetIsDuplex()
        {
            PrinterDevice.IsDuplex = false;
        }

        public override void GetIsScan()
        {
            PrinterDevice.IsScan = false;
        }

        public override string GetFirmwareVersion()
        {
             string iMainFrimwareversion = ".1.3.6.1.4.1.11.2.3.9.4.2.1.1.3.5.0";
             string iFPGAFrimwareversion = ".1.3.6.1.4.1.11.2.3.9.4.2.1.1.3.6.0";
            try
            {
                // Both OIDs must succeed and each converted string must have at least two
                // characters; otherwise the catch returns an empty string instead of a partial
                // version.
                return HexToString(SnmpHelper.GetResponse(iMainFrimwareversion, PrinterDevice).ToString()).Remove(0, 2) + "¬" + HexToString(SnmpHelper.GetResponse(iFPGAFrimwareversion, PrinterDevice).ToString()).Remove(0, 2);
            }
            catch
            {
                return string.Empty;
            }
        }

        public override void LoadCountersList()
        {
            _engine.LoadCountersList();
        }

        public override void LoadSuppliesList()
        {
            _engine.LoadSuppliesList();
        }
    }

}
