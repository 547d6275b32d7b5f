/*
 * Reports capabilities, page counters and supplies for another multifunction device model, storing
 * every result on the PrinterDevice kept in cj by the constructor. The capability overrides set
 * their flags to true without querying the device. LoadCountersList reads SNMP integers into one
 * Counter per category, sometimes summing several readings, and registers each through
 * Statistic.AddCounter. LoadSuppliesList reads one maintenance value, turns it into a byte list
 * for PrivateMibInfoMaintenance to parse, and filters and relabels the parsed supplies; when the
 * value is blank it falls back to the base-class loader.
 */
namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.BrotherModels
{
    public class MFCJ6935DW : BrotherStatistics
    {
        public MFCJ6935DW(dalvaLin.PrintersMonitor.Business.Commons.Printer.PrinterDevice printerDevice)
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

        public override void LoadCountersList()
        {
            dalvaLin.PrintersMonitor.Business.Commons.Counters.Counter counterPrinterInfo = new Commons.Counters.Counter(Commons.Counters.CounterType.General);
            counterPrinterInfo.Total = dalvaLin.PrintersMonitor.Business.SnmpHelpers.SnmpHelper.GetResponseInt32(OidGeneral, cj);
            Statistic.AddCounter(cj, counterPrinterInfo);

            dalvaLin.PrintersMonitor.Business.Commons.Counters.Counter counterPrint = new Commons.Counters.Counter(Commons.Counters.CounterType.Print);
            // Print suffixes map .1 to Total, .2 to Color and .3 to Mono; the copy block repeats
            // the pattern with .4, .5 and .6.
            counterPrint.Total = dalvaLin.PrintersMonitor.Business.SnmpHelpers.SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.1", cj);
            counterPrint.Color = dalvaLin.PrintersMonitor.Business.SnmpHelpers.SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.2", cj);
            counterPrint.Mono = dalvaLin.PrintersMonitor.Business.SnmpHelpers.SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.3", cj);
            Statistic.AddCounter(cj, counterPrint);

            dalvaLin.PrintersMonitor.Business.Commons.Counters.Counter counterCopy = new Commons.Counters.Counter(Commons.Counters.CounterType.Copy);
            counterCopy.Total = dalvaLin.PrintersMonitor.Business.SnmpHelpers.SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.4", cj);
            counterCopy.Color = dalvaLin.PrintersMonitor.Business.SnmpHelpers.SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.5", cj);
            counterCopy.Mono = dalvaLin.PrintersMonitor.Business.SnmpHelpers.SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.6", cj);
            Statistic.AddCounter(cj, counterCopy);

            dalvaLin.PrintersMonitor.Business.Commons.Counters.Counter counterDuplex = new Commons.Counters.Counter(Commons.Counters.CounterType.Duplex);
            // Duplex Total is the sum of three non-adjacent readings, e.g. 100 + 20 + 3 gives 123;
            // Mono and Color are not assigned.
            counterDuplex.Total = dalvaLin.PrintersMonitor.Business.SnmpHelpers.SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.11", cj);
            counterDuplex.Total += dalvaLin.PrintersMonitor.Business.SnmpHelpers.SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.14", cj);
            counterDuplex.Total += dalvaLin.PrintersMonitor.Business.SnmpHelpers.SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.23", cj);
            Statistic.AddCounter(cj, counterDuplex);

            dalvaLin.PrintersMonitor.Business.Commons.Counters.Counter counterFaxReceived = new Commons.Counters.Counter(Commons.Counters.CounterType.FaxReceived);
            // Suffix .7 is Total, .8 Color and .9 Mono, continuing the same pattern as print and
            // copy.
            counterFaxReceived.Total = dalvaLin.PrintersMonitor.Business.SnmpHelpers.SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.7", cj);
            counterFaxReceived.Color = dalvaLin.PrintersMonitor.Business.SnmpHelpers.SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.8", cj);
            counterFaxReceived.Mono = dalvaLin.PrintersMonitor.Business.SnmpHelpers.SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.9", cj);
            Statistic.AddCounter(cj, counterFaxReceived);

            dalvaLin.PrintersMonitor.Business.Commons.Counters.Counter counterScan = new Commons.Counters.Counter(Commons.Counters.CounterType.Scan);
            // Scan Total adds three readings taken from a different subtree than the page
            // counters.
            counterScan.Total = dalvaLin.PrintersMonitor.Business.SnmpHelpers.SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.54.2.2.1.3.1", cj);
            counterScan.Total += dalvaLin.PrintersMonitor.Business.SnmpHelpers.SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.54.2.2.1.3.2", cj);
            counterScan.Total += dalvaLin.PrintersMonitor.Business.SnmpHelpers.SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.54.2.2.1.3.3", cj);
            Statistic.AddCounter(cj, counterScan);

            dalvaLin.PrintersMonitor.Business.Commons.Counters.Counter counterA3 = new Commons.Counters.Counter(Commons.Counters.CounterType.A3);
            // A3 is the only counter whose Total is computed: Mono 120 and Color 30 give Total
            // 150, so it matches its parts by construction.
            counterA3.Mono = dalvaLin.PrintersMonitor.Business.SnmpHelpers.SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3.1", cj);
            counterA3.Color = dalvaLin.PrintersMonitor.Business.SnmpHelpers.SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3.2", cj);
            counterA3.Total = counterA3.Mono + counterA3.Color;
            Statistic.AddCounter(cj, counterA3);

            // A4 and A5 read Total, Mono and Color independently through object initialisers, so
            // their Total is whatever the device reports and is not checked against Mono plus
            // Color.
            dalvaLin.PrintersMonitor.Business.Commons.Counters.Counter counterA4 = new Commons.Counters.Counter(Commons.Counters.CounterType.A4_Letter)
            {
                Total = dalvaLin.PrintersMonitor.Business.SnmpHelpers.SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.2.1.3.7", cj),
                Mono = dalvaLin.PrintersMonitor.Business.SnmpHelpers.SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.2.1.3.8", cj),
                Color = dalvaLin.PrintersMonitor.Business.SnmpHelpers.SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.2.1.3.9", cj)
            };
            Statistic.AddCounter(cj, counterA4);

            dalvaLin.PrintersMonitor.Business.Commons.Counters.Counter counterA5 = new Commons.Counters.Counter(Commons.Counters.CounterType.A5)
            {
                Total = dalvaLin.PrintersMonitor.Business.SnmpHelpers.SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.2.1.3.16", cj),
                Mono = dalvaLin.PrintersMonitor.Business.SnmpHelpers.SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.2.1.3.17", cj),
                Color = dalvaLin.PrintersMonitor.Business.SnmpHelpers.SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.2.1.3.18", cj)
            };
            Statistic.AddCounter(cj, counterA5);
        }

        public override void LoadSuppliesList()
        {
            // The reply is first read as an object and turned into text, which decides below
            // whether a second, raw read is needed.
            string responseFormattedOid = dalvaLin.PrintersMonitor.Business.SnmpHelpers.SnmpHelper.GetResponse(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.8.0", cj).ToString();

            // A blank or whitespace-only reply skips the parsing path entirely and uses the
            // base-class supplies loader instead.
            if (responseFormattedOid.Trim() == string.Empty)
            {
                base.LoadSuppliesList();
            }
            else
            {
                try
                {
                    string[] array = null;

                    // When the text contains neither " ff" nor "-ff" (case-insensitive), the same
                    // OID is read again as a byte array and BitConverter.ToString formats it as
                    // dash-joined uppercase hex pairs, e.g. 01-04-20.
                    if (!responseFormattedOid.ToLower().Contains(" ff") && !responseFormattedOid.ToLower().Contains("-ff"))
                    {
                        responseFormattedOid = System.BitConverter.ToString(dalvaLin.PrintersMonitor.Business.SnmpHelpers.SnmpHelper.GetResponseArray(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.8.0", cj) as byte[]).Trim();

                        // After the 01-04, 01-03 and 01-02 prefixes, following 20 bytes are
                        // rewritten to 00, longest pattern first; if 01-04-20 were replaced first,
                        // 01-04-20-20-20 would become 01-04-00-20-20 and the longer patterns could
                        // no longer match.
                        responseFormattedOid = responseFormattedOid.Replace("01-04-20-20-20", "01-04-00-00-00").Replace("01-04-20-20", "01-04-00-00").Replace("01-04-20", "01-04-00");
                        responseFormattedOid = responseFormattedOid.Replace("01-03-20-20", "01-03-00-00").Replace("01-03-20", "01-03-00");
                        responseFormattedOid = responseFormattedOid.Replace("01-02-20", "01-02-00");
                    }

                    // Dash-separated text is split on dashes; if that yields a single token, the
                    // text is taken as space-separated instead, e.g. "01 04 00" becomes three
                    // tokens.
                    array = responseFormattedOid.Trim().Split('-');

                    if (array.Length == 1)
                    {
                        array = responseFormattedOid.Trim().Split(' ');
                    }

                    System.Collections.Generic.List<byte> list = new System.Collections.Generic.List<byte>();

                    foreach (string item in array)
                    {
                        // Each token is parsed as hexadecimal; an empty or non-hex token, such as
                        // one produced by two adjacent separators, throws FormatException, which
                        // the catch below rethrows.
                        list.Add(System.Byte.Parse(item, System.Globalization.NumberStyles.HexNumber));
                    }

                    dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.BrotherModels.Engines.PrivateMibInfoMaintenance privateMibInfoMaintenance = new dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.BrotherModels.Engines.PrivateMibInfoMaintenance(list);
                    // The filtering below works on the parser's SuppliesList as DoParser leaves
                    // it.
                    privateMibInfoMaintenance.DoParser();

                    // Iterates a copy so entries can be removed from the parser's list during the
                    // loop. The checks run in sequence on each entry, so an entry whose
                    // description contains ink or unit is removed first and its later edits no
                    // longer reach the result.
                    foreach (dalvaLin.PrintersMonitor.Business.Commons.Supplies.Supply supply in new System.Collections.Generic.List<dalvaLin.PrintersMonitor.Business.Commons.Supplies.Supply>(privateMibInfoMaintenance.SuppliesList))
                    {
                        if (supply.Description.ToLower().Contains("ink") || supply.Description.ToLower().Contains("unit"))
                        {
                            privateMibInfoMaintenance.SuppliesList.Remove(supply);
                        }

                        // The Contains test ignores case but Replace is case-sensitive, so only
                        // the exact word Toner is changed, e.g. "Toner Black" becomes "Ink Black"
                        // while a lowercase "toner" stays as written.
                        if (supply.Type == Commons.Supplies.SupplyType.Toner && supply.Description.ToLower().Contains("toner"))
                        {
                            supply.Description = supply.Description.Replace("Toner", "Ink");
                        }

                        // Every remaining Toner-type entry is retyped as Ink, whether or not its
                        // description was changed.
                        if (supply.Type == Commons.Supplies.SupplyType.Toner)
                        {
                            supply.Type = Commons.Supplies.SupplyType.Ink;
                        }
                    }

                    // The filtered parser list replaces cj.SuppliesList outright instead of
                    // merging with any earlier entries.
                    cj.SuppliesList = privateMibInfoMaintenance.SuppliesList;
                }
                catch
                {
                    throw;
                }
            }
        }
    }
}
