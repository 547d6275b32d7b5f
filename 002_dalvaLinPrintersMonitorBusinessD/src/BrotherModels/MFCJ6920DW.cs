/*
 * Reports capabilities, supply levels and page counters for one networked multifunction device,
 * writing every result onto the PrinterDevice held in cj, which the constructor stores and every
 * method reads. The five capability overrides set their flags to true without querying the device.
 * LoadSuppliesList starts from the list another model's loader leaves in cj.SuppliesList, then
 * drops and reshapes entries. LoadCountersList reads SNMP integers into Counter objects and hands
 * each one to Statistic.AddCounter.
 */
namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.BrotherModels
{
    public class MFCJ6920DW : BrotherStatistics
    {
        public MFCJ6920DW(dalvaLin.PrintersMonitor.Business.Commons.Printer.PrinterDevice printerDevice)
        {
            cj = printerDevice;
        }

        public override void GetIsCopier()
        {
            cj.IsCopier = true;
        }

        public override void GetIsFax()
        {
            cj.IsFax = true;
        }

        public override void GetIsColor()
        {
            cj.IsColor = true;
        }

        public override void GetIsDuplex()
        {
            cj.IsDuplex = true;
        }

        public override void GetIsScan()
        {
            cj.IsScan = true;
        }

        public override void LoadSuppliesList()
        {
            // Fills cj.SuppliesList through the HL5340D loader on the same device object;
            // everything below edits whatever list that call leaves behind.
            new HL5340D(cj).LoadSuppliesList();

            // Removal works on a copy because removing from cj.SuppliesList while the foreach
            // enumerates it would throw; the copy then replaces the original.
            System.Collections.Generic.List<dalvaLin.PrintersMonitor.Business.Commons.Supplies.Supply> newSuppliesList = new System.Collections.Generic.List<dalvaLin.PrintersMonitor.Business.Commons.Supplies.Supply>(cj.SuppliesList);

            foreach (dalvaLin.PrintersMonitor.Business.Commons.Supplies.Supply supply in cj.SuppliesList)
            {
                // Matching is case-insensitive via ToLower, so every entry whose description
                // contains toner/ink in any casing is dropped, not only the first.
                if (supply.Description.ToLower().IndexOf("toner/ink") > -1)
                {
                    newSuppliesList.Remove(supply);
                }
            }

            cj.SuppliesList = newSuppliesList;

            foreach (dalvaLin.PrintersMonitor.Business.Commons.Supplies.Supply supply in cj.SuppliesList)
            {
                if (supply.Description.ToLower().IndexOf("fuser unit") > -1)
                {
                    cj.SuppliesList.Remove(supply);
                    // Only the first fuser unit entry is removed; the break leaves the loop before
                    // the modified list's enumerator is advanced again, which would throw.
                    break;
                }
            }

            foreach (dalvaLin.PrintersMonitor.Business.Commons.Supplies.Supply supply in cj.SuppliesList)
            {
                if (supply.Description.ToLower().IndexOf("drum") > -1)
                {
                    // Both reads use one fixed row of the standard Printer MIB supplies table, so
                    // every drum entry receives the same capacity and level.
                    int maxCapacity = dalvaLin.PrintersMonitor.Business.SnmpHelpers.SnmpHelper.GetResponseInt32(".1.3.6.1.2.1.43.11.1.1.8.1.2", cj);
                    int level = dalvaLin.PrintersMonitor.Business.SnmpHelpers.SnmpHelper.GetResponseInt32(".1.3.6.1.2.1.43.11.1.1.9.1.2", cj);

                    // Only positive readings overwrite; a zero or negative reply keeps the values
                    // set by the HL5340D loader. Example: maxCapacity 12000 and level 0 update
                    // MaxCapacity only.
                    if (maxCapacity > 0)
                    {
                        supply.MaxCapacity = maxCapacity;
                    }

                    if (level > 0)
                    {
                        supply.Level = level;
                    }
                }

                // Each remaining Toner entry becomes Ink and is renamed from its colorant, e.g. a
                // colorant value Cyan gives "Toner/Ink Cyan".
                if (supply.Type == Commons.Supplies.SupplyType.Toner)
                {
                    supply.Description = "Toner/Ink " + supply.ColorantValue;
                    supply.Type = Commons.Supplies.SupplyType.Ink;
                }
            }
        }

        public override void LoadCountersList()
        {
            dalvaLin.PrintersMonitor.Business.Commons.Counters.Counter counterPrinterInfo = new Commons.Counters.Counter(Commons.Counters.CounterType.General);
            // OidGeneral comes from the base class; the General counter carries only a Total.
            counterPrinterInfo.Total = dalvaLin.PrintersMonitor.Business.SnmpHelpers.SnmpHelper.GetResponseInt32(OidGeneral, cj);
            Statistic.AddCounter(cj, counterPrinterInfo);

            dalvaLin.PrintersMonitor.Business.Commons.Counters.Counter counterPrint = new Commons.Counters.Counter(Commons.Counters.CounterType.Print);
            // The suffixes are not in Total, Mono, Color order: .1 is Total, .3 Mono and .2 Color,
            // and the copy block below likewise uses .4, .6 and .5.
            counterPrint.Total = dalvaLin.PrintersMonitor.Business.SnmpHelpers.SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.1", cj);
            counterPrint.Mono = dalvaLin.PrintersMonitor.Business.SnmpHelpers.SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.3", cj);
            counterPrint.Color = dalvaLin.PrintersMonitor.Business.SnmpHelpers.SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.2", cj);
            Statistic.AddCounter(cj, counterPrint);

            dalvaLin.PrintersMonitor.Business.Commons.Counters.Counter counterCopy = new Commons.Counters.Counter(Commons.Counters.CounterType.Copy);
            counterCopy.Total = dalvaLin.PrintersMonitor.Business.SnmpHelpers.SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.4", cj);
            counterCopy.Mono = dalvaLin.PrintersMonitor.Business.SnmpHelpers.SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.6", cj);
            counterCopy.Color = dalvaLin.PrintersMonitor.Business.SnmpHelpers.SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.5", cj);
            Statistic.AddCounter(cj, counterCopy);

            dalvaLin.PrintersMonitor.Business.Commons.Counters.Counter counterFax = new Commons.Counters.Counter(Commons.Counters.CounterType.Fax);
            // The chained assignment stores the single fax reading in both Total and Mono; Color
            // is not assigned here.
            counterFax.Total = counterFax.Mono = dalvaLin.PrintersMonitor.Business.SnmpHelpers.SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.7", cj);
            Statistic.AddCounter(cj, counterFax);

            dalvaLin.PrintersMonitor.Business.Commons.Counters.Counter counterScan = new Commons.Counters.Counter(Commons.Counters.CounterType.Scan);
            // Scan Total is the sum of three readings, e.g. 40 + 15 + 5 gives 55; no Mono or Color
            // split is recorded.
            counterScan.Total = dalvaLin.PrintersMonitor.Business.SnmpHelpers.SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.54.2.2.1.3.1", cj);
            counterScan.Total += dalvaLin.PrintersMonitor.Business.SnmpHelpers.SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.54.2.2.1.3.2", cj);
            counterScan.Total += dalvaLin.PrintersMonitor.Business.SnmpHelpers.SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.54.2.2.1.3.3", cj);
            Statistic.AddCounter(cj, counterScan);
        }
    }
}
