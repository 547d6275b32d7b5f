/*
 * Reads this printer's page counters over SNMP into the held PrinterDevice, and patches part
 * numbers in the supplies the base class loads. The logic matches the FS-4020DN except for the
 * Print counter. Here it is built from separate mono and color reads, and its Total is derived
 * from them. LoadCountersList replaces the base version without calling it. The constructor must
 * run first, so that every query and AddCounter call has a device.
 */
namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.KyoceraModels;

using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Supplies;

/// <summary>
/// Obtiene las propiedades de un objeto de tipo <see cref="PrinterDevice"/> para una impresora Kyocera modelo FS-5100DN
/// </summary>
public class KyoceraFS5100DN : KyoceraStatistics
{
    /// <summary>
    /// The device stored here is the target of all SNMP reads and the owner of every counter and
    /// supply that the load methods touch.
    /// </summary>
    public KyoceraFS5100DN(PrinterDevice printerDevice)
    {
        PrinterDevice = printerDevice;
    }

    /// <summary>
    /// Each counter is filled completely and then added at once. Counters are added in this order:
    /// General, Print, A4, B5, A5, Folio, Legal, Letter, Statement, UnknownPaper.
    /// </summary>
    public override void LoadCountersList()
    {
        Counter generalCounter = new Counter(CounterType.General);
        generalCounter.Total = SnmpHelper.GetResponseInt32(OidGeneral, PrinterDevice);
        Statistic.AddCounter(PrinterDevice, generalCounter);

        Counter printCounter = new Counter(CounterType.Print);
        // The mono and color print counts are read from two OIDs that differ only in the last
        // part, 1 for Mono and 2 for Color.
        printCounter.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.2.1.1.3.1.1", PrinterDevice);
        printCounter.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.2.1.1.3.1.2", PrinterDevice);
        // Total is computed here rather than read from the device. For example, Mono 800 and Color
        // 200 give Total 1000. It is not compared with the per-size totals read below.
        printCounter.Total = printCounter.Mono + printCounter.Color;
        Statistic.AddCounter(PrinterDevice, printCounter);

        //Counter Total A4
        Counter printCounterA4 = new Counter(CounterType.A4);
        // Each paper size reads one table. The column, 6, 7 or 8, selects Total, Mono or Color,
        // and the last OID part selects the size, running from 1 for A4 to 7 for Statement.
        printCounterA4.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.6.1.1", PrinterDevice);
        printCounterA4.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.7.1.1", PrinterDevice);
        printCounterA4.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.8.1.1", PrinterDevice);
        // When a non-color device reports 0 for both Mono and Color on A4, Mono takes Total. For
        // example, Total 900 gives Mono 900. Other sizes keep whatever values were read.
        if (!PrinterDevice.IsColor && printCounterA4.Mono == 0 && printCounterA4.Color == 0)
        {
            printCounterA4.Mono = printCounterA4.Total;
        }
        Statistic.AddCounter(PrinterDevice, printCounterA4);

        //Counter Total B5
        Counter printCounterB5 = new Counter(CounterType.B5);
        printCounterB5.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.6.1.2", PrinterDevice);
        printCounterB5.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.7.1.2", PrinterDevice);
        printCounterB5.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.8.1.2", PrinterDevice);
        Statistic.AddCounter(PrinterDevice, printCounterB5);

        //Counter Total A5
        Counter printCounterA5 = new Counter(CounterType.A5);
        printCounterA5.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.6.1.3", PrinterDevice);
        printCounterA5.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.7.1.3", PrinterDevice);
        printCounterA5.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.8.1.3", PrinterDevice);
        Statistic.AddCounter(PrinterDevice, printCounterA5);

        //Counter Folio
        Counter printCounterFolio = new Counter(CounterType.Folio);
        printCounterFolio.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.6.1.4", PrinterDevice);
        printCounterFolio.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.7.1.4", PrinterDevice);
        printCounterFolio.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.8.1.4", PrinterDevice);
        Statistic.AddCounter(PrinterDevice, printCounterFolio);

        //Counter Legal
        Counter printCounterLegal = new Counter(CounterType.Legal);
        printCounterLegal.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.6.1.5", PrinterDevice);
        printCounterLegal.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.7.1.5", PrinterDevice);
        printCounterLegal.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.8.1.5", PrinterDevice);
        Statistic.AddCounter(PrinterDevice, printCounterLegal);

        //Counter Letter
        Counter printCounterLetter = new Counter(CounterType.Letter);
        printCounterLetter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.6.1.6", PrinterDevice);
        printCounterLetter.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.7.1.6", PrinterDevice);
        printCounterLetter.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.8.1.6", PrinterDevice);
        Statistic.AddCounter(PrinterDevice, printCounterLetter);

        //Counter Statement
        Counter printCounterStatement = new Counter(CounterType.Statement);
        printCounterStatement.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.6.1.7", PrinterDevice);
        printCounterStatement.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.7.1.7", PrinterDevice);
        printCounterStatement.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.8.1.7", PrinterDevice);
        Statistic.AddCounter(PrinterDevice, printCounterStatement);

        //Counter UnknownPaper
        Counter printCounterUnknownPaper = new Counter(CounterType.UnknownPaper);
        // UnknownPaper adds rows 8 and 9 of the table for each column. For example, Mono readings
        // of 3 and 5 give Mono 8.
        printCounterUnknownPaper.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.6.1.8", PrinterDevice);
        printCounterUnknownPaper.Total += SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.6.1.9", PrinterDevice);

        printCounterUnknownPaper.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.7.1.8", PrinterDevice);
        printCounterUnknownPaper.Mono += SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.7.1.9", PrinterDevice);

        printCounterUnknownPaper.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.8.1.8", PrinterDevice);
        printCounterUnknownPaper.Color += SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.8.1.9", PrinterDevice);

        // This counter is added last, after all the named sizes.
        Statistic.AddCounter(PrinterDevice, printCounterUnknownPaper);
    }

    public override void LoadSuppliesList()
    {
        // The supply list must be populated by the base method before the loop below can adjust
        // it.
        base.LoadSuppliesList();

        //Ajusta el PartNumber con los datos del item "Toner Kit"
        foreach (Supply supply in PrinterDevice.SuppliesList)
        {
            // The test is case-insensitive: "TK", "tk" and "Tk" anywhere in the description all
            // match. Only supplies with a null or empty PartNumber are changed. A null Description
            // throws.
            if (supply.Description.ToLower().Contains("tk") && string.IsNullOrEmpty(supply.PartNumber))
            {
                // The full description text is copied unchanged, not just the part that contains
                // "tk".
                supply.PartNumber = supply.Description;
            }
        }
    }
}
