/*
 * Reads usage counters, firmware strings and supply data over SNMP for one ColorQube 8580DN, held
 * in the inherited printerDevice field. The constructor sets that field, and every method reads
 * it. Capability flags are fixed values written to the device rather than queried.
 * LoadCountersList reads the general, print and duplex counters, then GetColorLevelListCounters
 * reads three color-level counters, and each counter is stored on the device through
 * Statistic.AddCounter as soon as it is built. LoadSuppliesList lets the base class fill the
 * supplies, then renames two supply types in place.
 */
using System;
using System.Collections.Generic;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.Commons.Supplies;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.XeroxModels.Interfaces;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.XeroxModels
{
    public class XeroxColorQube8580DN : XeroxStatistics, IColorLevelBehavior
    {

        /// <summary>
        /// This sets the device that this instance reads.
        /// </summary>
        public XeroxColorQube8580DN(PrinterDevice printerDevice)
        {
            this.printerDevice = printerDevice;
        }


        /// <summary>
        /// Each of these five capability overrides writes a constant flag for this model and sends
        /// no SNMP request.
        /// </summary>
        public override void GetIsColor()
        {
            this.printerDevice.IsColor = true;
        }

        public override void GetIsDuplex()
        {
            this.printerDevice.IsDuplex = true;
        }

        public override void GetIsFax()
        {
            this.printerDevice.IsFax = false;
        }

        public override void GetIsScan()
        {
            this.printerDevice.IsScan = false;
        }

        public override void GetIsCopier()
        {
            this.printerDevice.IsCopier = false;
        }

        /// <summary>
        /// Reads five entries of the host resources installed-software name table (indexes 1 to 4
        /// and 2500) and joins the last segment of each with '¬'. The result always has four
        /// separators, even when a value is empty.
        /// </summary>
        public override string GetFirmwareVersion()
        {
            string firmware1 = GetFirmwareValue(".1.3.6.1.2.1.25.6.3.1.2.1", ";");
            string firmware2 = GetFirmwareValue(".1.3.6.1.2.1.25.6.3.1.2.2", ";");
            string firmware3 = GetFirmwareValue(".1.3.6.1.2.1.25.6.3.1.2.3", ";");
            string firmware4 = GetFirmwareValue(".1.3.6.1.2.1.25.6.3.1.2.4", ";");
            string firmware5 = GetFirmwareValue(".1.3.6.1.2.1.25.6.3.1.2.2500", ";");

            return firmware1 + "¬" + firmware2 + "¬" + firmware3 + "¬" + firmware4 + "¬" + firmware5;
        }
        /// <summary>
        /// Splits the SNMP response on every character of splitValue and keeps the trimmed last
        /// piece. A response of "A;B; C " gives "C", and a response with no ';' is returned whole,
        /// trimmed.
        /// </summary>
        private string GetFirmwareValue(string oid, string splitValue)
        {
            string[] v = SnmpHelper.GetResponse(oid, printerDevice).ToString().Split(splitValue.ToCharArray());
            return v[v.Length - 1].Trim();
        }

        public override void LoadCountersList()
        {
            Counter c1Statistics = new Counter(CounterType.General) { Total = SnmpHelper.GetResponseInt32(OidGeneral, printerDevice) };
            Statistic.AddCounter(printerDevice, c1Statistics);
            
            Counter c2Statistics = new Counter(CounterType.Print)
            {
                Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.253.8.53.13.2.1.6.1.20.34", printerDevice),
                Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.253.8.53.13.2.1.6.1.20.33", printerDevice)
            };
            // The print total is derived rather than read: Mono 1200 and Color 300 give Total
            // 1500.
            c2Statistics.Total = c2Statistics.Mono + c2Statistics.Color;
            Statistic.AddCounter(printerDevice, c2Statistics);

            Counter c4Statistics = new Counter(CounterType.Duplex)
            {
                Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.253.8.53.13.2.1.6.1.20.9", printerDevice),
                Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.253.8.53.13.2.1.6.1.20.31", printerDevice)
            };
            // The duplex total is summed the same way from its mono and color reads.
            c4Statistics.Total = c4Statistics.Mono + c4Statistics.Color;
            Statistic.AddCounter(printerDevice, c4Statistics);

            // The color-level counters are added to the device by Statistic.AddCounter inside
            // GetColorLevelListCounters, after the general, print and duplex ones.
            PrinterDevice.CountersList.AddRange(GetColorLevelListCounters());
        }

        /// <summary>
        /// Reads three color-level counters that carry only a Total, and stores each through
        /// Statistic.AddCounter in the order 01, 02, 03.
        /// </summary>
        public List<Counter> GetColorLevelListCounters()
        {
            List<Counter> CountersList = new List<Counter>();

            Counter counterO1 = new Counter();


            counterO1 = new Counter(CounterType.ColorLevel_01) { Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.253.8.53.13.2.1.6.1.20.80", printerDevice) };
            Statistic.AddCounter(printerDevice, counterO1);

            Counter c2Statistics = new Counter(CounterType.ColorLevel_02) { Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.253.8.53.13.2.1.6.1.20.84", printerDevice) };
            Statistic.AddCounter(printerDevice, c2Statistics);

            Counter c3Statistics = new Counter(CounterType.ColorLevel_03) { Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.253.8.53.13.2.1.6.1.20.85", printerDevice) };
            Statistic.AddCounter(printerDevice, c3Statistics);

            return CountersList;

        }


        public override void LoadSuppliesList()
        {
            // The base class must fill SuppliesList first. The loop then retypes entries in place:
            // CleanerUnit becomes MaintenanceKit and WateInk becomes WasteWax, and every other
            // supply is left as it is.
            base.LoadSuppliesList();
            foreach (Supply supply in printerDevice.SuppliesList)
            {
                if (supply.Type == SupplyType.CleanerUnit) { supply.Type = SupplyType.MaintenanceKit; }
                if (supply.Type == SupplyType.WateInk) { supply.Type = SupplyType.WasteWax; }
            }
        }

    }
}
