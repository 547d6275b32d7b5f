/*
 * Reads page counters from a Lexmark C736's built-in web pages. It fetches the general settings
 * page over HTTP and cuts the values out of the HTML with plain string searches. LoadCountersList
 * requests the page with the device's credentials and asks GetLanguageHtmlParser which language
 * the page's selector has selected. It then hands the page to the English, Spanish or Portuguese
 * parser, and the returned list replaces cj.CountersList. Each parser isolates a region between
 * two text markers, reads the cell after a row label, strips spaces and converts the text to an
 * int; most counters sit in their own try block, so one missing row drops only that counter.
 */
using dalvaLin.PrintersMonitor.Business.Commons;
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using Bravivio.dalvaLin.PrintersMonitor.Business.Commons.Exceptions;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.LexmarkModels.Enums;
using dalvaLin.PrintersMonitor.Business.Events.HtmlHelpers;
using System;
using System.Collections.Generic;
using System.Net;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.LexmarkModels
{
    /// <summary>
    /// Counter reader for one device model: supplies come from the base class unchanged, while
    /// counters are scraped from the settings page in one of three languages.
    /// </summary>
    public class LexmarkC736 : LexmarkStatistics
    {
        #region VAR
        /// <summary>
        /// Settings page address, built once from the resolved IP; LoadCountersList requests this
        /// page and reads both the language selector and every counter table from it.
        /// </summary>
        private string _urlGeneralSettings;
        /// <summary>
        /// Device statistics report address on the same host, built the same way as the settings
        /// address.
        /// </summary>
        private string _urlDeviceStatistics;
        #endregion
        #region CONSTRUCTOR
        public LexmarkC736(PrinterDevice printerDevice)
        {
            // The Load methods read the credentials and store CountersList through cj, so it has
            // to be set before any of them runs.
            cj = printerDevice;
            // The scheme is always plain http; string concatenation turns a null IpAddressResolved
            // into an empty host rather than throwing.
            _urlGeneralSettings = "http://" + printerDevice.IpAddressResolved + "/cgi-bin/dynamic/config/gen/general.html";
            _urlDeviceStatistics = "http://" + printerDevice.IpAddressResolved + "/cgi-bin/dynamic/config/reports/devicestatistics.html";
        }
        #endregion

        #region METHODS
        public override void LoadSuppliesList()
        {
            // Supplies need no parsing specific to this model, so loading is left entirely to the
            // base class.
            base.LoadSuppliesList();
        }
        /// <summary>
        /// Fetches and parses counters in one pass. A missing language selector or an unlisted
        /// language ends the call with an exception; otherwise the parser's result replaces
        /// cj.CountersList.
        /// </summary>
        public override void LoadCountersList()
        {
            // The request authenticates with the device's HTTP user name and password, so
            // HttpCredential must be set before this call.
            Events.HtmlHelpers.HttpInspector httpInspector = new HttpInspector(_urlGeneralSettings, cj.HttpCredential.UserName, cj.HttpCredential.Password);
            // A lexlang cookie with value 16 is sent with the request; the page language is still
            // read back from its selector afterwards rather than taken from this cookie.
            httpInspector.Cookies = new Cookie[] { new Cookie("lexlang", "16") };
            
            // Two copies of the page are kept because the parsers expect different letter case;
            // both stay empty until the request returns.
            string strHttp = string.Empty;
            string strHttpAsSent = string.Empty;
            // The page is lower-cased for the language check and the English and Portuguese
            // parsers, whose markers are lower case. The Spanish parser's markers keep the page's
            // own case, so it gets the page as sent. Request failures are rethrown unchanged.
            try { strHttpAsSent = httpInspector.RequestHTML(); strHttp = strHttpAsSent.ToLower(); }
            catch { throw; }
            //*********************
            switch (GetLanguageHtmlParser(strHttp))
            {
                // English markers are all lower case, so this parser gets the lower-cased page.
                case Language.EN_EN:
                    cj.CountersList = GetCountersListHtmlParserInEnglish(strHttp);
                    break;
                // Whatever list a parser returns, even an empty one, replaces the previous
                // CountersList.
                case Language.ES_ES:
                    cj.CountersList = GetCountersListHtmlParserInEspanol(strHttpAsSent);
                    break;
                case Language.PT_BR:
                    cj.CountersList = GetCountersListHtmlParserInPortuguese(strHttp);
                    break;
                // A selected language outside the three handled ones stops the load with a
                // LanguagueException, and CountersList keeps its previous value.
                case Language.Unknown:// An unknown language
                    throw new LanguagueException("It will not be possible to perform the parser to search the list of counters because the HMTL page of the device is in non-approved language.");
                // Any other enum value leaves CountersList untouched without an error.
                default:
                    break;
            }
        }
        /// <summary>
        /// Parses the lower-cased Portuguese page. The side-count table, from its heading to the
        /// next &lt;/table&gt;, is cut once into htmlTemp, and the print, fax, copy, A3 and A4
        /// blocks all search inside that slice. Only section totals are read; no mono or color
        /// split is made for this language. Scan counters are looked up in the whole page instead.
        /// </summary>
        private List<Counter> GetCountersListHtmlParserInPortuguese(string html)
        {
            // Counters are collected locally; only the fallback path touches cj.CountersList.
            List<Counter> _counterList = new List<Counter>();
            int begin = 0;
            int end = 0;
            string htmlTemp = string.Empty;
            Counter counterTemp = new Counter();
            #region GENERAL
            try
            {
                // If the heading is missing, IndexOf returns -1 and the bounded IndexOf that
                // follows throws, which sends control to the fallback below.
                begin = html.IndexOf("contagem lados de");
                end = html.IndexOf("</table>", begin);
                htmlTemp = html.Substring(begin, end - begin);
                // The total sits in the cell right after the selected-sides label, so the label's
                // length is added to land on the number. Example: the 34-character label found at
                // 120 puts begin at 154, and end is the next </p></td> after that.
                begin = htmlTemp.IndexOf("lados selecionados</p></td><td><p>") + "lados selecionados</p></td><td><p>".Length;
                end = htmlTemp.IndexOf("</p></td>", begin);
                // Spaces are removed so that Convert.ToInt32 sees digits only; a cell reading "12
                // 345" becomes 12345.
                string strTemp = htmlTemp.Substring(begin, end - begin).Replace(" ", "");
                counterTemp = new Counter(CounterType.General);
                counterTemp.Total = Convert.ToInt32(strTemp);
                _counterList.Add(counterTemp);
            }
            catch
            {
                // Without the general total, this page is not parsed any further. The base class
                // loads counters its own way, and whatever that leaves in cj.CountersList is
                // returned, which LoadCountersList then assigns back to the same property.
                base.LoadCountersList();
                return cj.CountersList;
            }
            #endregion
            #region PRINT
            try
            {
                // The print slice runs from its bold heading to the fax heading, so the first
                // total label inside it belongs to printing.
                begin = htmlTemp.IndexOf("<b>imprimir</b></p></td>");
                end = htmlTemp.IndexOf("fax</b></p>", begin);
                string strTemp = htmlTemp.Substring(begin, end - begin);
                begin = strTemp.IndexOf("total</p></td><td><p>") + "total</p></td><td><p>".Length;
                end = strTemp.IndexOf("</p></td>", begin);
                string strPrint = strTemp.Substring(begin, end - begin).Replace(" ", "");

                // Only the section total is stored; a failure anywhere in this block skips the
                // Print counter and moves on to fax.
                counterTemp = new Counter(CounterType.Print);
                counterTemp.Total = Convert.ToInt32(strPrint);
                _counterList.Add(counterTemp);
            }
            catch { }
            #endregion
            #region FAX_RECEIVED
            try
            {
                // The fax slice ends at the pia heading fragment that the copy block starts from,
                // so its first total label is the fax total.
                begin = htmlTemp.IndexOf("<b>fax</b></p></td>");
                end = htmlTemp.IndexOf("pia</b></p>", begin);
                string strTemp = htmlTemp.Substring(begin, end - begin);
                begin = strTemp.IndexOf("total</p></td><td><p>") + "total</p></td><td><p>".Length;
                end = strTemp.IndexOf("</p></td>", begin);
                string strFax = strTemp.Substring(begin, end - begin).Replace(" ", "");

                // The fax section total is stored as the FaxReceived counter.
                counterTemp = new Counter(CounterType.FaxReceived);
                counterTemp.Total = Convert.ToInt32(strFax);
                _counterList.Add(counterTemp);
            }
            catch { }
            #endregion
            #region COPY
            try
            {
                begin = htmlTemp.IndexOf("pia</b></p></td>");
                // The copy section has no following heading to stop at, so the slice ends 60
                // characters past the total label, which takes in the value cell that follows it.
                end = htmlTemp.IndexOf("total</p></td>", begin) + 60;
                string strTemp = htmlTemp.Substring(begin, end - begin);
                begin = strTemp.IndexOf("total</p></td><td><p>") + "total</p></td><td><p>".Length;
                end = strTemp.IndexOf("</p></td>", begin);
                string strCopy = strTemp.Substring(begin, end - begin).Replace(" ", "");

                // The copy total comes from the first total label after the copy heading.
                counterTemp = new Counter(CounterType.Copy);
                counterTemp.Total = Convert.ToInt32(strCopy);
                _counterList.Add(counterTemp);
            }
            catch { }
            #endregion
            #region A3
            try
            {
                // A3 and A4 are read straight from htmlTemp by their plain-paper labels, so only
                // that paper type is counted for each size.
                begin = htmlTemp.IndexOf("a3-papel comum</p></td><td><p>") + "a3-papel comum</p></td><td><p>".Length;
                end = htmlTemp.IndexOf("</p></td>", begin);
                string strA3 = htmlTemp.Substring(begin, end - begin).Replace(" ", "");

                counterTemp = new Counter(CounterType.A3);
                counterTemp.Total = Convert.ToInt32(strA3);
                _counterList.Add(counterTemp);
            }
            catch { }
            #endregion
            #region A4
            try
            {
                begin = htmlTemp.IndexOf("a4-papel comum</p></td><td><p>") + "a4-papel comum</p></td><td><p>".Length;
                end = htmlTemp.IndexOf("</p></td>", begin);
                string strA4 = htmlTemp.Substring(begin, end - begin).Replace(" ", "");

                // The A4 value is taken from the first a4 plain-paper row in htmlTemp.
                counterTemp = new Counter(CounterType.A4);
                counterTemp.Total = Convert.ToInt32(strA4);
                _counterList.Add(counterTemp);
            }
            catch { }
            #endregion
            #region SCAN
            // The scan heading is searched in the full page, not in htmlTemp, because the scan
            // rows lie outside the side-count table.
            var scanSection = "uso de digitaliza";

            // Each call is given the whole page, the section heading, a row label, a counter type
            // and the local list, with addToCountersList and isColorCounter both false.
            GetCounterInHtmlWhere(html, scanSection, "pia", CounterType.ScanToCopy, addToCountersList: false, isColorCounter: false, _counterList);
            GetCounterInHtmlWhere(html, scanSection, "fax", CounterType.ScanToFax, addToCountersList: false, isColorCounter: false, _counterList);
            // Three different row labels here are passed with the same ScanToStorage type.
            GetCounterInHtmlWhere(html, scanSection, "rede", CounterType.ScanToStorage, addToCountersList: false, isColorCounter: false, _counterList);
            GetCounterInHtmlWhere(html, scanSection, "usb direta", CounterType.ScanToStorage, addToCountersList: false, isColorCounter: false, _counterList);
            GetCounterInHtmlWhere(html, scanSection, "local", CounterType.ScanToStorage, addToCountersList: false, isColorCounter: false, _counterList);
            #endregion
            // The local list is returned; LoadCountersList does the assignment to cj.CountersList.
            return _counterList;
        }
        /// <summary>
        /// Parses the lower-cased English page for three counters: the general side total, the
        /// print total with a mono and color split, and A4 plain paper in mono and color. The
        /// side-count table is located outside any try, so a page without it makes this method, and
        /// with it LoadCountersList, throw.
        /// </summary>
        private List<Counter> GetCountersListHtmlParserInEnglish(string html)
        {
            List<Counter> _counterList = new List<Counter>();
            int begin = 0;
            int end = 0;
            #region GENERAL
            begin = html.IndexOf("media side count");
            end = html.IndexOf("</table>", begin);
            string htmlTemp = html.Substring(begin, end - begin);
            try
            {
                // The value cell follows the picked-sides label; its text, with spaces removed,
                // has to be a valid int or the General counter is skipped.
                begin = htmlTemp.IndexOf("picked sides</p></td><td><p>") + "picked sides</p></td><td><p>".Length;
                end = htmlTemp.IndexOf("</p></td>", begin);
                string strTemp = htmlTemp.Substring(begin, end - begin).Replace(" ", "");

                Counter counter = new Counter(CounterType.General);
                counter.Total = Convert.ToInt32(strTemp);
                _counterList.Add(counter);
            }
            catch
            { }
            #endregion
            #region PRINT-COPY
            try
            {
                // The print slice ends at the mono sides printed heading, so both the print total
                // row and the mono row lie inside it.
                begin = htmlTemp.IndexOf("<b>print</b></p></td>");
                end = htmlTemp.IndexOf("mono sides printed</b></p>", begin);
                string strTemp = htmlTemp.Substring(begin, end - begin);

                begin = strTemp.IndexOf("total</p></td><td><p>") + "total</p></td><td><p>".Length;
                end = strTemp.IndexOf("</p></td>", begin);
                string strPrint = strTemp.Substring(begin, end - begin).Replace(" ", "");

                //MONO****************************************************************************
                begin = strTemp.IndexOf("mono</p></td><td><p>") + "mono</p></td><td><p>".Length;
                // end is searched from begin so that it closes the mono cell and not an earlier
                // one.
                end = strTemp.IndexOf("</p></td>", begin);
                string strMono = strTemp.Substring(begin, end - begin).Replace(" ", "");

                Counter counter = new Counter(CounterType.Print);
                counter.Total = Convert.ToInt32(strPrint);
                counter.Mono = Convert.ToInt32(strMono);
                // Color is derived, not read: a total of 1200 and a mono count of 900 give a color
                // count of 300.
                counter.Color = counter.Total - counter.Mono;
                _counterList.Add(counter);
            }
            catch
            { }
            #endregion
            #region A4
            try
            {
                // A4 counts come from two tables, mono sides printed and color sides printed. Each
                // is cut from its heading to the supply information text, so the a4 plain-paper
                // label found belongs to that table.
                begin = html.IndexOf("mono sides printed</b></p></td><td><p>");
                end = html.IndexOf("supply information", begin);
                htmlTemp = html.Substring(begin, end - begin);

                begin = htmlTemp.IndexOf("a4-plain paper</p></td><td><p>") + "a4-plain paper</p></td><td><p>".Length;
                end = htmlTemp.IndexOf("</p></td>", begin);
                string strMono = htmlTemp.Substring(begin, end - begin).Replace(" ", "");

                // Both tables share one try, so if the color table is missing, the mono value read
                // above is dropped as well and no A4 counter is added.
                begin = html.IndexOf("color sides printed</b></p></td><td><p>");
                end = html.IndexOf("supply information", begin);
                htmlTemp = html.Substring(begin, end - begin);

                begin = htmlTemp.IndexOf("a4-plain paper</p></td><td><p>") + "a4-plain paper</p></td><td><p>".Length;
                end = htmlTemp.IndexOf("</p></td>", begin);
                string strColor = htmlTemp.Substring(begin, end - begin).Replace(" ", "");

                Counter counter = new Counter(CounterType.A4);
                counter.Mono = Convert.ToInt32(strMono);
                counter.Color = Convert.ToInt32(strColor);
                // Here the total is the sum, the reverse of the print counter: mono 800 plus color
                // 150 gives 950.
                counter.Total = counter.Mono + counter.Color;
                _counterList.Add(counter);
            }
            catch { }
            #endregion
            return _counterList;
        }
        /// <summary>
        /// Parses the Spanish page in its sent case. Print, fax and copy each get a total and a
        /// mono count, with color derived. Paper sizes are summed over plain paper and custom types
        /// from the black and color tables. A duplex count is derived from sheets and sides, and
        /// one network scan total is read. Each counter sits in its own try, so a missing row drops
        /// only that counter.
        /// </summary>
        private List<Counter> GetCountersListHtmlParserInEspanol(string html)
        {
            List<Counter> _counterList = new List<Counter>();
            int begin = 0;
            int end = 0;
            string htmlTemp = string.Empty;
            #region GENERAL
            // The side-count table is cut from its heading to </TABLE> outside any try, so if
            // either marker is missing, the method throws to the caller.
            begin = html.IndexOf("<b>Cmputo de caras del papel</b></p></td><td><p>");
            end = html.IndexOf("</TABLE>", begin);
            htmlTemp = html.Substring(begin, end - begin);
            try
            {
                begin = htmlTemp.IndexOf("Caras cargadas</p></td><td><p>") + "Caras cargadas</p></td><td><p>".Length;
                end = htmlTemp.IndexOf("</p></td>", begin);
                // Besides spaces, any > characters are stripped from the cell text before
                // conversion.
                string strTemp = htmlTemp.Substring(begin, end - begin).Replace(" ", "").Replace(">", "");

                // Type is set after construction here rather than passed to the constructor as the
                // other parsers do; the result is the same General counter.
                Counter counterTemp = new Counter();
                counterTemp.Type = CounterType.General;
                counterTemp.Total = Convert.ToInt32(strTemp);
                _counterList.Add(counterTemp);
            }
            catch { }
            #endregion
            #region PRINT
            try
            {
                begin = htmlTemp.IndexOf("<b>Impresas</b></p></td><td><p>");
                // The slice ends 60 characters past the Total label so that the value cell after
                // it is inside strTemp; the Mono row has to come before Total within this slice.
                end = htmlTemp.IndexOf("Total</p></td><td><p>", begin) + 60;
                string strTemp = htmlTemp.Substring(begin, end - begin);

                begin = strTemp.IndexOf("Mono</p></td><td><p>") + "Mono</p></td><td><p>".Length;
                end = strTemp.IndexOf("</p></td>", begin);
                string tempMono = strTemp.Substring(begin, end - begin).Replace(" ", "").Replace(">", "");

                // The first Total label in the slice is read; color = total - mono, so a total of
                // 500 and mono of 420 give color 80.
                begin = strTemp.IndexOf("Total</p></td><td><p>") + "Total</p></td><td><p>".Length;
                end = strTemp.IndexOf("</p></td>", begin);
                string tempTotal = strTemp.Substring(begin, end - begin).Replace(" ", "");

                Counter counterTemp = new Counter();
                counterTemp.Type = CounterType.Print;
                counterTemp.Total = Convert.ToInt32(tempTotal);
                counterTemp.Mono = Convert.ToInt32(tempMono);
                counterTemp.Color = counterTemp.Total - counterTemp.Mono;
                _counterList.Add(counterTemp);
            }
            catch { }            
            #endregion
            #region FAX_RECEIVED
            try
            {
                // This block has the same layout as the print block, starting at the Fax heading,
                // and yields a FaxReceived counter.
                begin = htmlTemp.IndexOf("<b>Fax</b></p></td><td><p>");
                end = htmlTemp.IndexOf("Total</p></td><td><p>", begin) + 60;
                string strTemp = htmlTemp.Substring(begin, end - begin);

                begin = strTemp.IndexOf("Mono</p></td><td><p>") + "Mono</p></td><td><p>".Length;
                end = strTemp.IndexOf("</p></td>", begin);
                string tempMono = strTemp.Substring(begin, end - begin).Replace(" ", "").Replace(">", "");

                begin = strTemp.IndexOf("Total</p></td><td><p>") + "Total</p></td><td><p>".Length;
                end = strTemp.IndexOf("</p></td>", begin);
                string tempTotal = strTemp.Substring(begin, end - begin).Replace(" ", "");

                Counter counterTemp = new Counter();
                counterTemp.Type = CounterType.FaxReceived;
                counterTemp.Total = Convert.ToInt32(tempTotal);
                counterTemp.Mono = Convert.ToInt32(tempMono);
                counterTemp.Color = counterTemp.Total - counterTemp.Mono;
                _counterList.Add(counterTemp);
            }
            catch { }
            #endregion
            #region COPY
            try
            {
                // This block has the same layout again, starting at the Copia heading, and yields
                // a Copy counter.
                begin = htmlTemp.IndexOf("<b>Copia</b></p></td><td><p>");
                end = htmlTemp.IndexOf("Total</p></td><td><p>", begin) + 60;
                string strTemp = htmlTemp.Substring(begin, end - begin);

                begin = strTemp.IndexOf("Mono</p></td><td><p>") + "Mono</p></td><td><p>".Length;
                end = strTemp.IndexOf("</p></td>", begin);
                string tempMono = strTemp.Substring(begin, end - begin).Replace(" ", "").Replace(">", "");

                begin = strTemp.IndexOf("Total</p></td><td><p>") + "Total</p></td><td><p>".Length;
                end = strTemp.IndexOf("</p></td>", begin);
                string tempTotal = strTemp.Substring(begin, end - begin).Replace(" ", "");

                Counter counterTemp = new Counter();
                counterTemp.Type = CounterType.Copy;
                counterTemp.Total = Convert.ToInt32(tempTotal);
                counterTemp.Mono = Convert.ToInt32(tempMono);
                counterTemp.Color = counterTemp.Total - counterTemp.Mono;
                _counterList.Add(counterTemp);
            }
            catch { }            
            #endregion
            #region A3_A4_A5_LEGAL_EXECUTIVE_CARTA
            string htmlA3Tray = "";//Contains the capture of the mono sides printed
            string htmlA3Mono = "";//Contains the capture of the color sides printed
            // Each table slice runs from its heading to the next Total, which bounds the rows for
            // each paper type; a failed capture leaves that string empty.
            try
            {
                #region A3_Mono and Color
                try
                {
                    begin = htmlTemp.IndexOf("Caras impresas en negro</b></p></td><td><p>");
                    end = htmlTemp.IndexOf("Total", begin);
                    htmlA3Tray = htmlTemp.Substring(begin, end - begin);
                }
                catch { }

                try
                {
                    // An empty htmlA3Mono later tells every size block to take its Total from the
                    // black table alone.
                    begin = htmlTemp.IndexOf("Caras impresas en color</b></p></td><td><p>");
                    end = htmlTemp.IndexOf("Total", begin);
                    htmlA3Mono = htmlTemp.Substring(begin, end - begin);
                }
                catch { }
                #endregion
            }
            catch
            {
                return _counterList;
            }
            #region A3_Normal
            // Every size below follows this A3 pattern. The plain-paper row of the black table is
            // required, and the custom-type rows are added when present. The same rows in the
            // color table form Color. Example: black plain 500, type 6 20 and type 2 5 give Mono
            // 525; a color plain count of 100 then gives Total 625.
            try
            {
                begin = htmlA3Tray.IndexOf("A3-Papel normal</p></td><td><p>") + "A3-Papel normal</p></td><td><p>".Length;
                end = htmlA3Tray.IndexOf("</p></td>", begin);
                string strTemp = htmlA3Tray.Substring(begin, end - begin).Replace(" ", "");

                Counter counterTemp = new Counter();
                counterTemp.Type = CounterType.A3;

                // If the plain-paper value fails to convert, the outer catch skips the whole A3
                // counter.
                counterTemp.Mono = Convert.ToInt32(strTemp);
                try
                {
                    begin = htmlA3Tray.IndexOf("A3-Tipo personalizado 6</p></td><td><p>") + "A3-Tipo personalizado 6</p></td><td><p>".Length;
                    end = htmlA3Tray.IndexOf("</p></td>", begin);
                    strTemp = htmlA3Tray.Substring(begin, end - begin).Replace(" ", "");
                    counterTemp.Mono += Convert.ToInt32(strTemp);
                }
                catch { }//Equipamento nao tem essa propriedade
                try
                {
                    begin = htmlA3Tray.IndexOf("A3-Tipo personalizado 2</p></td><td><p>") + "A3-Tipo personalizado 2</p></td><td><p>".Length;
                    end = htmlA3Tray.IndexOf("</p></td>", begin);
                    strTemp = htmlA3Tray.Substring(begin, end - begin).Replace(" ", "");
                    counterTemp.Mono += Convert.ToInt32(strTemp);
                }
                catch { }//Equipamento nao tem essa propriedade
                // Once a color table exists, its plain-paper row is required too: if it fails to
                // parse, the outer catch drops the whole A3 counter, black counts included.
                if (htmlA3Mono != "")
                {
                    begin = htmlA3Mono.IndexOf("A3-Papel normal</p></td><td><p>") + "A3-Papel normal</p></td><td><p>".Length;
                    end = htmlA3Mono.IndexOf("</p></td>", begin);
                    strTemp = htmlA3Mono.Substring(begin, end - begin).Replace(" ", "");
                    counterTemp.Color = Convert.ToInt32(strTemp);
                    try
                    {
                        begin = htmlA3Mono.IndexOf("A3-Tipo personalizado 6</p></td><td><p>") + "A3-Tipo personalizado 6</p></td><td><p>".Length;
                        end = htmlA3Mono.IndexOf("</p></td>", begin);
                        strTemp = htmlA3Mono.Substring(begin, end - begin).Replace(" ", "");
                        counterTemp.Color += Convert.ToInt32(strTemp);
                    }
                    catch { }//Equipamento nao tem essa propriedade
                    try
                    {
                        begin = htmlA3Mono.IndexOf("A3-Tipo personalizado 2</p></td><td><p>") + "A3-Tipo personalizado 2</p></td><td><p>".Length;
                        end = htmlA3Mono.IndexOf("</p></td>", begin);
                        strTemp = htmlA3Mono.Substring(begin, end - begin).Replace(" ", "");
                        counterTemp.Color += Convert.ToInt32(strTemp);
                    }
                    catch { }//Equipamento nao tem essa propriedade
                    counterTemp.Total = counterTemp.Mono + counterTemp.Color;
                }
                else
                {
                    // Without a color table, Color is not set and Total equals Mono.
                    counterTemp.Total = counterTemp.Mono;
                }
                _counterList.Add(counterTemp);
            }
            catch { }//Equipamento nao tem essa propriedade
            #endregion
            #region A4_Normal
            // A4 follows the A3 pattern and also adds the Cartulina rows to both Mono and Color,
            // on top of the two custom types.
            try
            {
                begin = htmlA3Tray.IndexOf("A4-Papel normal</p></td><td><p>") + "A4-Papel normal</p></td><td><p>".Length;
                end = htmlA3Tray.IndexOf("</p></td>", begin);
                string strTemp = htmlA3Tray.Substring(begin, end - begin).Replace(" ", "");

                Counter counterTemp = new Counter();
                counterTemp.Type = CounterType.A4;

                counterTemp.Mono = Convert.ToInt32(strTemp);
                try
                {
                    begin = htmlA3Tray.IndexOf("A4-Tipo personalizado 6</p></td><td><p>") + "A4-Tipo personalizado 6</p></td><td><p>".Length;
                    end = htmlA3Tray.IndexOf("</p></td>", begin);
                    strTemp = htmlA3Tray.Substring(begin, end - begin).Replace(" ", "");
                    counterTemp.Mono += Convert.ToInt32(strTemp);
                }
                catch { }//Equipamento nao tem essa propriedade
                try
                {
                    begin = htmlA3Tray.IndexOf("A4-Tipo personalizado 2</p></td><td><p>") + "A4-Tipo personalizado 2</p></td><td><p>".Length;
                    end = htmlA3Tray.IndexOf("</p></td>", begin);
                    strTemp = htmlA3Tray.Substring(begin, end - begin).Replace(" ", "");
                    counterTemp.Mono += Convert.ToInt32(strTemp);
                }
                catch { }//Equipamento nao tem essa propriedade
                try
                {
                    // The Cartulina row is optional; when it is present, its count joins the black
                    // A4 total.
                    begin = htmlA3Tray.IndexOf("A4-Cartulina</p></td><td><p>") + "A4-Cartulina</p></td><td><p>".Length;
                    end = htmlA3Tray.IndexOf("</p></td>", begin);
                    strTemp = htmlA3Tray.Substring(begin, end - begin).Replace(" ", "");
                    counterTemp.Mono += Convert.ToInt32(strTemp);
                }
                catch { }//Equipamento nao tem essa propriedade
                if (htmlA3Mono != "")
                {
                    begin = htmlA3Mono.IndexOf("A4-Papel normal</p></td><td><p>") + "A4-Papel normal</p></td><td><p>".Length;
                    end = htmlA3Mono.IndexOf("</p></td>", begin);
                    strTemp = htmlA3Mono.Substring(begin, end - begin).Replace(" ", "");
                    counterTemp.Color = Convert.ToInt32(strTemp);
                    try
                    {
                        begin = htmlA3Mono.IndexOf("A4-Tipo personalizado 6</p></td><td><p>") + "A4-Tipo personalizado 6</p></td><td><p>".Length;
                        end = htmlA3Mono.IndexOf("</p></td>", begin);
                        strTemp = htmlA3Mono.Substring(begin, end - begin).Replace(" ", "");
                        counterTemp.Color += Convert.ToInt32(strTemp);
                    }
                    catch { }//Equipamento nao tem essa propriedade
                    try
                    {
                        begin = htmlA3Mono.IndexOf("A4-Tipo personalizado 2</p></td><td><p>") + "A4-Tipo personalizado 2</p></td><td><p>".Length;
                        end = htmlA3Mono.IndexOf("</p></td>", begin);
                        strTemp = htmlA3Mono.Substring(begin, end - begin).Replace(" ", "");
                        counterTemp.Color += Convert.ToInt32(strTemp);
                    }
                    catch { }//Equipamento nao tem essa propriedade
                    try
                    {
                        begin = htmlA3Mono.IndexOf("A4-Cartulina</p></td><td><p>") + "A4-Cartulina</p></td><td><p>".Length;
                        end = htmlA3Mono.IndexOf("</p></td>", begin);
                        strTemp = htmlA3Mono.Substring(begin, end - begin).Replace(" ", "");
                        counterTemp.Color += Convert.ToInt32(strTemp);
                    }
                    catch { }//Equipamento nao tem essa propriedade
                    // Example: black 900 + 30 + 0 + 12 = 942 and color 200 give Total 1142.
                    counterTemp.Total = counterTemp.Mono + counterTemp.Color;
                }
                else
                {
                    counterTemp.Total = counterTemp.Mono;
                }
                _counterList.Add(counterTemp);
            }
            catch { }//Equipamento nao tem essa propriedade
            #endregion
            #region A5_Normal
            // A5 follows the A3 pattern with custom types 6 and 2.
            try
            {
                begin = htmlA3Tray.IndexOf("A5-Papel normal</p></td><td><p>") + "A5-Papel normal</p></td><td><p>".Length;
                end = htmlA3Tray.IndexOf("</p></td>", begin);
                string strTemp = htmlA3Tray.Substring(begin, end - begin).Replace(" ", "");

                Counter counterTemp = new Counter();
                counterTemp.Type = CounterType.A5;

                counterTemp.Mono = Convert.ToInt32(strTemp);
                try
                {
                    begin = htmlA3Tray.IndexOf("A5-Tipo personalizado 6</p></td><td><p>") + "A5-Tipo personalizado 6</p></td><td><p>".Length;
                    end = htmlA3Tray.IndexOf("</p></td>", begin);
                    strTemp = htmlA3Tray.Substring(begin, end - begin).Replace(" ", "");
                    counterTemp.Mono += Convert.ToInt32(strTemp);
                }
                catch { }//Equipamento nao tem essa propriedade
                try
                {
                    begin = htmlA3Tray.IndexOf("A5-Tipo personalizado 2</p></td><td><p>") + "A5-Tipo personalizado 2</p></td><td><p>".Length;
                    end = htmlA3Tray.IndexOf("</p></td>", begin);
                    strTemp = htmlA3Tray.Substring(begin, end - begin).Replace(" ", "");
                    counterTemp.Mono += Convert.ToInt32(strTemp);
                }
                catch { }//Equipamento nao tem essa propriedade
                if (htmlA3Mono != "")
                {
                    begin = htmlA3Mono.IndexOf("A5-Papel normal</p></td><td><p>") + "A5-Papel normal</p></td><td><p>".Length;
                    end = htmlA3Mono.IndexOf("</p></td>", begin);
                    strTemp = htmlA3Mono.Substring(begin, end - begin).Replace(" ", "");
                    counterTemp.Color = Convert.ToInt32(strTemp);
                    try
                    {
                        begin = htmlA3Mono.IndexOf("A5-Tipo personalizado 6</p></td><td><p>") + "A5-Tipo personalizado 6</p></td><td><p>".Length;
                        end = htmlA3Mono.IndexOf("</p></td>", begin);
                        strTemp = htmlA3Mono.Substring(begin, end - begin).Replace(" ", "");
                        counterTemp.Color += Convert.ToInt32(strTemp);
                    }
                    catch { }//Equipamento nao tem essa propriedade
                    try
                    {
                        begin = htmlA3Mono.IndexOf("A5-Tipo personalizado 2</p></td><td><p>") + "A5-Tipo personalizado 2</p></td><td><p>".Length;
                        end = htmlA3Mono.IndexOf("</p></td>", begin);
                        strTemp = htmlA3Mono.Substring(begin, end - begin).Replace(" ", "");
                        counterTemp.Color += Convert.ToInt32(strTemp);
                    }
                    catch { }//Equipamento nao tem essa propriedade
                    counterTemp.Total = counterTemp.Mono + counterTemp.Color;
                }
                else
                {
                    counterTemp.Total = counterTemp.Mono;
                }
                _counterList.Add(counterTemp);
            }
            catch { }//Equipamento nao tem essa propriedade
            #endregion
            #region Legal_Normal
            // Legal adds only custom type 6 beyond plain paper, in both tables.
            try
            {
                begin = htmlA3Tray.IndexOf("Legal-Papel normal</p></td><td><p>") + "Legal-Papel normal</p></td><td><p>".Length;
                end = htmlA3Tray.IndexOf("</p></td>", begin);
                string strTemp = htmlA3Tray.Substring(begin, end - begin).Replace(" ", "");

                Counter counterTemp = new Counter();
                counterTemp.Type = CounterType.Legal;

                counterTemp.Mono = Convert.ToInt32(strTemp);
                try
                {
                    begin = htmlA3Tray.IndexOf("Legal-Tipo personalizado 6</p></td><td><p>") + "Legal-Tipo personalizado 6</p></td><td><p>".Length;
                    end = htmlA3Tray.IndexOf("</p></td>", begin);
                    strTemp = htmlA3Tray.Substring(begin, end - begin).Replace(" ", "");
                    counterTemp.Mono += Convert.ToInt32(strTemp);
                }
                catch { }//Equipamento nao tem essa propriedade
                if (htmlA3Mono != "")
                {
                    begin = htmlA3Mono.IndexOf("Legal-Papel normal</p></td><td><p>") + "Legal-Papel normal</p></td><td><p>".Length;
                    end = htmlA3Mono.IndexOf("</p></td>", begin);
                    strTemp = htmlA3Mono.Substring(begin, end - begin).Replace(" ", "");
                    counterTemp.Color = Convert.ToInt32(strTemp);
                    try
                    {
                        begin = htmlA3Mono.IndexOf("Legal-Tipo personalizado 6</p></td><td><p>") + "Legal-Tipo personalizado 6</p></td><td><p>".Length;
                        end = htmlA3Mono.IndexOf("</p></td>", begin);
                        strTemp = htmlA3Mono.Substring(begin, end - begin).Replace(" ", "");
                        counterTemp.Color += Convert.ToInt32(strTemp);
                    }
                    catch { }//Equipamento nao tem essa propriedade
                    counterTemp.Total = counterTemp.Mono + counterTemp.Color;
                }
                else
                {
                    counterTemp.Total = counterTemp.Mono;
                }
                _counterList.Add(counterTemp);
            }
            catch { }//Equipamento nao tem essa propriedade
            #endregion
            #region Executive_Normal
            // Executive rows use the Ejecutivo labels, with plain paper and custom type 6 only.
            try
            {
                begin = htmlA3Tray.IndexOf("Ejecutivo-Papel normal</p></td><td><p>") + "Ejecutivo-Papel normal</p></td><td><p>".Length;
                end = htmlA3Tray.IndexOf("</p></td>", begin);
                string strTemp = htmlA3Tray.Substring(begin, end - begin).Replace(" ", "");

                Counter counterTemp = new Counter();
                counterTemp.Type = CounterType.Executive;

                counterTemp.Mono = Convert.ToInt32(strTemp);
                try
                {
                    begin = htmlA3Tray.IndexOf("Ejecutivo-Tipo personalizado 6</p></td><td><p>") + "Ejecutivo-Tipo personalizado 6</p></td><td><p>".Length;
                    end = htmlA3Tray.IndexOf("</p></td>", begin);
                    strTemp = htmlA3Tray.Substring(begin, end - begin).Replace(" ", "");
                    counterTemp.Mono += Convert.ToInt32(strTemp);
                }
                catch { }//Equipamento nao tem essa propriedade
                if (htmlA3Mono != "")
                {
                    begin = htmlA3Mono.IndexOf("Ejecutivo-Papel normal</p></td><td><p>") + "Ejecutivo-Papel normal</p></td><td><p>".Length;
                    end = htmlA3Mono.IndexOf("</p></td>", begin);
                    strTemp = htmlA3Mono.Substring(begin, end - begin).Replace(" ", "");
                    counterTemp.Color = Convert.ToInt32(strTemp);
                    try
                    {
                        begin = htmlA3Mono.IndexOf("Ejecutivo-Tipo personalizado 6</p></td><td><p>") + "Ejecutivo-Tipo personalizado 6</p></td><td><p>".Length;
                        end = htmlA3Mono.IndexOf("</p></td>", begin);
                        strTemp = htmlA3Mono.Substring(begin, end - begin).Replace(" ", "");
                        counterTemp.Color += Convert.ToInt32(strTemp);
                    }
                    catch { }//Equipamento nao tem essa propriedade
                    counterTemp.Total = counterTemp.Mono + counterTemp.Color;
                }
                else
                {
                    counterTemp.Total = counterTemp.Mono;
                }
                _counterList.Add(counterTemp);
            }
            catch { }//Equipamento nao tem essa propriedade
            #endregion
            #region Carta_Normal
            // Letter rows use the Carta labels and are stored with the Letter counter type.
            try
            {
                begin = htmlA3Tray.IndexOf("Carta-Papel normal</p></td><td><p>") + "Carta-Papel normal</p></td><td><p>".Length;
                end = htmlA3Tray.IndexOf("</p></td>", begin);
                string strTemp = htmlA3Tray.Substring(begin, end - begin).Replace(" ", "");

                Counter counterTemp = new Counter();
                counterTemp.Type = CounterType.Letter;

                counterTemp.Mono = Convert.ToInt32(strTemp);
                try
                {
                    begin = htmlA3Tray.IndexOf("Carta-Tipo personalizado 6</p></td><td><p>") + "Carta-Tipo personalizado 6</p></td><td><p>".Length;
                    end = htmlA3Tray.IndexOf("</p></td>", begin);
                    strTemp = htmlA3Tray.Substring(begin, end - begin).Replace(" ", "");
                    counterTemp.Mono += Convert.ToInt32(strTemp);
                }
                catch { }//Equipamento nao tem essa propriedade
                if (htmlA3Mono != "")
                {
                    begin = htmlA3Mono.IndexOf("Carta-Papel normal</p></td><td><p>") + "Carta-Papel normal</p></td><td><p>".Length;
                    end = htmlA3Mono.IndexOf("</p></td>", begin);
                    strTemp = htmlA3Mono.Substring(begin, end - begin).Replace(" ", "");
                    counterTemp.Color = Convert.ToInt32(strTemp);
                    try
                    {
                        begin = htmlA3Mono.IndexOf("Carta-Tipo personalizado 6</p></td><td><p>") + "Carta-Tipo personalizado 6</p></td><td><p>".Length;
                        end = htmlA3Mono.IndexOf("</p></td>", begin);
                        strTemp = htmlA3Mono.Substring(begin, end - begin).Replace(" ", "");
                        counterTemp.Color += Convert.ToInt32(strTemp);
                    }
                    catch { }//Equipamento nao tem essa propriedade
                    counterTemp.Total = counterTemp.Mono + counterTemp.Color;
                }
                else
                {
                    counterTemp.Total = counterTemp.Mono;
                }
                _counterList.Add(counterTemp);
            }
            catch { }//Equipamento nao tem essa propriedade
            #endregion
            #endregion
            #region DUPLEX
            // The duplex count comes from two totals found in the whole page: sheets loaded and
            // sides loaded. Positions are found in a lower-cased copy and then used to cut the
            // original html, which relies on lower-casing keeping the string length the same.
            try
            {
                begin = html.ToLower().IndexOf("mputo de hojas de papel");
                // The sheets row is searched only after the heading fragment, so an earlier row
                // with the same label is not taken.
                begin = html.ToLower().IndexOf("hojas cargadas", begin);
                begin = html.ToLower().IndexOf("</p></td><td><p>", begin) + "</p></td><td><p>".Length;
                end = html.ToLower().IndexOf("</p></td>", begin);
                int totalPages = Convert.ToInt32(html.Substring(begin, end - begin).Replace(" ", ""));//Hojas cargadas [folhas carregadas]

                // The sides row is searched from the start of the page, so the first caras
                // cargadas row in the page is used.
                begin = html.ToLower().IndexOf("caras cargadas");
                begin = html.ToLower().IndexOf("</p></td><td><p>", begin) + "</p></td><td><p>".Length;
                end = html.ToLower().IndexOf("</p></td>", begin);
                int totalSides = Convert.ToInt32(html.Substring(begin, end - begin).Replace(" ", ""));//Caras cargadas [Lados carregados]

                // The excess of sides over sheets is doubled: 1300 sides and 1000 sheets give
                // (1300 - 1000) * 2 = 600.
                if (totalSides > totalPages)
                {
                    Counter counter = new Counter(CounterType.Duplex);
                    counter.Total = (totalSides - totalPages) * 2;
                    _counterList.Add(counter);
                }
                else
                {
                    // When sides do not exceed sheets, equal counts included, a Duplex counter is
                    // still added, with Total 0.
                    Counter counter = new Counter(CounterType.Duplex);
                    counter.Total = 0;
                    _counterList.Add(counter);
                }
            }
            catch { }
            #endregion
            #region SCAN
            try
            {
                // The scan total is the value cell after the first red that follows this heading,
                // with red matched as plain text.
                begin = html.ToLower().IndexOf("uso de esc");//uso de escaneo
                begin = html.ToLower().IndexOf("red", begin);//red 
                begin = html.ToLower().IndexOf("</p></td><td><p>", begin) + "</p></td><td><p>".Length;
                end = html.ToLower().IndexOf("</p></td>", begin);
                string strTemp = html.Substring(begin, end - begin).Replace(" ", "");

                Counter counter = new Counter(CounterType.Scan);
                // Only one Scan counter is produced for this language, with no split by
                // destination.
                counter.Total = Convert.ToInt32(strTemp);
                _counterList.Add(counter);
            }
            catch { }
            #endregion
            // The local list is returned; when the page lacks some rows it may hold only some of
            // the counters.
            return _counterList;
        }
        /// <summary>
        /// Finds the printer language selector by its exact name attribute, takes its selected
        /// option and looks for a language name in the option text. The html has to be lower case
        /// already, because the select and option markers are matched in lower case. If the
        /// selector or a selected option is missing, IndexOf returns -1, the following call throws,
        /// and the exception leaves LoadCountersList.
        /// </summary>
        private Language GetLanguageHtmlParser(string html)
        {
            int begin = html.IndexOf("<select name=\"0.printer.1.14\">");
            int end = html.IndexOf("</select>", begin);
            string temp = html.Substring(begin, end - begin);
            begin = temp.IndexOf("<option selected value=");
            end = temp.IndexOf("</option>", begin);
            string strIdioma = temp.Substring(begin, end - begin);

            // The option text starts with the option tag, so a name can never be found at 0, and >
            // 0 means found. English is checked first, so an option naming several languages
            // resolves to the first one in this order.
            if (strIdioma.ToLower().IndexOf("english") > 0) return Language.EN_EN;
            else if (strIdioma.ToLower().IndexOf("español") > 0) return Language.ES_ES;
            else if (strIdioma.ToLower().IndexOf("português") > 0) return Language.PT_BR;
            else return Language.Unknown;
        }

        #endregion
    }
}
