/*
 * Canon model adapter that hard-codes its capability flags instead of reading them: color, scan
 * and copier are on, duplex and fax are off. It reads the firmware version from a fixed SNMP OID,
 * and counters and supplies come from CanonStatistics.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Interfaces;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.CanonModels
{
    public class CanonG3060 : CanonStatistics, IPrinterDevice
    {
        public CanonG3060(dalvaLin.PrintersMonitor.Business.Commons.Printer.PrinterDevice printerDevice)
        {
            this.printerDevice = printerDevice;
        }

        public override void GetIsColor()
        {
            printerDevice.IsColor = true;
        }

        public override void GetIsDuplex()
        {
            printerDevice.IsDuplex = false;
        }

        public override void GetIsFax()
        {
            printerDevice.IsFax = false;
        }

        public override void GetIsScan()
        {
            printerDevice.IsScan = true;
        }

        public override void GetIsCopier()
        {
            printerDevice.IsCopier = true;
        }
        public override string GetFirmwareVersion()
        {
            // Any exception from the SNMP read or from ToString is caught and turned into an empty
            // string, so callers get no failure from this method.
            try
            {
                return SnmpHelper.GetResponse(".1.3.6.1.4.1.1602.1.1.1.4.0", this.printerDevice).ToString();
            }
            catch
            {
                return string.Empty;
            }
        }
    }
}
