/*
 * Describes a mono multifunction device to the monitor through the shared PrinterDevice held in
 * `device`, which the constructor sets and every other method reads and writes. The capability
 * setters write fixed flags without querying the device. LoadSuppliesList reads one vendor SNMP
 * value, turns it into a list of bytes, has PrivateMibInfoMaintenance parse it into supplies, and
 * then removes some of them. It falls back to the base implementation when the reply is blank.
 * LoadCountersList reads fixed OIDs for the job-type counters, then walks an indexed table of
 * paper-size rows and maps each size code to a counter type. The paper-size counters copy Total
 * into Mono only while device.IsColor is false, so their Mono values depend on whether GetIsColor
 * has already run.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.Commons.Supplies;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.BrotherModels.Engines;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using tipo = dalvaLin.PrintersMonitor.Business.Commons.Counters.CounterType;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.BrotherModels
{
    /// <summary>
    /// Statistics reader for the MFCL6800DW model. Detection and shared plumbing such as OidGeneral
    /// come from BrotherStatistics.
    /// </summary>
    public class MFCL6800DW: BrotherStatistics
    {
        /// <summary>
        /// Keeps a reference to the caller's PrinterDevice, so every flag, supply list and counter
        /// this class produces ends up on that same object.
        /// </summary>
        public MFCL6800DW(PrinterDevice printerDevice) : base()
        {
            device = printerDevice;
        }

        /// <summary>
        /// These setters answer from fixed values rather than SNMP replies. IsColor is always false
        /// here, and the counter code later reads it.
        /// </summary>
        public override void GetIsCopier()
        {
           device.IsCopier = true;
        }
        public override void GetIsFax()
        {
            device.IsFax = true;
        }
        public override void GetIsColor()
        {
            device.IsColor = false;
        }
        public override void GetIsDuplex()
        {
            device.IsDuplex = true;
        }
        public override void GetIsScan()
        {
            device.IsScan = true;
        }

        #region Supplies
        public override void LoadSuppliesList()
        {
            // The supplies blob is first read as text. An empty or whitespace-only reply means
            // there is nothing to parse, so the base class's generic supplies logic handles the
            // device instead.
            var rs = SnmpHelper.GetResponse(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.8.0", device).ToString();
            if (rs.Trim() == string.Empty)
            {
                base.LoadSuppliesList();
                return;
            }

            try
            {
                string[] items = null;
                // If the text already contains an "ff" byte after a space or dash, it is treated
                // as ready-to-split hex. Otherwise the same OID is read again as raw bytes, and
                // BitConverter.ToString formats them as dash-separated hex pairs such as
                // "01-04-20-20".
                if (!rs.ToLower().Contains(" ff") && !rs.ToLower().Contains("-ff"))
                {
                    rs = System.BitConverter.ToString(SnmpHelper.GetResponseArray(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.8.0", device) as byte[]).Trim();
                    // Longer patterns are replaced before shorter ones. For example,
                    // "01-04-20-20-20" becomes "01-04-00-00-00" in one step. If "01-04-20" were
                    // replaced first, the result would be "01-04-00-20-20", and the longer pattern
                    // would no longer match.
                    rs = rs.Replace("01-04-20-20-20", "01-04-00-00-00").Replace("01-04-20-20", "01-04-00-00").Replace("01-04-20", "01-04-00");
                    rs = rs.Replace("01-03-20-20", "01-03-00-00").Replace("01-03-20", "01-03-00");
                    rs = rs.Replace("01-02-20", "01-02-00");
                }
                // Dash-separated text is the normal form. If splitting on '-' gives a single
                // token, the text is split on spaces instead. For example, "01 04 FF" becomes
                // three tokens.
                items = rs.Trim().Split('-');
                if (items.Length == 1)
                {
                    items = rs.Trim().Split(' ');
                }

                var list = new List<byte>();
                foreach (var item in items)
                {
                    // Each token must be a hex byte from 00 to FF. A non-hex or empty token (from
                    // doubled separators) makes byte.Parse throw, and the exception leaves the
                    // method.
                    list.Add(byte.Parse(item, NumberStyles.HexNumber));
                }

                // The parser receives the whole byte list and, after DoParser, exposes the result
                // as SuppliesList. That list replaces the device's list rather than being merged
                // into it.
                var t = new PrivateMibInfoMaintenance(list);
                t.DoParser();
                device.SuppliesList = t.SuppliesList;

                // Enumerates a ToList copy so that removing items from device.SuppliesList does
                // not break the iteration. Entries whose description contains "fuser unit", "laser
                // unit" or "ink", in any letter case, are dropped.
                foreach (var item in device.SuppliesList.ToList())
                {
                    if (item.Description.ToLower().IndexOf("fuser unit") > -1)
                    {
                        device.SuppliesList.Remove(item);
                    }
                    if (item.Description.ToLower().IndexOf("laser unit") > -1)
                    {
                        device.SuppliesList.Remove(item);
                    }
                    if (item.Description.ToLower().IndexOf("ink") > -1)
                    {
                        device.SuppliesList.Remove(item);
                    }
                }

            }
            catch
            {
                throw;
            }

        }
        #endregion



        #region Counters
        public override void LoadCountersList()
        {

            // Each counter is built, filled and handed to Statistic.AddCounter before the variable
            // `c` is reused for the next one.
            var c = new Counter(tipo.General);
            c.Total = SnmpHelper.GetResponseInt32(OidGeneral, device);
            Statistic.AddCounter(device, c);

            // Copy, fax-received, print and other counts come from sibling indices 2, 3, 1 and 4
            // of the same table. Because the model is mono, each one's Mono value mirrors its
            // Total.
            c = new Counter(tipo.Copy);
            c.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.2", device);
            c.Mono = c.Total;
            Statistic.AddCounter(device, c);


            // The duplex total is the sum of table indices 5 through 8. For example, replies of
            // 10, 0, 3 and 2 give a Total of 15. Mono is left unset here.
            c = new Counter(tipo.Duplex);
            c.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.5", device);
            c.Total += SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.6", device);
            c.Total += SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.7", device);
            c.Total += SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.8", device);
            Statistic.AddCounter(device, c);

            // The scan total sums indices 1 to 3 of a separate scan table.
            c = new Counter(tipo.Scan);
            c.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.54.2.2.1.3.1", device);
            c.Total += SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.54.2.2.1.3.2", device);
            c.Total += SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.54.2.2.1.3.3", device);
            Statistic.AddCounter(device, c);

            c = new Counter(tipo.FaxReceived);
            c.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.3", device);
            c.Mono = c.Total;
            Statistic.AddCounter(device, c);

            c = new Counter(tipo.Print);
            c.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.1", device);
            c.Mono = c.Total;
            Statistic.AddCounter(device, c);

            c = new Counter(tipo.Other);
            c.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.4", device);
            c.Mono = c.Total;
            Statistic.AddCounter(device, c);

            // Probes paper-size rows .52.1.1.2.1, .2, and so on until a reply is null or empty.
            // itemsCount ends on the first missing index. For example, if rows 1 to 3 answer and
            // row 4 is empty, itemsCount is 4 and the loop below visits rows 1 to 3. If row 1 is
            // already empty, itemsCount is 1 and no rows are read.
            var itemsCount = 0;
            do {
                itemsCount++;
            } while (!string.IsNullOrEmpty(SnmpHelper.GetResponse(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.2." + itemsCount.ToString(), device)?.ToString()));

            for (int j = 1; j < itemsCount; j++)
            {
                var size = 0;
                // Column 2 of row j holds a numeric size code and column 3 holds that row's page
                // count. A code that does not parse as an integer skips the row.
                if (int.TryParse(SnmpHelper.GetResponse(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.2." + j.ToString(), device).ToString(), out size))
                {
                    // Several codes can map to one counter type; for example, 26, 893 and 894 all
                    // produce an A4 counter. Codes not listed fall to the default branch and add
                    // nothing. Each matching row makes its own AddCounter call.
                    switch (size)
                    {
                        case 999:
                            c = new Counter(tipo.UnknownPaper);
                            c.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + j.ToString(), device);
                            // Mono copies Total only when the device is not flagged as color. Once
                            // GetIsColor has run on this model, that holds for every size.
                            if (!device.IsColor)
                            { c.Mono = c.Total; }
                            Statistic.AddCounter(device, c);
                            break;
                        case 26:
                        case 893:
                        case 894://A4
                            c = new Counter(tipo.A4);
                            c.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + j.ToString(), device);
                            if (!device.IsColor)
                            { c.Mono = c.Total; }
                            Statistic.AddCounter(device, c);
                            break;
                        case 898://A4/Letter
                            c = new Counter(tipo.A4_Letter);
                            c.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + j.ToString(), device);
                            if (!device.IsColor)
                            { c.Mono = c.Total; }
                            Statistic.AddCounter(device, c);
                            break;
                        case 27://A3
                            c = new Counter(tipo.A3);
                            c.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + j.ToString(), device);
                            if (!device.IsColor)
                            { c.Mono = c.Total; }
                            Statistic.AddCounter(device, c);
                            break;
                        case 25://A5
                        case 910:
                            c = new Counter(tipo.A5);
                            c.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + j.ToString(), device);
                            if (!device.IsColor)
                            { c.Mono = c.Total; }
                            Statistic.AddCounter(device, c);
                            break;
                        case 46://B4
                            c = new Counter(tipo.B4);
                            c.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + j.ToString(), device);
                            if (!device.IsColor)
                            { c.Mono = c.Total; }
                            Statistic.AddCounter(device, c);
                            break;
                        case 45://B5
                        case 100:
                        case 899:
                            c = new Counter(tipo.B5);
                            c.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + j.ToString(), device);
                            if (!device.IsColor)
                            { c.Mono = c.Total; }
                            Statistic.AddCounter(device, c);
                            break;
                        case 890://Ledger
                            c = new Counter(tipo.Ledger);
                            // This branch adds the row's count to the counter's Total with `+=`,
                            // unlike most other branches, which assign it. The result is then
                            // passed to AddCounter like the rest.
                            c.Total += SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + j.ToString(), device);
                            if (!device.IsColor)
                            { c.Mono = c.Total; }
                            Statistic.AddCounter(device, c);
                            break;
                        case 891://A3+ (A3+ over)
                            c = new Counter(tipo.A3AndBiggerSizes);
                            // Code 891 is counted as A3AndBiggerSizes and is kept separate from
                            // the plain A3 counter for code 27.
                            c.Total += SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + j.ToString(), device);
                            if (!device.IsColor)
                            { c.Mono = c.Total; }
                            Statistic.AddCounter(device, c);
                            break;
                        case 2:
                        case 892:
                            // Codes 2 and 892 both map to Letter. This is separate from code 898,
                            // which goes to the combined A4_Letter counter.
                            c = new Counter(tipo.Letter);
                            c.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + j.ToString(), device);
                            if (!device.IsColor)
                            { c.Mono = c.Total; }
                            Statistic.AddCounter(device, c);
                            break;
                        case 3:
                        case 909://Legal
                            c = new Counter(tipo.Legal);
                            c.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + j.ToString(), device);
                            if (!device.IsColor)
                            { c.Mono = c.Total; }
                            Statistic.AddCounter(device, c);
                            break;
                        case 1://Executive
                        case 895:
                            c = new Counter(tipo.Executive);
                            c.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + j.ToString(), device);
                            if (!device.IsColor)
                            { c.Mono = c.Total; }
                            Statistic.AddCounter(device, c);
                            break;
                        case 903:
                            // Only code 903 maps to Folio. Any row with an unlisted code, such as
                            // 904, is silently ignored by the default branch.
                            c = new Counter(tipo.Folio);
                            c.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + j.ToString(), device);
                            if (!device.IsColor)
                            { c.Mono = c.Total; }
                            Statistic.AddCounter(device, c);
                            break;
                        default:
                            break;
                    }
                }
            }

        }
        #endregion

    }
}
