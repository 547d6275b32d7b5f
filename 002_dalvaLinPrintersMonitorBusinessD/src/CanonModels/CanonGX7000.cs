/*
 * Canon model adapter with all capability flags true and firmware read from a fixed OID, as in the
 * GX6000 adapter. Counters are CanonLBPNewEngine's output. Afterwards every Total counter in the
 * list is overwritten with two fresh mono and color reads and a recomputed Total, or one Total
 * counter is created if none exists.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Interfaces;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.CanonModels.Engines;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;
using System;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.CanonModels
{
    public class CanonGX7000 : CanonStatistics, IPrinterDevice
    {
        public CanonGX7000(dalvaLin.PrintersMonitor.Business.Commons.Printer.PrinterDevice printerDevice)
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
            // No try block, so SNMP errors reach the caller; a missing object gives an empty string.
            return SnmpHelper.GetResponse(".1.3.6.1.4.1.1602.1.1.1.4.0", this.printerDevice)?.ToString() ?? string.Empty;
        }

        public override void LoadCountersList()
        {
            CanonLBPNewEngine newEngine = new(printerDevice);
            newEngine.LoadCountersList();

            int mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1602.1.11.2.1.1.3.5", printerDevice);
            int color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1602.1.11.2.1.1.3.13", printerDevice);
            // This method adds a Total counter only when none is present; otherwise it rewrites
            // the existing ones.
            if (printerDevice.CountersList.Exists(total => total.Type == CounterType.Total))
            {
                foreach (var item in printerDevice.CountersList)
                {
                    // There is no return here, so every Total counter gets the same values. With
                    // mono 1200 and color 300, each ends with Total 1500.
                    if (item.Type == CounterType.Total)
                    {
                        item.Mono = mono;
                        item.Color = color;
                        // Recomputing Total keeps it equal to Mono plus Color, whatever the engine
                        // had stored.
                        item.Total = item.Mono + item.Color;
                    }
                }
            }
            else
            {
                // A fresh counter gets the same arithmetic and is added through the inherited
                // AddCounter.
                Counter counterMaual = new(CounterType.Total)
                {
                    Mono = mono,
                    Color = color
                };
                counterMaual.Total = counterMaual.Mono + counterMaual.Color;
                AddCounter(printerDevice, counterMaual);
            }
        }

    }
}
