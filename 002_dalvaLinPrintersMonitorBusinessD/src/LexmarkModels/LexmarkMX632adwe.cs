/*
 * Reports statistics for one fixed printer model by combining hard-coded capability flags, direct
 * SNMP reads and a shared default Lexmark engine. The constructor binds the device and engine, and
 * every other method writes into or reads from that same printerDevice. Supplies and counters are
 * first loaded by the engine and then adjusted in place, so the engine call must come before each
 * model-specific pass. Firmware text is assembled from eleven pairs of SNMP values, and scan
 * counters are handed to a separate scan engine.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Supplies;
using dalvaLin.PrintersMonitor.Business.Commons;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.LexmarkModels.Engines;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using NDDigital.Core.Net.Protocols.SNMP;
using System;
using System.Collections.Generic;
using System.Linq;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.LexmarkModels
{
    /// <summary>
    /// Model: lexmark mx632adwe
    /// </summary>
    public class LexmarkMX632adwe : LexmarkStatistics
    {
        /// <summary>
        /// Engine that fills the device's supplies and counters lists before this class refines
        /// them; it is created once per instance and reused by both load methods.
        /// </summary>
        private readonly LexmarkDefaultModel _lexmarkDefaultModelEngine;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="printerDevice"></param>
        public LexmarkMX632adwe(PrinterDevice printerDevice)
        {
            // The field is assigned before the engine is built so the engine is given this same
            // device rather than an unset field.
            this.printerDevice = printerDevice;
            _lexmarkDefaultModelEngine = new LexmarkDefaultModel(this.printerDevice);
        }

        /// <summary>
        /// It obtains if it's a copier
        /// </summary>
        public override void GetIsCopier()
        {
            // Capability flags here and in the following methods are fixed for this model and are
            // set without querying the device.
            printerDevice.IsCopier = true;
        }

        /// <summary>
        ///  It obtains if has duplex
        /// </summary>
        public override void GetIsDuplex()
        {
            printerDevice.IsDuplex = true;
        }

        /// <summary>
        /// It obtains if it's color
        /// </summary>
        public override void GetIsColor()
        {
            // Color is reported as false, unlike the other capability flags of this model.
            printerDevice.IsColor = false;
        }

        /// <summary>
        /// It obtains if it's fax
        /// </summary>
        public override void GetIsFax()
        {
            printerDevice.IsFax = true;
        }

        /// <summary>
        /// It obtains if it's scan
        /// </summary>
        public override void GetIsScan()
        {
            printerDevice.IsScan = true;
        }

        /// <summary>
        /// Get firmware version
        /// </summary>
        public override string GetFirmwareVersion()
        {
            try
            {
                // Each of the eleven entries is two SNMP values joined by a space, and entries are
                // separated by "¬". A null response turns into an empty string through ?. and
                // concatenation, so a missing value leaves an empty slot, e.g. " " plus the
                // separator, rather than dropping the entry.
                return SnmpHelper.GetResponse(".1.3.6.1.4.1.641.6.3.3.1.6.1.1", printerDevice)?.ToString() + " " + SnmpHelper.GetResponse(".1.3.6.1.4.1.641.6.3.3.1.7.1.1", printerDevice)?.ToString() +
                "¬" +
                SnmpHelper.GetResponse(".1.3.6.1.4.1.641.6.3.3.1.6.1.2", printerDevice)?.ToString() + " " + SnmpHelper.GetResponse(".1.3.6.1.4.1.641.6.3.3.1.7.1.2", printerDevice)?.ToString() +
                "¬" +
                SnmpHelper.GetResponse(".1.3.6.1.4.1.641.6.3.3.1.6.1.3", printerDevice)?.ToString() + " " + SnmpHelper.GetResponse(".1.3.6.1.4.1.641.6.3.3.1.7.1.3", printerDevice)?.ToString() +
                "¬" +
                SnmpHelper.GetResponse(".1.3.6.1.4.1.641.6.3.3.1.6.1.4", printerDevice)?.ToString() + " " + SnmpHelper.GetResponse(".1.3.6.1.4.1.641.6.3.3.1.7.1.4", printerDevice)?.ToString() +
                "¬" +
                SnmpHelper.GetResponse(".1.3.6.1.4.1.641.6.3.3.1.6.1.5", printerDevice)?.ToString() + " " + SnmpHelper.GetResponse(".1.3.6.1.4.1.641.6.3.3.1.7.1.5", printerDevice)?.ToString() +
                "¬" +
                SnmpHelper.GetResponse(".1.3.6.1.4.1.641.6.3.3.1.6.1.6", printerDevice)?.ToString() + " " + SnmpHelper.GetResponse(".1.3.6.1.4.1.641.6.3.3.1.7.1.6", printerDevice)?.ToString() +
                "¬" +
                SnmpHelper.GetResponse(".1.3.6.1.4.1.641.6.3.3.1.6.1.7", printerDevice)?.ToString() + " " + SnmpHelper.GetResponse(".1.3.6.1.4.1.641.6.3.3.1.7.1.7", printerDevice)?.ToString() +
                "¬" +
                SnmpHelper.GetResponse(".1.3.6.1.4.1.641.6.3.3.1.6.1.8", printerDevice)?.ToString() + " " + SnmpHelper.GetResponse(".1.3.6.1.4.1.641.6.3.3.1.7.1.8", printerDevice)?.ToString() +
                "¬" +
                SnmpHelper.GetResponse(".1.3.6.1.4.1.641.6.3.3.1.6.1.9", printerDevice)?.ToString() + " " + SnmpHelper.GetResponse(".1.3.6.1.4.1.641.6.3.3.1.7.1.9", printerDevice)?.ToString() +
                "¬" +
                SnmpHelper.GetResponse(".1.3.6.1.4.1.641.6.3.3.1.6.1.10", printerDevice)?.ToString() + " " + SnmpHelper.GetResponse(".1.3.6.1.4.1.641.6.3.3.1.7.1.10", printerDevice)?.ToString() +
                "¬" +
                SnmpHelper.GetResponse(".1.3.6.1.4.1.641.6.3.3.1.6.1.11", printerDevice)?.ToString() + " " + SnmpHelper.GetResponse(".1.3.6.1.4.1.641.6.3.3.1.7.1.11", printerDevice)?.ToString();
            }
            catch
            {
                // Any exception from any of the reads discards all partial text and yields an
                // empty string.
                return String.Empty;
            }
        }

        /// <summary>
        /// Load the catridges list in the printerDevice property (included consumption)
        /// </summary>
        public override void LoadSuppliesList()
        {
            // The list must be populated by the engine first; the loop below only edits supplies
            // that already exist.
            _lexmarkDefaultModelEngine.LoadSuppliesList();
            // The else-if chain means each supply is handled by at most one branch. Every
            // photoconductor reads the same OID, and so does every toner, so several supplies of
            // one type all get the same serial number.
            foreach (var supply in printerDevice.SuppliesList)
            {
                // Photoconductor and toner entries only gain a serial number; Other and Fuser
                // entries are retyped instead and get no serial number.
                if (supply.Type.Equals(SupplyType.PhotoConductor))
                    supply.SerialNumber = SnmpHelper.GetResponse(".1.3.6.1.4.1.641.6.4.4.1.1.6.1.2", printerDevice)?.ToString();
                else if (supply.Type.Equals(SupplyType.Toner))
                    supply.SerialNumber = SnmpHelper.GetResponse(".1.3.6.1.4.1.641.6.4.4.1.1.6.1.3", printerDevice)?.ToString();
                else if (supply.Type.Equals(SupplyType.Other))
                    supply.Type = SupplyType.PaperFeed;
                else if (supply.Type.Equals(SupplyType.Fuser))
                    supply.Type = SupplyType.MaintenanceKit;
            }
        }

        /// <summary>
        /// Load the counters list in the printerDevice property
        /// </summary>
        public override void LoadCountersList()
        {
            _lexmarkDefaultModelEngine.LoadCountersList();
            // Iterates over a snapshot copy so that removing items from the live list does not
            // disturb the loop.
            foreach (var counter in printerDevice.CountersList.ToList())
            {
                // All counters of these four scan types produced by the default engine are
                // dropped.
                if (counter.Type.Equals(CounterType.ScanToFax) ||
                    counter.Type.Equals(CounterType.ScanToCopy) ||
                    counter.Type.Equals(CounterType.ScanToStorage) ||
                    counter.Type.Equals(CounterType.Scan))
                    printerDevice.CountersList.Remove(counter);
            }

            // The scan engine runs after the removal, so any counters it loads are not affected by
            // the filter above.
            var scanModel = new LexmarkScan(printerDevice);
            scanModel.LoadCountersList();
        }
    }
}
