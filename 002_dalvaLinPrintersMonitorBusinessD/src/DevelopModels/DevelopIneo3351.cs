using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.DevelopModels.Engines;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.DevelopModels;

/// <summary>
/// Classe personalizada para impressoras do modelo Develop Ineo +3351
/// </summary>
public class DevelopIneo3351 : DevelopStatistics
{
    /// <summary>
    /// Reader for the Ineo +3351: uses the generic Develop counters but drops B5 and adds A4 in its
    /// place.
    /// </summary>
    public DevelopIneo3351(PrinterDevice printerDevice) => Printer = printerDevice;

    public override void LoadCountersList()
    {
        new DevelopDefaultEngine(Printer).LoadCountersList();

        //Remove o contador padrão de B5 e inclui o de A4 conforme documentos do fornecedor.
        foreach (Counter counter in Printer.CountersList)
        {
            if (counter.Type == CounterType.B5)
            {
                // Break after removing the first B5 match, because changing the list while the
                // foreach runs would throw.
                Printer.CountersList.Remove(counter);
                break;
            }
        }

        Counter copyA4 = new Counter(CounterType.A4);
        // This reads the same entry (.17) that the default engine reads for B5, so the value stays
        // the same and is now labelled A4.
        copyA4.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.18334.1.1.1.5.7.2.4.1.5.1.17", Printer);
        Statistic.AddCounter(Printer, copyA4);
    }
}
