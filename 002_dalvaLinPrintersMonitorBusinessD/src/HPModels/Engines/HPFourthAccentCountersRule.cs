using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.HPModels.Engines
{
    /// <summary>
    /// The colour-usage ("accent") counters of the fourth-colour printers, which HPDefaultModel
    /// loads last. No file tells where the printer keeps them, so this rule adds no counter; it
    /// must not fall back to the base reading, which would sum a second General counter into the
    /// callers' list.
    /// </summary>
    public class HPFourthAccentCountersRule : HPStatistics
    {
        public HPFourthAccentCountersRule(PrinterDevice printerDevice)
        {
            cj = printerDevice;
        }

        public override void LoadCountersList()
        {
        }
    }
}
