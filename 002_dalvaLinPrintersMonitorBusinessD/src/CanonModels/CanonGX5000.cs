/*
 * Canon model adapter with color and duplex on and copier, fax and scan off. Firmware is read from
 * a fixed OID without exception handling. Supplies come from the base loader with InkCartridge
 * entries relabelled as Ink, and counters come from CanonLBPNewEngine working on the shared
 * printerDevice.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Supplies;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Interfaces;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.CanonModels.Engines;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;
using System;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.CanonModels
{
    public class CanonGX5000 : CanonStatistics, IPrinterDevice
    {
        public CanonGX5000(dalvaLin.PrintersMonitor.Business.Commons.Printer.PrinterDevice printerDevice)
        {
            this.printerDevice = printerDevice;
        }

        public override void GetIsColor()
        {
            printerDevice.IsColor = true;
        }

        public override void GetIsCopier()
        {
            printerDevice.IsCopier = false;
        }

        public override void GetIsDuplex()
        {
            printerDevice.IsDuplex = true;
        }

        public override void GetIsFax()
        {
            printerDevice.IsFax = false;
        }

        public override void GetIsScan()
        {
            printerDevice.IsScan = false;
        }
        public override string GetFirmwareVersion()
        {
            // Not wrapped in try, so an SNMP failure propagates to the caller; a missing object
            // gives an empty string.
            return SnmpHelper.GetResponse(".1.3.6.1.4.1.1602.1.1.1.4.0", this.printerDevice)?.ToString() ?? string.Empty;
        }

        public override void LoadSuppliesList()
        {
            // The base call fills SuppliesList first. The loop only rewrites Type, so the number
            // and order of supplies stay as loaded.
            base.LoadSuppliesList();

            foreach (var supply in printerDevice.SuppliesList)
            {
                if (supply.Type == SupplyType.InkCartridge)
                {
                    supply.Type = SupplyType.Ink;
                }
            }
        }

        public override void LoadCountersList()
        {
            // Nothing is added here beyond the engine's own work, unlike the GX6000 and GX7000
            // adapters, which also write a Total counter.
            CanonLBPNewEngine newEngine = new(printerDevice);
            newEngine.LoadCountersList();

        }
    }
}
