/*
 * Loads counters for a device model by running the shared RicohDefaultEngine and then appending
 * three color-level counters. All capability flags are set true without querying, and supplies
 * come from RicohStatistics. Both the engine and the helper are built on the same device, cj.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.RicohModels.Engines;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.RicohModels
{
    public class RicohMPC307 : RicohStatistics
    {
        public RicohMPC307(PrinterDevice printerDevice)
        {
            cj = printerDevice;
        }

        public override void GetIsCopier()
        {
            cj.IsCopier = true;
        }

        public override void GetIsFax()
        {
            cj.IsFax = true;
        }

        public override void GetIsColor()
        {
            cj.IsColor = true;
        }

        public override void GetIsDuplex()
        {
            cj.IsDuplex = true;
        }

        public override void GetIsScan()
        {
            cj.IsScan = true;
        }

        public override void LoadSuppliesList()
        {
            base.LoadSuppliesList();
        }

        public override void LoadCountersList()
        {           
            // The engine fills the standard counters first, and the color-level counters below are
            // added after them.
            RicohDefaultEngine defaultRicoh = new RicohDefaultEngine(cj);
            defaultRicoh.LoadCountersList();

            // The helper reads counters by numeric id, here 854, 855 and 856, one per color level.
            // For each, Color is copied from Total.
            RicohDefaultHelper ricohDefaultHelper = new RicohDefaultHelper(cj);
            Counter c4 = new Counter(CounterType.ColorLevel_01);
            c4.Total = ricohDefaultHelper.GetCounter(854);
            c4.Color = c4.Total;
            Statistic.AddCounter(cj, c4);
            
            c4 = new Counter(CounterType.ColorLevel_02);
            c4.Total = ricohDefaultHelper.GetCounter(855);
            c4.Color = c4.Total;
            Statistic.AddCounter(cj, c4);

            c4 = new Counter(CounterType.ColorLevel_03);
            c4.Total = ricohDefaultHelper.GetCounter(856);
            c4.Color = c4.Total;
            Statistic.AddCounter(cj, c4);
        }
    }
}
