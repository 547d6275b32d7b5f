/*
 * Canon model adapter with hard-coded flags: mono, with copier, duplex, fax and scan on. Firmware
 * comes from a fixed OID. After CanonLBPNewEngine loads the counters, the first General counter in
 * the shared list is copied into a new Total counter that counts everything as mono.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Interfaces;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.CanonModels.Engines;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;
using System;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.CanonModels
{
    public class CanonGM4000 : CanonStatistics, IPrinterDevice
    {
        public CanonGM4000(dalvaLin.PrintersMonitor.Business.Commons.Printer.PrinterDevice printerDevice)
        {
            this.printerDevice = printerDevice;
        }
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
            printerDevice.IsColor = false;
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
                return SnmpHelper.GetResponse(".1.3.6.1.4.1.1602.1.1.1.4.0", this.printerDevice).ToString();
            }
            catch
            {
                return string.Empty;
            }
        }

        public override void LoadCountersList()
        {
            CanonLBPNewEngine newEngine = new(printerDevice);
            newEngine.LoadCountersList();

            // If no General counter exists, the loop ends without adding a Total counter.
            foreach (var item in printerDevice.CountersList)
            {
                if (item.Type == CounterType.General)
                {
                    // Total and Mono both take the General total, so a General of 5000 yields
                    // Total 5000 and Mono 5000, with Color left at its constructor value.
                    Counter counterManual = new(CounterType.Total)
                    {
                        Total = item.Total,
                        Mono = item.Total,
                    };
                    AddCounter(printerDevice, counterManual);
                    // Returning right after AddCounter stops the foreach, so it never resumes over
                    // a list the call may have changed. At most one Total counter is added.
                    return;
                }
            }

        }
    }
}
