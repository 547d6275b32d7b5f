using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.RicohModels.Engines
{
    /// <summary>
    /// Adds the A3 full colour counter, Total only, from row 23 of the engine counter table, as
    /// the MP C2003, C2004ex, C3003 and C6003 read it.
    /// </summary>
    public class RicohA3FullColor : RicohStatistics
    {
        public RicohA3FullColor(PrinterDevice printerDevice)
        {
            _printerDevice = printerDevice;
        }

        public override void LoadCountersList()
        {
            Counter counter = new Counter(CounterType.A3_Full_Color);
            counter.Total = SnmpHelper.GetResponseInt32(Internal.OIDBase + ".2.19.5.1.9.23", _printerDevice);
            Statistic.AddCounter(_printerDevice, counter);
        }
    }
}
