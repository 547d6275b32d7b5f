/*
 * Canon model adapter on which duplex is the only capability flag set to true. Firmware comes from
 * a fixed OID, and the counters are CanonLBPNewEngine's output plus a Total counter read from the
 * inherited OidGeneral.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Interfaces;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.CanonModels.Engines;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.CanonModels
{
    public class CanonGM2000 : CanonStatistics, IPrinterDevice
    {
        public CanonGM2000(dalvaLin.PrintersMonitor.Business.Commons.Printer.PrinterDevice printerDevice)
        {
            this.printerDevice = printerDevice;
        }
        public override void GetIsCopier()
        {
            printerDevice.IsCopier = false;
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
            printerDevice.IsFax = false;
        }

        public override void GetIsScan()
        {
            printerDevice.IsScan = false;
        }

        public override string GetFirmwareVersion()
        {
            try
            {
                // Wrapped in try, so any SNMP or conversion error yields an empty string instead
                // of propagating.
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

            // Only Total is filled, and Mono and Color keep whatever the Counter constructor gives
            // them. The other models in this folder sum separate mono and color reads instead.
            Counter counterManual = new(CounterType.Total)
            {
                Total = SnmpHelper.GetResponseInt32(OidGeneral, printerDevice),
            };
            AddCounter(printerDevice, counterManual);
        }
    }
}
