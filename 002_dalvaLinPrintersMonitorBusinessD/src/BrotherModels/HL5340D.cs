using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.Commons.Supplies;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.BrotherModels.Engines;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;
using System;
using System.Collections.Generic;
using System.Linq;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.BrotherModels
{
    /// <summary>
    /// Brother HL-5340D. Its supply reading, which other models reuse on their own device, appends
    /// the parts of the maintenance block to the device's supplies.
    /// </summary>
    public class HL5340D : BrotherStatistics
    {
        public HL5340D(PrinterDevice printerDevice)
        {
            cj = printerDevice;
        }

        /// <summary>
        /// A blank maintenance block leaves the supplies to the base reading. A block that is not
        /// yet hex text is read again as bytes, with the 0x20 padding after 01-04, 01-03 and 01-02
        /// turned to 00 as the other models do.
        /// </summary>
        public override void LoadSuppliesList()
        {
            string info = SnmpHelper.GetResponse(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.8.0", cj).ToString();

            if (info.Trim() == string.Empty)
            {
                base.LoadSuppliesList();
                return;
            }

            if (!info.ToLower().Contains(" ff") && !info.ToLower().Contains("-ff"))
            {
                info = BitConverter.ToString(SnmpHelper.GetResponseArray(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.8.0", cj) as byte[]).Trim();
                info = info.Replace("01-04-20-20-20", "01-04-00-00-00").Replace("01-04-20-20", "01-04-00-00").Replace("01-04-20", "01-04-00");
                info = info.Replace("01-03-20-20", "01-03-00-00").Replace("01-03-20", "01-03-00");
                info = info.Replace("01-02-20", "01-02-00");
            }

            string[] hex = info.Trim().Split('-');

            if (hex.Length == 1)
            {
                hex = info.Trim().Split(' ');
            }

            PrivateMibInfoMaintenance parser = new PrivateMibInfoMaintenance(hex.Select(h => byte.Parse(h, System.Globalization.NumberStyles.HexNumber)).ToList());
            parser.DoParser();
            parser.SuppliesList.ForEach(supply => AddSupply(cj, supply));
        }
    }
}
