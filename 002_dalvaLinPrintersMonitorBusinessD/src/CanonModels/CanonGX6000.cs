/*
 * Canon model adapter with every capability flag true and firmware read from a fixed OID. Counters
 * come from CanonLBPNewEngine, then two extra SNMP reads supply mono and color values. These go
 * into the first existing Total counter, or into a new Total counter when none exists.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Interfaces;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.CanonModels.Engines;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;
using System;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.CanonModels
{
    public class CanonGX6000 : CanonStatistics, IPrinterDevice
    {
        public CanonGX6000(dalvaLin.PrintersMonitor.Business.Commons.Printer.PrinterDevice printerDevice)
        {
            this.printerDevice = printerDevice;
        }

        public override void GetIsColor()
        {
            printerDevice.IsColor = true;
        }

        public override void GetIsCopier()
        {
            printerDevice.IsCopier = true;
        }

        public override void GetIsDuplex()
        {
            printerDevice.IsDuplex = true;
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
            // Not wrapped in try, so an SNMP failure reaches the caller; a missing object gives
            // an empty string.
            return SnmpHelper.GetResponse(".1.3.6.1.4.1.1602.1.1.1.4.0", this.printerDevice)?.ToString() ?? string.Empty;
        }

        public override void LoadCountersList()
        {
            CanonLBPNewEngine newEngine = new(printerDevice);
            newEngine.LoadCountersList();

            // Both values are read once, before the branch, so either path stores the same pair.
            int mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1602.1.11.2.1.1.3.5", printerDevice);
            int color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1602.1.11.2.1.1.3.13", printerDevice);
            // Exists looks for a Total counter the engine may have added, which decides between
            // updating that counter and creating a new one.
            if (printerDevice.CountersList.Exists(total => total.Type == CounterType.Total))
            {
                foreach (var item in printerDevice.CountersList)
                {
                    if (item.Type == CounterType.Total)
                    {
                        // Only Mono and Color change here, and the return stops at the first Total
                        // counter. That counter's Total keeps its earlier value, so with mono 800
                        // and color 200 it is not set to 1000.
                        item.Mono = mono;
                        item.Color = color;
                        return;
                    }
                }
            }
            else
            {
                Counter counterMaual = new(CounterType.Total)
                {
                    Mono = mono,
                    Color = color
                };
                // A new counter's Total is the sum, so mono 800 and color 200 give 1000.
                counterMaual.Total = counterMaual.Mono + counterMaual.Color;
                AddCounter(printerDevice, counterMaual);
            }
        }
    }
}
