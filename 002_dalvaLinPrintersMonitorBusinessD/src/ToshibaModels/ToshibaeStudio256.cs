/*
 * Models a monochrome Toshiba model bound to a PrinterDevice and answers its capability queries
 * with fixed values. Counters come from ToshibaDefaultEngine2 and supplies from the inherited
 * ToshibaStatistics logic.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.ToshibaModels.Engines;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.ToshibaModels
{
    public class ToshibaeStudio256 : ToshibaStatistics
    {

        #region Constructors

        /// <summary>
        /// The device is kept in the inherited field that all the overrides below use.
        /// </summary>
        public ToshibaeStudio256(PrinterDevice printerDevice)
            : base()
        {
            this.printerDevice = printerDevice;
        }

   

        /// <summary>
        /// These flags are constants for this model: copier, fax, duplex and scan are true, color
        /// is false, and nothing is read from the device.
        /// </summary>
        public override void GetIsCopier()
        {
            this.printerDevice.IsCopier = true;
        }

        public override void GetIsFax()
        {
            this.printerDevice.IsFax = true;
        }

        public override void GetIsColor()
        {
            this.printerDevice.IsColor = false;
        }

        public override void GetIsDuplex()
        {
            this.printerDevice.IsDuplex = true;
        }

        public override void GetIsScan()
        {
            this.printerDevice.IsScan = true;
        }

        #endregion
        /// <summary>
        /// Counter loading is delegated to a fresh engine built on the same device on every call.
        /// </summary>
        public override void LoadCountersList()
        {
            var Engine = new ToshibaDefaultEngine2(this.printerDevice);
            Engine.LoadCountersList();
        }
        /// <summary>
        /// Overrides only to call the base, so supplies load exactly as ToshibaStatistics defines.
        /// </summary>
        public override void LoadSuppliesList()
        {
            base.LoadSuppliesList();
        }
    }
}
