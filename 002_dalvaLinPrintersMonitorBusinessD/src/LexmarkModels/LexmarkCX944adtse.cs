/*
 * Fills in one Lexmark device profile on a shared PrinterDevice: fixed capability flags, a
 * firmware string built from SNMP reads, a counters list whose generic scan counters are replaced
 * by those LexmarkScan loads, and supplies reclassified and given serial numbers by matching their
 * descriptions. The constructor stores the device, and every override reads or writes that same
 * instance. Both list loaders call the base version first, so they filter or patch whatever the
 * base method has already put into the lists.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Supplies;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;
using System.Linq;
using dalvaLin.PrintersMonitor.Business.Commons.Counters;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.LexmarkModels
{
    internal class LexmarkCX944adtse : LexmarkStatistics
    {
        /// <summary>
        /// Every other member works on the stored device, and the capability and list methods
        /// dereference it without a check.
        /// </summary>
        public LexmarkCX944adtse(PrinterDevice printerDevice)
        {
            this._printerDevice = printerDevice;
        }

        /// <summary>
        /// The capability flags are set to true unconditionally rather than queried, so they hold
        /// whatever the device reports.
        /// </summary>
        public override void GetIsCopier()
        {
            _printerDevice.IsCopier = true;
        }

        public override void GetIsDuplex()
        {
            _printerDevice.IsDuplex = true;
        }

        public override void GetIsColor()
        {
            _printerDevice.IsColor = true;
        }

        public override void GetIsFax()
        {
            _printerDevice.IsFax = true;
        }

        public override void GetIsScan()
        {
            _printerDevice.IsScan = true;
        }

        public override string GetFirmwareVersion()
        {
            // All eighteen reads run one after another inside one try block, so a failure in any
            // of them discards the whole string.
            try
            {
                // For each index n from 1 to 9, the value from column 6 is joined by a space to
                // the value from column 7, and the pairs are joined with "¬" and no trailing
                // separator, giving a string of the form "a1 b1¬a2 b2¬…¬a9 b9".
                return SnmpHelper.GetResponse(".1.3.6.1.4.1.641.6.3.3.1.6.1.1", _printerDevice).ToString() + " " + SnmpHelper.GetResponse(".1.3.6.1.4.1.641.6.3.3.1.7.1.1", _printerDevice).ToString() + "¬"
                    + SnmpHelper.GetResponse(".1.3.6.1.4.1.641.6.3.3.1.6.1.2", _printerDevice).ToString() + " " + SnmpHelper.GetResponse(".1.3.6.1.4.1.641.6.3.3.1.7.1.2", _printerDevice).ToString() + "¬"
                    + SnmpHelper.GetResponse(".1.3.6.1.4.1.641.6.3.3.1.6.1.3", _printerDevice).ToString() + " " + SnmpHelper.GetResponse(".1.3.6.1.4.1.641.6.3.3.1.7.1.3", _printerDevice).ToString() + "¬"
                    + SnmpHelper.GetResponse(".1.3.6.1.4.1.641.6.3.3.1.6.1.4", _printerDevice).ToString() + " " + SnmpHelper.GetResponse(".1.3.6.1.4.1.641.6.3.3.1.7.1.4", _printerDevice).ToString() + "¬"
                    + SnmpHelper.GetResponse(".1.3.6.1.4.1.641.6.3.3.1.6.1.5", _printerDevice).ToString() + " " + SnmpHelper.GetResponse(".1.3.6.1.4.1.641.6.3.3.1.7.1.5", _printerDevice).ToString() + "¬"
                    + SnmpHelper.GetResponse(".1.3.6.1.4.1.641.6.3.3.1.6.1.6", _printerDevice).ToString() + " " + SnmpHelper.GetResponse(".1.3.6.1.4.1.641.6.3.3.1.7.1.6", _printerDevice).ToString() + "¬"
                    + SnmpHelper.GetResponse(".1.3.6.1.4.1.641.6.3.3.1.6.1.7", _printerDevice).ToString() + " " + SnmpHelper.GetResponse(".1.3.6.1.4.1.641.6.3.3.1.7.1.7", _printerDevice).ToString() + "¬"
                    + SnmpHelper.GetResponse(".1.3.6.1.4.1.641.6.3.3.1.6.1.8", _printerDevice).ToString() + " " + SnmpHelper.GetResponse(".1.3.6.1.4.1.641.6.3.3.1.7.1.8", _printerDevice).ToString() + "¬"
                    + SnmpHelper.GetResponse(".1.3.6.1.4.1.641.6.3.3.1.6.1.9", _printerDevice).ToString() + " " + SnmpHelper.GetResponse(".1.3.6.1.4.1.641.6.3.3.1.7.1.9", _printerDevice).ToString();
            }
            catch
            {
                // Any exception from a read or a ToString call yields an empty string instead of a
                // partial result.
                return string.Empty;
            }
        }

        public override void LoadCountersList()
        {
            base.LoadCountersList();
            // Iterating over a copy lets Remove change CountersList without altering the sequence
            // being enumerated.
            foreach (Counter counter in _printerDevice.CountersList.ToList())
            {
                // Each counter of one of these scan types is dropped; counters of all other types
                // are kept.
                if (counter.Type == CounterType.ScanToFax || counter.Type == CounterType.ScanToCopy || counter.Type == CounterType.ScanToStorage ||
                    counter.Type == CounterType.Scan || counter.Type == CounterType.ScanToMail || counter.Type == CounterType.ScanToFlatbed ||
                    counter.Type == CounterType.ScanToNetwork || counter.Type == CounterType.ScanToADFSimplex || counter.Type == CounterType.ScanToADFDuplex ||
                    counter.Type == CounterType.ScanToHost || counter.Type == CounterType.Scan)
                {
                    _printerDevice.CountersList.Remove(counter);
                }
            }

            // This runs after the removal loop so that the scan counters LexmarkScan adds to the
            // same device are not stripped again by the filter.
            new Engines.LexmarkScan(_printerDevice).LoadCountersList();
        }

        public override void LoadSuppliesList()
        {
            base.LoadSuppliesList();
            // No copy is needed here because only properties of each supply change, not the list
            // itself.
            foreach (Supply supply in _printerDevice.SuppliesList)
            {
                // Lowercasing makes the keyword tests below case-insensitive.
                string description = supply.Description.ToLower();
                // Only supplies typed Other, PhotoConductor or Toner are touched; any other type
                // keeps its serial number and type.
                if (supply.Type == SupplyType.Other)
                {
                    // The first keyword that matches wins, so a description containing both "240k"
                    // and "adf" becomes a maintenance kit with the serial from index 1. An Other
                    // supply that matches no keyword stays Other with its serial unchanged.
                    if (description.Contains("240k"))
                    {
                        supply.SerialNumber = SnmpHelper.GetResponse(".1.3.6.1.4.1.641.6.4.4.1.1.6.1.1", _printerDevice).ToString();
                        supply.Type = SupplyType.MaintenanceKit;
                    }
                    else if (description.Contains("480k"))
                    {
                        supply.SerialNumber = SnmpHelper.GetResponse(".1.3.6.1.4.1.641.6.4.4.1.1.6.1.2", _printerDevice).ToString();
                        supply.Type = SupplyType.MaintenanceKit;
                    }
                    else if (description.Contains("adf"))
                    {
                        supply.SerialNumber = SnmpHelper.GetResponse(".1.3.6.1.4.1.641.6.4.4.1.1.6.1.3", _printerDevice).ToString();
                        supply.Type = SupplyType.PaperFeed;
                    }
                    else if (description.Contains("developer"))
                    {
                        supply.SerialNumber = SnmpHelper.GetResponse(".1.3.6.1.4.1.641.6.4.4.1.1.6.1.8", _printerDevice).ToString();
                        supply.Type = SupplyType.Developer;
                    }
                    else if (description.Contains("multipurpose"))
                    {
                        supply.SerialNumber = SnmpHelper.GetResponse(".1.3.6.1.4.1.641.6.4.4.1.1.6.1.9", _printerDevice).ToString();
                        supply.Type = SupplyType.PaperFeed;
                    }
                    else if (description.Contains("second"))
                    {
                        supply.SerialNumber = SnmpHelper.GetResponse(".1.3.6.1.4.1.641.6.4.4.1.1.6.1.12", _printerDevice).ToString();
                        supply.Type = SupplyType.TransferRoller;
                    }
                }
                else if (supply.Type == SupplyType.PhotoConductor)
                {
                    // Photoconductors keep their type and only get a serial chosen by color; one
                    // whose description names no listed color keeps its existing serial.
                    if (description.Contains("black"))
                    {
                        supply.SerialNumber = SnmpHelper.GetResponse(".1.3.6.1.4.1.641.6.4.4.1.1.6.1.4", _printerDevice).ToString();
                    }
                    else if (description.Contains("cyan"))
                    {
                        supply.SerialNumber = SnmpHelper.GetResponse(".1.3.6.1.4.1.641.6.4.4.1.1.6.1.6", _printerDevice).ToString();
                    }
                    else if (description.Contains("magenta"))
                    {
                        supply.SerialNumber = SnmpHelper.GetResponse(".1.3.6.1.4.1.641.6.4.4.1.1.6.1.10", _printerDevice).ToString();
                    }
                    else if (description.Contains("yellow"))
                    {
                        supply.SerialNumber = SnmpHelper.GetResponse(".1.3.6.1.4.1.641.6.4.4.1.1.6.1.14", _printerDevice).ToString();
                    }
                }
                else if (supply.Type == SupplyType.Toner)
                {
                    // Toner uses its own index for each color, separate from the photoconductor
                    // indexes above. These reads are not wrapped in a try block, so an exception
                    // leaves LoadSuppliesList with earlier supplies already updated.
                    if (description.Contains("black"))
                    {
                        supply.SerialNumber = SnmpHelper.GetResponse(".1.3.6.1.4.1.641.6.4.4.1.1.6.1.5", _printerDevice).ToString();
                    }
                    else if (description.Contains("cyan"))
                    {
                        supply.SerialNumber = SnmpHelper.GetResponse(".1.3.6.1.4.1.641.6.4.4.1.1.6.1.7", _printerDevice).ToString();
                    }
                    else if (description.Contains("magenta"))
                    {
                        supply.SerialNumber = SnmpHelper.GetResponse(".1.3.6.1.4.1.641.6.4.4.1.1.6.1.11", _printerDevice).ToString();
                    }
                    else if (description.Contains("yellow"))
                    {
                        supply.SerialNumber = SnmpHelper.GetResponse(".1.3.6.1.4.1.641.6.4.4.1.1.6.1.15", _printerDevice).ToString();
                    }
                }
            }
        }
    }
}
