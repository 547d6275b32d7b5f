/*
 * Reads the waste ink box and the black ink supply of this model over SNMP for the device in cj,
 * adding the waste entry first and the black ink second through Statistic.AddSupply. Capability
 * flags, serial, firmware and counters come from EpsonStatistics as inherited.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Supplies;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;
using System;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.EpsonModels
{
    public class EpsonETM3180 : EpsonStatistics
    {
        public EpsonETM3180(Commons.Printer.PrinterDevice printerDevice) => cj = printerDevice;

        public override void LoadSuppliesList()
        {
            // Description, level and part number come from the vendor subtree; MaxCapacity is
            // fixed at -2 instead of being read.
            var supply = new Supply(SupplyType.WateInk)
            {
                Description = SnmpHelper.GetResponse(".1.3.6.1.4.1.1248.1.2.2.28.1.1.5.1.2", cj).ToString(),
                StatusRemain = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1248.1.2.2.28.1.1.2.1.2", cj),
                ColorantValue = "NoApply",
                MaxCapacity = -2
            };
            supply.Level = supply.StatusRemain;
            supply.PartNumber = GetPartnumberFromDescription(supply.Description);

            Statistic.AddSupply(cj, supply);

            // The black ink reads its description, level and max capacity from row 1 of the
            // standard Printer MIB supplies table.
            var supply1 = new Supply(SupplyType.Ink)
            {
                Description = SnmpHelper.GetResponse(".1.3.6.1.2.1.43.11.1.1.6.1.1", cj).ToString(),
                StatusRemain = SnmpHelper.GetResponseInt32(".1.3.6.1.2.1.43.11.1.1.9.1.1", cj),
                ColorantValue = "Black",
                MaxCapacity = SnmpHelper.GetResponseInt32(".1.3.6.1.2.1.43.11.1.1.8.1.1", cj),
            };
            supply1.Level = supply1.StatusRemain;

            Statistic.AddSupply(cj, supply1);
        }

        private string GetPartnumberFromDescription(string description)
        {
            try
            {
                // TrimStart then TrimEnd trims both sides. A description with no space makes
                // Remove throw on -1, and a null one throws too; both return an empty part number.
                var lastSpace = description.LastIndexOf(" ");
                return description.Remove(0, lastSpace).TrimStart().TrimEnd();
            }
            catch
            {
                return string.Empty;
            }
        }
    }
}
