/*
 * Collects statistics for one HP PageWide colour MFP model over SNMP. It reports fixed capability
 * flags, reads and decodes two firmware strings, fills supply part numbers from supply
 * descriptions, and builds page counters. LoadSuppliesList needs the base class to fill
 * printerDevice.SuppliesList first. LoadCountersList adds its own counters through
 * Statistic.AddCounter, then hands the same device to two engine classes that add more. All
 * methods read and write the printerDevice set in the constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.HPModels.Engines;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Supplies;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.HPModels
{
    public class HPPagewideColorMFP586 : HPStatistics
    {
        /// <summary>
        /// Stores the device that every SNMP query and every flag or counter write in this class
        /// targets.
        /// </summary>
        public HPPagewideColorMFP586(PrinterDevice printerDevice)
        {
            this.printerDevice = printerDevice;
        }

        /// <summary>
        /// Reads two firmware OIDs, strips spaces and the first two characters of each response,
        /// and decodes the rest from hex pairs when it contains "FD". The two values are joined
        /// with "¬" under fixed labels. Any exception in either read returns an empty string
        /// instead of a partial result.
        /// </summary>
        public override string GetFirmwareVersion()
        {
            try
            {
                string firmwareVersion = SnmpHelper.GetResponse(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.3.6.0", printerDevice)
                    .ToString().Replace(" ", "").Remove(0, 2);

                // Only responses containing "FD" are decoded as hex text, and others are kept as
                // read. After decoding, two more leading characters are dropped.
                if(firmwareVersion.Contains("FD"))
                {
                    firmwareVersion = HexStringToString(firmwareVersion).Remove(0, 2);
                }

                string firmwareData = SnmpHelper.GetResponse(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.3.5.0", printerDevice)
                    .ToString().Replace(" ", "").Remove(0, 2);

                if(firmwareData.Contains("FD"))
                {
                    firmwareData = HexStringToString(firmwareData).Remove(0, 2);
                }
                
                return "FirmwareRevision:" + firmwareVersion + "¬FirmwareDataCode:" + firmwareData;
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Capability flags are set to true unconditionally, and none of them queries the device.
        /// </summary>
        public override void GetIsCopier() { printerDevice.IsCopier = true; }

        public override void GetIsFax() { printerDevice.IsFax = true; }

        public override void GetIsColor() { printerDevice.IsColor = true; }

        public override void GetIsDuplex() { 
            printerDevice.IsDuplex = true;
        }
        public override void GetIsScan()
        {
            printerDevice.IsScan = true;
        }

        #region (Methods)

        public override void LoadSuppliesList()
        {
            // The base call must run first because the loop below reads the descriptions it loads
            // into SuppliesList.
            base.LoadSuppliesList();

            foreach (Supply supply in printerDevice.SuppliesList)
            {
                try
                {
                    // The part number is taken as the last space-separated word of the
                    // description. For "Black Cartridge AB123C", LastIndexOf gives 15, length is
                    // 22 - 15 = 7, and the substring " AB123C" trims to "AB123C". With no space
                    // LastIndexOf is -1, so Substring throws and the catch clears PartNumber.
                    int indexOfLastSpace = supply.Description.LastIndexOf(" ");
                    int lengthFromDescription = supply.Description.Length - indexOfLastSpace;
                    string value = supply.Description.Substring(indexOfLastSpace, lengthFromDescription).Trim();

                    // Words of up to nine characters become the part number unless they contain
                    // "none". In that case PartNumber keeps whatever the base load gave it. Longer
                    // words clear it.
                    if (value.Length <= 9)
                    {
                        if (!value.ToLower().Contains("none"))
                        {
                            supply.PartNumber = value;
                        }
                    }
                    else
                    {
                        supply.PartNumber = string.Empty;
                    }
                }
                catch
                {
                    supply.PartNumber = string.Empty;
                }

                // Supplies whose lowercased description contains either phrase are re-typed as
                // PaperFeed, overriding the base classification; the match is case-insensitive.
                foreach (Supply currentSupply in printerDevice.SuppliesList)
                {
                    if (currentSupply.Description.ToLower().Contains("kit aliment"))
                    {
                        currentSupply.Type = SupplyType.PaperFeed;
                    }

                    if (currentSupply.Description.ToLower().Contains("limpar cilindros"))
                    {
                        currentSupply.Type = SupplyType.PaperFeed;
                    }
                }
            }
        }

        public override void LoadCountersList()
        {
            // Running sums across print, copy and fax feed the Total_A4_Units counter. For print
            // 100 mono/40 colour, copy 20/5 and fax 3, mono ends at 123, colour at 45 and the
            // total at 168.
            int color = 0;
            int mono = 0;

            #region General Counters
            Counter pageCountersGeneral = new Counter(CounterType.General);
            pageCountersGeneral.Total = SnmpHelper.GetResponseInt32(base.OidGeneral, printerDevice);
            Statistic.AddCounter(printerDevice, pageCountersGeneral);
            #endregion

            #region Print Counters
            Counter printCounters = new Counter(CounterType.Print_A4_Units);
            printCounters.Mono = GetValueFromByteArray(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.44.1.1.0");
            mono += printCounters.Mono;
            printCounters.Color = GetValueFromByteArray(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.44.2.1.0");
            color += printCounters.Color;
            printCounters.Total = printCounters.Mono + printCounters.Color;
            Statistic.AddCounter(printerDevice, printCounters);
            #endregion

            #region Copy Counters
            Counter copyCounters = new Counter(CounterType.Copy_A4_Units);
            copyCounters.Mono = GetValueFromByteArray(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.44.1.2.0");
            mono += copyCounters.Mono;
            copyCounters.Color = GetValueFromByteArray(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.44.2.2.0");
            color += copyCounters.Color;
            copyCounters.Total = copyCounters.Mono + copyCounters.Color;
            Statistic.AddCounter(printerDevice, copyCounters);
            #endregion

            #region Fax Counters
            Counter faxCounters = new Counter(CounterType.Fax_A4_Units);
            faxCounters.Mono = GetValueFromByteArray(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.44.1.3.0");
            // Fax is counted as mono only, so it adds to mono but never to color.
            faxCounters.Total = faxCounters.Mono;
            mono += faxCounters.Mono;
            Statistic.AddCounter(printerDevice, faxCounters);
            #endregion

            #region Total Counters
            Counter totalCounters = new Counter(CounterType.Total_A4_Units);
            totalCounters.Mono = mono;
            totalCounters.Color = color;
            totalCounters.Total = totalCounters.Mono + totalCounters.Color;
            Statistic.AddCounter(printerDevice, totalCounters);
            #endregion

            #region Engine Counters
            Counter engineCounters = new Counter(CounterType.Engine_Cycles);
            // Engine cycles are read directly rather than derived from the sums above, so their
            // total need not match Total_A4_Units.
            engineCounters.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.4.1.2.6.0", printerDevice); ;
            engineCounters.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.4.1.2.7.0", printerDevice);
            engineCounters.Total = engineCounters.Mono + engineCounters.Color;
            Statistic.AddCounter(printerDevice, engineCounters);
            #endregion

            #region Duplex
            Counter duplexCounters = new Counter(CounterType.Duplex);
            duplexCounters.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.4.1.2.22.0", printerDevice);
            Statistic.AddCounter(printerDevice, duplexCounters);
            #endregion

            // The engine rules run after this model's own counters are added, and work on the same
            // device.
            new HPFourthAccentCountersRule(printerDevice).LoadCountersList();

            new HPScan(printerDevice).LoadCountersList();
        }
        #endregion

        #region Helpers
        /// <summary>
        /// Turns a string of hex digit pairs into characters. The regex splits after every two
        /// characters, and the lookahead stops an empty last piece. Each piece is parsed base 16
        /// into a byte and cast to a char. An odd length leaves a one-digit last piece, which still
        /// parses. A non-hex pair makes Convert.ToByte throw, which GetFirmwareVersion catches.
        /// </summary>
        private string HexStringToString(string hexString)
        {
            IEnumerable<char> asciiSource= Regex.Split(hexString, "(?<=\\G..)(?!$)")//Split into pairs
                .Select(hex=> (Char)Convert.ToByte(hex, 16));//Convert hex to byte, byte to char.

            return String.Join(String.Empty, asciiSource);
        }
        #endregion
    }
}
