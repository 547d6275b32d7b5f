/*
 * Collects page counters for one Ricoh device by reading the general total over SNMP and scraping
 * the device's counter web page. It also replaces the four process-colour supply levels with SNMP
 * reads. LoadCountersList calls TryToGetWebCounters, which downloads the page, pulls numbers
 * through EnumerateCounters and turns each group of three into a counter with InteractCounter.
 * Counters reach the device through Statistic.AddCounter as they are built. If the download fails,
 * a received-fax counter is read over SNMP instead.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Events.HtmlHelpers;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;
using System.Collections.Generic;
using System;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.RicohModels.Engines
{
    public class CounterType22 : RicohStatistics
    {

        /// <summary>
        /// Every later SNMP read, web request and AddCounter call goes through the device stored
        /// here.
        /// </summary>
        public CounterType22(Commons.Printer.PrinterDevice printerDevice)
        {
            _printerDevice = printerDevice;
        }

        public override void LoadCountersList()
        {
            // The returned list is built but never filled; it is null only when the page could not
            // be downloaded. The web counters reach the device through the AddCounter calls inside.
            var list = TryToGetWebCounters();

            if (list != null && list.Count > 0)
            {
                _printerDevice.CountersList = list;
            }
            else if (list == null)
            {
                //2, 19, 3, 0
                var c = new Counter(CounterType.FaxReceived);
                // This path runs only when the download failed. The general counter was already
                // added before the download was tried, so only the fax total is added here.
                c.Total = SnmpHelper.GetResponseInt32(Internal.OIDBase + ".2.19.3.0", _printerDevice);
                Statistic.AddCounter(_printerDevice, c);
            }
        }
        /// <summary>
        /// The base call must come first because it fills SuppliesList. The loop then overwrites
        /// StatusRemain for supplies whose ColorantValue equals Cyan, Magenta, Yellow or Black
        /// exactly, with case counting. Any other supply keeps the base value.
        /// </summary>
        public override void LoadSuppliesList()
        {
            base.LoadSuppliesList();
            foreach (var item in _printerDevice.SuppliesList)
            {
                if (item.ColorantValue == "Cyan")
                {
                    item.StatusRemain = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.367.3.2.1.2.24.1.1.5.1", _printerDevice);
                }
                else if (item.ColorantValue == "Magenta")
                {
                    item.StatusRemain = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.367.3.2.1.2.24.1.1.5.2", _printerDevice);
                }
                else if (item.ColorantValue == "Yellow")
                {
                    item.StatusRemain = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.367.3.2.1.2.24.1.1.5.3", _printerDevice);
                }
                else if (item.ColorantValue == "Black")
                {
                    item.StatusRemain = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.367.3.2.1.2.24.1.1.5.4", _printerDevice);
                }
            }
        }

        /// <summary>
        /// The general counter is read and added before the download, so it is recorded whether or
        /// not the page loads.
        /// </summary>
        private List<Counter> TryToGetWebCounters()
        {
            var result = new List<Counter>();

            var counter = new Counter(CounterType.General);
            counter.Total = SnmpHelper.GetResponseInt32(OidGeneral, _printerDevice);
            Statistic.AddCounter(_printerDevice, counter);

            var help = new HtmlHelper();
            if (help.Download("http://" + _printerDevice.IpAddressResolved + "/counter.asp?Lang=en-us"))
            {
                // Values are stored in page order, three per counter type. Slots the page does not
                // reach stay zero, so a short page gives zero totals for the later types.
                int[] readedValues = new int[12];

                int index = 0;
                foreach (var value in EnumerateCounters(help.Content, "print"))
                {
                    readedValues[index++] = value;
                    if (index >= 12) break;
                }

                // Offsets 0, 3, 6 and 9 split the twelve values into Print, Scan, Copy and
                // FaxReceived. For example, 500, 120, 380 at offset 0 become Print Total 500,
                // Color 120 and Mono 380.
                InteractCounter(readedValues, 0, CounterType.Print);
                InteractCounter(readedValues, 3, CounterType.Scan);
                InteractCounter(readedValues, 6, CounterType.Copy);
                InteractCounter(readedValues, 9, CounterType.FaxReceived);

                // EnumerateCounters has already consumed the content, so rewriting the three
                // coverage-band labels only affects the lookups below.
                help.Content = help.Content
                    .Replace("<5%", "[cover1]")
                    .Replace("5-20%", "[cover2]")
                    .Replace(">20%", "[cover3]");

                help.ClearAll();
                if (help.GetValueAtRigthOf("black", new Walk("printer")))
                {
                    // counter still refers to the General counter. With Total 1000 and a black
                    // value of 700, Color becomes 300.
                    counter.Mono = help.ValueBuffer;
                    counter.Color = counter.Total - counter.Mono;
                }

                if (help.GetValueAtRigthOf("total", new Walk("duplex")))
                {
                    counter = new Counter(CounterType.Duplex);
                    counter.Total = help.ValueBuffer;
                    Statistic.AddCounter(_printerDevice, counter);
                }

                return result;
            }

            return null;
        }

        /// <summary>
        /// Reads three consecutive slots as Total, Color and Mono. The offset must leave room for
        /// three slots, which the fixed offsets up to 9 on the twelve-slot array do.
        /// </summary>
        private void InteractCounter(int[] array, int offset, CounterType type)
        {
            Counter counter = new Counter(type);
            counter.Total = array[offset];
            counter.Color = array[offset + 1];
            counter.Mono = array[offset + 2];
            Statistic.AddCounter(_printerDevice, counter);
        }
        /// <summary>
        /// Lowercases the page and cuts it to start at "page counter" when present, then at the
        /// first occurrence of type. It splits on '&lt;' and yields the text after each fragment's
        /// first '&gt;' when that text parses as Int32. For "&lt;td&gt;1234&lt;/td&gt;", the
        /// fragments give "1234" and "", so only 1234 is yielded. Numbers with thousands separators
        /// fail the default parse and are skipped.
        /// </summary>
        private IEnumerable<int> EnumerateCounters(string content, string type)
        {
            content = content.ToLower();
            type = type.ToLower().Trim();
            string startText = "page counter";
            if (content.Contains(startText))
            {
                content = content.Substring(content.IndexOf(startText));
            }
            if (content.Contains(type))
            {
                content = content.Substring(content.IndexOf(type));
                var items = content.Split('<');
                foreach (var item in items)
                {
                    string value = item;
                    if (value.Contains(">"))
                        value = item.Substring(item.IndexOf('>') + 1);
                    int number;
                    if (Int32.TryParse(value, out number))
                    {
                        yield return number;
                    }
                }
            }
        }

    }
}
