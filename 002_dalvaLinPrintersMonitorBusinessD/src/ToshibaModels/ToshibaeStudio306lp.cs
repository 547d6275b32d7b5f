/*
 * Models a monochrome, non-duplex Toshiba model bound to a PrinterDevice. Counter loading is
 * delegated to ToshibaDefaultEngine2, capability flags are fixed values, and supply loading comes
 * from ToshibaStatistics.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.ToshibaModels.Engines;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.ToshibaModels
{
    public class ToshibaeStudio306lp : ToshibaStatistics
    {

        #region Constructors

        public ToshibaeStudio306lp(PrinterDevice printerDevice)
            : base()
        {
            // Every override below reads the device through this inherited field.
            this.printerDevice = printerDevice;
        }

      


        #endregion

        /// <summary>
        /// A new engine is built on each call from the same device, so this class keeps no counter
        /// state.
        /// </summary>
        public override void LoadCountersList()
        {
            var Engine = new ToshibaDefaultEngine2(this.printerDevice);
            Engine.LoadCountersList();
        }


        #region Public methods


        /// <summary>
        /// Flags are hard-coded: copier, fax and scan are true, color and duplex are false, and
        /// nothing is read from the device.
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
            this.printerDevice.IsDuplex = false;
        }

        public override void GetIsScan()
        {
            this.printerDevice.IsScan = true;
        }
        #endregion
    }
}
