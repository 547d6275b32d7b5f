/*
 * Fallback statistics type: the factory loads the model name and always returns an
 * UnknownDefaultModel, and both list loaders simply defer to the Statistic base.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.UnknownModels.Engines;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers
{
    public abstract class UnknownStatistics : Statistic
    {
        internal static UnknownStatistics GetUnknownInstance(PrinterDevice printerDevice)
        {
            LoadModelName(ref printerDevice);
            return new UnknownDefaultModel(printerDevice);
        }

        public override void LoadCountersList()
        {
            base.LoadCountersList();
        }

        public override void LoadSuppliesList()
        {
            base.LoadSuppliesList();
        }
    }
}
