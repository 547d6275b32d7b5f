/*
 * Reads page and side counters for one printer from its device-statistics web page, which must be
 * in Portuguese, and loads supply statuses for the same device. The constructor fixes the page URL
 * from the device's resolved address. LoadCountersList downloads the page with the device's HTTP
 * credentials, checks for two Portuguese labels, and stores the private parser's result as the
 * device's CountersList. The parser walks the html with IndexOf and Substring, building one
 * Counter per function or paper size, and adds each counter it builds itself only when its total
 * is above zero. LoadSuppliesList runs the base loading first and then overwrites supply statuses
 * by position with values from NpapHelper.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.Events.HtmlHelpers;
using System;
using System.Collections.Generic;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.LexmarkModels
{
    /// <summary>
    /// Holds the device passed to the constructor in cj and the statistics URL derived from it;
    /// both overrides below read cj, and LoadCountersList also reads the URL.
    /// </summary>
    public class LexmarkX543 : LexmarkStatistics
    {
        /// <summary>
        /// IpAddressResolved is read only here, so the URL stays fixed for the life of the instance
        /// even if the device's resolved address changes later.
        /// </summary>
        public LexmarkX543(PrinterDevice printerDevice)
        {
            // Plain http is used and the path is constant; only the host part comes from the
            // device.
            _urlDeviceStatistics = "http://" + printerDevice.IpAddressResolved + "/cgi-bin/dynamic/printer/config/reports/devicestatistics.html";
            this.cj = printerDevice;
        }

        /// <summary>
        /// Written once by the constructor and read by LoadCountersList on every download.
        /// </summary>
        private string _urlDeviceStatistics;

        /// <summary>
        /// Downloads the statistics page and replaces the device's CountersList with the parsed
        /// counters only when both Portuguese markers are found. Otherwise CountersList is left as
        /// it was and an exception is raised. An exception from the parser's general-counter block
        /// also propagates from here, before the assignment runs.
        /// </summary>
        public override void LoadCountersList()
        {
            // The user name and password are read from the device's HttpCredential on every call,
            // so a changed credential is used on the next load.
            HttpInspector inspector = new HttpInspector(_urlDeviceStatistics, cj.HttpCredential.UserName, cj.HttpCredential.Password);
            string FullHTML = inspector.RequestHTML();
            // Both labels are matched on a lowercased copy, so this check ignores case. If
            // RequestHTML returns null, ToLower throws a NullReferenceException before the check
            // is made.
            if (FullHTML.ToLower().IndexOf("contagem folhas de") > -1 && FullHTML.ToLower().IndexOf("imprimir") > -1)
            {
                // The whole list is replaced, not merged, so counters from an earlier load that
                // the parser does not find again are gone afterwards.
                cj.CountersList = GetCountersListHtmlParserInPortuguese(FullHTML);
            }
            else
            {
                // Raised when either marker is missing; the message treats this as a page not in
                // Portuguese, and callers see it instead of a parse failure.
                throw new Exception("Pagina html do equipamento não encontra-se em portugues");
            }
        }

        /// <summary>
        /// Parses the page into counters in a fixed order: general, print, copy, the paper sizes
        /// A3, A4, A5, Legal, Executive and Letter, then duplex and the scan entries. Each value is
        /// read the same way: find a label, skip past it, find the next "&lt;p&gt;", skip its three
        /// characters, and take the text up to the next "&lt;/p&gt;&lt;/td&gt;" with spaces
        /// removed. Only the general block lets its exception escape; each later try block catches
        /// its own failures, so that counter is just absent from the list.
        /// </summary>
        private List<Counter> GetCountersListHtmlParserInPortuguese(string html)
        {
            List<Counter> list = new List<Counter>();
            // posInicio and posFinal are shared by all lookups; each lookup sets both before
            // reading them.
            int posInicio = 0;
            int posFinal = 0;
            string section = "";
            // cnt is replaced by a new Counter at the start of each block before it is filled, so
            // a counter already added to list is not changed by the blocks that follow.
            Counter cnt = new Counter();

            // These hold the two slices used for the paper-size counters: the one cut after "lados
            // monocrom" feeds Mono and the one cut after "lados coloridos" feeds Color. An empty
            // string marks a slice that could not be cut.
            string multiple_columns_print = "";
            string multiple_columns_copy = "";

            //Geral Header - Contagem Folhas de Usadas
            try
            {
                //Contagem lados de usadas
                posInicio = html.IndexOf("Contagem lados de");
                // The header is matched with its exact case in the original html, and the slice
                // ends at the first upper-case "</TABLE>" after it. If the header is absent,
                // IndexOf returns -1, the second IndexOf throws ArgumentOutOfRangeException on
                // that start, and the catch below turns it into the general-counter failure.
                posFinal = html.IndexOf("</TABLE>", posInicio);
                // section is lowercased, so every later lookup in it uses lower-case labels; the
                // print, copy and column blocks all cut their slices from this same string.
                section = html.Substring(posInicio, posFinal - posInicio).ToLower();

                // The skip length is taken from a mixed-case spelling of the same label; both are
                // 27 characters, so the start lands just after the label's closing tags.
                posInicio = section.IndexOf("lados selecionados</p></td>") + "Lados selecionados</P></TD>".Length;
                // Adding 3 steps over "<p>" itself, so the value starts at the first character
                // inside the cell.
                posInicio = section.IndexOf("<p>", posInicio) + 3;
                posFinal = section.IndexOf("</p></td>", posInicio);
                // Spaces are removed before parsing, so a cell reading "12 345" becomes "12345"
                // and converts to 12345.
                string strTotal = (section.Substring(posInicio, posFinal - posInicio)).Replace(" ", "");

                cnt = new Counter(CounterType.General);
                // A non-numeric value throws FormatException and a value beyond the Int32 range
                // throws OverflowException; either one is rethrown below with the general-counter
                // message and the original message appended.
                cnt.Total = Convert.ToInt32(strTotal);
                // A zero total leaves the general counter out of the list, but parsing still goes
                // on with the blocks below.
                if (cnt.Total > 0) { list.Add(cnt); }
            }
            catch (Exception e) { throw new Exception("Falha ao buscar contador geral via web: " + e.Message); }

            //Impressão
            try
            {
                // If the print heading is missing, IndexOf returns -1 and the next call throws on
                // the negative start, so the empty catch drops the print counter.
                posInicio = section.IndexOf("<b>imprimir</b></p></td>");
                // The slice ends 60 characters after the start of the first "total</p></td>"
                // following the heading. The label is 14 characters, which leaves 46 more so the
                // total's value cells fall inside section2. If that end runs past the end of
                // section, Substring throws and the print counter is dropped.
                posFinal = section.IndexOf("total</p></td>", posInicio) + 60;
                // Later lookups in this block search only section2, so labels with the same text
                // elsewhere in section cannot be picked up.
                string section2 = section.Substring(posInicio, posFinal - posInicio);

                // The "monocrom" label is found inside the print slice and then skipped by the
                // length of a fixed 22-character literal, which is the label text plus its closing
                // "</p></td>".
                posInicio = section2.IndexOf("monocrom") + "Monocrom?tica</p></td>".Length;
                posInicio = section2.IndexOf("<p>", posInicio) + 3;
                posFinal = section2.IndexOf("</p></td>", posInicio);
                // Both spaces and ">" characters are stripped, so a ">" caught in the captured
                // text does not make Convert.ToInt32 fail.
                string strMono = (section2.Substring(posInicio, posFinal - posInicio)).Replace(" ", "").Replace(">", "");

                // The skip covers "Total</p></td><td><p>", 21 characters, which already passes the
                // opening "<p>" of the first value cell when the label is followed by "<td><p>".
                // The next IndexOf then finds the following "<p>", so the total is read from the
                // second value cell after the label.
                posInicio = section2.IndexOf("total</p></td>") + "Total</p></td><td><p>".Length;
                posInicio = section2.IndexOf("<p>", posInicio) + 3;
                posFinal = section2.IndexOf("</p></td>", posInicio);
                string strTotal = (section2.Substring(posInicio, posFinal - posInicio)).Replace(" ", "");

                cnt = new Counter(CounterType.Print);
                cnt.Total = Convert.ToInt32(strTotal);
                // Mono is converted after Total, so a non-numeric mono value still throws and
                // drops the whole print counter, even when the total was read.
                cnt.Mono = Convert.ToInt32(strMono);
                // Color is not read from the page but derived: a Total of 1500 with a Mono of 1200
                // gives a Color of 300.
                cnt.Color = cnt.Total - cnt.Mono;
                if (cnt.Total > 0) { list.Add(cnt); }
            }
            catch { }

            //Copia
            try
            {
                // The copy heading is found by its tail "pia</b></p></td>", searched from the
                // start of section. A missing heading gives -1, the next IndexOf throws on the
                // negative start, and the copy counter is dropped.
                posInicio = section.IndexOf("pia</b></p></td>");
                // Unlike the print block, the slice starts at the first value cell after the
                // heading rather than at the heading itself, so the lookups below see only text
                // from that point on.
                posInicio = section.IndexOf("<p>", posInicio) + 3;
                // The same 60-character allowance past the next "total</p></td>" keeps the total's
                // value cells inside the slice.
                posFinal = section.IndexOf("total</p></td>", posInicio) + 60;
                string section2 = section.Substring(posInicio, posFinal - posInicio);

                // This skip literal is also 22 characters, so the mono lookup lands the same way
                // as in the print block.
                posInicio = section2.IndexOf("monocrom") + "Monocromatica</p></td>".Length;
                posInicio = section2.IndexOf("<p>", posInicio) + 3;
                posFinal = section2.IndexOf("</p></td>", posInicio);
                string strMono = (section2.Substring(posInicio, posFinal - posInicio)).Replace(" ", "").Replace(">", "");

                posInicio = section2.IndexOf("total</p></td>") + "Total</p></td><td><p>".Length;
                posInicio = section2.IndexOf("<p>", posInicio) + 3;
                posFinal = section2.IndexOf("</p></td>", posInicio);
                string strTotal = (section2.Substring(posInicio, posFinal - posInicio)).Replace(" ", "");

                cnt = new Counter(CounterType.Copy);
                cnt.Total = Convert.ToInt32(strTotal);
                cnt.Mono = Convert.ToInt32(strMono);
                // As for printing, copy Color is Total minus Mono; for example, 800 total and 650
                // mono give 150.
                cnt.Color = cnt.Total - cnt.Mono;
                if (cnt.Total > 0) { list.Add(cnt); }
            }
            catch { }

            //Pagina/Folha
            multiple_columns_print = "";
            // Both slices are reset to empty before they are cut. The paper-size blocks below
            // compare multiple_columns_copy with "" to decide whether a color side is read.
            multiple_columns_copy = "";

            try
            {
                try { 
                // The mono slice runs from the "lados monocrom" label to the next "total" after
                // it. A missing label makes the second IndexOf throw on -1, and a missing "total"
                // gives a negative length that makes Substring throw; in both cases the slice
                // stays empty.
                posInicio = section.IndexOf("lados monocrom");
                posFinal = section.IndexOf("total", posInicio);
                multiple_columns_print = section.Substring(posInicio, posFinal - posInicio);
                }catch { }
                try
                {
                // The color slice is cut the same way from "lados coloridos". Each slice has its
                // own try, so a failure on one does not clear the other.
                posInicio = section.IndexOf("lados coloridos");
                posFinal = section.IndexOf("total", posInicio);
                multiple_columns_copy = section.Substring(posInicio, posFinal - posInicio);
                }
                catch { }

            }
            catch
            {
                return list;
            }



            try
            {
                // value is shared by all lookups in the A3 block, and each lookup overwrites it
                // before use.
                string value = "";
                //--- A3 ----------------------------
                try {
                // The counter is created inside the first inner try, so it already has the A3 type
                // when the first lookup fails, and the later lookups still add into it.
                cnt = new Counter(CounterType.A3);
                // Each lookup sits in its own try, so a missing cell or a non-numeric value skips
                // only that one amount. When the mono slice is empty, IndexOf with a start beyond
                // its length throws, and every lookup on that slice is skipped.
                posInicio = (multiple_columns_print.IndexOf("a3-papel comum</p></td>") + "A3-Papel comum</p></td>".Length);
                posInicio = multiple_columns_print.IndexOf("<p>", posInicio) + 3;
                posFinal = multiple_columns_print.IndexOf("</p></td>", posInicio);
                value = (multiple_columns_print.Substring(posInicio, posFinal - posInicio)).Replace(" ", "");
                // The plain-paper amount is assigned rather than added, so it sets the starting
                // Mono value; the other A3 types are added to it.
                cnt.Mono = Convert.ToInt32(value);
                }catch { }
                try
                {
                posInicio = (multiple_columns_print.IndexOf("a3-tipo personalizado 6</p></td>") + "A3-Tipo personalizado 6</p></td>".Length);
                posInicio = multiple_columns_print.IndexOf("<p>", posInicio) + 3;
                posFinal = multiple_columns_print.IndexOf("</p></td>", posInicio);
                value = (multiple_columns_print.Substring(posInicio, posFinal - posInicio)).Replace(" ", "");
                // The "tipo personalizado 6", "tipo personalizado 2" and "etiquetas" amounts are
                // summed into Mono; for example, plain 100, type 6 at 20 and type 2 at 5 give a
                // Mono of 125.
                cnt.Mono += Convert.ToInt32(value);
              }catch { }
                 try
                {
                posInicio = (multiple_columns_print.IndexOf("a3-tipo personalizado 2</p></td>") + "A3-Tipo personalizado 2</p></td>".Length);
                posInicio = multiple_columns_print.IndexOf("<p>", posInicio) + 3;
                posFinal = multiple_columns_print.IndexOf("</p></td>", posInicio);
                value = (multiple_columns_print.Substring(posInicio, posFinal - posInicio)).Replace(" ", "");
                cnt.Mono += Convert.ToInt32(value);
              }catch { }
               try
                {
                posInicio = (multiple_columns_print.IndexOf("a3-etiquetas</p></td>") + "A3-etiqutas</p></td>".Length);
                posInicio = multiple_columns_print.IndexOf("<p>", posInicio) + 3;
                posFinal = multiple_columns_print.IndexOf("</p></td>", posInicio);
                value = (multiple_columns_print.Substring(posInicio, posFinal - posInicio)).Replace(" ", "");
                cnt.Mono += Convert.ToInt32(value);
              }catch { }
                // Color lookups run only when the colored-sides slice was cut; otherwise the
                // counter keeps Mono alone.
                if (multiple_columns_copy != "")
                {
                    try
                    {
                    posInicio = (multiple_columns_copy.IndexOf("a3-papel comum</p></td>") + "A3-Papel comum</p></td>".Length);
                    posInicio = multiple_columns_copy.IndexOf("<p>", posInicio) + 3;
                    posFinal = multiple_columns_copy.IndexOf("</p></td>", posInicio);
                    value = (multiple_columns_copy.Substring(posInicio, posFinal - posInicio)).Replace(" ", "");
                    // Color starts from the colored plain-paper amount, replacing whatever the
                    // counter held, and the other A3 types are added after it.
                    cnt.Color = Convert.ToInt32(value);
                    }catch { }
                    try
                    {
                        posInicio = (multiple_columns_copy.IndexOf("a3-tipo personalizado 6</p></td>") + "A3-Tipo personalizado 6</p></td>".Length);
                    posInicio = multiple_columns_copy.IndexOf("<p>", posInicio) + 3;
                    posFinal = multiple_columns_copy.IndexOf("</p></td>", posInicio);
                    value = (multiple_columns_copy.Substring(posInicio, posFinal - posInicio)).Replace(" ", "");
                    cnt.Color += Convert.ToInt32(value);
                    }catch { }
                    try
                    {
                        posInicio = (multiple_columns_copy.IndexOf("a3-tipo personalizado 2</p></td>") + "A3-Tipo personalizado 2</p></td>".Length);
                    posInicio = multiple_columns_copy.IndexOf("<p>", posInicio) + 3;
                    posFinal = multiple_columns_copy.IndexOf("</p></td>", posInicio);
                    value = (multiple_columns_copy.Substring(posInicio, posFinal - posInicio)).Replace(" ", "");
                    cnt.Color += Convert.ToInt32(value);
                    }catch { }
                    try
                    {
                        posInicio = (multiple_columns_copy.IndexOf("a3-etiquetas</p></td>") + "A3-etiquetas</p></td>".Length);
                    posInicio = multiple_columns_copy.IndexOf("<p>", posInicio) + 3;
                    posFinal = multiple_columns_copy.IndexOf("</p></td>", posInicio);
                    value = (multiple_columns_copy.Substring(posInicio, posFinal - posInicio)).Replace(" ", "");
                    cnt.Color += Convert.ToInt32(value);
                    }catch { }
                    // Total is the sum of both sides: a Mono of 125 and a Color of 40 give 165.
                    cnt.Total = cnt.Mono + cnt.Color;
                }
                else
                {
                    // Without a color slice, Color is not touched and Total equals Mono.
                    cnt.Total = cnt.Mono;
                }

                // An A3 counter with a zero total is left out of the list.
                if (cnt.Total > 0) { list.Add(cnt); }



            }
            catch { }

            //--- A4 ----------------------------
            try
            {
                string value = "";

                try
                {

                // A4 follows the A3 pattern with more paper types. Plain paper sets Mono, then
                // "tipo personalizado" 1, 3, 4, 5, 6 and 2, "etiquetas", "timbrado" and an entry
                // ending in "es" are added.
                cnt = new Counter(CounterType.A4);
                posInicio = (multiple_columns_print.IndexOf("a4-papel comum</p></td>") + "A4-Papel comum</p></td>".Length);
                posInicio = multiple_columns_print.IndexOf("<p>", posInicio) + 3;
                posFinal = multiple_columns_print.IndexOf("</p></td>", posInicio);
                value = (multiple_columns_print.Substring(posInicio, posFinal - posInicio)).Replace(" ", "");
                cnt.Mono = Convert.ToInt32(value);
                }catch { }
                try { 
                posInicio = (multiple_columns_print.IndexOf("a4-tipo personalizado 1</p></td>") + "A4-Tipo personalizado 1</p></td>".Length);
                posInicio = multiple_columns_print.IndexOf("<p>", posInicio) + 3;
                posFinal = multiple_columns_print.IndexOf("</p></td>", posInicio);
                value = (multiple_columns_print.Substring(posInicio, posFinal - posInicio)).Replace(" ", "");
                cnt.Mono += Convert.ToInt32(value);
                }catch { }
                try
                {
                    posInicio = (multiple_columns_print.IndexOf("a4-tipo personalizado 3</p></td>") + "A4-Tipo personalizado 3</p></td>".Length);
                posInicio = multiple_columns_print.IndexOf("<p>", posInicio) + 3;
                posFinal = multiple_columns_print.IndexOf("</p></td>", posInicio);
                value = (multiple_columns_print.Substring(posInicio, posFinal - posInicio)).Replace(" ", "");
                cnt.Mono += Convert.ToInt32(value);
                }catch { }
                try
                {
                    posInicio = (multiple_columns_print.IndexOf("a4-tipo personalizado 4</p></td>") + "a4-tipo personalizado 4</p></td>".Length);
                posInicio = multiple_columns_print.IndexOf("<p>", posInicio) + 3;
                posFinal = multiple_columns_print.IndexOf("</p></td>", posInicio);
                value = (multiple_columns_print.Substring(posInicio, posFinal - posInicio)).Replace(" ", "");
                cnt.Mono += Convert.ToInt32(value);
                }catch { }
                try
                {
                    posInicio = (multiple_columns_print.IndexOf("a4-tipo personalizado 5</p></td>") + "A4-Tipo personalizado 5</p></td>".Length);
                posInicio = multiple_columns_print.IndexOf("<p>", posInicio) + 3;
                posFinal = multiple_columns_print.IndexOf("</p></td>", posInicio);
                value = (multiple_columns_print.Substring(posInicio, posFinal - posInicio)).Replace(" ", "");
                cnt.Mono += Convert.ToInt32(value);
                }catch { }
                try
                {
                    posInicio = (multiple_columns_print.IndexOf("a4-tipo personalizado 6</p></td>") + "A4-Tipo personalizado 6</p></td>".Length);
                posInicio = multiple_columns_print.IndexOf("<p>", posInicio) + 3;
                posFinal = multiple_columns_print.IndexOf("</p></td>", posInicio);
                value = (multiple_columns_print.Substring(posInicio, posFinal - posInicio)).Replace(" ", "");
                cnt.Mono += Convert.ToInt32(value);
                }catch { }
                try
                {
                    posInicio = (multiple_columns_print.IndexOf("a4-tipo personalizado 2</p></td>") + "A4-Tipo personalizado 2</p></td>".Length);
                posInicio = multiple_columns_print.IndexOf("<p>", posInicio) + 3;
                posFinal = multiple_columns_print.IndexOf("</p></td>", posInicio);
                value = (multiple_columns_print.Substring(posInicio, posFinal - posInicio)).Replace(" ", "");
                cnt.Mono += Convert.ToInt32(value);
                }catch { }
                try
                {
                    posInicio = (multiple_columns_print.IndexOf("a4-etiquetas</p></td>") + "A4-Etiquetas</p></td>".Length);
                posInicio = multiple_columns_print.IndexOf("<p>", posInicio) + 3;
                posFinal = multiple_columns_print.IndexOf("</p></td>", posInicio);
                value = (multiple_columns_print.Substring(posInicio, posFinal - posInicio)).Replace(" ", "");
                cnt.Mono += Convert.ToInt32(value);
                }catch { }
                try
                {
                    posInicio = (multiple_columns_print.IndexOf("a4-timbrado</p></td>") + "a4-Timbrado</p></td>".Length);
                posInicio = multiple_columns_print.IndexOf("<p>", posInicio) + 3;
                posFinal = multiple_columns_print.IndexOf("</p></td>", posInicio);
                value = (multiple_columns_print.Substring(posInicio, posFinal - posInicio)).Replace(" ", "");
                cnt.Mono += Convert.ToInt32(value);
                }catch { }
                try
                {
                    // This lookup matches the first label in the mono slice that ends in "es" and
                    // adds the first value cell after it, whichever paper type that label names.
                    posInicio = (multiple_columns_print.IndexOf("es</p></td>") + "es</p></td>".Length);
                posInicio = multiple_columns_print.IndexOf("<p>", posInicio) + 3;
                posFinal = multiple_columns_print.IndexOf("</p></td>", posInicio);
                value = (multiple_columns_print.Substring(posInicio, posFinal - posInicio)).Replace(" ", "");
                cnt.Mono += Convert.ToInt32(value);
                }catch { }
                // The colored side is read only when its slice exists, just as for A3.
                if (multiple_columns_copy != "")
                {
                    try
                    {
                        // The colored side reads the same A4 labels, types 1 to 6 in order, and
                        // starts Color from plain paper.
                        posInicio = (multiple_columns_copy.IndexOf("a4-papel comum</p></td>") + "A4-Papel comum</p></td>".Length);
                    posInicio = multiple_columns_copy.IndexOf("<p>", posInicio) + 3;
                    posFinal = multiple_columns_copy.IndexOf("</p></td>", posInicio);
                    value = (multiple_columns_copy.Substring(posInicio, posFinal - posInicio)).Replace(" ", "");
                    cnt.Color = Convert.ToInt32(value);
                    }catch { }
                    try { 
                    posInicio = (multiple_columns_copy.IndexOf("a4-tipo personalizado 1</p></td>") + "A4-Tipo personalizado 1</p></td>".Length);
                    posInicio = multiple_columns_copy.IndexOf("<p>", posInicio) + 3;
                    posFinal = multiple_columns_copy.IndexOf("</p></td>", posInicio);
                    value = (multiple_columns_copy.Substring(posInicio, posFinal - posInicio)).Replace(" ", "");
                    cnt.Color += Convert.ToInt32(value); }catch { }
                    try { 
                    posInicio = (multiple_columns_copy.IndexOf("a4-tipo personalizado 2</p></td>") + "A4-Tipo personalizado 2</p></td>".Length);
                    posInicio = multiple_columns_copy.IndexOf("<p>", posInicio) + 3;
                    posFinal = multiple_columns_copy.IndexOf("</p></td>", posInicio);
                    value = (multiple_columns_copy.Substring(posInicio, posFinal - posInicio)).Replace(" ", "");
                    cnt.Color += Convert.ToInt32(value); }catch { }
                    try { 
                    posInicio = (multiple_columns_copy.IndexOf("a4-tipo personalizado 3</p></td>") + "A4-Tipo personalizado 3</p></td>".Length);
                    posInicio = multiple_columns_copy.IndexOf("<p>", posInicio) + 3;
                    posFinal = multiple_columns_copy.IndexOf("</p></td>", posInicio);
                    value = (multiple_columns_copy.Substring(posInicio, posFinal - posInicio)).Replace(" ", "");
                    cnt.Color += Convert.ToInt32(value); }catch { }
                    try { 
                    posInicio = (multiple_columns_copy.IndexOf("a4-tipo personalizado 4</p></td>") + "A4-Tipo personalizado 4</p></td>".Length);
                    posInicio = multiple_columns_copy.IndexOf("<p>", posInicio) + 3;
                    posFinal = multiple_columns_copy.IndexOf("</p></td>", posInicio);
                    value = (multiple_columns_copy.Substring(posInicio, posFinal - posInicio)).Replace(" ", "");
                    cnt.Color += Convert.ToInt32(value); }catch { }
                    try { 
                    posInicio = (multiple_columns_copy.IndexOf("a4-tipo personalizado 5</p></td>") + "a4-tipo personalizado 5</p></td>".Length);
                    posInicio = multiple_columns_copy.IndexOf("<p>", posInicio) + 3;
                    posFinal = multiple_columns_copy.IndexOf("</p></td>", posInicio);
                    value = (multiple_columns_copy.Substring(posInicio, posFinal - posInicio)).Replace(" ", "");
                    cnt.Color += Convert.ToInt32(value); }catch { }
                    try { 
                    posInicio = (multiple_columns_copy.IndexOf("a4-tipo personalizado 6</p></td>") + "A4-Tipo personalizado 6</p></td>".Length);
                    posInicio = multiple_columns_copy.IndexOf("<p>", posInicio) + 3;
                    posFinal = multiple_columns_copy.IndexOf("</p></td>", posInicio);
                    value = (multiple_columns_copy.Substring(posInicio, posFinal - posInicio)).Replace(" ", "");
                    cnt.Color += Convert.ToInt32(value); }catch { }
                    try { 
                    posInicio = (multiple_columns_copy.IndexOf("a4-etiquetas</p></td>") + "A4-Etiquetas</p></td>".Length);
                    posInicio = multiple_columns_copy.IndexOf("<p>", posInicio) + 3;
                    posFinal = multiple_columns_copy.IndexOf("</p></td>", posInicio);
                    value = (multiple_columns_copy.Substring(posInicio, posFinal - posInicio)).Replace(" ", "");
                    cnt.Color += Convert.ToInt32(value); }catch { }
                    try { 
                    posInicio = (multiple_columns_copy.IndexOf("a4-timbrado</p></td>") + "A4-Timbrado</p></td>".Length);
                    posInicio = multiple_columns_copy.IndexOf("<p>", posInicio) + 3;
                    posFinal = multiple_columns_copy.IndexOf("</p></td>", posInicio);
                    value = (multiple_columns_copy.Substring(posInicio, posFinal - posInicio)).Replace(" ", "");
                    cnt.Color += Convert.ToInt32(value); }catch { }
                    try { 
                    // As on the mono side, this matches the first label in the color slice that
                    // ends in "es".
                    posInicio = (multiple_columns_copy.IndexOf("es</p></td>") + "es</p></td>".Length);
                    posInicio = multiple_columns_copy.IndexOf("<p>", posInicio) + 3;
                    posFinal = multiple_columns_copy.IndexOf("</p></td>", posInicio);
                    value = (multiple_columns_copy.Substring(posInicio, posFinal - posInicio)).Replace(" ", "");
                    cnt.Color += Convert.ToInt32(value);
                    }catch { }
                    // Example: a Mono of 900 and a Color of 300 give an A4 Total of 1200.
                    cnt.Total = cnt.Mono + cnt.Color;
                }
                else
                {
                    cnt.Total = cnt.Mono;
                }

                // The A4 counter is added only when that sum, or Mono alone, is above zero.
                if (cnt.Total > 0) { list.Add(cnt); }
            }
            catch { }



            //--- A5 ----------------------------
            try
            {
                string value = "";

                try { 
                // A5 reads only plain paper and "tipo personalizado 6" on each side, with the same
                // assign-then-add order and the same Total rule.
                cnt = new Counter(CounterType.A5);
                posInicio = (multiple_columns_print.IndexOf("a5-papel comum</p></td>") + "a5-papel comum</p></td>".Length);
                posInicio = multiple_columns_print.IndexOf("<p>", posInicio) + 3;
                posFinal = multiple_columns_print.IndexOf("</p></td>", posInicio);
                value = (multiple_columns_print.Substring(posInicio, posFinal - posInicio)).Replace(" ", "");
                cnt.Mono = Convert.ToInt32(value);
                }catch { }
                try { 
                posInicio = (multiple_columns_print.IndexOf("a5-tipo personalizado 6</p></td>") + "A5-Tipo personalizado 6</p></td>".Length);
                posInicio = multiple_columns_print.IndexOf("<p>", posInicio) + 3;
                posFinal = multiple_columns_print.IndexOf("</p></td>", posInicio);
                value = (multiple_columns_print.Substring(posInicio, posFinal - posInicio)).Replace(" ", "");
                cnt.Mono += Convert.ToInt32(value); }catch { }
                if (multiple_columns_copy != "")
                {
                    try { 
                    posInicio = (multiple_columns_copy.IndexOf("a5-papel comum</p></td>") + "a5-papel comum</p></td>".Length);
                    posInicio = multiple_columns_copy.IndexOf("<p>", posInicio) + 3;
                    posFinal = multiple_columns_copy.IndexOf("</p></td>", posInicio);
                    value = (multiple_columns_copy.Substring(posInicio, posFinal - posInicio)).Replace(" ", "");
                    cnt.Color = Convert.ToInt32(value); }catch { }
                    try { 
                    posInicio = (multiple_columns_copy.IndexOf("a5-tipo personalizado 6</p></td>") + "A5-Tipo personalizado 6</p></td>".Length);
                    posInicio = multiple_columns_copy.IndexOf("<p>", posInicio) + 3;
                    posFinal = multiple_columns_copy.IndexOf("</p></td>", posInicio);
                    value = (multiple_columns_copy.Substring(posInicio, posFinal - posInicio)).Replace(" ", "");
                    cnt.Color += Convert.ToInt32(value);
                    }catch { }
                    cnt.Total = cnt.Mono + cnt.Color;
                }
                else
                {
                    cnt.Total = cnt.Mono;
                }

                // An A5 counter is kept only with a positive total, so a page without A5 rows adds
                // nothing.
                if (cnt.Total > 0) { list.Add(cnt); }
            }
            catch { }


            //--- Ofício ----------------------------
            try
            {
                string value = "";
                try
                {

                // Legal labels are matched by the tails "cio-papel comum", "cio 2-papel comum" and
                // "cio-tipo personalizado 6", so only the end of the paper name has to match.
                cnt = new Counter(CounterType.Legal);
                posInicio = (multiple_columns_print.IndexOf("cio-papel comum</p></td>") + "cio-Papel comum</p></td>".Length);
                posInicio = multiple_columns_print.IndexOf("<p>", posInicio) + 3;
                posFinal = multiple_columns_print.IndexOf("</p></td>", posInicio);
                value = (multiple_columns_print.Substring(posInicio, posFinal - posInicio)).Replace(" ", "");
                cnt.Mono = Convert.ToInt32(value);
                }catch { }
                try
                {
                posInicio = (multiple_columns_print.IndexOf("cio 2-papel comum</p></td>") + "cio 2-Tipo personalizado 6</p></td>".Length);
                posInicio = multiple_columns_print.IndexOf("<p>", posInicio) + 3;
                posFinal = multiple_columns_print.IndexOf("</p></td>", posInicio);
                value = (multiple_columns_print.Substring(posInicio, posFinal - posInicio)).Replace(" ", "");
                cnt.Mono += Convert.ToInt32(value);
                }catch { }
                try
                {
                    posInicio = (multiple_columns_print.IndexOf("cio-tipo personalizado 6</p></td>") + "cio-Tipo personalizado 6</p></td>".Length);
                posInicio = multiple_columns_print.IndexOf("<p>", posInicio) + 3;
                posFinal = multiple_columns_print.IndexOf("</p></td>", posInicio);
                value = (multiple_columns_print.Substring(posInicio, posFinal - posInicio)).Replace(" ", "");
                cnt.Mono += Convert.ToInt32(value);
                }catch { }
                // The colored side reads the same three Legal labels, starting Color from plain
                // paper.
                if (multiple_columns_copy != "")
                {
                    try { 
                    posInicio = (multiple_columns_copy.IndexOf("cio-papel comum</p></td>") + "cio-Papel comum</p></td>".Length);
                    posInicio = multiple_columns_copy.IndexOf("<p>", posInicio) + 3;
                    posFinal = multiple_columns_copy.IndexOf("</p></td>", posInicio);
                    value = (multiple_columns_copy.Substring(posInicio, posFinal - posInicio)).Replace(" ", "");
                    cnt.Color = Convert.ToInt32(value); }catch { }
                    try { 
                    posInicio = (multiple_columns_copy.IndexOf("cio 2-papel comum</p></td>") + "cio 2-Tipo personalizado 6</p></td>".Length);
                    posInicio = multiple_columns_copy.IndexOf("<p>", posInicio) + 3;
                    posFinal = multiple_columns_copy.IndexOf("</p></td>", posInicio);
                    value = (multiple_columns_copy.Substring(posInicio, posFinal - posInicio)).Replace(" ", "");
                    cnt.Color += Convert.ToInt32(value); }catch { }
                    try { 
                    posInicio = (multiple_columns_copy.IndexOf("cio-tipo personalizado 6</p></td>") + "cio-Tipo personalizado 6</p></td>".Length);
                    posInicio = multiple_columns_copy.IndexOf("<p>", posInicio) + 3;
                    posFinal = multiple_columns_copy.IndexOf("</p></td>", posInicio);
                    value = (multiple_columns_copy.Substring(posInicio, posFinal - posInicio)).Replace(" ", "");
                    cnt.Color += Convert.ToInt32(value);
                    }catch { }
                    cnt.Total = cnt.Mono + cnt.Color;
                }
                else
                {
                    cnt.Total = cnt.Mono;
                }


                if (cnt.Total > 0) { list.Add(cnt); }
            }
            catch { }

            //--- Executivo ----------------------------
            try
            {
                string value = "";
                try
                {

                // Executive reads plain paper and "tipo personalizado 6" on each side, using the
                // same assign-then-add order and Total rule as the other sizes.
                cnt = new Counter(CounterType.Executive);
                posInicio = (multiple_columns_print.IndexOf("executivo-papel comum</p></td>") + "Executivo-Papel comum</p></td>".Length);
                posInicio = multiple_columns_print.IndexOf("<p>", posInicio) + 3;
                posFinal = multiple_columns_print.IndexOf("</p></td>", posInicio);
                value = (multiple_columns_print.Substring(posInicio, posFinal - posInicio)).Replace(" ", "");
                cnt.Mono = Convert.ToInt32(value);
                }catch { }
                try { 
                posInicio = (multiple_columns_print.IndexOf("executivo-tipo personalizado 6</p></td>") + "Executivo-Tipo personalizado 6</p></td>".Length);
                posInicio = multiple_columns_print.IndexOf("<p>", posInicio) + 3;
                posFinal = multiple_columns_print.IndexOf("</p></td>", posInicio);
                value = (multiple_columns_print.Substring(posInicio, posFinal - posInicio)).Replace(" ", "");
                cnt.Mono += Convert.ToInt32(value);
              }catch { }
                if (multiple_columns_copy != "")
                {
                    try { 
                    posInicio = (multiple_columns_copy.IndexOf("executivo-papel comum</p></td>") + "Executivo-Papel comum</p></td>".Length);
                    posInicio = multiple_columns_copy.IndexOf("<p>", posInicio) + 3;
                    posFinal = multiple_columns_copy.IndexOf("</p></td>", posInicio);
                    value = (multiple_columns_copy.Substring(posInicio, posFinal - posInicio)).Replace(" ", "");
                    cnt.Color = Convert.ToInt32(value); }catch { }
                    try { 
                    posInicio = (multiple_columns_copy.IndexOf("executivo-tipo personalizado 6</p></td>") + "Executivo-Tipo personalizado 6</p></td>".Length);
                    posInicio = multiple_columns_copy.IndexOf("<p>", posInicio) + 3;
                    posFinal = multiple_columns_copy.IndexOf("</p></td>", posInicio);
                    value = (multiple_columns_copy.Substring(posInicio, posFinal - posInicio)).Replace(" ", "");
                    cnt.Color += Convert.ToInt32(value);
                    }catch { }
                    cnt.Total = cnt.Mono + cnt.Color;
                }
                else
                {
                    cnt.Total = cnt.Mono;
                }

                if (cnt.Total > 0) { list.Add(cnt); }
            }
            catch { }



            //--- Carta ----------------------------
            try
            {
                string value = "";
                try
                {

                // Letter adds plain paper, "tipo personalizado 6" and "tipo personalizado 4" on
                // each side, in that order.
                cnt = new Counter(CounterType.Letter);
                posInicio = (multiple_columns_print.IndexOf("carta-papel comum</p></td>") + "Carta-Papel comum</p></td>".Length);
                posInicio = multiple_columns_print.IndexOf("<p>", posInicio) + 3;
                posFinal = multiple_columns_print.IndexOf("</p></td>", posInicio);
                value = (multiple_columns_print.Substring(posInicio, posFinal - posInicio)).Replace(" ", "");
                cnt.Mono = Convert.ToInt32(value);
                }catch { }
                try { 
                posInicio = (multiple_columns_print.IndexOf("carta-tipo personalizado 6</p></td>") + "Carta-Tipo personalizado 6</p></td>".Length);
                posInicio = multiple_columns_print.IndexOf("<p>", posInicio) + 3;
                posFinal = multiple_columns_print.IndexOf("</p></td>", posInicio);
                value = (multiple_columns_print.Substring(posInicio, posFinal - posInicio)).Replace(" ", "");
                cnt.Mono += Convert.ToInt32(value);
                }catch { }
                try
                {
                    posInicio = (multiple_columns_print.IndexOf("carta-tipo personalizado 4</p></td>") + "Carta-Tipo personalizado 6</p></td>".Length);
                posInicio = multiple_columns_print.IndexOf("<p>", posInicio) + 3;
                posFinal = multiple_columns_print.IndexOf("</p></td>", posInicio);
                value = (multiple_columns_print.Substring(posInicio, posFinal - posInicio)).Replace(" ", "");
                cnt.Mono += Convert.ToInt32(value);
                }catch { }
                // Color for Letter is read only when the colored-sides slice was cut, as for the
                // other sizes.
                if (multiple_columns_copy != "")
                {
                    try { 
                    posInicio = (multiple_columns_copy.IndexOf("carta-papel comum</p></td>") + "Carta-Papel comum</p></td>".Length);
                    posInicio = multiple_columns_copy.IndexOf("<p>", posInicio) + 3;
                    posFinal = multiple_columns_copy.IndexOf("</p></td>", posInicio);
                    value = (multiple_columns_copy.Substring(posInicio, posFinal - posInicio)).Replace(" ", "");
                    cnt.Color = Convert.ToInt32(value); }catch { }
                    try { 
                    posInicio = (multiple_columns_copy.IndexOf("carta-tipo personalizado 6</p></td>") + "carta-Tipo personalizado 6</p></td>".Length);
                    posInicio = multiple_columns_copy.IndexOf("<p>", posInicio) + 3;
                    posFinal = multiple_columns_copy.IndexOf("</p></td>", posInicio);
                    value = (multiple_columns_copy.Substring(posInicio, posFinal - posInicio)).Replace(" ", "");
                    cnt.Color += Convert.ToInt32(value); }catch { }
                    try { 
                    posInicio = (multiple_columns_copy.IndexOf("carta-tipo personalizado 4</p></td>") + "carta-Tipo personalizado 6</p></td>".Length);
                    posInicio = multiple_columns_copy.IndexOf("<p>", posInicio) + 3;
                    posFinal = multiple_columns_copy.IndexOf("</p></td>", posInicio);
                    value = (multiple_columns_copy.Substring(posInicio, posFinal - posInicio)).Replace(" ", "");
                    cnt.Color += Convert.ToInt32(value);
                    }catch { }
                    cnt.Total = cnt.Mono + cnt.Color;
                }
                else
                {
                    cnt.Total = cnt.Mono;
                }

                if (cnt.Total > 0) { list.Add(cnt); }
            }
            catch { }

            //Dupex
            try
            {
                // Duplex is derived from two values rather than read: the pages used and the sides
                // counted. Positions are found in html.ToLower() but the values are cut from html;
                // .NET lowercasing keeps each character in place, so an index points at the same
                // character in both. A missing header makes the next IndexOf throw on -1, which
                // drops the duplex counter.
                posInicio = html.ToLower().IndexOf("contagem folhas de");
                // The used-pages label is searched only after the "contagem folhas de" header, so
                // a matching label earlier in the page is not used.
                posInicio = html.ToLower().IndexOf("ginas usadas</p></td>", posInicio) + "ginas usadas </p></td>".Length;
                posInicio = html.ToLower().IndexOf("<p>", posInicio) + 3;
                posFinal = html.ToLower().IndexOf("</p></td>", posInicio);
                // A non-numeric or out-of-range value throws here and also drops the duplex
                // counter.
                int paginasUsadas = Convert.ToInt32(html.Substring(posInicio, posFinal - posInicio).Replace(" ", ""));

                // The sides count comes from the first "lados selecionados" label anywhere in the
                // page, searched from the beginning rather than after the pages value.
                posInicio = html.ToLower().IndexOf("lados selecionados</p></td>");
                posInicio = html.ToLower().IndexOf("<p>", posInicio) + 3;
                posFinal = html.ToLower().IndexOf("</p></td>", posInicio);
                int ladosSelecionados = Convert.ToInt32(html.Substring(posInicio, posFinal - posInicio).Replace(" ", ""));

                // A duplex counter is produced only when sides exceed pages; an equal or smaller
                // count throws, and the empty catch turns that into no duplex counter.
                if (ladosSelecionados > paginasUsadas)
                {
                    cnt = new Counter(CounterType.Duplex);
                    // The difference is doubled: 1200 sides and 1000 pages give (1200 − 1000) × 2
                    // = 400.
                    cnt.Total = (ladosSelecionados - paginasUsadas) * 2;
                    if (cnt.Total > 0) { list.Add(cnt); }
                }
                else { throw new Exception("Valores inválidos para calculo de contador duplex."); }
            }
            catch { }

            //Digitalizar
            string digitalizar = "usodedigitaliza";
            // The scan entries are handed to the base method GetCounterInHtmlWhere with carriage
            // returns, line feeds and spaces removed from the html, the key "usodedigitaliza"
            // written without spaces to match that form, and the same list this method returns.
            // The stripped string is built again for each of the five calls.
            GetCounterInHtmlWhere(html.Replace("\r", "").Replace("\n", "").Replace(" ", ""), digitalizar, "pia", CounterType.ScanToCopy, false, false, list);
            GetCounterInHtmlWhere(html.Replace("\r", "").Replace("\n", "").Replace(" ", ""), digitalizar, "fax", CounterType.ScanToFax, false, false, list);
            // Three calls use ScanToStorage, with the keys "rede", "usbdireta" and "local".
            GetCounterInHtmlWhere(html.Replace("\r", "").Replace("\n", "").Replace(" ", ""), digitalizar, "rede", CounterType.ScanToStorage, false, false, list);
            GetCounterInHtmlWhere(html.Replace("\r", "").Replace("\n", "").Replace(" ", ""), digitalizar, "usbdireta", CounterType.ScanToStorage, false, false, list);
            GetCounterInHtmlWhere(html.Replace("\r", "").Replace("\n", "").Replace(" ", ""), digitalizar, "local", CounterType.ScanToStorage, false, false, list);


            // The list is returned even when some blocks failed. Counters added by the blocks
            // above appear in their block order.
            return list;
        }

        /// <summary>
        /// Supplies come from the base loading first; NpapHelper then provides integer statuses
        /// that replace StatusRemain by position.
        /// </summary>
        public override void LoadSuppliesList()
        {
            // The base call runs first, so the statuses it sets are the ones the loop replaces,
            // not the other way round.
            base.LoadSuppliesList();
            // The helper is built from the stored device's resolved address, the same host used
            // for the statistics URL.
            NpapHelper npapHelper = new NpapHelper(this.cj.IpAddressResolved);
            // The loop pairs these statuses with supplies purely by index; no name or type is
            // compared.
            List<int> npapStatus = npapHelper.GetAllSuppliesStatus();
            // The loop stops at Count − 1, so the last supply in the list keeps the status set by
            // the base. Position i in npapStatus is applied to position i in SuppliesList; supplies
            // beyond its length keep their status too.
            for (int i = 0; i < cj.SuppliesList.Count - 1 && i < npapStatus.Count; i++)
            {
                // Only StatusRemain is written; every other field of the supply keeps the value
                // the base loading gave it.
                cj.SuppliesList[i].StatusRemain = npapStatus[i];
            }
        }
    }

}
