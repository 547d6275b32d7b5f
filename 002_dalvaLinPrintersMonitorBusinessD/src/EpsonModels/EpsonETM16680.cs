/*
 * Describes a mono model with copy, fax, scan and duplex, reading serial, firmware, supplies and
 * counters over SNMP from the device in cj. Supplies are built here without the default engine:
 * one black ink from the standard Printer MIB and one waste ink entry from the vendor subtree.
 * Counters come from EpsonDefaultEngine. Then the first Fax counter is relabelled Other, and a
 * Scan counter summed from two vendor rows is added.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Supplies;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;
using System;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.EpsonModels
{
    public class EpsonETM16680 : EpsonStatistics
    {
        public EpsonETM16680(Commons.Printer.PrinterDevice printerDevice) => cj = printerDevice;

        public override void GetIsCopier() => cj.IsCopier = true;

        public override void GetIsFax() => cj.IsFax = true;

        public override void GetIsColor() => cj.IsColor = false;

        public override void GetIsDuplex() => cj.IsDuplex = true;

        public override void GetIsScan() => cj.IsScan = true;

        public override string GetSerialNumber()
        {
            // Unlike the firmware read, a failed serial read is not caught here, so the exception
            // reaches the caller.
            return SnmpHelper.GetResponse(".1.3.6.1.4.1.1248.1.2.2.1.1.1.5.1", cj).ToString();
        }

        public override string GetFirmwareVersion()
        {
            try
            {
                // Two vendor fields are joined by a space; a failure in either read returns an
                // empty string.
                return SnmpHelper.GetResponse(".1.3.6.1.4.1.1248.1.2.2.2.1.1.2.1.1", cj).ToString() + " " + SnmpHelper.GetResponse(".1.3.6.1.4.1.1248.1.2.2.2.1.1.2.1.3", cj).ToString();
            }
            catch { return string.Empty; }
        }

        public override void LoadSuppliesList()
        {
            var supply = new Supply(SupplyType.Ink)
            {
                Description = SnmpHelper.GetResponse(".1.3.6.1.2.1.43.11.1.1.6.1.1", cj).ToString(),
                ColorantValue = "Black",
                MaxCapacity = -2
            };
            // One SNMP read feeds both Level and StatusRemain. MaxCapacity stays at the -2 set
            // above instead of being read from the device.
            supply.Level = supply.StatusRemain = SnmpHelper.GetResponseInt32(".1.3.6.1.2.1.43.11.1.1.9.1.1", cj);
            Statistic.AddSupply(cj, supply);

            var supply1 = new Supply(SupplyType.WateInk)
            {
                Description = SnmpHelper.GetResponse(".1.3.6.1.4.1.1248.1.2.2.28.1.1.5.1.2", cj).ToString(),
            };
            // Takes the text from the last space onward. A description without a space gives an
            // empty part number, as in the ETM1180.
            var lastSpace = supply1.Description.LastIndexOf(" ");
            supply1.PartNumber = lastSpace < 0 ? string.Empty : supply1.Description.Substring(lastSpace).Trim();
            supply1.ColorantValue = "NoApply";
            supply1.MaxCapacity = -2;
            supply1.Level = supply1.StatusRemain = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1248.1.2.2.28.1.1.2.1.2", cj);
            Statistic.AddSupply(cj, supply1);
        }

        public override void LoadCountersList()
        {
            new Engines.EpsonDefaultEngine(cj).LoadCountersList();
            // Only the first Fax counter is retyped, because of the break. The live list is
            // enumerated directly, since no item is added or removed.
            foreach (Counter counter in cj.CountersList)
                if (counter.Type == CounterType.Fax)
                {
                    counter.Type = CounterType.Other;
                    break;
                }

            // Total and Color each add the readings of two vendor rows, and Mono is the
            // difference. Rows totalling 100 and 50 with 20 and 10 colour give Total 150, Color 30
            // and Mono 120.
            Counter counter1 = new Counter(CounterType.Scan)
            {
                Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1248.1.4.2.6.1.1.4.3.1", cj) + SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1248.1.4.2.6.1.1.4.3.2", cj),
                Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1248.1.4.2.6.1.1.7.3.1", cj) + SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1248.1.4.2.6.1.1.7.3.2", cj),
            };
            counter1.Mono = counter1.Total - counter1.Color;
            Statistic.AddCounter(cj, counter1);
        }
    }
}
