/*
 * Reads capability flags, firmware text, page counters and supply levels for one printer model
 * over SNMP, reading and writing everything through the PrinterDevice stored in cj. The
 * constructor must run first because every other member uses cj. The capability methods set fixed
 * flags. GetFirmwareVersion joins three SNMP strings. LoadCountersList fills typed counters and
 * passes each to Statistic.AddCounter. LoadSuppliesList turns a private byte block into ink
 * supplies through PrivateMibInfoMaintenance and keeps the waste-ink entry from the base
 * implementation.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.BrotherModels.Engines;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.BrotherModels
{
    public class MFCJ6945DW : BrotherStatistics
    {
        public MFCJ6945DW(PrinterDevice printerDevice)
        {
            // cj is the device every later query targets and the object that receives the results.
            cj = printerDevice;
        }

        /// <summary>
        /// The capability overrides make no SNMP query and set their flag to true whatever the
        /// device reports.
        /// </summary>
        public override void GetIsCopier()
        {
            cj.IsCopier = true;
        }

        public override void GetIsFax()
        {
            cj.IsFax = true;
        }

        public override void GetIsColor()
        {
            cj.IsColor = true;
        }

        public override void GetIsDuplex()
        {
            cj.IsDuplex = true;
        }

        public override void GetIsScan()
        {
            cj.IsScan = true;
        }

        public override string GetFirmwareVersion()
        {
            try
            {
                // The firmware value is only trimmed, while the next two values are cut from a
                // longer response text.
                string firmwareVersion = SnmpHelper.GetResponse(".1.3.6.1.4.1.2435.2.4.3.1240.6.5.0", cj).ToString().Trim();
                string bootLoader = SnmpHelper.GetResponse(".1.3.6.1.4.1.2435.2.4.3.99.3.1.6.1.2.5", cj).ToString();
                string otherVersion = SnmpHelper.GetResponse(".1.3.6.1.4.1.2435.2.4.3.99.3.1.6.1.2.6", cj).ToString();

                // The value is taken from two characters past the first '=', with quotes turned to
                // spaces and then trimmed: 'X = "abc"' becomes '"abc"', then ' abc ', then 'abc'.
                // With no '=', IndexOf gives -1, so only the first character is dropped.
                bootLoader = bootLoader.Substring(bootLoader.IndexOf('=') + 2).Replace('\"', ' ').Trim();
                otherVersion = otherVersion.Substring(otherVersion.IndexOf('=') + 2).Replace('\"', ' ').Trim();

                // "¬" separates the firmware value from the two version parts; for example "1.0",
                // "B1" and "C2" give "1.0¬B1 C2".
                return firmwareVersion + "¬" + bootLoader + " " + otherVersion;
            }
            catch (Exception)
            {
                // Any failure, whether an SNMP error or a Substring out of range, returns an empty
                // string instead of propagating.
                return string.Empty;
            }
        }

        public override void LoadCountersList()
        {
            var generalCounter = new Commons.Counters.Counter(Commons.Counters.CounterType.General);
            generalCounter.Total = SnmpHelper.GetResponseInt32(OidGeneral, cj);
            Statistic.AddCounter(cj, generalCounter);

            var printCounter = new Commons.Counters.Counter(Commons.Counters.CounterType.Print);
            printCounter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.1", cj);
            printCounter.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.2", cj);
            printCounter.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.3", cj);
            Statistic.AddCounter(cj, printCounter);

            var copyCounter = new Commons.Counters.Counter(Commons.Counters.CounterType.Copy);
            copyCounter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.4", cj);
            copyCounter.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.5", cj);
            copyCounter.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.6", cj);
            Statistic.AddCounter(cj, copyCounter);


            var duplexCounter = new Commons.Counters.Counter(Commons.Counters.CounterType.Duplex);
            duplexCounter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.11", cj);
            // The duplex total is the sum of three separate OIDs.
            duplexCounter.Total += SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.14", cj);
            duplexCounter.Total += SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.23", cj);
            Statistic.AddCounter(cj, duplexCounter);

            var receivedFaxCounter = new Commons.Counters.Counter(Commons.Counters.CounterType.FaxReceived);
            receivedFaxCounter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.7", cj);
            receivedFaxCounter.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.8", cj);
            receivedFaxCounter.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.9", cj);
            Statistic.AddCounter(cj, receivedFaxCounter);

            var scanToFlatbed = new Commons.Counters.Counter(Commons.Counters.CounterType.ScanToFlatbed);
            scanToFlatbed.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.54.2.2.1.3.2", cj);
            Statistic.AddCounter(cj, scanToFlatbed);

            var scanCounter = new Commons.Counters.Counter(Commons.Counters.CounterType.Scan);
            scanCounter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.54.2.2.1.3.4", cj);
            Statistic.AddCounter(cj, scanCounter);

            // The A3 and A4 counters come from the 52.1 branch, not the 52.21 branch used above.
            var a3counter = new Commons.Counters.Counter(Commons.Counters.CounterType.A3_Ledger);
            a3counter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3.5", cj);
            a3counter.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3.2", cj);
            a3counter.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3.1", cj);
            Statistic.AddCounter(cj, a3counter);

            var a4counter = new Commons.Counters.Counter(Commons.Counters.CounterType.A4_Letter);
            a4counter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3.6", cj);
            a4counter.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3.4", cj);
            // A4 mono is derived rather than queried: a total of 1000 with 300 color gives 700.
            a4counter.Mono = a4counter.Total - a4counter.Color;
            Statistic.AddCounter(cj, a4counter);
        }

        public override void LoadSuppliesList()
        {
            // The maintenance block is first read as text to choose how to parse it.
            var strValue = SnmpHelper.GetResponse(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.8.0", cj).ToString();
            if (strValue.Trim() == string.Empty)
            {
                // A blank response falls back to the base supply loading with no parsing.
                base.LoadSuppliesList();
                return;
            }

            try
            {
                string[] info = null;

                // When the text has no " ff" or "-ff" (case-insensitive), the raw bytes are
                // re-read and formatted as hyphenated hex such as "01-04-20".
                if (!strValue.ToLower().Contains(" ff") && !strValue.ToLower().Contains("-ff"))
                {
                    strValue = BitConverter.ToString(SnmpHelper.GetResponseArray(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.8.0", cj) as byte[]).Trim();

                    // Each 01-0N prefix has its following 20 bytes rewritten to 00, longest
                    // pattern first. Done in the other order, "01-04-20-20-20" would become
                    // "01-04-00-20-20" and the remaining 20s would stay.
                    strValue = strValue.Replace("01-04-20-20-20", "01-04-00-00-00").Replace("01-04-20-20", "01-04-00-00").Replace("01-04-20", "01-04-00");
                    strValue = strValue.Replace("01-03-20-20", "01-03-00-00").Replace("01-03-20", "01-03-00");
                    strValue = strValue.Replace("01-02-20", "01-02-00");
                }


                // Hyphenated text splits into bytes; a single piece means the text was
                // space-separated, as in "01 04 ff".
                info = strValue.Trim().Split('-');
                if (info.Length == 1)
                {
                    info = strValue.Trim().Split(' ');
                }

                List<byte> data = new List<byte>();

                foreach (var item in info)
                {
                    // A token that is not hex throws FormatException, which the catch below passes
                    // on to the caller.
                    data.Add(byte.Parse(item, NumberStyles.HexNumber));
                }

                PrivateMibInfoMaintenance privateMIB = new PrivateMibInfoMaintenance(data);
                privateMIB.DoParser();

                var wasteInk = new Commons.Supplies.Supply();
                // The base loader runs only to find its waste-ink entry. If it reports none, the
                // empty Supply created above is kept.
                base.LoadSuppliesList();

                foreach (var item in cj.SuppliesList)
                {
                    if (item.Type == Commons.Supplies.SupplyType.WateInk)
                    {
                        wasteInk = item;
                        break;
                    }
                }
                // The list is replaced so only the parsed inks and the one waste-ink entry remain.
                cj.SuppliesList = new();

                foreach (var item in privateMIB.SuppliesList)
                {
                    // Only parser items whose type is not Ink are kept, and they are relabelled as
                    // Ink with "Ink " plus their colorant value.
                    if (item.Type != Commons.Supplies.SupplyType.Ink)
                    {
                        item.Description = "Ink " + item.ColorantValue;
                        item.Type = Commons.Supplies.SupplyType.Ink;
                        Statistic.AddSupply(cj, item);
                    }
                }

                // The waste-ink entry is appended after all parsed inks.
                cj.SuppliesList.Add(wasteInk);

            }
            catch
            {
                throw;
            }
        }
    }
}
