/*
 * Reads a fixed set of firmware version values from a Lexmark device over SNMP and returns them
 * keyed by the OID each came from. Every value is fetched with SnmpHelper.GetResponse against the
 * device in the inherited _printerDevice field, which the constructor sets before any load call.
 */
using dalvaLin.PrintersMonitor.Business.Commons;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;
using System;
using System.Collections.Generic;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.LexmarkModels.Engines
{
    public class LexmarkFirmwareList : LexmarkStatistics
    {
        public LexmarkFirmwareList(PrinterDevice printerDevice) { this._printerDevice = printerDevice; }

        public Dictionary<String, String> LoadFirmWareVersions()
        {
            // The twelve queries run one after another in the listed order while the initializer
            // builds the dictionary, and each result is turned into text with ToString;
            // sub-identifier .3 is not queried. Each key is the same OID its value was read from,
            // and adding a key that repeats an existing one makes the initializer throw
            // ArgumentException.
            return new Dictionary<string, string>() {
                { ".1.3.6.1.4.1.641.6.3.3.1.7.1.1", SnmpHelper.GetResponse(".1.3.6.1.4.1.641.6.3.3.1.7.1.1",_printerDevice).ToString() },
                { ".1.3.6.1.4.1.641.6.3.3.1.7.1.2", SnmpHelper.GetResponse(".1.3.6.1.4.1.641.6.3.3.1.7.1.2",_printerDevice).ToString() },
                { ".1.3.6.1.4.1.641.6.3.3.1.7.1.4", SnmpHelper.GetResponse(".1.3.6.1.4.1.641.6.3.3.1.7.1.4",_printerDevice).ToString() },
                { ".1.3.6.1.4.1.641.6.3.3.1.7.1.5", SnmpHelper.GetResponse(".1.3.6.1.4.1.641.6.3.3.1.7.1.5",_printerDevice).ToString() },
                { ".1.3.6.1.4.1.641.6.3.3.1.7.1.6", SnmpHelper.GetResponse(".1.3.6.1.4.1.641.6.3.3.1.7.1.6",_printerDevice).ToString() },
                { ".1.3.6.1.4.1.641.6.3.3.1.7.1.7", SnmpHelper.GetResponse(".1.3.6.1.4.1.641.6.3.3.1.7.1.7",_printerDevice).ToString() },
                { ".1.3.6.1.4.1.641.6.3.3.1.7.1.8", SnmpHelper.GetResponse(".1.3.6.1.4.1.641.6.3.3.1.7.1.8",_printerDevice).ToString() },
                { ".1.3.6.1.4.1.641.6.3.3.1.7.1.9", SnmpHelper.GetResponse(".1.3.6.1.4.1.641.6.3.3.1.7.1.9",_printerDevice).ToString() },
                { ".1.3.6.1.4.1.641.6.3.3.1.7.1.10", SnmpHelper.GetResponse(".1.3.6.1.4.1.641.6.3.3.1.7.1.10",_printerDevice).ToString() },
                { ".1.3.6.1.4.1.641.6.3.3.1.7.1.11", SnmpHelper.GetResponse(".1.3.6.1.4.1.641.6.3.3.1.7.1.11",_printerDevice).ToString() },
                { ".1.3.6.1.4.1.641.6.3.3.1.7.1.12", SnmpHelper.GetResponse(".1.3.6.1.4.1.641.6.3.3.1.7.1.12",_printerDevice).ToString() },
                { ".1.3.6.1.4.1.641.6.3.3.1.7.1.13", SnmpHelper.GetResponse(".1.3.6.1.4.1.641.6.3.3.1.7.1.13",_printerDevice).ToString() }

            };
        }
    }
}
