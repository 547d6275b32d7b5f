/*
 * Models one Toshiba multifunction device for the statistics layer, bound to a single
 * PrinterDevice. Counter loading goes to ToshibaDefaultEngine2, supply loading stays with the
 * inherited ToshibaStatistics logic, and firmware is read over SNMP. Capability flags are fixed
 * values rather than device queries.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.ToshibaModels.Engines;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.ToshibaModels
{
    public class ToshibaeStudio2555c : ToshibaStatistics
    {

        #region Constructors

        /// <summary>
        /// Every other member reads and writes the device through this inherited field.
        /// </summary>
        public ToshibaeStudio2555c(PrinterDevice printerDevice)
            : base()
        {
            this.printerDevice = printerDevice;
        }

        #endregion

        #region Public methods

        /// <summary>
        /// A new engine is built on each call from the same device, so this class keeps no counter
        /// state of its own.
        /// </summary>
        public override void LoadCountersList()
        {
            var Engine = new ToshibaDefaultEngine2(this.printerDevice);
            Engine.LoadCountersList();
        }

        public override void LoadSuppliesList()
        {
            base.LoadSuppliesList();
        }

        /// <summary>
        /// Queries one vendor OID and returns the text form of whatever response object comes back.
        /// </summary>
        public override string GetFirmwareVersion()
        {
            return SnmpHelper.GetResponse(@".1.3.6.1.4.1.1129.2.3.50.1.2.4.1.62.1.1", this.printerDevice).ToString();
        }

        /// <summary>
        /// Flags are hard-coded for this model: copier, fax, color and scan are true, duplex is
        /// false.
        /// </summary>
        public override void GetIsCopier()
        {
            this.printerDevice.IsCopier =  true;
        }

        public override void GetIsFax()
        {
            this.printerDevice.IsFax = true;
        }

        public override void GetIsColor()
        {
            this.printerDevice.IsColor = true;
        }

        public override void GetIsDuplex()
        {
            this.printerDevice.IsDuplex = false;
        }
        public override void GetIsScan()
        {
            this.printerDevice.IsScan = true;
        }
        #endregion
    }
}
