/*
 * Adds three colour-level counters to the counters the default Ricoh engine already reads, each
 * taken from the engine counter table by counter ID through RicohDefaultHelper.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.RicohModels.Engines
{
    /// <summary>
    /// The default engine's counters plus colour levels 1 to 3 (counter IDs 854 to 856), which
    /// hold Total only.
    /// </summary>
    public class RicohDefaultEngineColorLevel : RicohDefaultEngine
    {
        public RicohDefaultEngineColorLevel(PrinterDevice printerDevice) : base(printerDevice)
        {
        }

        public override void LoadCountersList()
        {
            // The base counters are added first, so the colour levels follow them.
            base.LoadCountersList();

            RicohDefaultHelper helper = new RicohDefaultHelper(_printerDevice);
            CounterType[] levels = { CounterType.ColorLevel_01, CounterType.ColorLevel_02, CounterType.ColorLevel_03 };

            for (int i = 0; i < levels.Length; i++)
            {
                Counter counter = new Counter(levels[i]);
                // The array order sets the ID: i = 2 gives ColorLevel_03 and ID 856; an ID the
                // table lacks leaves Total at 0.
                counter.Total = helper.GetCounter(854 + i);
                Statistic.AddCounter(_printerDevice, counter);
            }
        }
    }
}
