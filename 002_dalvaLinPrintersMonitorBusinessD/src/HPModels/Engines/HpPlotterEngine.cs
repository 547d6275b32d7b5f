/*
 * Collects firmware, supplies and area-based usage counters for HP plotters over SNMP; the
 * constructor also calls LoadModelNamePlotters on the base class. LoadSuppliesList starts from the
 * base-class supply list and walks it in order. For each supply it adjusts the colorant name,
 * reads capacity and level by position from the tables under OID_MAX_CAPACITY and OID_LEVEL, and
 * rebuilds part number and description. LoadCountersList sums eight device readings, scales the
 * sum with ConvertToSquareMeters and adds Total and General counters.
 */
using System.Linq;
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.Commons.Supplies;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.HPModels.Engines
{
    public class HPPlotterEngine : HPStatistics
    {
        /// <summary>
        /// A supply's position is appended: the n-th supply in the list, counting from 1, reads
        /// OID_MAX_CAPACITY + n and OID_LEVEL + n.
        /// </summary>
        private const string OID_MAX_CAPACITY = ".1.3.6.1.2.1.43.11.1.1.8.1."; // +x
        private const string OID_LEVEL = ".1.3.6.1.2.1.43.11.1.1.9.1."; // +x

        public HPPlotterEngine(PrinterDevice printerDevice)
        {
            _printerDevice = printerDevice;
            LoadModelNamePlotters();
        }

        public override string GetFirmwareVersion()
        {
            string oidMainFW = ".1.3.6.1.4.1.11.2.3.9.4.2.1.1.3.5.0";
            string oidUbootFW = ".1.3.6.1.4.1.11.2.3.9.4.2.1.1.3.6.0";

            try
            {
                // Both responses pass through HexToString and lose their first two characters,
                // then are joined with "¬". A null response, or a converted string shorter than
                // two characters, throws, and the catch then returns an empty string for the whole
                // version.
                return HexToString(SnmpHelper.GetResponse(oidMainFW, _printerDevice).ToString()).Remove(0, 2) + "¬" + HexToString(SnmpHelper.GetResponse(oidUbootFW, _printerDevice).ToString()).Remove(0, 2);
            }
            catch
            {
                return string.Empty;
            }
        }

        public override void LoadSuppliesList()
        {
            // The row counter is pre-incremented in the loop, so the first supply reads index 1.
            // Pairing with SNMP rows therefore depends entirely on list order.
            int x = 0;
            base.LoadSuppliesList();

            foreach (Supply supply in _printerDevice.SuppliesList)
            {
                // Ink cartridges with no colorant become "gray". This check runs before the black
                // check, so these supplies are never relabeled as black variants.
                if (supply.ColorantValue.ToLower().Equals("noapply"))
                {
                    if (supply.Type.Equals(SupplyType.InkCartridge))
                    {
                        supply.ColorantValue = "gray";
                    }
                }

                if (supply.ColorantValue.ToLower().Equals("black"))
                {
                    // Positional relabeling: a black supply at list index 1 becomes photoBlack and
                    // one at index 2 becomes matteBlack. Positions the list does not have are
                    // skipped.
                    if (_printerDevice.SuppliesList.Count() > 1 && _printerDevice.SuppliesList[1].Equals(supply))
                    {
                        supply.ColorantValue = "photoBlack";
                    }
                    if (_printerDevice.SuppliesList.Count() > 2 && _printerDevice.SuppliesList[2].Equals(supply))
                    {
                        supply.ColorantValue = "matteBlack";
                    }
                }

                // The same x is used for both reads, so capacity and level always come from one
                // row.
                supply.MaxCapacity = SnmpHelper.GetResponseInt32(OID_MAX_CAPACITY + ++x, _printerDevice);
                supply.Level = SnmpHelper.GetResponseInt32(OID_LEVEL + x, _printerDevice);

                // The status is computed only after Level and MaxCapacity are set, so it reflects
                // the values just read.
                supply.CalcStatusSupply();
                supply.PartNumber = GetPartNumber(supply.Description);
                // The part number is taken before the description is rewritten. Example: colorant
                // "photoBlack" and description "Ink (AB 12)" give part number "AB12" and
                // description "PhotoBlack Ink (AB 12)".
                supply.Description = ((string.Concat(supply.ColorantValue.First().ToString().ToUpper(), supply.ColorantValue.Substring(1))) + " " + supply.Description);
            }
        }

        public override void LoadCountersList()
        {
            int total = 0;
            // Eight separate readings are added into one raw total before any scaling.
            total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.4.1.12.2.5.1.0", _printerDevice);
            int t2 = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.4.1.12.2.5.2.0", _printerDevice);
            total += t2;
            int t3 = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.4.1.12.2.5.3.0", _printerDevice);
            total += t3;
            int t4 = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.4.1.12.2.5.4.0", _printerDevice);
            total += t4;
            int t5 = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.4.1.12.2.5.5.0", _printerDevice);
            total += t5;
            int t6 = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.4.1.12.2.5.6.0", _printerDevice);
            total += t6;
            int t7 = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.4.1.12.2.5.7.0", _printerDevice);
            total += t7;
            int t8 = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.4.1.12.2.5.8.0", _printerDevice);
            total += t8;

            Counter counterTotal = new Counter(CounterType.Total);
            counterTotal.Total = ConvertToSquareMeters(total);
            Statistic.AddCounter(_printerDevice, counterTotal);

            var counterGeneral = new Counter(CounterType.General);
            counterGeneral.Total = SnmpHelper.GetResponseInt32(OidGeneral, _printerDevice);
            // The device's own general counter wins when it is positive. Zero or less falls back
            // to the converted area total.
            if (counterGeneral.Total > 0)
            {
                Statistic.AddCounter(_printerDevice, counterGeneral);
                return;
            }

            counterGeneral.Total = counterTotal.Total;
            Statistic.AddCounter(_printerDevice, counterGeneral);
        }

        private int ConvertToSquareMeters(int value)
        {
            decimal valueSquareMeters = 0.00064516m;
            // Decimal multiply, then the cast truncates toward zero. Example: 100000 gives 64.516,
            // so 64; any value below 1551 gives 0.
            return (int)(value * valueSquareMeters);
        }

        private static string GetPartNumber(string description)
        {
            try
            {
                // Returns the text between the first '(' and the last ')' with spaces removed.
                // With no '(', IndexOf gives -1, so the text starts at 0. With no ')', the length
                // goes negative, Substring throws, and an empty string is returned.
                var firstIndex = description.IndexOf('(') + 1;
                var lastIndex = description.LastIndexOf(')');

                var result = description.Substring(firstIndex, lastIndex - firstIndex);

                return result.Replace(" ", string.Empty);
            }
            catch
            {
                return string.Empty;
            }
        }
    }
}
