/*
 * Reads one SNMP counter for the Dell 2330dn and records it as the general page count, with every
 * page treated as monochrome. Supplies are left to the inherited DellStatistics behaviour.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.DellModels;

/// <summary>
/// Classe de equipamento Dell 2330dn
/// </summary>
public class Dell2330dn : DellStatistics
{
    public Dell2330dn(PrinterDevice printerDevice) => Printer = printerDevice;

    public override void LoadCountersList()
    {
        Counter total = new Counter(CounterType.General);
        total.Total = SnmpHelper.GetResponseInt32(OidGeneral, Printer);
        // Copying Total into Mono marks every counted page as monochrome.
        total.Mono = total.Total;
        Statistic.AddCounter(Printer, total);
    }

    public override void LoadSuppliesList()
    {
        base.LoadSuppliesList();
    }
}
