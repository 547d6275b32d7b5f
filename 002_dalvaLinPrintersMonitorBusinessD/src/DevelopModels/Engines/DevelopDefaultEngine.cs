/*
 * Provides the default Develop counter set: one SNMP read per value, each wrapped in a Counter and
 * handed to Statistic.AddCounter for the engine's Printer. Besides serving as a handler in its own
 * right, it is created by model classes such as DevelopIneo280. Those classes call
 * LoadCountersList on a new instance over the same Printer and then replace entries in
 * Printer.CountersList. They find counters by CounterType, so changing a type here changes what
 * they remove.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.DevelopModels.Engines;

public class DevelopDefaultEngine : DevelopStatistics
{
    public DevelopDefaultEngine(PrinterDevice printerDevice) => Printer = printerDevice;

    /// <summary>
    /// Reads the serial number from the standard Printer MIB rather than the vendor branch and
    /// returns it as text via ToString.
    /// </summary>
    public override string GetSerialNumber() => SnmpHelper.GetResponse("1.3.6.1.2.1.43.5.1.1.17.1 ", Printer).ToString();

    public override void LoadCountersList()
    {
        Counter general = new Counter(CounterType.General);
        general.Total = SnmpHelper.GetResponseInt32(OidGeneral, Printer);
        // General reads the inherited OidGeneral and carries only a Total.
        Statistic.AddCounter(Printer, general);

        Counter copyPrint = new Counter(CounterType.Print);
        copyPrint.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.18334.1.1.1.5.7.2.2.1.5.1.2", Printer);
        copyPrint.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.18334.1.1.1.5.7.2.2.1.5.2.2", Printer);
        // Mono and Color come from the same table row, with the second-to-last index choosing mono
        // (1) or colour (2); Total is their sum, for example 800 + 200 = 1000.
        copyPrint.Total = copyPrint.Mono + copyPrint.Color;
        Statistic.AddCounter(Printer, copyPrint);

        Counter copyMain = new Counter(CounterType.Copy);
        copyMain.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.18334.1.1.1.5.7.2.2.1.5.1.1", Printer);
        copyMain.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.18334.1.1.1.5.7.2.2.1.5.2.1", Printer);
        copyMain.Total = copyMain.Mono + copyMain.Color;
        Statistic.AddCounter(Printer, copyMain);

        Counter copyFax = new Counter(CounterType.Fax);
        // Fax uses += so two readings accumulate into Total on top of the value the new Counter
        // starts with; reads of 40 and 60 add 100.
        copyFax.Total += SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.18334.1.1.1.5.7.2.3.1.9.1", Printer);
        copyFax.Total += SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.18334.1.1.1.5.7.2.3.1.10.1", Printer);
        Statistic.AddCounter(Printer, copyFax);

        //Copias xerox tamanho grande
        Counter copyPrintLarge = new Counter(CounterType.PrintLarge);
        // Large counters mirror the Print and Copy pair but read column 7 instead of column 5.
        copyPrintLarge.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.18334.1.1.1.5.7.2.2.1.7.1.2", Printer);
        copyPrintLarge.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.18334.1.1.1.5.7.2.2.1.7.2.2", Printer);
        copyPrintLarge.Total = copyPrintLarge.Mono + copyPrintLarge.Color;
        Statistic.AddCounter(Printer, copyPrintLarge);

        //Copias xerox principal tamanho médio
        Counter copyMainLarge = new Counter(CounterType.CopyLarge);
        copyMainLarge.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.18334.1.1.1.5.7.2.2.1.7.1.1", Printer);
        copyMainLarge.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.18334.1.1.1.5.7.2.2.1.7.2.1", Printer);
        copyMainLarge.Total = copyMainLarge.Mono + copyMainLarge.Color;
        Statistic.AddCounter(Printer, copyMainLarge);

        //Impressões Frente e Verso
        Counter duplex = new Counter(CounterType.Duplex);
        // Duplex is a single scalar read, so only Total is set.
        duplex.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.18334.1.1.1.5.7.2.1.3.0", Printer);
        Statistic.AddCounter(Printer, duplex);

        Counter copyA3 = new Counter(CounterType.A3);
        // Paper-size counters read consecutive indices 14 to 23 of one table, one CounterType per
        // index; DevelopIneo3351 drops the B5 entry at index 17 and re-adds that reading as A4.
        copyA3.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.18334.1.1.1.5.7.2.4.1.5.1.14", Printer);
        Statistic.AddCounter(Printer, copyA3);

        Counter copyA4 = new Counter(CounterType.A4);
        copyA4.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.18334.1.1.1.5.7.2.4.1.5.1.15", Printer);
        Statistic.AddCounter(Printer, copyA4);

        Counter copyB4 = new Counter(CounterType.B4);
        copyB4.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.18334.1.1.1.5.7.2.4.1.5.1.16", Printer);
        Statistic.AddCounter(Printer, copyB4);

        Counter copyB5 = new Counter(CounterType.B5);
        copyB5.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.18334.1.1.1.5.7.2.4.1.5.1.17", Printer);
        Statistic.AddCounter(Printer, copyB5);

        Counter copy5X8 = new Counter(CounterType.Size5x8);
        copy5X8.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.18334.1.1.1.5.7.2.4.1.5.1.18", Printer);
        Statistic.AddCounter(Printer, copy5X8);

        Counter copy8X11 = new Counter(CounterType.Size8x11);
        copy8X11.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.18334.1.1.1.5.7.2.4.1.5.1.19", Printer);
        Statistic.AddCounter(Printer, copy8X11);

        Counter copy8X14 = new Counter(CounterType.Size8x14);
        copy8X14.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.18334.1.1.1.5.7.2.4.1.5.1.20", Printer);
        Statistic.AddCounter(Printer, copy8X14);

        Counter copy11X17 = new Counter(CounterType.Size11x17);
        copy11X17.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.18334.1.1.1.5.7.2.4.1.5.1.21", Printer);
        Statistic.AddCounter(Printer, copy11X17);

        Counter copyBanner = new Counter(CounterType.Banner);
        copyBanner.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.18334.1.1.1.5.7.2.4.1.5.1.22", Printer);
        Statistic.AddCounter(Printer, copyBanner);

        Counter copyOther = new Counter(CounterType.Other);
        copyOther.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.18334.1.1.1.5.7.2.4.1.5.1.23", Printer);
        // Other closes the size range at index 23; it is a different CounterType from the Others
        // used by DevelopIneo280.
        Statistic.AddCounter(Printer, copyOther);

        //Scan
        Counter copyScan = new Counter(CounterType.Scan);
        // Scan counters read columns 5 and 6 of the same table whose columns 9 and 10 feed the fax
        // total.
        copyScan.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.18334.1.1.1.5.7.2.3.1.5.1", Printer);
        Statistic.AddCounter(Printer, copyScan);

        Counter copyScanLarge = new Counter(CounterType.ScanLarge);
        copyScanLarge.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.18334.1.1.1.5.7.2.3.1.6.1", Printer);
        Statistic.AddCounter(Printer, copyScanLarge);
    }
}
