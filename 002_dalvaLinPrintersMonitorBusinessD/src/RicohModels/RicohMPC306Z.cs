/*
 * Declares a device model that reports color, duplex, fax, scan and copier as present without
 * querying the device. Both the counter and supply overrides only call the base methods, so their
 * values come unchanged from RicohStatistics. The constructor stores the device in cj for them.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.RicohModels
{
    public class RicohMPC306Z : RicohStatistics
    {
        public RicohMPC306Z(PrinterDevice printerDevice) { cj = printerDevice; }

        public override void GetIsColor()
        {
            cj.IsColor = true;
        }

        public override void GetIsDuplex()
        {
            cj.IsDuplex = true;
        }

        public override void GetIsFax()
        {
            cj.IsFax = true;
        }

        public override void GetIsScan()
        {
            cj.IsScan = true;
        }

        public override void GetIsCopier()
        {
            cj.IsCopier = true;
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
