/*
 * Reports fixed capability flags for this model, and reads its serial number, firmware and
 * supplies over SNMP through SnmpHelper against the device held in cj, which the constructor sets
 * and every method uses. Supplies and counters start from what EpsonDefaultEngine loads and are
 * then adjusted. Two supplies are added: black ink from the standard Printer MIB and waste ink
 * from the vendor subtree. The first Copy counter is relabelled as Other.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Supplies;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.EpsonModels
{
    public class EpsonETM1180 : EpsonStatistics
    {
        public EpsonETM1180(Commons.Printer.PrinterDevice printerDevice) => cj = printerDevice;

        public override void GetIsCopier() => cj.IsCopier = false;

        public override void GetIsDuplex() => cj.IsDuplex = true;

        public override void GetIsColor() => cj.IsColor = false;

        public override void GetIsFax() => cj.IsFax = false;

        public override void GetIsScan() => cj.IsScan = false;

        public override string GetSerialNumber()
        {
            try
            {
                // Any failure during the SNMP read or the ToString call gives an empty serial
                // instead of an exception.
                return SnmpHelper.GetResponse(".1.3.6.1.4.1.1248.1.2.2.1.1.1.5.1", cj).ToString();
            }
            catch { return string.Empty; }
        }

        public override string GetFirmwareVersion()
        {
            try
            {
                // Joins two vendor firmware fields with one space; if either read fails the whole
                // result is empty, not half a version.
                return SnmpHelper.GetResponse(".1.3.6.1.4.1.1248.1.2.2.2.1.1.2.1.1", cj).ToString() + " " + SnmpHelper.GetResponse(".1.3.6.1.4.1.1248.1.2.2.2.1.1.2.1.3", cj).ToString();
            }
            catch { return string.Empty; }
        }

        public override void LoadSuppliesList()
        {
            new Engines.EpsonDefaultEngine(cj).LoadSuppliesList();
            var supply = new Supply(SupplyType.Ink)
            {
                Description = SnmpHelper.GetResponse(".1.3.6.1.2.1.43.11.1.1.6.1.1", cj).ToString(),
                StatusRemain = SnmpHelper.GetResponseInt32(".1.3.6.1.2.1.43.11.1.1.9.1.1", cj),
            };
            supply.Level = supply.StatusRemain;
            supply.MaxCapacity = SnmpHelper.GetResponseInt32(".1.3.6.1.2.1.43.11.1.1.8.1.1", cj);
            supply.ColorantValue = "Black";
            Statistic.AddSupply(cj, supply);

            var supply1 = new Supply(SupplyType.WateInk)
            {
                Description = SnmpHelper.GetResponse(".1.3.6.1.4.1.1248.1.2.2.28.1.1.5.1.2", cj).ToString(),
                StatusRemain = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1248.1.2.2.28.1.1.2.1.2", cj),
            };
            supply1.Level = supply1.StatusRemain;
            supply1.PartNumber = GetPartnumberFromDescription(supply1.Description);
            supply1.MaxCapacity = -2;
            supply1.ColorantValue = "NoApply";
            Statistic.AddSupply(cj, supply1);
        }

        public override void LoadCountersList()
        {
            new Engines.EpsonDefaultEngine(cj).LoadCountersList();
            // Only the first Copy counter found is retyped, because of the break. Changing Type
            // adds or removes nothing, so enumerating the live list does not throw.
            foreach (Counter counter in cj.CountersList)
                if (counter.Type == CounterType.Copy)
                {
                    counter.Type = CounterType.Other;
                    break;
                }
        }

        private string GetPartnumberFromDescription(string description)
        {
            try
            {
                // The part number is everything from the last space onward, trimmed: "Waste Box
                // AB12" gives "AB12". With no space, LastIndexOf returns -1, Remove throws, and
                // the catch returns an empty string; a null description ends the same way.
                var lastSpace = description.LastIndexOf(" ");
                return description.Remove(0, lastSpace).Trim();
            }
            catch
            {
                return string.Empty;
            }
        }
    }
}
