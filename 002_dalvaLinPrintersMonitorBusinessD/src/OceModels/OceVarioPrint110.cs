/*
 * Loads counters for one Océ model by reusing the default Océ loader on the shared PrinterDevice,
 * then treats the Total and Large counters as mono-only.
 */
using System;
using System.Net.NetworkInformation;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.OceModels.Engines;
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.OceModels
{
    public class OceVarioPrint110 : OceStatistics
    {
        // ENGINE
        //---------------------------------------------------------------------------------
        public OceVarioPrint110(PrinterDevice printerDevice)
        {
            PD = printerDevice;
        }
        //---------------------------------------------------------------------------------

        // ENGINE - CountersList
        //---------------------------------------------------------------------------------
        public override void LoadCountersList()
        {
            new OceDefaultModel(PD as PrinterDevice).LoadCountersList();

            // Runs after the default loader so it adjusts the counters that loader placed in
            // PD.CountersList.
            foreach (Counter c in PD.CountersList)
            {
                if (c.Type == CounterType.Total || c.Type == CounterType.Large)
                {
                    // Mono takes the Total value, e.g. a Total counter reading 1200 gets Mono
                    // 1200; other counter types keep their loaded values.
                    c.Mono = c.Total;
                }
            }
        }
    }
    //---------------------------------------------------------------------------------
}
