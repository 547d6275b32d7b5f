using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using Bravivio.dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.SamsungModels.Engines.SamsungJson;
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using Newtonsoft.Json.Linq;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.SamsungModels
{
    /// <summary>
    /// Reads a Samsung printer's counters from its JSON counters page (jsonLink, a path on the
    /// printer's web site), whose keys are the CounterKey names: each function's counter takes its
    /// total from the function's billing total, its mono from the black-and-white simplex and
    /// duplex meters and its colour from the colour ones.
    /// </summary>
    public class SamsungSCX5835FN : SamsungStatistics, ISamsungJsonEngine
    {
        private readonly string _jsonLink;
        private string _json;
        private Dictionary<string, string> _values;
        private Exception _lastError;

        public SamsungSCX5835FN(PrinterDevice printerDevice, string jsonLink)
        {
            cj = printerDevice;
            _jsonLink = jsonLink;
        }

        /// <summary>
        /// Adds no counter when the page cannot be fetched or parsed.
        /// </summary>
        public override void LoadCountersList()
        {
            if (!RequestJson() || !ParseJsonToDictionary())
            {
                ShowErrorMessage($"{cj.Identify()} failed to read the counters from {_jsonLink}.", $"Exception {GetLastError()}");
                return;
            }

            AddCounter(cj, GetMeter(CounterType.General, "TOTAL", CounterKey.GXI_BILLING_TOTAL_IMP_CNT));
            AddCounter(cj, GetMeter(CounterType.Print, "PRINT", CounterKey.GXI_BILLING_PRINT_TOTAL_IMP_CNT));
            AddCounter(cj, GetMeter(CounterType.Copy, "COPY", CounterKey.GXI_BILLING_COPY_TOTAL_IMP_CNT));
            AddCounter(cj, GetMeter(CounterType.FaxReceived, "FAX", CounterKey.GXI_BILLING_FAX_TOTAL_IMP_CNT));

            Counter faxSent = new Counter(CounterType.FaxSent);
            faxSent.Total = GetIntValue(CounterKey.GXI_BILLING_EMBEDDED_FAX_SENT_CNT.ToString());
            AddCounter(cj, faxSent);

            Counter scan = new Counter(CounterType.Scan);
            scan.Total = GetIntValue(CounterKey.GXI_BILLING_SEND_TO_TOTAL_CNT.ToString());
            AddCounter(cj, scan);

            Counter duplex = new Counter(CounterType.Duplex);
            duplex.Mono = GetIntValue(CounterKey.GXI_BILLING_DUPLEX_BW_TOTAL_CNT.ToString());
            duplex.Color = GetIntValue(CounterKey.GXI_BILLING_DUPLEX_COLOR_TOTAL_CNT.ToString());
            duplex.Total = duplex.Mono + duplex.Color;
            AddCounter(cj, duplex);
        }

        public bool RequestJson()
        {
            try
            {
                using var client = new HttpClient();
                _json = client.GetStringAsync($"http://{cj.IpAddressResolved}{_jsonLink}").GetAwaiter().GetResult();
                return true;
            }
            catch (Exception e)
            {
                _lastError = e;
                return false;
            }
        }

        /// <summary>
        /// Keeps every top-level key of the page with its value as text.
        /// </summary>
        public bool ParseJsonToDictionary()
        {
            try
            {
                _values = JObject.Parse(_json).Properties().ToDictionary(p => p.Name, p => p.Value.ToString());
                return true;
            }
            catch (Exception e)
            {
                _lastError = e;
                return false;
            }
        }

        /// <summary>
        /// The key's value as a number; 0 when the page has no such key or it is not a number.
        /// </summary>
        public int GetIntValue(string counterKey)
        {
            return _values.TryGetValue(counterKey, out string value) && int.TryParse(value, out int number) ? number : 0;
        }

        public Exception GetLastError()
        {
            return _lastError;
        }

        private Counter GetMeter(CounterType type, string function, CounterKey totalKey)
        {
            Counter counter = new Counter(type);
            counter.Total = GetIntValue(totalKey.ToString());
            counter.Mono = GetIntValue($"GXI_BILLING_SIMPLEX_BW_{function}_CNT") + GetIntValue($"GXI_BILLING_DUPLEX_BW_{function}_CNT");
            counter.Color = GetIntValue($"GXI_BILLING_SIMPLEX_COLOR_{function}_CNT") + GetIntValue($"GXI_BILLING_DUPLEX_COLOR_{function}_CNT");
            return counter;
        }
    }
}
