using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.HPModels.Engines
{
    /// <summary>
    /// The A4-equivalent units of the newer HP firmware: total, mono and colour are kept as 32-bit
    /// floats, read as HPColorLaserJetProMFPM479fdw reads them. A value the printer does not give
    /// reads as 0.
    /// </summary>
    public class HPNewA4Units : HPStatistics
    {
        public HPNewA4Units(PrinterDevice printerDevice)
        {
            cj = printerDevice;
        }

        public override void LoadCountersList()
        {
            Counter totalA4Units = new Counter(CounterType.Total_A4_Units);
            totalA4Units.Total = GetValueFromByteArray(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.2.0");
            totalA4Units.Mono = GetValueFromByteArray(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.12.0");
            totalA4Units.Color = GetValueFromByteArray(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.13.0");
            Statistic.AddCounter(cj, totalA4Units);
        }
    }
}
