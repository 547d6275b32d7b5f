/*
 * Reads supplies and page counters over SNMP for one device model. Its capability overrides set
 * fixed flags to true without asking the device. LoadSuppliesList starts from an empty list and
 * does not use the base class list unless the raw status value is blank. In that case it returns
 * whatever the base loader produces. Otherwise it normalises the hex text of the status block,
 * parses it with PrivateMibInfoMaintenance, and adds the entries as Ink supplies. LoadCountersList
 * fills general, print, copy, fax, A3 and other-paper counters, and it works out the A3 and
 * other-paper totals locally.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Supplies;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;
using System;
using System.Collections.Generic;
using System.Linq;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.BrotherModels
{
    internal class MFCJ6720DW : BrotherStatistics
    {
        public MFCJ6720DW(Commons.Printer.PrinterDevice printerDevice)
        {
            cj = printerDevice;
        }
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

        /// <summary>
        /// Only supplies decoded from the status block are added, and each one goes through
        /// Statistic.AddSupply after its description and type are rewritten.
        /// </summary>
        public override void LoadSuppliesList()
        {
            // The device list is replaced before anything is read, so entries from an earlier load
            // are dropped even on the blank-response path. That path calls the base loader with
            // the list already empty.
            cj.SuppliesList = new List<Supply>();

            string response = SnmpHelper.GetResponse(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.8.0", cj).ToString();


            if (response.Trim() == string.Empty)
            {
                base.LoadSuppliesList();
                return;
            }

            try
            {
                string[] byteArray = null;


                // The text form is used as it is only when it already contains an "ff" token after
                // a space or a dash, compared in lowercase. In every other case the value is read
                // again as a byte array and turned into dash-separated hex.
                if (!response.ToLower().Contains(" ff") && !response.ToLower().Contains("-ff"))
                {
                    response = System.BitConverter.ToString(SnmpHelper.GetResponseArray(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.8.0", cj) as byte[]).Trim();

                    // The longest patterns are replaced first. "01-04-20-20-20" becomes
                    // "01-04-00-00-00", while running the short pattern first would give
                    // "01-04-00-20-20" and the longer one would then no longer match. The same
                    // order is used for the 01-03 and 01-02 patterns.
                    response = response.Replace("01-04-20-20-20", "01-04-00-00-00")
                                     .Replace("01-04-20-20", "01-04-00-00")
                                     .Replace("01-04-20", "01-04-00");

                    response = response.Replace("01-03-20-20", "01-03-00-00")
                            .Replace("01-03-20", "01-03-00");

                    response = response.Replace("01-02-20", "01-02-00");
                }

                // If splitting on dashes yields a single token, the text is split on spaces
                // instead. The tokens are then parsed as hex bytes, and a token that is not hex
                // throws.
                byteArray = response.Trim().Split('-');


                if (byteArray.Length == 1)
                {
                    byteArray = response.Trim().Split(' ');
                }

                List<byte> garbageResponseBytes = new List<byte>();

                foreach (string item in byteArray)
                {
                    garbageResponseBytes.Add(byte.Parse(item, System.Globalization.NumberStyles.HexNumber));
                }

                Engines.PrivateMibInfoMaintenance privateMibInfoMaintenance = new Engines.PrivateMibInfoMaintenance(garbageResponseBytes);
                privateMibInfoMaintenance.DoParser();

                // The check is case-insensitive. Entries whose description already contains "ink"
                // are skipped entirely. Every other entry is renamed "Ink " plus its colorant, for
                // example "Ink Magenta", retyped as Ink, and added.
                foreach (Supply supply in privateMibInfoMaintenance.SuppliesList)
                {
                    if (!supply.Description.ToLower().Contains("ink"))
                    {
                        supply.Description = "Ink " + supply.ColorantValue;
                        supply.Type = SupplyType.Ink;
                        Statistic.AddSupply(cj, supply);
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The print, copy and fax counters take Total, Mono and Color each from its own OID. The
        /// A3 and other-paper counters read only Mono and Color and set Total to their sum.
        /// </summary>
        public override void LoadCountersList()
        {
            Commons.Counters.Counter cGeneral = new Commons.Counters.Counter(Commons.Counters.CounterType.General);

            cGeneral.Total = SnmpHelper.GetResponseInt32(OidGeneral, cj);
            Statistic.AddCounter(cj, cGeneral);

            Commons.Counters.Counter cPrint = new Commons.Counters.Counter(Commons.Counters.CounterType.Print);

            cPrint.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.1", cj);
            cPrint.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.3", cj);
            cPrint.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.2", cj);
            Statistic.AddCounter(cj, cPrint);

            Commons.Counters.Counter cCopy = new Commons.Counters.Counter(Commons.Counters.CounterType.Copy);

            cCopy.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.4", cj);
            cCopy.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.6", cj);
            cCopy.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.5", cj);
            Statistic.AddCounter(cj, cCopy);

            Commons.Counters.Counter cFax = new Commons.Counters.Counter(Commons.Counters.CounterType.Fax);

            cFax.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.7", cj);
            cFax.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.9", cj);
            cFax.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.8", cj);
            Statistic.AddCounter(cj, cFax);

            Commons.Counters.Counter cA3 = new Commons.Counters.Counter(Commons.Counters.CounterType.A3);

            cA3.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3.1", cj);
            cA3.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3.2", cj);
            cA3.Total = cA3.Mono + cA3.Color;
            Statistic.AddCounter(cj, cA3);

            // This counter uses the Other_Paper type, built from the same .3 and .4 readings. Mono
            // 5 and Color 7 give a Total of 12.
            Commons.Counters.Counter cOther = new Commons.Counters.Counter(Commons.Counters.CounterType.Other_Paper);

            cOther.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3.3", cj);
            cOther.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3.4", cj);
            cOther.Total = cOther.Mono + cOther.Color;

            Statistic.AddCounter(cj, cOther);
        }
    }
}
