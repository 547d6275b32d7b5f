/*
 * Sets fixed capability flags for a Brother mono multifunction device, where IsColor is false, and
 * relabels the supplies loaded by the inherited loader. Descriptions containing "tn" become
 * "Toner" and those containing "dr" become "Drum".
 */
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.Commons.Supplies;
using System;
using System.Linq;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.BrotherModels
{
    public class MFC_8860DN : BrotherStatistics
    {
        /// <summary>
        /// The overrides below work on this stored device.
        /// </summary>
        public MFC_8860DN(PrinterDevice printerDevice)
        {
            this.PrinterDevice = printerDevice;
        }

        public override void GetIsCopier()
        {
            this.PrinterDevice.IsCopier = true;
        }

        public override void GetIsFax()
        {
            this.PrinterDevice.IsFax = true;
        }
        /// <summary>
        /// This model alone in the group reports itself as monochrome.
        /// </summary>
        public override void GetIsColor()
        {
            this.PrinterDevice.IsColor = false;
        }
        public override void GetIsDuplex()
        {
            this.PrinterDevice.IsDuplex = true;
        }

        public override void GetIsScan()
        {
            this.PrinterDevice.IsScan = true;
        }

        public override void LoadSuppliesList()
        {
            // The inherited loader must fill SuppliesList before the relabelling loop reads it.
            base.LoadSuppliesList();
            foreach (var Supply in this.PrinterDevice.SuppliesList)
            {
                // The matching ignores case, and "tn" is tested before "dr", so a description
                // holding both becomes "Toner". In both branches PartNumber ends up empty.
                if (Supply.Description.ToString().ToLower().Contains("tn"))
                {
                    Supply.PartNumber = Supply.Description;
                    Supply.Description = "Toner";
                    Supply.PartNumber = string.Empty;
                }
                else if (Supply.Description.ToLower().Contains("dr"))
                {
                    Supply.PartNumber = Supply.Description;
                    Supply.Description = "Drum";
                    Supply.PartNumber = string.Empty;
                }
            }
        }

    }
}
