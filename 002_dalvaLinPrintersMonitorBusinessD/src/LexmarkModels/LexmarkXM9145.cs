/*
 * Describes a monochrome multifunction model whose capabilities are fixed in code rather than read
 * from the device. It tidies the supplies list the base class builds: serials of "0" are cleared,
 * and entries the base left as Other are sorted into maintenance kits or paper-feed parts.
 * Counters are left entirely to the base class.
 */
#region Usings

using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.Commons.Supplies;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.LexmarkModels.Engines;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;

#endregion

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.LexmarkModels
{
    public class LexmarkXM9145 : LexmarkStatistics
    {
        #region Constructors

        public LexmarkXM9145(PrinterDevice printerDevice)
        {
            this.printerDevice = printerDevice;
        }

        #endregion

        /// <summary>
        /// This is a fixed value, like the other capability methods here, and the device is not
        /// queried.
        /// </summary>
        public override void GetIsColor()
        {
            printerDevice.IsColor = false;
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

        public override void GetIsCopier()
        {
            printerDevice.IsCopier = true;
        }

        public override void LoadSuppliesList()
        {
            base.LoadSuppliesList();
            foreach (Supply supply in printerDevice.SuppliesList)
            {
                // Only a serial of exactly "0" becomes empty; other short values are kept as they
                // are.
                if (supply.SerialNumber == "0") supply.SerialNumber = "";
                // Only entries still typed Other are changed. One whose lowercased description
                // contains "kit", such as "ADF Kit", becomes MaintenanceKit, and any other becomes
                // PaperFeed.
                if (supply.Type == SupplyType.Other)
                {
                    if (supply.Description.ToLower().Contains("kit"))
                    {
                        supply.Type = SupplyType.MaintenanceKit;
                    }
                    else
                    {
                        supply.Type = SupplyType.PaperFeed;
                    }
                }
            }
        }

        public override void LoadCountersList()
        {
            base.LoadCountersList();
        }
    }
}
