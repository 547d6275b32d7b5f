/*
 * Models a color Toshiba model bound to a PrinterDevice and answers every capability query with a
 * fixed true. Counter loading is delegated to ToshibaDefaultEngine2. Supply loading and everything
 * else not overridden here come from ToshibaStatistics.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.Commons.Supplies;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.ToshibaModels.Engines;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.ToshibaModels
{
    public class ToshibaeStudio287cs : ToshibaStatistics
    {

        #region Constructors

        public ToshibaeStudio287cs(PrinterDevice printerDevice)
            : base()
        {
            // Every other member reads the device through this inherited field.
            this.printerDevice = printerDevice;
        }

      

        /// <summary>
        /// All five flags are constants set to true; nothing is queried from the device.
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
            this.printerDevice.IsDuplex = true;
        }
        public override void GetIsScan()
        {
            this.printerDevice.IsScan = true;
        }

        #endregion

        /// <summary>
        /// A new engine is built on each call from the same device, so this class holds no counter
        /// state.
        /// </summary>
        public override void LoadCountersList()
        {
            var Engine = new ToshibaDefaultEngine2(this.printerDevice);
            Engine.LoadCountersList();
        }
    }
}
