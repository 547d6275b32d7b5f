/*
 * Handles one Ricoh model. Its capability flags are hard-coded, and the firmware version is read
 * over SNMP. Counters start from the base class, and the Print and Copy entries are overwritten
 * with SNMP values. Scan and Duplex counters are scraped from the device's counter web page. For
 * supplies, the base list is loaded first; each toner then gets its remaining status from an SNMP
 * row chosen by colorant name, and waste entries are relabelled "NoApply". Both Load methods
 * depend on the base implementation filling the lists before they adjust them.
 */
using device = dalvaLin.PrintersMonitor.Business.Commons.Printer;
using snmp = dalvaLin.PrintersMonitor.Business.SnmpHelpers;
using supply = dalvaLin.PrintersMonitor.Business.Commons.Supplies;
using counter = dalvaLin.PrintersMonitor.Business.Commons.Counters;

using inspector = dalvaLin.PrintersMonitor.Business.Events.HtmlHelpers;
using Bravivio.dalvaLin.PrintersMonitor.Business.Commons.Exceptions;
using System;
using dalvaLin.PrintersMonitor.Business.Events.HtmlHelpers;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.RicohModels
{
    public class RicohSPC262SFNw : RicohStatistics
    {
        /// <summary>
        /// Counter page address, built once in the constructor.
        /// </summary>
        private string _urlCounters;

        /// <summary>
        /// Initialize a new ricoh printer.
        /// </summary>
        /// <param name="printerDevice">printer instance</param>
        public RicohSPC262SFNw(device.PrinterDevice printerDevice)
        {
            this._printerDevice = printerDevice;
            // IpAddressResolved is read only here, so a later change to the device address does
            // not update the URL this instance scrapes.
            this._urlCounters = "http://" + this._printerDevice.IpAddressResolved + "/counter.asp?Lang=br";
        }

        /// <summary>
        /// Get firmware version.
        /// </summary>
        /// <returns>Version number.</returns>
        public override string GetFirmwareVersion()
        {
            try
            {
                return snmp.SnmpHelper.GetResponse(".1.3.6.1.4.1.367.3.2.1.1.1.2.0", this._printerDevice).ToString();
            }
            catch
            {
                // Any SNMP failure gives an empty version string instead of an exception.
                return string.Empty;
            }
        }

        /// <summary>
        /// Return true if is a Color printer.
        /// </summary>
        public override void GetIsColor()
        {
            this._printerDevice.IsColor = true;
        }

        /// <summary>
        /// Return true if is a Copier machine.
        /// </summary>
        public override void GetIsCopier()
        {
            this._printerDevice.IsCopier = true;
        }

        /// <summary>
        /// Return true if printer comes with Duplex function.
        /// </summary>
        public override void GetIsDuplex()
        {
            this._printerDevice.IsDuplex = true;
        }

        /// <summary>
        /// Return true if printer is Fax model.
        /// </summary>
        public override void GetIsFax()
        {
            this._printerDevice.IsFax = true;
        }

        /// <summary>
        /// Return true if printer is support Scanner.
        /// </summary>
        public override void GetIsScan()
        {
            this._printerDevice.IsScan = true;
        }

        /// <summary>
        /// Load page count list items.
        /// </summary>
        public override void LoadCountersList()
        {
            // Counters from the base class come first; the loop below edits matching entries in
            // place and adds nothing when no Print or Copy entry exists.
            base.LoadCountersList();

            foreach (var ctItem in this._printerDevice.CountersList)
            {
                if (ctItem.Type == Commons.Counters.CounterType.Print)
                {
                    ctItem.Mono = snmp.SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.367.3.2.1.2.19.5.1.9.6", this._printerDevice);
                    ctItem.Color = snmp.SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.367.3.2.1.2.19.5.1.9.5", this._printerDevice);
                    ctItem.Total = snmp.SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.367.3.2.1.2.19.5.1.9.4", this._printerDevice);
                }
                // Copy is a separate if, not else-if, so each counter is checked against both
                // types.
                if (ctItem.Type == Commons.Counters.CounterType.Copy)
                {
                    ctItem.Mono = snmp.SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.367.3.2.1.2.19.5.1.9.15", this._printerDevice);
                    ctItem.Color = snmp.SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.367.3.2.1.2.19.5.1.9.13", this._printerDevice);
                    ctItem.Total = snmp.SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.367.3.2.1.2.19.5.1.9.12", this._printerDevice);
                }
            }

            // #175 - Teste de leitura por parse da pagina /counter.asp?Lang=br
            string htmlCounters = string.Empty;
            // Request failures are rethrown unchanged, so a page that cannot be reached ends
            // LoadCountersList after the SNMP counters have already been set.
            inspector.HttpInspector http = new inspector.HttpInspector(_urlCounters);
            try
            {
                htmlCounters = http.RequestHTML();
            }
            catch
            {
                throw;
            }

            //  Counter Scanner
            //  Get indexes
            int indexStart;
            int indexEnd;

            // Positions are found in a lowercased copy but applied to the original string, which
            // has the same length, so the offsets match.
            indexStart = htmlCounters.ToLower().IndexOf("scanner");
            // The search for the closing cell tag starts 13 characters past the start point. For
            // example, with "scanner" at 100 it searches from 113. If "scanner" is missing,
            // indexStart is -1 and the Substring below throws.
            indexEnd = htmlCounters.ToLower().IndexOf("</td>", indexStart + 13); // Move to the end of the scanner cell.

            HtmlParser htmlScannerTotal = new HtmlParser(htmlCounters.Substring(indexStart, indexEnd - indexStart), true);

            // Each following slice starts at the previous "</td>" and ends at the next one found
            // at least 13 characters later, so the page is read cell by cell: total, then color,
            // then mono.
            indexStart = indexEnd; // Move on index start by new point
            indexEnd = htmlCounters.ToLower().IndexOf("</td>", indexStart + 13); // Move to the next text box.
            HtmlParser htmlScannerColor = new HtmlParser(htmlCounters.Substring(indexStart, indexEnd - indexStart), true);

            indexStart = indexEnd; // Move on index start by new point
            indexEnd = htmlCounters.ToLower().IndexOf("</td>", indexStart + 13); // Move to the next text box.
            HtmlParser htmlScannerMono = new HtmlParser(htmlCounters.Substring(indexStart, indexEnd - indexStart), true);

            counter.Counter scanCounter = new counter.Counter(counter.CounterType.Scan);
            // The word "scanner" is removed from the parsed cell text before conversion. This
            // conversion is outside the try below, so text that is not numeric stops the method.
            scanCounter.Total = Convert.ToInt32(htmlScannerTotal.Content.Replace("scanner", ""));
            // Mono and Color share one try, so if either conversion fails, both are set to 0.
            try
            {
                scanCounter.Mono = Convert.ToInt32(htmlScannerMono.Content);
                scanCounter.Color = Convert.ToInt32(htmlScannerColor.Content);
            }
            catch
            {
                scanCounter.Mono = 0;
                scanCounter.Color = 0;
            }

            Statistic.AddCounter(this._printerDevice, scanCounter);

            //  Counter TotalDuplex
            indexStart = htmlCounters.ToLower().LastIndexOf("duplex"); // Get last ocurrency
            // Starts at the last "duplex" on the page and runs to the end of that table row.
            indexEnd = htmlCounters.ToLower().IndexOf("</td></tr>", indexStart); // Move to the end of the line.
            HtmlParser htmlDuplexTotal = new HtmlParser(htmlCounters.Substring(indexStart, indexEnd - indexStart), true);

            counter.Counter duplexCounter = new counter.Counter(counter.CounterType.Duplex);
            try
            {
                // The "duplextotalpage:" label is removed so that only the number is left; if
                // conversion fails, Total becomes 0 and the counter is still added.
                duplexCounter.Total = Convert.ToInt32(htmlDuplexTotal.Content.Replace("duplextotalpage:", ""));
            }
            catch
            {
                duplexCounter.Total = 0;
            }

            Statistic.AddCounter(this._printerDevice, duplexCounter);
        }

        /// <summary>
        /// Load supplieslist items.
        /// </summary>
        public override void LoadSuppliesList()
        {
            //  devices
            base.LoadSuppliesList();

            // Matching uses a lowercased substring test on ColorantValue, so a colorant such as
            // "Black Toner" reads row suffix ".4". The checks are independent ifs, so when two
            // names match, the last one wins.
            foreach (var item in this._printerDevice.SuppliesList)
            {
                //  "Cyan"
                if (item.ColorantValue.ToLower().Contains("cyan"))
                {
                    item.StatusRemain = snmp.SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.367.3.2.1.2.24.1.1.5.1", this._printerDevice);
                }
                //  "Magenta"
                if (item.ColorantValue.ToLower().Contains("magenta"))
                {
                    item.StatusRemain = snmp.SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.367.3.2.1.2.24.1.1.5.2", this._printerDevice);
                }
                //  "Yellow"
                if (item.ColorantValue.ToLower().Contains("yellow"))
                {
                    item.StatusRemain = snmp.SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.367.3.2.1.2.24.1.1.5.3", this._printerDevice);
                }
                //  "Black"
                if (item.ColorantValue.ToLower().Contains("black"))
                {
                    item.StatusRemain = snmp.SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.367.3.2.1.2.24.1.1.5.4", this._printerDevice);
                }
                // descarte de toner residual waste toner
                if (item.ColorantValue.ToLower().Contains("waste"))
                {
                    // This check runs after the colour checks, so an entry that names both a
                    // colour and waste keeps its StatusRemain but has ColorantValue replaced.
                    item.ColorantValue = "NoApply";
                }
            }
        }
    }
}
