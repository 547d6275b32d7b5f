/*
 * Builds the Ineo +458 counter list directly instead of going through DevelopDefaultEngine. It
 * reads the same OIDs the default engine uses for the general, print, copy, large print, large
 * copy, duplex, A3 and A4 counters. It leaves out fax, scan and the other paper sizes. Supplies
 * and the serial number are inherited from DevelopStatistics.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.DevelopModels;

/// <summary>
/// Classe personalizada para impressoras do modelo Develop Ineo +458
/// </summary>
public class DevelopIneo458 : DevelopStatistics
{
    public DevelopIneo458(PrinterDevice printerDevice) => Printer = printerDevice;

    public override void LoadCountersList()
    {
        Counter copyGeneral = new Counter(CounterType.General);
        // OidGeneral is inherited from DevelopStatistics, so this reads the same total that the
        // default engine records.
        copyGeneral.Total = SnmpHelper.GetResponseInt32(OidGeneral, Printer);
        Statistic.AddCounter(Printer, copyGeneral);

        Counter copyPrint = new Counter(CounterType.Print);
        copyPrint.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.18334.1.1.1.5.7.2.2.1.5.1.2", Printer);
        copyPrint.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.18334.1.1.1.5.7.2.2.1.5.2.2", Printer);
        // Total is always the sum of the two reads, for example Mono 4000 and Color 1500 give
        // 5500; the same pattern is used for each paired counter below.
        copyPrint.Total = copyPrint.Mono + copyPrint.Color;
        Statistic.AddCounter(Printer, copyPrint);

        Counter copyMain = new Counter(CounterType.Copy);
        copyMain.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.18334.1.1.1.5.7.2.2.1.5.1.1", Printer);
        copyMain.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.18334.1.1.1.5.7.2.2.1.5.2.1", Printer);
        copyMain.Total = copyMain.Mono + copyMain.Color;
        Statistic.AddCounter(Printer, copyMain);

        //Copias xerox tamanho grande
        Counter largeCounter = new Counter(CounterType.PrintLarge);
        // Large-size counters read column 7 of the table where the normal counters use column 5;
        // the last index selects print (2) or copy (1).
        largeCounter.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.18334.1.1.1.5.7.2.2.1.7.1.2", Printer);
        largeCounter.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.18334.1.1.1.5.7.2.2.1.7.2.2", Printer);
        largeCounter.Total = largeCounter.Mono + largeCounter.Color;
        Statistic.AddCounter(Printer, largeCounter);

        //Copias xerox principal tamanho médio
        Counter copyMainLarge = new Counter(CounterType.CopyLarge);
        copyMainLarge.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.18334.1.1.1.5.7.2.2.1.7.1.1", Printer);
        copyMainLarge.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.18334.1.1.1.5.7.2.2.1.7.2.1", Printer);
        copyMainLarge.Total = copyMainLarge.Mono + copyMainLarge.Color;
        Statistic.AddCounter(Printer, copyMainLarge);

        //Impressões Frente e Verso
        Counter duplexCounter = new Counter(CounterType.Duplex);
        // Duplex has only a Total; Mono and Color are not set.
        duplexCounter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.18334.1.1.1.5.7.2.1.3.0", Printer);
        Statistic.AddCounter(Printer, duplexCounter);

        //A3
        Counter a3Counter = new Counter(CounterType.A3);
        // A3 and A4 use indices 14 and 15 of the size table, matching the default engine.
        a3Counter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.18334.1.1.1.5.7.2.4.1.5.1.14", Printer);
        Statistic.AddCounter(Printer, a3Counter);

        //A4
        Counter a4Counter = new Counter(CounterType.A4);
        a4Counter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.18334.1.1.1.5.7.2.4.1.5.1.15", Printer);
        Statistic.AddCounter(Printer, a4Counter);
    }
}
