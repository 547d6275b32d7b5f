/*
 * Adapts the Develop statistics for the Ineo +280 by adjusting what the shared code reads.
 * Supplies are loaded by the base class and then rewritten in place: non-toner levels are mirrored
 * and the waste toner level is overwritten. Counters start from the full DevelopDefaultEngine set.
 * Its Copy counter is then dropped and replaced by one read from model-specific OIDs. Last come
 * per-paper-size counters taken from indices 1 to 10 of the size table.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.DevelopModels.Engines;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.DevelopModels;

/// <summary>
/// Classe personalizada para impressoras do modelo Develop Ineo +280
/// </summary>
public class DevelopIneo280 : DevelopStatistics
{
    public DevelopIneo280(PrinterDevice printerDevice) => Printer = printerDevice;

    public override void LoadSuppliesList()
    {
        base.LoadSuppliesList();
        // Runs after base.LoadSuppliesList, so it edits the entries that call just placed in
        // Printer.SuppliesList.
        foreach (var supply in Printer.SuppliesList)
        {
            if (supply.Type != Commons.Supplies.SupplyType.Toner)
            {
                // Every non-toner level is mirrored on a 0 to 100 scale, for example 30 becomes
                // 70; toner values are kept as read.
                supply.StatusRemain = 100 - supply.StatusRemain;
            }

            //Correção do level do WasteToner note que pela arvore SNMP principal esse suprimento deveria de fato reportar, entretanto reporta 0 mesmo se cheio
            //apesar de reportar que há problemas. Fora isso o equipamento não reporta nenhum WasterCollector como descrito na spec snmp, apenas o Waste Toner.
            if (supply.Type == Commons.Supplies.SupplyType.WasterToner)
            {
                // Waste toner also passed the non-toner branch above, so its mirrored value is
                // discarded and replaced by the fixed value -3.
                supply.StatusRemain = -3;
            }
        }
    }

    public override void LoadCountersList()
    {
        // The default engine is built on the same Printer, so its counters are loaded for this
        // device before the loop below edits the list.
        new DevelopDefaultEngine(Printer).LoadCountersList();

        //Clean default wrong total counter values for default model.
        foreach (Counter item in Printer.CountersList)
        {
            if (item.Type == CounterType.Copy)
            {
                Printer.CountersList.Remove(item);
                // Stopping right after Remove is required, because continuing a foreach over a
                // List after changing it throws InvalidOperationException; only the first Copy
                // counter is removed.
                break;
            }
        }

        Counter copy = new Counter(CounterType.Copy);
        copy.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.18334.1.1.1.5.7.2.2.1.5.1.1", Printer);
        // Color adds three separate colour readings. With Mono 1000 and colour reads of 200, 50
        // and 30, Color is 280 and Total below is 1280.
        copy.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.18334.1.1.1.5.7.2.2.1.5.2.1", Printer) + SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.18334.1.1.1.5.7.2.2.1.5.3.1", Printer) + SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.18334.1.1.1.5.7.2.2.1.5.4.1", Printer);
        copy.Total = copy.Mono + copy.Color;
        Statistic.AddCounter(Printer, copy);

        Counter copyA3 = new Counter(CounterType.A3);
        // The size counters that follow read consecutive indices 1 to 10 of the same table that
        // the default engine reads at indices 14 to 23.
        copyA3.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.18334.1.1.1.5.7.2.4.1.5.1.1", Printer);
        Statistic.AddCounter(Printer, copyA3);

        Counter copyB4 = new Counter(CounterType.B4);
        copyB4.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.18334.1.1.1.5.7.2.4.1.5.1.2", Printer);
        Statistic.AddCounter(Printer, copyB4);

        Counter copyA4 = new Counter(CounterType.A4);
        copyA4.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.18334.1.1.1.5.7.2.4.1.5.1.3", Printer);
        Statistic.AddCounter(Printer, copyA4);

        Counter copyB5 = new Counter(CounterType.B5);
        copyB5.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.18334.1.1.1.5.7.2.4.1.5.1.4", Printer);
        Statistic.AddCounter(Printer, copyB5);

        Counter copyA5 = new Counter(CounterType.A5);
        copyA5.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.18334.1.1.1.5.7.2.4.1.5.1.5", Printer);
        Statistic.AddCounter(Printer, copyA5);

        Counter copy8x13 = new Counter(CounterType.Size8x13);
        copy8x13.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.18334.1.1.1.5.7.2.4.1.5.1.6", Printer);
        Statistic.AddCounter(Printer, copy8x13);

        Counter copy8K = new Counter(CounterType.Size_8K);
        copy8K.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.18334.1.1.1.5.7.2.4.1.5.1.7", Printer);
        Statistic.AddCounter(Printer, copy8K);

        Counter copy16K = new Counter(CounterType.Size_16K);
        copy16K.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.18334.1.1.1.5.7.2.4.1.5.1.8", Printer);
        Statistic.AddCounter(Printer, copy16K);

        Counter copyB6 = new Counter(CounterType.B6);
        copyB6.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.18334.1.1.1.5.7.2.4.1.5.1.9", Printer);
        Statistic.AddCounter(Printer, copyB6);

        Counter copyOthers = new Counter(CounterType.Others);
        copyOthers.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.18334.1.1.1.5.7.2.4.1.5.1.10", Printer);
        Statistic.AddCounter(Printer, copyOthers);
    }
}
