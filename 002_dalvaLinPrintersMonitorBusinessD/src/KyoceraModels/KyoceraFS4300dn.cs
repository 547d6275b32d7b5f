namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.KyoceraModels;

using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;
using dalvaLin.PrintersMonitor.Business.Commons.Counters;

/// <summary>
/// Obtiene las propiedades de un objeto de tipo <see cref="PrinterDevice"/> para una impresora Kyocera modelo FS-4300DN
/// </summary>
public class KyoceraFS4300dn : KyoceraStatistics
{
    public KyoceraFS4300dn(PrinterDevice printerDevice)
    {
        PrinterDevice = printerDevice;
    }

    /// <returns>String en formato: "System:¬Engine:"</returns>
    public override string GetFirmwareVersion()
    {
        // The two values are joined with '¬' as a separator, e.g.
        // "System:2H0_2F00¬Engine:2H0_1000".
        return $"System:{SnmpHelper.GetResponse(".1.3.6.1.4.1.1347.42.5.4.1.5.1", PrinterDevice)}" +
            $"¬Engine:{SnmpHelper.GetResponse(".1.3.6.1.4.1.1347.42.5.4.1.5.2", PrinterDevice)}";
    }

    /// <summary>
    /// Se recalculan los contadores mono de las hojas A4 y Letter y se añade el contador de impresión
    /// </summary>
    public override void LoadCountersList()
    {
        // The base counters must exist before the loop, because the loop changes them in place.
        base.LoadCountersList();

        foreach (Counter counter in PrinterDevice.CountersList)
        {
            if (counter.Type == CounterType.A4 || counter.Type == CounterType.Letter)
            {
                // The A4 and Letter mono values are overwritten with the total even on a colour
                // device, so any colour pages are counted as mono.
                counter.Mono = counter.Total;
            }
        }

        // The print counter is added after the base counters and is not checked against them, so a
        // base print counter would end up next to this one.
        Counter printCounter = new Counter(CounterType.Print);
        printCounter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.43.10.1.1.12.1.1", PrinterDevice);
        printCounter.Mono = printCounter.Total;
        Statistic.AddCounter(PrinterDevice, printCounter);
    }
}
