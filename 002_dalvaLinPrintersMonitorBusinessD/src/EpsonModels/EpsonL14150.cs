/*
 * Builds the supplies of this four-ink model. The inherited EpsonStatistics loading runs first,
 * then any entry whose description names black, cyan, magenta or yellow in one of several
 * languages is removed. Replacement entries are read directly over SNMP. Each ink takes its
 * description from row 1 to 4 of the standard Printer MIB supplies table and its level from the
 * matching vendor row. A fifth vendor row supplies the waste ink entry, with a part number cut
 * from its description. Counters come unchanged from EpsonDefaultEngine.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Supplies;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;
using System;
using System.Linq;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.EpsonModels
{
    public class EpsonL14150 : EpsonStatistics
    {
        public EpsonL14150(Commons.Printer.PrinterDevice printerDevice) => cj = printerDevice;

        public override string GetFirmwareVersion()
        {
            // There is no try here, so a failed read of either firmware field reaches the caller
            // instead of giving an empty string.
            return SnmpHelper.GetResponse(".1.3.6.1.4.1.1248.1.2.2.2.1.1.2.1.1", cj).ToString() + " " + SnmpHelper.GetResponse(".1.3.6.1.4.1.1248.1.2.2.2.1.1.2.1.3", cj).ToString();
        }

        public override string GetSerialNumber()
        {
            return SnmpHelper.GetResponse(".1.3.6.1.4.1.1248.1.2.2.1.1.1.5.1", cj).ToString();
        }

        public override void LoadSuppliesList()
        {
            // The base implementation runs first; the colour filter below then removes ink entries
            // it added before the vendor-based entries are appended.
            base.LoadSuppliesList();

            // ToList iterates a copy, so removing from cj.SuppliesList inside the loop does not
            // break the enumeration. Each test is a substring match on the lower-cased
            // description.
            foreach (Supply supply in cj.SuppliesList.ToList())
            {
                if (supply.Description.ToLower().Contains("black") || supply.Description.ToLower().Contains("preto") || supply.Description.ToLower().Contains("negro") ||
                    supply.Description.ToLower().Contains("noir") || supply.Description.ToLower().Contains("negre") || supply.Description.ToLower().Contains("nero") ||
                    supply.Description.ToLower().Contains("czarny") || supply.Description.ToLower().Contains("svart") || supply.Description.ToLower().Contains("sort"))
                {
                    cj.SuppliesList.Remove(supply);
                }
                if (supply.Description.ToLower().Contains("cyan") || supply.Description.ToLower().Contains("ciano") || supply.Description.ToLower().Contains("cian") || supply.Description.ToLower().Contains("cyjan"))
                {
                    cj.SuppliesList.Remove(supply);
                }
                if (supply.Description.ToLower().Contains("magenta"))
                {
                    cj.SuppliesList.Remove(supply);
                }
                if (supply.Description.ToLower().Contains("yellow") || supply.Description.ToLower().Contains("amarelo") || supply.Description.ToLower().Contains("amarillo") || supply.Description.ToLower().Contains("jaune") || supply.Description.ToLower().Contains("groc") || supply.Description.ToLower().Contains("giallo") || supply.Description.ToLower().Contains("żółty") || supply.Description.ToLower().Contains("gul"))
                {
                    cj.SuppliesList.Remove(supply);
                }
            }

            // Row 1 takes its description from the standard supplies table and its remaining level
            // from vendor row .1. Level copies StatusRemain, and MaxCapacity is the -2 marker. The
            // cyan, magenta and yellow blocks below repeat this with rows 2, 3 and 4.
            var SupplyBlack = new Supply
            {
                Description = SnmpHelper.GetResponse(".1.3.6.1.2.1.43.11.1.1.6.1.1", cj).ToString(),
                StatusRemain = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1248.1.2.2.28.1.1.2.1.1", PrinterDevice),
                MaxCapacity = -2
            };
            SupplyBlack.Level = SupplyBlack.StatusRemain;
            SupplyBlack.Type = SupplyType.Ink;
            SupplyBlack.ColorantValue = "Black";
            Statistic.AddSupply(cj, SupplyBlack);

            var SupplyCyan = new Supply
            {
                Description = SnmpHelper.GetResponse(".1.3.6.1.2.1.43.11.1.1.6.1.2", cj).ToString(),
                StatusRemain = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1248.1.2.2.28.1.1.2.1.2", PrinterDevice),
                MaxCapacity = -2
            };
            SupplyCyan.Level = SupplyCyan.StatusRemain;
            SupplyCyan.Type = SupplyType.Ink;
            SupplyCyan.ColorantValue = "Cyan";
            Statistic.AddSupply(cj, SupplyCyan);

            var supplyMagenta = new Supply
            {
                Description = SnmpHelper.GetResponse(".1.3.6.1.2.1.43.11.1.1.6.1.3", cj).ToString(),
                StatusRemain = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1248.1.2.2.28.1.1.2.1.3", PrinterDevice),
                MaxCapacity = -2
            };
            supplyMagenta.Level = supplyMagenta.StatusRemain;
            supplyMagenta.Type = SupplyType.Ink;
            supplyMagenta.ColorantValue = "Magenta";
            Statistic.AddSupply(cj, supplyMagenta);

            var supplyYellow = new Supply
            {
                Description = SnmpHelper.GetResponse(".1.3.6.1.2.1.43.11.1.1.6.1.4", cj).ToString(),
                StatusRemain = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1248.1.2.2.28.1.1.2.1.4", PrinterDevice),
                MaxCapacity = -2
            };
            supplyYellow.Level = supplyYellow.StatusRemain;
            supplyYellow.Type = SupplyType.Ink;
            supplyYellow.ColorantValue = "Yellow";
            Statistic.AddSupply(cj, supplyYellow);

            // Row 5 is read only from the vendor subtree, description included, and is typed
            // WateInk with no colorant.
            var supplyMaintenance = new Supply
            {
                Description = SnmpHelper.GetResponse(".1.3.6.1.4.1.1248.1.2.2.28.1.1.5.1.5", cj).ToString(),
                StatusRemain = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1248.1.2.2.28.1.1.2.1.5", PrinterDevice),
                MaxCapacity = -2
            };
            supplyMaintenance.Level = supplyMaintenance.StatusRemain;
            supplyMaintenance.Type = SupplyType.WateInk;
            // The part number is the last space-separated word of the description, or empty when
            // there is no space.
            supplyMaintenance.PartNumber = GetPartnumberFromDescription(supplyMaintenance.Description);
            supplyMaintenance.ColorantValue = "NoApply";
            Statistic.AddSupply(cj, supplyMaintenance);
        }

        public override void LoadCountersList()
        {
            new Engines.EpsonDefaultEngine(cj).LoadCountersList();
        }

        private string GetPartnumberFromDescription(string description)
        {
            try
            {
                var lastSpace = description.LastIndexOf(" ");
                // A description without a space makes Remove throw on index -1; the catch turns
                // that, or a null description, into an empty string. For example, "Box XY-1" gives
                // "XY-1".
                return description.Remove(0, lastSpace).Trim();
            }
            catch
            {
                return string.Empty;
            }
        }
    }
}
