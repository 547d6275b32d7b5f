/*
 * Reads page counters for one Ricoh model over SNMP and registers three counters: General, Print
 * and Duplex. It derives some fields instead of reading them. The supply list is left entirely to
 * the base class.
 */
using device = dalvaLin.PrintersMonitor.Business.Commons.Printer;
using snmp = dalvaLin.PrintersMonitor.Business.SnmpHelpers;
using supply = dalvaLin.PrintersMonitor.Business.Commons.Supplies;
using counter = dalvaLin.PrintersMonitor.Business.Commons.Counters;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.RicohModels
{
    public class RicohSPC420dn : RicohStatistics
    {
        /// <summary>
        /// Initialize a new ricoh printer.
        /// </summary>
        /// <param name="printerDevice">printer instance</param>
        public RicohSPC420dn(device.PrinterDevice printerDevice)
        {
            this._printerDevice = printerDevice;
        }


        /// <summary>
        /// Load page counters collection.
        /// </summary>
        public override void LoadCountersList()
        {
            counter.Counter objCounter;

            //  counter General
            objCounter = new counter.Counter(counter.CounterType.General);
            // General Total comes from the inherited OidGeneral, and Mono from a model-specific
            // row.
            objCounter.Total = snmp.SnmpHelper.GetResponseInt32(this.OidGeneral, this._printerDevice);
            objCounter.Mono = snmp.SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.367.3.2.1.2.19.5.1.9.18", this._printerDevice);
            // Color is the remainder, e.g. Total 1000 and Mono 700 give 300; if Mono is higher
            // than Total, the result is negative.
            objCounter.Color = objCounter.Total - objCounter.Mono;
            Statistic.AddCounter(this._printerDevice, objCounter);

            //  Print by Size
            objCounter = new counter.Counter(counter.CounterType.Print);
            objCounter.Color = snmp.SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.367.3.2.1.2.19.5.1.9.13", this._printerDevice);
            objCounter.Mono = snmp.SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.367.3.2.1.2.19.5.1.9.14", this._printerDevice);
            // Print Total is the sum of the two readings, so it always equals Mono + Color for
            // this counter.
            objCounter.Total = objCounter.Mono + objCounter.Color;
            Statistic.AddCounter(this._printerDevice, objCounter);

            //  Print by Duplex
            objCounter = new counter.Counter(counter.CounterType.Duplex);
            // The Duplex counter has only Total set.
            objCounter.Total = snmp.SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.367.3.2.1.2.19.5.1.9.23", this._printerDevice);
            Statistic.AddCounter(this._printerDevice, objCounter);
        }

        /// <summary>
        /// Load supplies productsList.
        /// </summary>
        public override void LoadSuppliesList()
        {
            base.LoadSuppliesList();
        }
    }
}
