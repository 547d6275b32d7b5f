/*
 * Gathers firmware, counters and supplies for one device model by combining SNMP reads with HTTP
 * requests to the device's web pages. Counter loading tries its sources in turn. If a JSON
 * counters path answers, SamsungSCX5835FN does the work. Otherwise the billing counters HTML page
 * is scraped at fixed text offsets. If any scraping step throws, SamsungDefaultEngine fills the
 * counters and its scan counter has Mono and Color cleared. Supplies come from the base class and
 * are then retyped by type and description.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;
using dalvaLin.PrintersMonitor.Business.Events.HtmlHelpers;
using System.Net;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.SamsungModels
{
    public class Samsung6545 : SamsungStatistics
    {
        /// <summary>
        /// Billing page URL, fixed in the constructor from the resolved IP address, so later
        /// changes to that address are not picked up.
        /// </summary>
        private string _urlCounters;

        public Samsung6545(PrinterDevice printerDevice)
        {
            cj = printerDevice;
            _urlCounters = $"http://{printerDevice.IpAddressResolved}/Information/billing_counters.htm";
        }

        public override string GetFirmwareVersion()
        {
            try
            {
                // Joins two SNMP values with '¬' between them; if either read or its ToString
                // throws, the caller gets an empty string rather than a partial version.
                return SnmpHelper.GetResponse(".1.3.6.1.4.1.236.11.5.1.1.1.2.0", cj).ToString() + "¬" + SnmpHelper.GetResponse(".1.3.6.1.4.1.236.11.5.1.12.2.16.0", cj).ToString();

            }
            catch
            {
                return string.Empty;
            }
        }

        public override void LoadCountersList()
        {

            string linkPrinter = "/sws/app/information/counters/counters.json";

            // Only a successful download counts here; when the JSON path answers, SamsungSCX5835FN
            // loads the counters from it and the HTML page is never fetched.
            if (TestLink(linkPrinter))
            {
                new SamsungSCX5835FN(cj, linkPrinter).LoadCountersList();
                return;
            }

            try
            {
                string html = string.Empty;
                var httpInspector = new HttpInspector(_urlCounters);
                html = httpInspector.RequestHTML();
                int start = 0, end = 0;
                string htmlToInspect = string.Empty;
                try
                {
                    start = html.ToLower().IndexOf("total impressions"); // Para usar apenas parte da pagina HTML
                    // The slice runs from the first "total impressions" to 150 characters past the
                    // first "platen" after it, so every marker searched below must fall inside it;
                    // if fewer than 150 characters follow "platen", Substring throws and the
                    // default engine is used.
                    end = html.ToLower().IndexOf("platen", start) + 150;
                    htmlToInspect = html.Substring(start, end - start);
                }
                catch
                {
                    // A page without these markers adds no HTML counters and falls back to the
                    // default engine.
                    GetCountersFromDefaultEngine();
                    return;
                }

                // Contador principal
                Counter counter = new Counter();
                // Read over SNMP and added before any page value is parsed, so it is already
                // recorded when a later step throws.
                counter = new Counter(CounterType.General);
                counter.Total = SnmpHelper.GetResponseInt32(OidGeneral, cj);
                counter.Mono = 0;
                counter.Color = 0;
                Statistic.AddCounter(cj, counter);

                // Cópias
                counter = new Counter(CounterType.Copy);
                // The value starts at the label's position plus the length of a literal copy of
                // the label and its markup plus a fixed extra offset, so it depends on the page's
                // exact tab layout; the value runs to the next "</td>", and a non-numeric slice
                // makes Convert.ToInt32 throw into the outer catch.
                start = htmlToInspect.ToLower().IndexOf("black copied impressions") + "Black Copied Impressions\t\t\t\t\t\t&nbsp;:</td>\t\t\t\t\t\t<td class=\"valueFont\">".Length + 4;
                end = htmlToInspect.ToLower().IndexOf("</td>", start);
                counter.Total = counter.Mono = System.Convert.ToInt32(htmlToInspect.Substring(start, end - start));
                Statistic.AddCounter(cj, counter);

                // Impressões
                counter = new Counter(CounterType.Print);
                start = htmlToInspect.ToLower().IndexOf("black printed impressions") + "Black Printed Impressions\t\t\t\t\t\t&nbsp;:</td>\t\t\t\t\t\t<td class=\"valueFont\">".Length + 4;
                end = htmlToInspect.ToLower().IndexOf("</td>", start);
                counter.Total = counter.Mono = System.Convert.ToInt32(htmlToInspect.Substring(start, end - start));
                Statistic.AddCounter(cj, counter);

                // Fax Recebido
                counter = new Counter(CounterType.FaxReceived);
                // The fax literals differ from the ones above: this one omits the label text and
                // adds 21, the next one includes the label and adds nothing, and both slices are
                // trimmed before conversion.
                start = htmlToInspect.ToLower().IndexOf("fax images received") + "&nbsp;: </td>\");\t\t\t\t\t\t\tdocument.writeln( \"<td class=valueFont>".Length + 21;
                end = htmlToInspect.ToLower().IndexOf("</td>", start);
                counter.Total = System.Convert.ToInt32(htmlToInspect.Substring(start, end - start).Trim());
                Statistic.AddCounter(cj, counter);

                // Fax Enviado
                counter = new Counter(CounterType.FaxSent);
                start = htmlToInspect.ToLower().IndexOf("analog fax images sent") + "Analog Fax Images Sent&nbsp;: </td>\");\t\t\t\t\t\t  \tdocument.writeln( \"<td class=valueFont> ".Length;
                end = htmlToInspect.ToLower().IndexOf("</td>", start);
                counter.Total = System.Convert.ToInt32(htmlToInspect.Substring(start, end - start).Trim());
                Statistic.AddCounter(cj, counter);

                // Scanner
                counter = new Counter(CounterType.Scan);
                // GetInHtml returns 0 instead of throwing, so a missing ADF or platen row only
                // lowers the sum and never triggers the fallback.
                counter.Total = GetInHtml(htmlToInspect, "adf scan page count");
                counter.Total += GetInHtml(htmlToInspect, "platen scan page count");
                Statistic.AddCounter(cj, counter);

                // Impressão duplex
                counter = new Counter(CounterType.Duplex);
                start = htmlToInspect.ToLower().IndexOf("2 sided sheets") + "2 sided sheets\t\t\t\t\t\t&nbsp;:</td>\t\t\t\t\t\t<td class=\"valueFont\">".Length + 4;
                end = htmlToInspect.ToLower().IndexOf("</td>", start);
                htmlToInspect.Substring(start, end - start).Trim();
                counter.Total = counter.Mono = System.Convert.ToInt32(htmlToInspect.Substring(start, end - start).Trim());
                counter.Mono = counter.Total;
                Statistic.AddCounter(cj, counter);
            }
            catch
            {
                // Any exception in the scraping, a failed HTTP request included, ends up here;
                // counters already passed to Statistic.AddCounter above are not removed first.
                GetCountersFromDefaultEngine();
            }
        }

        public override void LoadSuppliesList()
        {
            base.LoadSuppliesList();

            foreach (var item in cj.SuppliesList)
            {
                // The drum check runs after this one, so a developer whose description contains
                // "drum" ends as a black PhotoConductor.
                if (item.Type == Commons.Supplies.SupplyType.Developer)
                    item.ColorantValue = "NoApply";
                if (item.Description.ToLower().Contains("drum"))
                {
                    item.ColorantValue = "Black";
                    item.Type = Commons.Supplies.SupplyType.PhotoConductor;
                }
            }
        }

        /// <summary>
        /// Returns the number in the first value cell after a label, or 0 when the label, cell or
        /// number is missing. Example: "ADF Scan Page Count ... &lt;td class='valueFont'&gt;1234
        /// pages" normalises to "adfscanpagecount...&lt;tdclass="valuefont"&gt;1234pages", the text
        /// before "page" is "1234", and 1234 is returned.
        /// </summary>
        private int GetInHtml(string html, string name)
        {
            string find = "<tdclass=\"valuefont\">";
            try
            {
                // Quotes are unified and spaces stripped, which is why the cell marker above is
                // written "tdclass" with double quotes.
                html = html.ToLower().Replace("'", "\"").Replace("&nbsp;", string.Empty).Replace("\t", string.Empty).Replace("\r", string.Empty).Replace("\n", string.Empty).Replace(" ", string.Empty);
                name = name.ToLower().Replace("'", "\"").Replace("\t", string.Empty).Replace(" ", string.Empty);
                html = html.Substring(html.IndexOf(name));
                int index = html.IndexOf(find) + find.Length;
                html = html.Substring(index);
                html = html.Remove(html.IndexOf("page"));
                int value;
                if (int.TryParse(html, out value))
                    return value;
                else
                    return 0;
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Downloads the whole resource only to see whether it answers; any exception, such as an
        /// HTTP error status or an unreachable host, gives false.
        /// </summary>
        private bool TestLink(string linkPath)
        {
            using (var c = new WebClient())
            {
                try
                {
                    var data = c.DownloadData($"http://{cj.IpAddressResolved}{linkPath}");
                    return true;
                }
                catch
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Clears Mono and Color only on the first Scan counter in the device's list, then stops;
        /// any later Scan entries keep their values.
        /// </summary>
        private void GetCountersFromDefaultEngine()
        {
            new Engines.SamsungDefaultEngine(cj).LoadCountersList();

            foreach (var item in cj.CountersList)
            {
                if (item.Type == CounterType.Scan)
                {
                    item.Mono = 0;
                    item.Color = 0;
                    return;
                }
            }
        }
    }
}
