/*
 * Models a color Toshiba model bound to a PrinterDevice. Counters come from ToshibaDefaultEngine2,
 * supplies from the inherited ToshibaStatistics logic, and the capability flags are fixed values
 * rather than device queries.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.ToshibaModels.Engines;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.ToshibaModels
{
    public class ToshibaeStudio3040c : ToshibaStatistics
    {
        #region Constructors

        /// <summary>
        /// The device is stored in the inherited field that the overrides below use.
        /// </summary>
        public ToshibaeStudio3040c(PrinterDevice printerDevice)
            : base()
        {
            this.printerDevice = printerDevice;
        }

        #endregion

        /// <summary>
        /// A fresh engine is built on each call from the same device, and counter loading is
        /// delegated to it.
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

        #region Public methods
        /// <summary>
        /// Flags are constants for this model: copier, fax, color and scan are true, duplex is
        /// false.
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
