/*
 * Canon model adapter with every capability flag hard-coded to true. Its firmware version is cut
 * from the text of the model OID rather than read from a dedicated OID.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Interfaces;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;
using System;
using System.Linq;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.CanonModels
{
    public class CanonG600 : CanonStatistics, IPrinterDevice
    {
        public CanonG600(dalvaLin.PrintersMonitor.Business.Commons.Printer.PrinterDevice printerDevice)
        {
            this.printerDevice = printerDevice;
        }

        public override void GetIsCopier()
        {
            printerDevice.IsCopier = true;
        }

        public override void GetIsFax()
        {
            printerDevice.IsFax = true;
        }

        public override void GetIsColor()
        {
            printerDevice.IsColor = true;
        }

        public override void GetIsDuplex()
        {
            printerDevice.IsDuplex = true;
        }

        public override void GetIsScan()
        {
            printerDevice.IsScan = true;
        }

        public override string GetFirmwareVersion()
        {
            try
            {
                // Takes the last space-separated token of the model string, so a reply of "ABC 600
                // 2.10" gives "2.10" and a reply with no spaces comes back whole. Any exception
                // yields an empty string.
                return SnmpHelper.GetResponse(OidModel, this.printerDevice).ToString().Split(' ').Last();
            }
            catch
            {
                return string.Empty;
            }
        }
    }
}
