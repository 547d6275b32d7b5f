/*
 * Builds the page counters and refines the supply levels for one Ricoh model, reading every value
 * over SNMP from the device held in _printerDevice. LoadCountersList fills five counters (General,
 * Print, Copy, Fax, Duplex) and registers each through Statistic.AddCounter. LoadSuppliesList lets
 * the base class build SuppliesList first, then overwrites levels in that list by position. The
 * supply loop therefore needs the base load to have run.
 */
using device = dalvaLin.PrintersMonitor.Business.Commons.Printer;
using counter = dalvaLin.PrintersMonitor.Business.Commons.Counters;
using snmp = dalvaLin.PrintersMonitor.Business.SnmpHelpers;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.RicohModels
{
    public class RicohSPC252SF : RicohStatistics
    {
        /// <summary>
        /// Initialize a new ricoh printer.
        /// </summary>
        /// <param name="printerDevice">printer instance</param>
        public RicohSPC252SF(device.PrinterDevice printerDevice)
        {
            this._printerDevice = printerDevice;
        }

        /// <summary>
        /// Load page counters collection.
        /// </summary>
        public override void LoadCountersList()
        {
            counter.Counter objCounter;
            Engines.RicohDefaultHelper helper = new Engines.RicohDefaultHelper(this._printerDevice);

            //  counter General
            objCounter = new counter.Counter(counter.CounterType.General);
            // The one objCounter variable is reassigned to a fresh Counter before each type, so
            // every counter gets its own instance once it has been registered.
            objCounter.Total = snmp.SnmpHelper.GetResponseInt32(this.OidGeneral, this._printerDevice);
            objCounter.Mono = snmp.SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.367.3.2.1.2.19.5.1.9.3", this._printerDevice);
            objCounter.Color = snmp.SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.367.3.2.1.2.19.5.1.9.2", this._printerDevice);
            Statistic.AddCounter(this._printerDevice, objCounter);

            //  Print by Size
            objCounter = new counter.Counter(counter.CounterType.Print);
            objCounter.Total = snmp.SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.367.3.2.1.2.19.5.1.9.4", this._printerDevice);
            objCounter.Mono = snmp.SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.367.3.2.1.2.19.5.1.9.6", this._printerDevice);
            objCounter.Color = snmp.SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.367.3.2.1.2.19.5.1.9.5", this._printerDevice);
            Statistic.AddCounter(this._printerDevice, objCounter);

            //  # PrintCopy
            objCounter = new counter.Counter(counter.CounterType.Copy);
            objCounter.Total = snmp.SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.367.3.2.1.2.19.5.1.9.12", this._printerDevice);
            objCounter.Mono = snmp.SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.367.3.2.1.2.19.5.1.9.15", this._printerDevice);
            objCounter.Color = snmp.SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.367.3.2.1.2.19.5.1.9.13", this._printerDevice);
            Statistic.AddCounter(this._printerDevice, objCounter);

            //  Print by Fax
            objCounter = new counter.Counter(counter.CounterType.Fax);
            // Fax and Duplex counters carry only Total; their Mono and Color stay at whatever the
            // Counter constructor sets.
            objCounter.Total = snmp.SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.367.3.2.1.2.19.5.1.9.18", this._printerDevice);
            Statistic.AddCounter(this._printerDevice, objCounter);

            //  Print by Duplex
            objCounter = new counter.Counter(counter.CounterType.Duplex);
            objCounter.Total = snmp.SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.367.3.2.1.2.19.5.1.9.17", this._printerDevice);
            Statistic.AddCounter(this._printerDevice, objCounter);

        }

        /// <summary>
        /// Load supplies productsList.
        /// </summary>
        public override void LoadSuppliesList()
        {
            base.LoadSuppliesList();

            // List index i is mapped to SNMP row i + 1, so SuppliesList[0] reads suffix ".1" and
            // SuppliesList[2] reads ".3"; this only lines up if the base class added supplies in
            // device row order.
            for (int i = 0; i < this._printerDevice.SuppliesList.Count; i++)
            {
                int statusLevel;
                // The response is turned into text and parsed. Only a parse that succeeds updates
                // both Level and StatusRemain; otherwise the values from the base load stay.
                if (int.TryParse(snmp.SnmpHelper.GetResponse(".1.3.6.1.2.1.43.11.1.1.9.1." + (i + 1).ToString(), this._printerDevice).ToString(), out statusLevel))
                {
                    this._printerDevice.SuppliesList[i].Level = statusLevel;
                    this._printerDevice.SuppliesList[i].StatusRemain = statusLevel;
                }
                // The second reading can override only StatusRemain, and only when it parses, so
                // Level keeps the value from the first reading.
                if (int.TryParse(snmp.SnmpHelper.GetResponse(".1.3.6.1.4.1.367.3.2.1.2.24.1.1.5." + (i + 1).ToString(), this._printerDevice).ToString(), out statusLevel))
                {
                    this._printerDevice.SuppliesList[i].StatusRemain = statusLevel;
                }
            }
        }
    }
}
