/*
 * Dell counter loader that builds one General counter from the inherited OidGeneral and counts all
 * of it as mono. Supplies come from DellStatistics.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.DellModels.Engines
{
    public class DellDefaultModel : DellStatistics
    {
        public DellDefaultModel(dalvaLin.PrintersMonitor.Business.Commons.Printer.PrinterDevice printerDevice) 
        {
            this.printerDevice = printerDevice;
        }

        public override void LoadCountersList()
        {
            Counter counterGeneral = new(CounterType.General)
            {
                Total = SnmpHelper.GetResponseInt32(OidGeneral, printerDevice)
            };
            // Mono copies Total, so a reading of 2500 gives Total 2500 and Mono 2500, with Color
            // left as constructed.
            counterGeneral.Mono = counterGeneral.Total;
            AddCounter(printerDevice, counterGeneral);
        }

        public override void LoadSuppliesList()
        {
            base.LoadSuppliesList();
        }

    }
}
