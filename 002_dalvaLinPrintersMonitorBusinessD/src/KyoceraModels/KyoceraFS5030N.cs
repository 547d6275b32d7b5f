namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.KyoceraModels;

using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;
using dalvaLin.PrintersMonitor.Business.Commons.Counters;

/// <summary>
/// Obtiene las propiedades de un objeto de tipo <see cref="PrinterDevice"/> para una impresora Kyocera modelo FS-5030N
/// </summary>
public class KyoceraFS5030N : KyoceraStatistics
{
    public KyoceraFS5030N(PrinterDevice printerDevice)
    {
        PrinterDevice = printerDevice;
    }

    /// <summary>
    /// Replaces the base counter loading, so only the general and print counters exist for this
    /// model.
    /// </summary>
    public override void LoadCountersList()
    {
        Counter generalCounter = new Counter(CounterType.General);
        generalCounter.Total = SnmpHelper.GetResponseInt32(OidGeneral, PrinterDevice);
        Statistic.AddCounter(PrinterDevice, generalCounter);

        Counter printCounter = new Counter(CounterType.Print);
        printCounter.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.2.1.1.3.1.1", PrinterDevice);
        printCounter.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.2.1.1.3.1.2", PrinterDevice);
        // The total is built from the two reads, e.g. 900 mono + 100 colour = 1000.
        printCounter.Total = printCounter.Mono + printCounter.Color;
        Statistic.AddCounter(PrinterDevice, printCounter);
    }

    //Simplemente llama al método base
    /// <summary>
    /// Obtiene las lista de suministros.
    /// </summary>
    public override void LoadSuppliesList()
    {
        // Kept so the model defines its own supplies loading, but it adds nothing to the base
        // behaviour.
        base.LoadSuppliesList();
    }
}
