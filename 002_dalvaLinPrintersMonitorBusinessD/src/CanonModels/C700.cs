/*
 * Canon model adapter that gets its counters from CanonDefaultEngine and its supplies from the
 * inherited loader, then relabels any supply typed OPC as PhotoConductor. Capability flags and
 * firmware come unchanged from CanonStatistics.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Supplies;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Interfaces;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.CanonModels.Engines;
using System;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.CanonModels
{
    public class C700 : CanonStatistics, IPrinterDevice
    {
        public C700(dalvaLin.PrintersMonitor.Business.Commons.Printer.PrinterDevice printerDevice)
        {
            this.printerDevice = printerDevice;
        }

        public override void LoadCountersList()
        {
            // The engine is a local that receives only printerDevice, so that device object is the
            // one place its work can show up for this adapter.
            var engine = new CanonDefaultEngine(printerDevice);
            engine.LoadCountersList();
        }

        public override void LoadSuppliesList()
        {
            base.LoadSuppliesList();

            foreach (var supply in printerDevice.SuppliesList)
            {
                if(supply.Type == SupplyType.OPC)
                {
                    supply.Type = SupplyType.PhotoConductor;
                }
            }
        }
    }
}
