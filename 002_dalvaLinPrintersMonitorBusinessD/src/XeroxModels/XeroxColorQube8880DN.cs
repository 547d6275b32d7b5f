/*
 * Reads firmware and counters over SNMP for a ColorQube 8880DN and relies on the base class for
 * all other data.
 */
using System;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.Commons.Supplies;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;
using dalvaLin.PrintersMonitor.Business.Commons.Counters;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.XeroxModels
{
    public class XeroxColorQube8880DN : XeroxStatistics
    {

        public XeroxColorQube8880DN(PrinterDevice printerDevice)
        {
            this.printerDevice = printerDevice;
        }
        /// <summary>
        /// Joins five labelled installed-software entries with '¬'. Each response string is used
        /// whole, not split and trimmed as for the 8580DN.
        /// </summary>
        public override string GetFirmwareVersion()
        {
            return "System:" + SnmpHelper.GetResponse(".1.3.6.1.2.1.25.6.3.1.2.2500", printerDevice).ToString() +
                    "¬Operating System:" + SnmpHelper.GetResponse(".1.3.6.1.2.1.25.6.3.1.2.4", printerDevice).ToString() +
                    "¬PostScript:" + SnmpHelper.GetResponse(".1.3.6.1.2.1.25.6.3.1.2.1", printerDevice).ToString() +
                    "¬Engine:" + SnmpHelper.GetResponse(".1.3.6.1.2.1.25.6.3.1.2.3", printerDevice).ToString() +
                    "¬Network:" + SnmpHelper.GetResponse(".1.3.6.1.2.1.25.6.3.1.2.2", printerDevice).ToString();

        }
        /// <summary>
        /// After the base class loads the counters, every General counter keeps only its Total.
        /// Mono and Color are set to 0, so a General entry of Total 5000, Mono 3000, Color 2000
        /// ends as 5000, 0, 0.
        /// </summary>
        public override void LoadCountersList()
        {
            base.LoadCountersList();
            foreach (Counter counter in printerDevice.CountersList)
            {
                if(counter.Type == CounterType.General)
                {
                    counter.Mono = counter.Color = 0;
                }
            }
        }


    }
}
