/*
 * Canon model adapter with fixed capability flags and a firmware version read from a fixed OID.
 * Counters come from CanonLBPNewEngine first, then one Total counter is built from four extra SNMP
 * reads. Both steps work on the same printerDevice, and LoadSuppliesList only defers to
 * CanonStatistics.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Interfaces;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.CanonModels.Engines;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.CanonModels
{
    public class CanonG6000 : CanonStatistics, IPrinterDevice
    {
        public CanonG6000(dalvaLin.PrintersMonitor.Business.Commons.Printer.PrinterDevice printerDevice)
        {
            this.printerDevice = printerDevice;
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

        public override void LoadCountersList()
        {
            // The engine shares only printerDevice with this method. The Total counter below is
            // added whatever the engine put in CountersList.
            CanonLBPNewEngine newEngine = new(printerDevice);
            newEngine.LoadCountersList();

            // Mono and Color are each the sum of two OID reads, and Total is set afterwards from
            // them. For example, mono reads of 100 and 50 with color reads of 20 and 5 give Mono
            // 150, Color 25 and Total 175.
            Counter counterManual = new(CounterType.Total)
            {
                Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1602.1.11.2.1.1.3.8", printerDevice) + SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1602.1.11.2.1.1.3.9", printerDevice),
                Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1602.1.11.2.1.1.3.12", printerDevice) + SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1602.1.11.2.1.1.3.13", printerDevice),
            };
            counterManual.Total = counterManual.Mono + counterManual.Color;
            AddCounter(printerDevice, counterManual);
        }

        public override void LoadSuppliesList()
        {
            base.LoadSuppliesList();
        }
    }
}
