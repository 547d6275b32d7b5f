/*
 * Reads page and paper counters from a multifunction printer's device-statistics web page and
 * stores them on the monitored device. LoadCountersList fetches the page in one of two ways: a
 * plain HTTP request, or, when a user name is set, DoAuth. DoAuth logs in over a raw socket, takes
 * the session values from the reply and requests the page with them, using SendPacket for both
 * requests. The text goes to a string-search parser that cuts each value out by fixed Portuguese
 * label fragments and builds Counter objects. After the first section cut, each counter is parsed
 * in its own try block, so a missing or unreadable row drops only that counter.
 */
using HtmlAgilityPack;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using Bravivio.dalvaLin.PrintersMonitor.Business.Commons.Exceptions;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers;
using dalvaLin.PrintersMonitor.Business.Events.HtmlHelpers;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.OkidataModels
{
    /// <summary>
    /// Model-specific statistics reader; the device it works on is kept in the inherited field cj,
    /// which every method here reads for the address and credentials.
    /// </summary>
    public class OKIMB780 : OkidataStatistics
    {
        /// <summary>
        /// Full URL of the statistics page, used only by the unauthenticated request; DoAuth writes
        /// the same path into its own raw GET line instead.
        /// </summary>
        private string _urlDeviceStatistics;
          
        /// <summary>
        /// The device must already have IpAddressResolved filled in, because the URL is built from
        /// it once here and not rebuilt later.
        /// </summary>
        public OKIMB780(PrinterDevice printerDevice)
        {
            cj = printerDevice;
            _urlDeviceStatistics = "http://" + printerDevice.IpAddressResolved + "/cgi-bin/dynamic/printer/config/reports/devicestatistics.html";
        }

        /// <summary>
        /// Supplies need nothing model-specific, so the inherited loading is used as is.
        /// </summary>
        public override void LoadSuppliesList()
        {
            base.LoadSuppliesList();
        }

        /// <summary>
        /// Fetches the statistics page and replaces cj.CountersList with the parsed list; any fetch
        /// failure leaves the previous list untouched.
        /// </summary>
        public override void LoadCountersList()
        {
            string htmlStatistics = "";

            try
            {
                // A non-empty user name selects the login path; only the password is sent in the
                // login body, the user name only acts as the switch.
                if (cj.HttpCredential.UserName != "")
                {
                    // In this branch the parser receives the whole raw HTTP reply, headers
                    // included; the parser only looks for label fragments, so the leading header
                    // text is passed over.
                    htmlStatistics = DoAuth(cj.IpAddressResolved);
                }
                else
                {
                    HttpInspector httpInspector = new HttpInspector(_urlDeviceStatistics);
                    htmlStatistics = httpInspector.RequestHTML();
                }
            }
            catch
            {
                // Errors from either fetch path are passed on unchanged to the caller, and the
                // parsing below is not reached.
                throw;
            }
           
            // The parser can also throw if the first section marker is absent, which likewise
            // propagates out of this method.
            cj.CountersList = GetCountersListHtmlParserInPortuguese(htmlStatistics);
        }

        /// <summary>
        /// Builds counters by plain text search rather than an HTML parser. Each value is taken as
        /// the text between a label fragment plus its closing markup and the next
        /// "&lt;/p&gt;&lt;/td&gt;", with spaces removed, then converted with Convert.ToInt32. Text
        /// that does not convert, or a marker that is missing, throws inside the block for that
        /// counter and only that counter is lost.
        /// </summary>
        private List<Counter> GetCountersListHtmlParserInPortuguese(string html)
        {
            List<Counter> counterList = new List<Counter>();
            
            // The section starts at the heading fragment; if it is absent, i is -1 and the next
            // IndexOf throws for a negative start index, outside any try, so the whole call fails.
            int i = html.IndexOf("ontagem lados de");
            int f = html.IndexOf("</TABLE>", i);

            // Print, fax, copy and paper-size counters are searched only inside this slice, from
            // the heading to the first closing table tag after it; duplex and scan are searched in
            // the full page.
            string strCounter = html.Substring(i, (f - i));

            // Contador do total impresso simplex + duplex.
            try
            {
                // The search literal ends with a space but the added length does not, so the start
                // lands on that space, which the Replace below strips.
                i = strCounter.IndexOf("Lados selecionados</p></td><td><p> ") + "Lados selecionados</p></td><td><p>".Length;
                f = strCounter.IndexOf("</p></td>", i);
                string valorTag = strCounter.Substring(i, (f - i)).Replace(" ", "");

                Counter counter = new Counter(CounterType.General);
                counter.Total = Convert.ToInt32(valorTag);
                
                // A zero general total is not reported, so the list can lack a General entry on a
                // device that has printed nothing.
                if (counter.Total > 0)
                {
                    counterList.Add(counter);
                }
            }
            catch
            { }
            // Contador de impressão.
            try
            {
                // The block runs from the print heading to 60 characters past the start of its
                // Total label, which is meant to take in the Total value as well.
                i = strCounter.IndexOf("<b>Imprimir</b></p></td><td><p>");
                f = strCounter.IndexOf("Total</p></td><td><p>", i) + 60;

                string tmp = strCounter.Substring(i, f-i);

                // The start is where "Monocrom" is found plus the length of the longer literal, so
                // the slice begins inside the row's markup and runs to the next "</p></td>"; any
                // '>' left over is removed along with spaces.
                i = tmp.IndexOf("Monocrom") + "Monocromatica</p></td><td><p>".Length;
                f = tmp.IndexOf("</p></td>", i);
                string strMono = tmp.Substring(i, f - i).Replace(" ", "").Replace(">", "");

                // Searches for Total inside the cut block, so it finds the print Total and not the
                // one in a later block.
                i = tmp.IndexOf("Total</p></td><td><p>") + "Total</p></td><td><p>".Length;
                f = tmp.IndexOf("</p></td>", i);
                string strTotal = tmp.Substring(i, f - i).Replace(" ", "");

                Counter counter = new Counter(CounterType.Print);
                counter.Mono = Convert.ToInt32(strMono);
                counter.Total = Convert.ToInt32(strTotal);
                // Color is derived rather than read, e.g. Total 1500 and Mono 1200 give Color 300;
                // with Total 0 Color keeps the Counter default.
                if (counter.Total > 0)
                {
                    counter.Color = counter.Total - counter.Mono;
                }

                if (counter.Total > 0)
                {
                    counterList.Add(counter);
                }
            }
            catch
            {}
            // Fim contador impressão.
            // Contador fax de entrada.
            try
            {
                // Received faxes are read the same way as print, but only Total and Mono are set;
                // no color value is derived for faxes.
                i = strCounter.IndexOf("<b>Fax</b></p></td><td><p>");

                f = strCounter.IndexOf("Total</p></td><td><p>", i) + 60;

                string tmp = strCounter.Substring(i, f - i);

                // The offset literal here is one character shorter than in the print block, so the
                // start moves back by one; spaces and a stray '>' are removed afterwards.
                i = tmp.IndexOf("Monocrom") + "Monocromtica</p></td><td><p>".Length;
                f = tmp.IndexOf("</p></td>", i);
                string strMono = tmp.Substring(i, f - i).Replace(" ", "").Replace(">", "");

                i = tmp.IndexOf("Total</p></td><td><p>") + "Total</p></td><td><p>".Length;
                f = tmp.IndexOf("</p></td>", i);
                string strTotal = tmp.Substring(i, f - i).Replace(" ", "");

                Counter counter = new Counter();
                counter.Type = CounterType.FaxReceived;
                counter.Total = Convert.ToInt32(strTotal);
                counter.Mono = Convert.ToInt32(strMono);
                if (counter.Total > 0)
                {
                    counterList.Add(counter);
                }
            }
            catch { }
            // Fim contador de entrada de fax.
            // Contador copia.
            try
            {
                // Located by the tail of the copy label, so the match does not depend on how the
                // word's first letters are written.
                i = strCounter.IndexOf("pia</b></p></td><td><p>");
                f = strCounter.IndexOf("Total</p></td><td><p>", i) + 60;

                string tmp = strCounter.Substring(i, f - i);

                // The offset is the length of this literal plus one, and the value is then taken
                // up to the next "</p></td>" as in the other blocks.
                i = tmp.IndexOf("Monocrom") + "Monocrom?tica</p></td><td><p>".Length + 1;
                f = tmp.IndexOf("</p></td>", i);
                string strMono = tmp.Substring(i, f - i).Replace(" ", "").Replace(">", "");

                i = tmp.IndexOf("Total</p></td><td><p>") + "Total</p></td><td><p>".Length;
                f = tmp.IndexOf("</p></td>", i);
                string strTotal = tmp.Substring(i, f - i).Replace(" ", "");

                Counter counter = new Counter(CounterType.Copy);
                counter.Total = Convert.ToInt32(strTotal);
                counter.Mono = Convert.ToInt32(strMono);
                if (counter.Total > 0)
                {
                    // Same derivation as for print: copy Total minus copy Mono, e.g. 800 − 650
                    // gives Color 150.
                    counter.Color = counter.Total - counter.Mono;
                }

                if (counter.Total > 0)
                {
                    counterList.Add(counter);
                }
            }
            catch
            {}
            // Fim.
            string strCounterPapel = "";
            // Holds the colored-sides table text; an empty value means the device shows no color
            // section, and every paper-size counter then uses its mono sum as Total.
            string strCounterPapelColorido = "";
            try
            {
                // The mono section runs from its heading to the next "Total" after it, so each
                // size lookup below only sees rows before that total row.
                i = strCounter.IndexOf("ticos impressos</b></p></td><td><p>");
                f = strCounter.IndexOf("Total", i);
                strCounterPapel = strCounter.Substring(i, (f - i));
                try
                {
                    // Nested so a missing color section leaves the color string empty without
                    // losing the mono section.
                    i = strCounter.IndexOf("Lados coloridos impressos</b></p></td><td><p>");
                    f = strCounter.IndexOf("Total", i);

                    strCounterPapelColorido = strCounter.Substring(i, (f - i)); 
                }
                catch { }
            }
            catch
            { return counterList; }            
            // Contador de papel A3.
            try
            {
                // The plain-paper row is mandatory for A3: if it is missing or does not convert,
                // this outer try drops the whole A3 counter.
                i = strCounterPapel.IndexOf("A3-Papel comum</p></td><td><p>") + "A3-Papel comum</p></td><td><p>".Length;
                f = strCounterPapel.IndexOf("</p></td>", i);
                string valorTag = strCounterPapel.Substring(i, (f - i)).Replace(" ", "");

                Counter counter = new Counter();
                counter.Type = CounterType.A3;
                counter.Mono = Convert.ToInt32(valorTag);

                try
                {
                    // For a missing optional row, IndexOf returns -1, the start stays -1 and the
                    // next search throws, so the row is skipped. It is also skipped when the text
                    // found there does not convert.
                    i = strCounterPapel.IndexOf("A3-Tipo personalizado 6</p></td><td><p>");
                    // Clamping a not-found result to -1 makes the next IndexOf throw, which skips
                    // the row instead of reading from a shifted position.
                    i = i < 0 ? -1 : i + "A3-Tipo personalizado 6</p></td><td><p>".Length;
                    f = strCounterPapel.IndexOf("</p></td>", i);
                    valorTag = strCounterPapel.Substring(i, (f - i)).Replace(" ", "");
                    counter.Mono += Convert.ToInt32(valorTag);
                }
                catch { }

                try
                {
                    i = strCounterPapel.IndexOf("A3-Tipo personalizado 2</p></td><td><p>");
                    i = i < 0 ? -1 : i + "A3-Tipo personalizado 2</p></td><td><p>".Length;
                    f = strCounterPapel.IndexOf("</p></td>", i);
                    valorTag = strCounterPapel.Substring(i, (f - i)).Replace(" ", "");
                    counter.Mono += Convert.ToInt32(valorTag);
                }
                catch { }
                // Color rows are read only when the color section was found; the color plain-paper
                // row is not in its own try, so its failure discards this size's counter, mono
                // part included.
                if (strCounterPapelColorido != "")
                {
                    i = strCounterPapelColorido.IndexOf("A3-Papel comum</p></td><td><p>") + "A3-Papel comum</p></td><td><p>".Length;
                    f = strCounterPapelColorido.IndexOf("</p></td>", i);
                    valorTag = strCounterPapelColorido.Substring(i, (f - i)).Replace(" ", "");
                    counter.Color = Convert.ToInt32(valorTag);

                    try
                    {
                        i = strCounterPapelColorido.IndexOf("A3-Tipo personalizado 6</p></td><td><p>") + "A3-Tipo personalizado 6</p></td><td><p>".Length;
                        f = strCounterPapelColorido.IndexOf("</p></td>", i);
                        valorTag = strCounterPapelColorido.Substring(i, (f - i)).Replace(" ", "");
                        counter.Color += Convert.ToInt32(valorTag);
                    }
                    catch
                    { }

                    try
                    {
                        i = strCounterPapelColorido.IndexOf("A3-Tipo personalizado 2</p></td><td><p>") + "A3-Tipo personalizado 2</p></td><td><p>".Length;
                        f = strCounterPapelColorido.IndexOf("</p></td>", i);
                        valorTag = strCounterPapelColorido.Substring(i, (f - i)).Replace(" ", "");
                        counter.Color += Convert.ToInt32(valorTag);
                    }
                    catch
                    { }

                    // Total is the sum of both parts, e.g. Mono 400 + 20 and Color 100 give Total
                    // 520.
                    counter.Total = counter.Mono + counter.Color;
                }
                else
                {
                    counter.Total = counter.Mono;
                }

                // The A3 counter is added even when its Total is zero, unlike A4 and A5 below.
                counterList.Add(counter);
            }
            catch { }
            // Fim Papel comum - Tamanho A3.
            // Contador de papel A4.
            try
            {
                // A4 sums more paper-type rows than the other sizes: plain paper, custom types 1
                // to 6, labels, letterhead and the row matched by the "ncia" fragment.
                i = strCounterPapel.IndexOf("A4-Papel comum</p></td><td><p>") + "A4-Papel comum</p></td><td><p>".Length;
                f = strCounterPapel.IndexOf("</p></td>", i);
                string valorTag = strCounterPapel.Substring(i, (f - i)).Replace(" ", "");

                Counter counter = new Counter(CounterType.A4);
                counter.Mono = Convert.ToInt32(valorTag);

                try
                {
                    i = strCounterPapel.IndexOf("A4-Tipo personalizado 1</p></td><td><p>");
                    i = i < 0 ? -1 : i + "A4-Tipo personalizado 1</p></td><td><p>".Length;
                    f = strCounterPapel.IndexOf("</p></td>", i);
                    valorTag = strCounterPapel.Substring(i, (f - i)).Replace(" ", "");
                    counter.Mono += Convert.ToInt32(valorTag);
                }
                catch { }
                try
                {
                    i = strCounterPapel.IndexOf("A4-Tipo personalizado 3</p></td><td><p>");
                    i = i < 0 ? -1 : i + "A4-Tipo personalizado 3</p></td><td><p>".Length;
                    f = strCounterPapel.IndexOf("</p></td>", i);
                    valorTag = strCounterPapel.Substring(i, (f - i)).Replace(" ", "");
                    counter.Mono += Convert.ToInt32(valorTag);
                }
                catch { }
                try
                {
                    i = strCounterPapel.IndexOf("A4-Tipo personalizado 4</p></td><td><p>");
                    i = i < 0 ? -1 : i + "A4-Tipo personalizado 4</p></td><td><p>".Length;
                    f = strCounterPapel.IndexOf("</p></td>", i);
                    valorTag = strCounterPapel.Substring(i, (f - i)).Replace(" ", "");
                    counter.Mono += Convert.ToInt32(valorTag);
                }
                catch { }
                try
                {
                    i = strCounterPapel.IndexOf("A4-Tipo personalizado 5</p></td><td><p>");
                    i = i < 0 ? -1 : i + "A4-Tipo personalizado 5</p></td><td><p>".Length;
                    f = strCounterPapel.IndexOf("</p></td>", i);
                    valorTag = strCounterPapel.Substring(i, (f - i)).Replace(" ", "");
                    counter.Mono += Convert.ToInt32(valorTag);
                }
                catch { }
                try
                {
                    i = strCounterPapel.IndexOf("A4-Tipo personalizado 6</p></td><td><p>");
                    i = i < 0 ? -1 : i + "A4-Tipo personalizado 6</p></td><td><p>".Length;
                    f = strCounterPapel.IndexOf("</p></td>", i);
                    valorTag = strCounterPapel.Substring(i, (f - i)).Replace(" ", "");
                    counter.Mono += Convert.ToInt32(valorTag);
                }
                catch { }
                try
                {
                    i = strCounterPapel.IndexOf("A4-Tipo personalizado 2</p></td><td><p>");
                    i = i < 0 ? -1 : i + "A4-Tipo personalizado 2</p></td><td><p>".Length;
                    f = strCounterPapel.IndexOf("</p></td>", i);
                    valorTag = strCounterPapel.Substring(i, (f - i)).Replace(" ", "");
                    counter.Mono += Convert.ToInt32(valorTag);
                }
                catch { }
                try
                {
                    // Labels, letterhead and the "ncia" row are not clamped like the custom rows,
                    // so their start is found position plus literal length.
                    i = strCounterPapel.IndexOf("A4-Etiquetas</p></td><td><p>") + "A4-Etiquetas</p></td><td><p>".Length;
                    f = strCounterPapel.IndexOf("</p></td>", i);
                    valorTag = strCounterPapel.Substring(i, (f - i)).Replace(" ", "");
                    counter.Mono += Convert.ToInt32(valorTag);
                }
                catch { }
                try
                {
                    i = strCounterPapel.IndexOf("A4-Timbrado</p></td><td><p>") + "A4-Timbrado</p></td><td><p>".Length;
                    f = strCounterPapel.IndexOf("</p></td>", i);
                    valorTag = strCounterPapel.Substring(i, (f - i)).Replace(" ", "");
                    counter.Mono += Convert.ToInt32(valorTag);
                }
                catch { }
                try
                {
                    // Matches on the label tail only, which also lets the search succeed
                    // regardless of how the label's leading letters are encoded.
                    i = strCounterPapel.IndexOf("ncia</p></td><td><p>") + "ncia</p></td><td><p>".Length;
                    f = strCounterPapel.IndexOf("</p></td>", i);
                    valorTag = strCounterPapel.Substring(i, (f - i)).Replace(" ", "");
                    counter.Mono += Convert.ToInt32(valorTag);
                }
                catch { }
                if (strCounterPapelColorido != "")
                {
                    i = strCounterPapelColorido.IndexOf("A4-Papel comum</p></td><td><p>") + "A4-Papel comum</p></td><td><p>".Length;
                    f = strCounterPapelColorido.IndexOf("</p></td>", i);
                    valorTag = strCounterPapelColorido.Substring(i, (f - i)).Replace(" ", "");
                    // Assignment, not addition: the color plain-paper row starts the color sum,
                    // and the optional color rows below add to it.
                    counter.Color = Convert.ToInt32(valorTag);
                    try
                    {
                        i = strCounterPapelColorido.IndexOf("A4-Tipo personalizado 1</p></td><td><p>") + "A4-Tipo personalizado 1</p></td><td><p>".Length;
                        f = strCounterPapelColorido.IndexOf("</p></td>", i);
                        valorTag = strCounterPapelColorido.Substring(i, (f - i)).Replace(" ", "");
                        counter.Color += Convert.ToInt32(valorTag);
                    }
                    catch { }
                    try
                    {
                        i = strCounterPapelColorido.IndexOf("A4-Tipo personalizado 2</p></td><td><p>") + "A4-Tipo personalizado 2</p></td><td><p>".Length;
                        f = strCounterPapelColorido.IndexOf("</p></td>", i);
                        valorTag = strCounterPapelColorido.Substring(i, (f - i)).Replace(" ", "");
                        counter.Color += Convert.ToInt32(valorTag);
                    }
                    catch { }
                    try
                    {
                        i = strCounterPapelColorido.IndexOf("A4-Tipo personalizado 3</p></td><td><p>") + "A4-Tipo personalizado 3</p></td><td><p>".Length;
                        f = strCounterPapelColorido.IndexOf("</p></td>", i);
                        valorTag = strCounterPapelColorido.Substring(i, (f - i)).Replace(" ", "");
                        counter.Color += Convert.ToInt32(valorTag);
                    }
                    catch { }
                    try
                    {
                        i = strCounterPapelColorido.IndexOf("A4-Tipo personalizado 4</p></td><td><p>") + "A4-Tipo personalizado 4</p></td><td><p>".Length;
                        f = strCounterPapelColorido.IndexOf("</p></td>", i);
                        valorTag = strCounterPapelColorido.Substring(i, (f - i)).Replace(" ", "");
                        counter.Color += Convert.ToInt32(valorTag);
                    }
                    catch { }
                    try
                    {
                        i = strCounterPapelColorido.IndexOf("A4-Tipo personalizado 5</p></td><td><p>") + "A4-Tipo personalizado 5</p></td><td><p>".Length;
                        f = strCounterPapelColorido.IndexOf("</p></td>", i);
                        valorTag = strCounterPapelColorido.Substring(i, (f - i)).Replace(" ", "");
                        counter.Color += Convert.ToInt32(valorTag);
                    }
                    catch { }
                    try
                    {
                        i = strCounterPapelColorido.IndexOf("A4-Tipo personalizado 6</p></td><td><p>") + "A4-Tipo personalizado 6</p></td><td><p>".Length;
                        f = strCounterPapelColorido.IndexOf("</p></td>", i);
                        valorTag = strCounterPapelColorido.Substring(i, (f - i)).Replace(" ", "");
                        counter.Color += Convert.ToInt32(valorTag);
                    }
                    catch { }

                    try
                    {
                        i = strCounterPapelColorido.IndexOf("A4-Etiquetas</p></td><td><p>") + "A4-Etiquetas</p></td><td><p>".Length;
                        f = strCounterPapelColorido.IndexOf("</p></td>", i);
                        valorTag = strCounterPapelColorido.Substring(i, (f - i)).Replace(" ", "");
                        counter.Color += Convert.ToInt32(valorTag);
                    }
                    catch { }

                    try
                    {
                        i = strCounterPapelColorido.IndexOf("A4-Timbrado</p></td><td><p>") + "A4-Timbrado</p></td><td><p>".Length;
                        f = strCounterPapelColorido.IndexOf("</p></td>", i);
                        valorTag = strCounterPapelColorido.Substring(i, (f - i)).Replace(" ", "");
                        counter.Color += Convert.ToInt32(valorTag);
                    }
                    catch { }

                    try
                    {
                        i = strCounterPapelColorido.IndexOf("ncia</p></td><td><p>") + "ncia</p></td><td><p>".Length;
                        f = strCounterPapelColorido.IndexOf("</p></td>", i);
                        valorTag = strCounterPapelColorido.Substring(i, (f - i)).Replace(" ", "");
                        counter.Color += Convert.ToInt32(valorTag);
                    }
                    catch { }
                    // e.g. Mono 5000 from several rows and Color 1200 give Total 6200; with no
                    // color section the else branch uses Mono alone.
                    counter.Total = counter.Mono + counter.Color;
                }
                else
                {
                    counter.Total = counter.Mono;
                }

                // A4 is reported only with a positive total.
                if (counter.Total > 0)
                {
                    counterList.Add(counter);
                }                
            }
            catch { }
            // Fim Papel comum - Tamanho A4.
            // Contador de papel A5.
            try
            {
                // A5 adds only custom type 6 to plain paper, in both the mono and the color
                // section.
                i = strCounterPapel.IndexOf("A5-Papel comum</p></td><td><p>") + "A5-Papel comum</p></td><td><p>".Length;
                f = strCounterPapel.IndexOf("</p></td>", i);
                string valorTag = strCounterPapel.Substring(i, (f - i)).Replace(" ", "");

                Counter counter = new Counter();
                counter.Type = CounterType.A5;
                counter.Mono = Convert.ToInt32(valorTag);

                try
                {
                    i = strCounterPapel.IndexOf("A5-Tipo personalizado 6</p></td><td><p>");
                    i = i < 0 ? -1 : i + "A5-Tipo personalizado 6</p></td><td><p>".Length;
                    f = strCounterPapel.IndexOf("</p></td>", i);
                    valorTag = strCounterPapel.Substring(i, (f - i)).Replace(" ", "");
                    counter.Mono += Convert.ToInt32(valorTag);
                }
                catch { }

                if (strCounterPapelColorido !="")
                {
                    i = strCounterPapelColorido.IndexOf("A5-Papel comum</p></td><td><p>") + "A5-Papel comum</p></td><td><p>".Length;
                    f = strCounterPapelColorido.IndexOf("</p></td>", i);
                    valorTag = strCounterPapelColorido.Substring(i, (f - i)).Replace(" ", "");
                    counter.Color = Convert.ToInt32(valorTag);

                    try
                    {
                        i = strCounterPapelColorido.IndexOf("A5-Tipo personalizado 6</p></td><td><p>") + "A5-Tipo personalizado 6</p></td><td><p>".Length;
                        f = strCounterPapelColorido.IndexOf("</p></td>", i);
                        valorTag = strCounterPapelColorido.Substring(i, (f - i)).Replace(" ", "");
                        counter.Color += Convert.ToInt32(valorTag);
                    }
                    catch { }
                    counter.Total = counter.Mono + counter.Color;
                }
                else
                {
                    counter.Total = counter.Mono;
                }

                // Like A4, A5 is dropped when its total is zero.
                if (counter.Total > 0)
                {
                    counterList.Add(counter);      
                }
            }
            catch { }
            // Fim Papel comum - Tamanho A5.
            // Contador de papel Ofício.
            try
            {
                // Rows whose label ends in "cio-" feed the Legal counter type.
                i = strCounterPapel.IndexOf("cio-Papel comum</p></td><td><p>") + "cio-Papel comum</p></td><td><p>".Length;
                f = strCounterPapel.IndexOf("</p></td>", i);
                string valorTag = strCounterPapel.Substring(i, (f - i)).Replace(" ", "");

                Counter counter = new Counter();
                counter.Type = CounterType.Legal;
                counter.Mono = Convert.ToInt32(valorTag);

                try
                {
                    i = strCounterPapel.IndexOf("cio-Tipo personalizado 6</p></td><td><p>");
                    i = i < 0 ? -1 : i + "cio-Tipo personalizado 6</p></td><td><p>".Length;
                    f = strCounterPapel.IndexOf("</p></td>", i);
                    valorTag = strCounterPapel.Substring(i, (f - i)).Replace(" ", "");
                    counter.Mono += Convert.ToInt32(valorTag);
                }
                catch { }

                if (strCounterPapelColorido!="")
                {
                    i = strCounterPapelColorido.IndexOf("cio-Papel comum</p></td><td><p>") + "cio-Papel comum</p></td><td><p>".Length;
                    f = strCounterPapelColorido.IndexOf("</p></td>", i);
                    valorTag = strCounterPapelColorido.Substring(i, (f - i)).Replace(" ", "");
                    counter.Color = Convert.ToInt32(valorTag);

                    try
                    {
                        i = strCounterPapelColorido.IndexOf("cio-Tipo personalizado 6</p></td><td><p>") + "cio-Tipo personalizado 6</p></td><td><p>".Length;
                        f = strCounterPapelColorido.IndexOf("</p></td>", i);
                        valorTag = strCounterPapelColorido.Substring(i, (f - i)).Replace(" ", "");
                        counter.Color += Convert.ToInt32(valorTag);
                    }
                    catch 
                    {
                    }
                    counter.Total = counter.Mono + counter.Color;
                }
                else
                {
                    counter.Total = counter.Mono;
                }
                
                // Legal is added whatever its total, so it can appear with zero.
                counterList.Add(counter);    
                
            }
            catch { }
            // Fim Papel comum - Tamanho Ofício.
            // Contador de papel Executivo.
            try
            {
                // Clamped like the optional rows, so a device without an Executivo row throws here
                // and no Executive counter is produced.
                i = strCounterPapel.IndexOf("Executivo-Papel comum</p></td><td><p>");
                i = i < 0 ? -1 : i + "Executivo-Papel comum</p></td><td><p>".Length;
                f = strCounterPapel.IndexOf("</p></td>", i);
                string valorTag = strCounterPapel.Substring(i, (f - i)).Replace(" ", "");

                Counter counter = new Counter();
                counter.Type = CounterType.Executive;
                counter.Mono = Convert.ToInt32(valorTag);

                try
                {
                    i = strCounterPapel.IndexOf("Executivo-Tipo personalizado 6</p></td><td><p>");
                    i = i < 0 ? -1 : i + "Executivo-Tipo personalizado 6</p></td><td><p>".Length;
                    f = strCounterPapel.IndexOf("</p></td>", i);
                    valorTag = strCounterPapel.Substring(i, (f - i)).Replace(" ", "");
                    counter.Mono += Convert.ToInt32(valorTag);
                }
                catch { }
                if (strCounterPapelColorido!="")
                {
                    i = strCounterPapelColorido.IndexOf("Executivo-Papel comum</p></td><td><p>") + "Executivo-Papel comum</p></td><td><p>".Length;
                    f = strCounterPapelColorido.IndexOf("</p></td>", i);
                    valorTag = strCounterPapelColorido.Substring(i, (f - i)).Replace(" ", "");
                    counter.Color = Convert.ToInt32(valorTag);

                    try
                    {
                        i = strCounterPapelColorido.IndexOf("Executivo-Tipo personalizado 6</p></td><td><p>");
                        i = i < 0 ? -1 : i + "Executivo-Tipo personalizado 6</p></td><td><p>".Length;
                        f = strCounterPapelColorido.IndexOf("</p></td>", i);
                        valorTag = strCounterPapelColorido.Substring(i, (f - i)).Replace(" ", "");
                        counter.Color += Convert.ToInt32(valorTag);
                    }
                    catch { }
                    counter.Total = counter.Mono + counter.Color;
                }
                else
                {
                    counter.Total = counter.Mono;
                }

                // Added whatever its total once the mandatory row parsed.
                counterList.Add(counter);
            }
            catch { }
            // Fim Papel comum - Tamanho Executivo.
            // Contador de papel Carta.
            try
            {
                // Letter follows the same plain-paper plus custom type 6 pattern, and is added
                // whatever its total.
                i = strCounterPapel.IndexOf("Carta-Papel comum</p></td><td><p>") + "Carta-Papel comum</p></td><td><p>".Length;
                f = strCounterPapel.IndexOf("</p></td>", i);
                string valorTag = strCounterPapel.Substring(i, (f - i)).Replace(" ", "");

                Counter counter = new Counter();
                counter.Type = CounterType.Letter;
                counter.Mono = Convert.ToInt32(valorTag);

                try
                {
                    i = strCounterPapel.IndexOf("Carta-Tipo personalizado 6</p></td><td><p>");
                    i = i < 0 ? -1 : i + "Carta-Tipo personalizado 6</p></td><td><p>".Length;
                    f = strCounterPapel.IndexOf("</p></td>", i);
                    valorTag = strCounterPapel.Substring(i, (f - i)).Replace(" ", "");
                    counter.Mono += Convert.ToInt32(valorTag);
                }
                catch { }

                
                if (strCounterPapelColorido!="")
                {
                    i = strCounterPapelColorido.IndexOf("Carta-Papel comum</p></td><td><p>") + "Carta-Papel comum</p></td><td><p>".Length;
                    f = strCounterPapelColorido.IndexOf("</p></td>", i);
                    valorTag = strCounterPapelColorido.Substring(i, (f - i)).Replace(" ", "");
                    counter.Color = Convert.ToInt32(valorTag);

                    try
                    {
                        i = strCounterPapelColorido.IndexOf("Carta-Tipo personalizado 6</p></td><td><p>") + "Carta-Tipo personalizado 6</p></td><td><p>".Length;
                        f = strCounterPapelColorido.IndexOf("</p></td>", i);
                        valorTag = strCounterPapelColorido.Substring(i, (f - i)).Replace(" ", "");
                        counter.Color += Convert.ToInt32(valorTag);
                    }
                    catch { }
                    counter.Total = counter.Mono + counter.Color;
                }
                else
                {
                    counter.Total = counter.Mono;
                }
                counterList.Add(counter);
            }
            catch { }
            // Fim Papel comum - Tamanho Carta.
            // Contador de duplex
            try
            {
                // Positions are found in a lower-cased copy and used to slice the original html,
                // so the case of the labels on the page does not matter here.
                i = html.ToLower().IndexOf("contagem folhas de m");
                i = html.ToLower().IndexOf("ginas usadas", i);
                // 16 is the length of "</p></td><td><p>", so i moves to the first character of the
                // value cell after the used-pages label.
                i = html.ToLower().IndexOf("</p></td><td><p>", i) + 16;
                f = html.ToLower().IndexOf("</p></td>", i);
                int paginasUsadas = Convert.ToInt32(html.Substring(i, (f - i)).Replace(" ", ""));

                // Searched from the start of the full page, so this takes the first "lados
                // selecionados" row, the same label read for the General counter.
                i = html.ToLower().IndexOf("lados selecionados");
                i = html.ToLower().IndexOf("</p></td><td><p>", i) + 16;
                f = html.ToLower().IndexOf("</p></td>", i);
                int ladosSelecionados = Convert.ToInt32(html.Substring(i, (f - i)).Replace(" ", ""));

                // Sides beyond sheets are treated as backs of duplex sheets, doubled: e.g. 1200
                // sides on 1000 sheets give (1200 − 1000) × 2 = 400.
                if (ladosSelecionados > paginasUsadas)
                {
                    Counter counter = new Counter(CounterType.Duplex);

                    counter.Total = (ladosSelecionados - paginasUsadas) *2;

                    counterList.Add(counter);
                }
                else
                {
                    // A Duplex entry with total 0 is still added when sides do not exceed sheets,
                    // so the list always has one once both values parse.
                    Counter counter = new Counter(CounterType.Duplex);
                    counter.Total = 0;
                    counterList.Add(counter);
                }
            }
            catch{ }
            // Fim contador duplex.
            // Contador de digitalizacao
            try
            {
                // The scan value is the first cell after the first "rede" following the scanning
                // heading; it is added even when zero.
                i = html.ToLower().IndexOf("uso de digitaliza");
                i = html.ToLower().IndexOf("rede", i);
                i = html.ToLower().IndexOf("</p></td><td><p>", i) + 16;
                f = html.ToLower().IndexOf("</p></td>", i);
                string valor = html.Substring(i, (f - i)).Replace(" ", "");

                Counter counter = new Counter(CounterType.Scan);
                counter.Total = Convert.ToInt32(valor);

                counterList.Add(counter);
            }
            catch { }
            // Fim contador digitalizacao.

            return counterList;           
        }

        /// <summary>
        /// Logs in with the stored password over raw HTTP/1.1 and returns the raw reply to a GET of
        /// the statistics page, status line and headers included. The login reply must carry
        /// session_id and session_key values ended by ';'; otherwise the Substring calls throw and
        /// the exception reaches the caller of LoadCountersList.
        /// </summary>
        private string DoAuth(string ip)
        {
            string html = "";
            // A null password is sent as an empty value; the account id and the page to go to
            // after login are fixed in the body.
            string loginBody = "login_type=password_only&goto=%2Fcgi-bin%2Fdynamic%2Freports_and_information.html&accid=13&password=" + Uri.EscapeDataString(cj.HttpCredential.Password ?? string.Empty);

            System.Text.StringBuilder packetSB = new System.Text.StringBuilder();

            packetSB.Append("POST /cgi-bin/posttest/printer/login.html HTTP/1.1\r\n");
            packetSB.Append("Accept: image/jpeg, application/x-ms-application, image/gif, application/xaml+xml, image/pjpeg, application/x-ms-xbap, application/vnd.ms-excel, application/vnd.ms-powerpoint, application/msword, application/x-shockwave-flash, */*\r\n");
            packetSB.Append("Referer: http://" + ip + "/cgi-bin/dynamic/printer/login.html?login_type=password_only&accid=13&goto=%2Fcgi%2Dbin%2Fdynamic%2Freports_and_information.html\r\n");
            packetSB.Append("Accept-Language: pt-BR\r\n");
            packetSB.Append("Content-Type: application/x-www-form-urlencoded\r\n");
            packetSB.Append("User-Agent: Mozilla/4.0 (compatible; MSIE 8.0; Windows NT 6.1; Trident/4.0; GTB6; SLCC2; .NET CLR 2.0.50727; .NET CLR 3.5.30729; .NET CLR 3.0.30729; Media Center PC 6.0; OfficeLiveConnector.1.4; OfficeLivePatch.1.3; InfoPath.2; FDM; MS-RTC LM 8; MS-RTC EA 2) chromeframe/5.0.342.0\r\n");
            packetSB.Append("Accept-Encoding: gzip, deflate\r\n");
            packetSB.Append("Host: " + ip + "\r\n");
            // Content-Length counts the UTF-8 bytes of the body, matching the UTF-8 encoding used
            // for the whole request below, so a password with non-ASCII characters is still
            // measured correctly.
            packetSB.Append("Content-Length: " + System.Text.Encoding.UTF8.GetByteCount(loginBody) + "\r\n");
            packetSB.Append("Connection: Keep-Alive\r\n");
            packetSB.Append("Cache-Control: no-cache\r\n");
            // The empty line ends the header block; the body must follow immediately for the
            // Content-Length to hold.
            packetSB.Append("\r\n");
            // The password is URL-escaped as in the C734 login; the rest of the body is sent as
            // built.
            packetSB.Append(loginBody);          

            html = packetSB.ToString();

            Byte[] packet = new Byte[html.Length];
            // The whole request text, headers and body, is encoded once as UTF-8 and sent as a
            // single buffer.
            packet = System.Text.Encoding.UTF8.GetBytes(html);            

            // Port 80 is fixed, matching the http scheme used for the unauthenticated URL.
            string packetRead = SendPacket(packet, ip, 80);

            // Reads the value up to the next ';', as found in a Set-Cookie header of the login
            // reply.
            int i = packetRead.IndexOf("session_id=") + "session_id=".Length;
            int f = packetRead.IndexOf(";", i);

            string sessionId = packetRead.Substring(i, (f - i));

            i = packetRead.IndexOf("session_key=") + "session_key=".Length;
            f = packetRead.IndexOf(";", i);

            string sessionKey = packetRead.Substring(i, (f - i));

            packetSB = new System.Text.StringBuilder();

            packetSB.Append("GET /cgi-bin/dynamic/printer/config/reports/devicestatistics.html HTTP/1.1\r\n");
            packetSB.Append("Accept: image/jpeg, application/x-ms-application, image/gif, application/xaml+xml, image/pjpeg, application/x-ms-xbap, application/vnd.ms-excel, application/vnd.ms-powerpoint, application/msword, application/x-shockwave-flash, */*\r\n");
            // The session pair is also placed in the Referer query string, in addition to the
            // Cookie header below.
            packetSB.Append("Referer: http://"+ ip +"/cgi-bin/dynamic/reports_and_information.html?sessionid=" + sessionId + "&sessionkey=" + sessionKey + "\r\n");            
            packetSB.Append("Accept-Language: pt-BR\r\n");
            packetSB.Append("User-Agent: Mozilla/4.0 (compatible; MSIE 8.0; Windows NT 6.1; Trident/4.0; GTB6; SLCC2; .NET CLR 2.0.50727; .NET CLR 3.5.30729; .NET CLR 3.0.30729; Media Center PC 6.0; OfficeLiveConnector.1.4; OfficeLivePatch.1.3; InfoPath.2; FDM; MS-RTC LM 8; MS-RTC EA 2) chromeframe/5.0.342.0\r\n");
            packetSB.Append("Accept-Encoding: gzip, deflate\r\n");
            packetSB.Append("Host: " + ip + "\r\n");            
            packetSB.Append("Connection: Keep-Alive\r\n");
            // Both session values go back as cookies; the statistics page is requested with this
            // session.
            packetSB.Append("Cookie: session_id=" + sessionId + "; session_key=" + sessionKey + "\r\n");
            packetSB.Append("\r\n");          

            html = packetSB.ToString();

            packet = new Byte[html.Length];
            packet = System.Text.Encoding.UTF8.GetBytes(html);

            // A fresh connection is opened for this request; no state from the login connection is
            // reused beyond the two session strings.
            return SendPacket(packet, ip, 80);            
        }

        /// <summary>
        /// Sends one buffer over a new TCP connection and returns everything received until the
        /// peer closes, decoded as ASCII. Failures to connect, send, receive or close are each
        /// wrapped in SocketErrorException naming the host and port.
        /// </summary>
        public string SendPacket(Byte[] packet, string ipAddressDestination, int port)
        {
            try
            {
                Socket s = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                s.ReceiveTimeout = 10000; //10 sec;
                s.DontFragment = true;
                // IPAddress.Parse needs a literal address, so a host name fails here with a
                // FormatException before any connection attempt and is not wrapped.
                IPEndPoint iep = new IPEndPoint(IPAddress.Parse(ipAddressDestination), port);
                
                try
                {
                    s.Connect(ipAddressDestination, port);
                }
                catch (Exception ex)
                {
                    throw new SocketErrorException($"Failed to connect to host: {ipAddressDestination}:{port}", ex);
                }

                try
                {
                    // The endpoint passed matches the one already connected, so this sends on the
                    // open connection.
                    s.SendTo(packet, SocketFlags.None, iep);
                }
                catch (Exception ex)
                {
                    throw new SocketErrorException($"Failed to send to host: {ipAddressDestination}:{port}", ex);
                }

                EndPoint ep = new IPEndPoint(IPAddress.Any, 0);
                string packetRead = string.Empty;

                // Replies are read in chunks of up to 10240 bytes and appended, so pages longer
                // than one buffer are assembled in order.
                Byte[] packetRetuned = new Byte[10240];
                Int32 bytesRecivied = 0;
                do
                {
                    try
                    {
                        bytesRecivied = s.ReceiveFrom(packetRetuned, ref ep);
                        // ASCII decoding turns every byte above 127 into '?', so accented letters
                        // in the page arrive as '?' on this path.
                        packetRead += System.Text.Encoding.ASCII.GetString(packetRetuned, 0, bytesRecivied);
                    }
                    catch (Exception ex)
                    {
                        throw new SocketErrorException($"Failed to receive package to host: {ipAddressDestination}:{port}", ex);
                    }
                } while (bytesRecivied != 0);
     
                try
                {
                    s.Close();
                }
                catch (Exception ex)
                {
                    throw new SocketErrorException($"Failed to disconnect to host: {ipAddressDestination}:{port}", ex);
                }

                // The returned text is the complete raw HTTP reply, which callers search directly
                // for markers.
                return packetRead;
            }
            catch
            {
                throw;
            }
        }
    }
}
