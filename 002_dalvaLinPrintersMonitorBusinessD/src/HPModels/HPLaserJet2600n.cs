/*
 * Reads serial numbers, toner levels and page counters from the device's built-in web pages. It
 * fetches HTML over HTTP and cuts substrings between fixed text markers, trying a Portuguese
 * marker set first and an English one as fallback. The constructor builds three page URLs once.
 * GetSerialNumber reads the device-status page. LoadSuppliesList reads that page and a separate
 * supply-status page, and LoadCountersList reads the configuration page. The capability getters
 * set fixed values without contacting the device. Supplies are updated in place in the device's
 * SuppliesList, while counters are registered through Statistic.
 */
namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.HPModels
{
    using HtmlAgilityPack;
    using System.Net.Sockets;
    using System;
    using dalvaLin.PrintersMonitor.Business.Commons.Counters;
    using dalvaLin.PrintersMonitor.Business.Commons.Printer;
    using dalvaLin.PrintersMonitor.Business.Commons.Supplies;
    using dalvaLin.PrintersMonitor.Business.Events.HtmlHelpers;

    /// <summary>
    /// Realiza toda a parte de busca de informações no equipamento, como
    /// marca, modelo, suprimentos, número de série, isDuplex, versao do firmaware e etc.
    /// </summary>
    /// <seealso cref="dalvaLin.PrintersMonitor.Business.Commons.Device.Device" />
    public class HPLaserJet2600n : HPStatistics
    {
        /// <summary>
        /// Variavel Socket.
        /// </summary>     
        private Socket _socket;

        /// <summary>
        /// The HTML
        /// </summary>
        private string _html;

        /// <summary>
        /// URL Counters.
        /// </summary>
        private string _urlCounters;

        /// <summary>
        /// URL Supplies.
        /// </summary>
        private string _urlSupplies;

        /// <summary>
        /// URL serial Supplies.
        /// </summary>
        private string _urlSuppliesserial;

        /// <summary>
        /// HTMLDocument1.
        /// </summary>
        private HtmlDocument _resultat = new HtmlDocument();

        /// <summary>
        /// Initializes a new instance of the <see cref="HPLaserJet2600n" /> class.
        /// </summary>
        /// <param name="printerDevice">The printer device.</param>
        public HPLaserJet2600n(PrinterDevice printerDevice)
        {
            _device = printerDevice;

            // IpAddressResolved is read only here, so a later change to the device address is not
            // reflected in these three URLs; the URLs differ only in their page path.
            _urlCounters = "http://" + printerDevice.IpAddressResolved + "/SSI/configuration_info.htm";
            _urlSupplies = "http://" + printerDevice.IpAddressResolved + "/SSI/device_status_info.htm";
            _urlSuppliesserial = "http://" + printerDevice.IpAddressResolved + "/SSI/supply_status_info.htm";         
        }

        /// <summary>
        /// Busca se o equipamento é copiadora. E define o valor na saída da Propriedade IsCopier.
        /// </summary>
        public override void GetIsCopier()
        {
            // This getter and the four that follow return hard-coded values for this model and
            // never query the device: not a copier, fax or scanner, but colour and duplex.
            _device.IsCopier = false;
        }

        /// <summary>
        /// Busca se o equipamento é fax. E define o valor na saída da Propriedade IsFax
        /// </summary>
        public override void GetIsFax()
        {
            _device.IsFax = false;
        }

        /// <summary>
        /// Busca se o equipamento é Colorido.E define o valor na saída da Propriedade IsColor.
        /// </summary>
        public override void GetIsColor()
        {
            _device.IsColor = true;
        }

        /// <summary>
        /// Busca se o equipamento é duplex. E define o valor na saída da Propriedade IsDuplex.
        /// </summary>
        public override void GetIsDuplex()
        {
            _device.IsDuplex = true;
        }

        /// <summary>
        /// Busca se o equipamento posuie scanner. E define o valor na saída da Propriedade IsScan.
        /// </summary>
        public override void GetIsScan()
        {
            _device.IsScan = false;
        }

        /// <summary>
        /// Obtém o número de série do equipamento. ( Não consegue pelo SNMP, buscar via HTML)
        /// </summary>
        /// <returns>retorna o número de série.</returns>
        public override string GetSerialNumber()
        {
            // The serial number is taken from the device-status page, the same URL
            // LoadSuppliesList uses. Credentials come from the device's HttpCredential, which is
            // dereferenced here.
            HttpInspector httpInspector = new HttpInspector(_urlSupplies, _device.HttpCredential.UserName, _device.HttpCredential.Password);
            // The catch only rethrows, so a failed request reaches the caller unchanged and _html
            // keeps its previous contents.
            try
            {
                _html = httpInspector.RequestHTML();
            }
            catch
            {
                throw;
            }
            
            string printExtractorHTML = _html;
            int startIndex = 0;
            int endIndex = 0;
            // Searches run on a lower-cased copy, but the indexes are applied to the original
            // string; this lines up because ToLower maps character by character and keeps the
            // length. The marker starts mid-word, so the characters before it do not affect the
            // match.
            startIndex = printExtractorHTML.ToLower().IndexOf("rie do produto:");
    
            if (startIndex > -1)
            {
                // Skips 27 characters from the match start: the 15-character marker plus the
                // 12-character "</font></td>" that closes the label cell.
                startIndex += "rie do produto:</font></td>".Length;
            }
            else
            { // Estão diferentes o modelo2600 c/ as impressoras 2700 e 1600 o correto seria a s igual diferença da palavra product,,,
                // English fallback. The skip is 35 characters from the match start. If this marker
                // is also absent, IndexOf returns -1 and the start becomes 34.
                startIndex = printExtractorHTML.ToLower().IndexOf("product serial number:") + "product serial number::</font></td>".Length;
            }

            
            // The next "</font></td>" after the start closes the value cell. The slice up to it
            // may still begin with the tag that opens the value.
            endIndex = printExtractorHTML.ToLower().IndexOf("</font></td>", startIndex);
            string SerialNumbersupply = printExtractorHTML.Substring(startIndex, endIndex - startIndex);
            // Drops everything up to and including the first '">', then trims and removes '%'. For
            // example, ' <font class="x">AB12' becomes 'AB12'. If '">' is not found, -1 + 2 gives
            // 1, and only the first character is dropped.
            startIndex = SerialNumbersupply.ToLower().IndexOf("\">") + "\">".Length;
            return SerialNumbersupply.Substring(startIndex, SerialNumbersupply.Length - startIndex).Trim().Replace("%", "");
        }

        /// <summary>
        /// Busca as informações sobre os suprimentos do equipamento.
        /// </summary>
        public override void LoadSuppliesList()
        {
            // The base implementation runs first. This method only updates entries already in
            // _device.SuppliesList, so black, cyan, yellow and magenta toner entries must be
            // present there to receive values.
            base.LoadSuppliesList();
            HttpInspector httpInspector = new HttpInspector(_urlSupplies, _device.HttpCredential.UserName, _device.HttpCredential.Password);
            
            // This fetch is outside any try, so a failed request propagates before any supply is
            // updated.
            _html = httpInspector.RequestHTML();
            string printExtractorHTML = _html;
            int startIndex = 0, endIndex = 0;
            // The four serials start empty. Because the block that fills them swallows exceptions,
            // a failure while parsing one colour leaves that colour and every later one empty.
            // Colours parsed earlier keep their values.
            string SerialNumberBlack1 = "";
            string SerialNumberCyan1 = "";
            string SerialNumberYellow1 = "";
            string SerialNumbermagenta1 = "";
            // These are the Portuguese end marker of each cartridge block, the English end marker,
            // and the English serial label used to cut each colour's serial.
            String s = "impressas com este suprimento:";
            String en = "pages printed with this supply:";
            String ss = "serial number:</font></p>";
            try
            {
                // The supply-status page holds per-cartridge serials. Each colour is cut in three
                // steps: find the colour heading, slice up to the pages-printed text, then cut the
                // cell that follows the serial label.
                HttpInspector serialnumbersupplys = new HttpInspector(_urlSuppliesserial, _device.HttpCredential.UserName, _device.HttpCredential.Password);     
                string _html1 = serialnumbersupplys.RequestHTML();
                /*critério de Black*/
                startIndex = _html1.ToLower().IndexOf("em preto");
                string printExtractorHTML1 = string.Empty;

                // Portuguese page. The serial label is found by its accent-free tail "mero de s",
                // and a 25-character literal is skipped that covers the rest of the label and its
                // "</font></p>". The English label literal in ss is also 25 characters.
                if (startIndex > -1)
                {
                    // The block ends at the pages-printed text, so the serial search stays inside
                    // this colour's section.
                    endIndex = _html1.ToLower().IndexOf(s, startIndex);
                    printExtractorHTML1 = _html1.Substring(startIndex, endIndex - startIndex);
                    startIndex = printExtractorHTML1.ToLower().IndexOf("mero de s") + 
                        "mero de s\uFFFDrie:</font></p>".Length;
                    endIndex = printExtractorHTML1.ToLower().IndexOf("</font></p>", startIndex);
                }
                else
                {
                    // English page. If "black print" is missing too, IndexOf is called with -1 as
                    // start index and throws, and the outer empty catch swallows that.
                    startIndex = _html1.ToLower().IndexOf("black print");
                    endIndex = _html1.ToLower().IndexOf(en, startIndex);
                    printExtractorHTML1 = _html1.Substring(startIndex, endIndex - startIndex);
                    startIndex = printExtractorHTML1.ToLower().IndexOf(ss) + ss.Length;
                    endIndex = printExtractorHTML1.ToLower().IndexOf("</font></p>", startIndex);
                }
               
                string SerialNumberBlack = printExtractorHTML1.Substring(startIndex, endIndex - startIndex);
                // Skips past the opening font tag. "font class=" is matched and the 16-character
                // 'font class="if">' is skipped, so a class value of another length would shift
                // the cut.
                startIndex = SerialNumberBlack.ToLower().IndexOf("font class=") + "font class=\"if\">".Length;
                // The serial is everything after the tag, trimmed and with '%' removed.
                SerialNumberBlack1 = SerialNumberBlack.Substring(startIndex, SerialNumberBlack.Length - startIndex).Trim().Replace("%", "");
                /*Fim*/

                /*critério de Yellow*/
                startIndex = _html1.ToLower().IndexOf("em amarelo");
                // Yellow repeats the black steps, keyed on its own Portuguese or English heading.
                if (startIndex > -1)
                {
                    endIndex = _html1.ToLower().IndexOf(s, startIndex);
                    printExtractorHTML1 = _html1.Substring(startIndex, endIndex - startIndex);
                    startIndex = printExtractorHTML1.ToLower().IndexOf("mero de s") + 
                        "mero de s\uFFFDrie:</font></p>".Length;
                    endIndex = printExtractorHTML1.ToLower().IndexOf("</font></p>", startIndex);
                }
                else
                {
                    startIndex = _html1.ToLower().IndexOf("yellow print");
                    endIndex = _html1.ToLower().IndexOf(en, startIndex);
                    printExtractorHTML1 = _html1.Substring(startIndex, endIndex - startIndex);
                    startIndex = printExtractorHTML1.ToLower().IndexOf(ss) + ss.Length;
                    endIndex = printExtractorHTML1.ToLower().IndexOf("</font></p>", startIndex);
                }

                string SerialNumberYellow = printExtractorHTML1.Substring(startIndex, endIndex - startIndex);
                startIndex = SerialNumberYellow.ToLower().IndexOf("font class=") + "font class=\"if\">".Length;
                SerialNumberYellow1 = SerialNumberYellow.Substring(startIndex, SerialNumberYellow.Length - startIndex).Trim().Replace("%", "");
                /*Fim*/
                 
                 /*critério de Ciano*/
                 startIndex = _html1.ToLower().IndexOf("em ciano");
                // Cyan follows the same steps, keyed on its own heading.
                if (startIndex > -1)
                {
                    endIndex = _html1.ToLower().IndexOf(s, startIndex);
                    printExtractorHTML1 = _html1.Substring(startIndex, endIndex - startIndex);
                    startIndex = printExtractorHTML1.ToLower().IndexOf("mero de s") + 
                        "mero de s\uFFFDrie:</font></p>".Length;
                    endIndex = printExtractorHTML1.ToLower().IndexOf("</font></p>", startIndex);
                }
                else
                {
                    startIndex = _html1.ToLower().IndexOf("cyan print");
                    endIndex = _html1.ToLower().IndexOf(en, startIndex);
                    printExtractorHTML1 = _html1.Substring(startIndex, endIndex - startIndex);
                    startIndex = printExtractorHTML1.ToLower().IndexOf(ss) + ss.Length;
                    endIndex = printExtractorHTML1.ToLower().IndexOf("</font></p>", startIndex);
                }


                string SerialNumberCyan = printExtractorHTML1.Substring(startIndex, endIndex - startIndex);
                startIndex = SerialNumberCyan.ToLower().IndexOf("font class=") + "font class=\"if\">".Length;
                SerialNumberCyan1 = SerialNumberCyan.Substring(startIndex, SerialNumberCyan.Length - startIndex).Trim().Replace("%", "");
                /*Fim*/

                /*critério de Magneta*/
                startIndex = _html1.ToLower().IndexOf("em magenta");
                // Magenta follows the same steps. The Portuguese end marker is written out here
                // with the same text as s.
                if (startIndex > -1)
                {
                     endIndex = _html1.ToLower().IndexOf("impressas com este suprimento:", startIndex);
                    printExtractorHTML1 = _html1.Substring(startIndex, endIndex - startIndex);
                    startIndex = printExtractorHTML1.ToLower().IndexOf("mero de s") + 
                        "mero de s\uFFFDrie:</font></p>".Length;
                    endIndex = printExtractorHTML1.ToLower().IndexOf("</font></p>", startIndex);
                }
                else
                {
                    startIndex = _html1.ToLower().IndexOf("magenta print");
                    endIndex = _html1.ToLower().IndexOf(en, startIndex);
                    printExtractorHTML1 = _html1.Substring(startIndex, endIndex - startIndex);
                    startIndex = printExtractorHTML1.ToLower().IndexOf(ss) + ss.Length;
                    endIndex = printExtractorHTML1.ToLower().IndexOf("</font></p>", startIndex);
                }

                string SerialNumbermagenta = printExtractorHTML1.Substring(startIndex, endIndex - startIndex);
                startIndex = SerialNumbermagenta.ToLower().IndexOf("font class=") + "font class=\"if\">".Length;
                SerialNumbermagenta1 = SerialNumbermagenta.Substring(startIndex, SerialNumbermagenta.Length - startIndex).Trim().Replace("%", "");
                /*Fim*/

            }
            catch (Exception)
            { }

            // Levels come from the device-status page fetched above. Unlike the serial block, any
            // failure here is rethrown to the caller.
            try
            {
                string _BLevel = string.Empty, _CLevel = string.Empty, _YLevel = string.Empty, _MLevel = string.Empty;
                // The supplies section is bounded by the following network section ("rede" or
                // "network"), so colour names elsewhere on the page are not matched.
                startIndex = printExtractorHTML.ToLower().IndexOf("suprimentos");
                if (startIndex > -1)
                {
                    endIndex = printExtractorHTML.ToLower().IndexOf("rede", startIndex);
                    string printExtractorHTML2 = printExtractorHTML.Substring(startIndex, endIndex - startIndex);
                    // The color is found lowercase, but the uppercase literal is used only for its
                    // length. "PRETO" plus five &nbsp; is 35 characters.
                    startIndex = printExtractorHTML2.ToLower().IndexOf("preto") + "PRETO&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;".Length;
                    // The level is the text up to the next "</font></td>", trimmed and stripped of
                    // '%' so that Convert.ToInt32 can parse it. For example, " 45%" becomes "45".
                    endIndex = printExtractorHTML2.ToLower().IndexOf("</font></td>", startIndex);
                    _BLevel = printExtractorHTML2.Substring(startIndex, endIndex - startIndex).Trim().Replace("%", "");
                    // Each colour search starts again from the beginning of the section, so the
                    // order of colours on the page does not matter.
                    startIndex = printExtractorHTML2.ToLower().IndexOf("ciano") + "CIANO&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;".Length;
                    endIndex = printExtractorHTML2.ToLower().IndexOf("</font></td>", startIndex);
                    _CLevel = printExtractorHTML2.Substring(startIndex, endIndex - startIndex).Trim().Replace("%", "");
                    startIndex = printExtractorHTML2.ToLower().IndexOf("amarelo") + "AMARELO&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;".Length;
                    endIndex = printExtractorHTML2.ToLower().IndexOf("</font></td>", startIndex);
                    _YLevel = printExtractorHTML2.Substring(startIndex, endIndex - startIndex).Trim().Replace("%", "");
                    startIndex = printExtractorHTML2.ToLower().IndexOf("magenta") + "MAGENTA&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;".Length;
                    endIndex = printExtractorHTML2.ToLower().IndexOf("</font></td>", startIndex);
                    _MLevel = printExtractorHTML2.Substring(startIndex, endIndex - startIndex).Trim().Replace("%", "");
                }
                else
                {
                    // English fallback. If "supplies" is also absent, IndexOf with a start of -1
                    // throws, and the exception is rethrown.
                    startIndex = printExtractorHTML.ToLower().IndexOf("supplies");
                    endIndex = printExtractorHTML.ToLower().IndexOf("network", startIndex);
                    String printExtractorHTML2 = printExtractorHTML.Substring(startIndex, endIndex - startIndex);
                    // "black cartridge" plus five &nbsp; is 45 characters. The English labels
                    // therefore need the word "cartridge" right after the color.
                    startIndex = printExtractorHTML2.ToLower().IndexOf("black") + "black cartridge&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;".Length;
                    endIndex = printExtractorHTML2.ToLower().IndexOf("</font></td>", startIndex);
                    _BLevel = printExtractorHTML2.Substring(startIndex, endIndex - startIndex).Trim().Replace("%", "");
                    startIndex = printExtractorHTML2.ToLower().IndexOf("cyan") + "cyan cartridge&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;".Length;
                    endIndex = printExtractorHTML2.ToLower().IndexOf("</font></td>", startIndex);
                    _CLevel = printExtractorHTML2.Substring(startIndex, endIndex - startIndex).Trim().Replace("%", "");
                    startIndex = printExtractorHTML2.ToLower().IndexOf("yellow") + "yellow cartridge&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;".Length;
                    endIndex = printExtractorHTML2.ToLower().IndexOf("</font></td>", startIndex);
                    _YLevel = printExtractorHTML2.Substring(startIndex, endIndex - startIndex).Trim().Replace("%", "");
                    // The uppercase literal is used only for its length, which is 47 characters,
                    // the same as its lowercase form.
                    startIndex = printExtractorHTML2.ToLower().IndexOf("magenta") + "MAGENTA cartridge&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;".Length;
                    endIndex = printExtractorHTML2.ToLower().IndexOf("</font></td>", startIndex);
                    _MLevel = printExtractorHTML2.Substring(startIndex, endIndex - startIndex).Trim().Replace("%", "");
                }

                // Supplies are matched by lower-cased colorant name and Toner type. Each match
                // gets its parsed level as both StatusRemain and Level, MaxCapacity -2, and the
                // serial from the supply-status page. An empty or non-numeric level makes
                // Convert.ToInt32 throw.
                foreach (Supply supply in _device.SuppliesList)
                {

                    if (supply.ColorantValue.ToLower() == "black" && supply.Type == SupplyType.Toner)
                    {
                        supply.MaxCapacity = -2;
                        supply.StatusRemain = Convert.ToInt32(_BLevel);
                        supply.SerialNumber = SerialNumberBlack1;
                        supply.Level = supply.StatusRemain;
                    }

                    if (supply.ColorantValue.ToLower() == "cyan" && supply.Type == SupplyType.Toner)
                    {
                        supply.MaxCapacity = -2;
                        supply.SerialNumber = SerialNumberCyan1;
                        supply.StatusRemain = Convert.ToInt32(_CLevel);
                        supply.Level = supply.StatusRemain;

                    }

                    if (supply.ColorantValue.ToLower() == "yellow" && supply.Type == SupplyType.Toner)
                    {
                        supply.MaxCapacity = -2;
                        supply.SerialNumber = SerialNumberYellow1;
                        supply.StatusRemain = Convert.ToInt32(_YLevel);
                        supply.Level = supply.StatusRemain;
                    }

                    if (supply.ColorantValue.ToLower() == "magenta" && supply.Type == SupplyType.Toner)
                    {
                        supply.MaxCapacity = -2;
                        supply.SerialNumber = SerialNumbermagenta1;
                        supply.StatusRemain = Convert.ToInt32(_MLevel);
                        supply.Level = supply.StatusRemain;
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Busca as informações sobre os contadores do equipamentos.
        /// </summary>
        public override void LoadCountersList()
        {
            // Counters come from the configuration page, which overwrites _html.
            HttpInspector httpInspector = new HttpInspector(_urlCounters, _device.HttpCredential.UserName, _device.HttpCredential.Password);
     
            _html = httpInspector.RequestHTML();

            int startIndex = 0, endIndex = 0;
            String printExtractorHTML = _html;
          
            // The language is picked by probing for "page" (English) and then "inas impressas"
            // (Portuguese). If neither appears, no counter is added.
            if (printExtractorHTML.ToLower().IndexOf("page") > -1)
            {
                try
                {
                    startIndex = printExtractorHTML.ToLower().IndexOf("page");
    
                    // The slice runs from the first "page" to "mispicked". If "mispicked" is
                    // missing, IndexOf returns -1, Substring gets a negative length and throws,
                    // and the empty catch leaves the device without these counters.
                    endIndex = printExtractorHTML.ToLower().IndexOf("mispicked", startIndex);
           
                    string printExtractorHtml = printExtractorHTML.Substring(startIndex, endIndex - startIndex);

                    Counter counter = new Counter(CounterType.Total);
                    // Skips 79 characters from the "total pages" match: the 78-character
                    // label-and-cell literal plus one. The trim then absorbs the whitespace around
                    // the number.
                    startIndex = printExtractorHtml.ToLower().IndexOf("total pages") + "Total Pages Printed:</font></td>    <td><font size=\"2\" face=\"Helvetica,Arial\">".Length + 1;
                    endIndex = printExtractorHtml.ToLower().IndexOf("</font></td>", startIndex);

                    string total = printExtractorHtml.Substring(startIndex, endIndex - startIndex).Trim();
                    counter.Total = Convert.ToInt32(printExtractorHtml.Substring(startIndex, endIndex - startIndex).Trim());


                    // The colour label literal is also 78 characters, so the cut likewise starts
                    // 79 characters after the "color pages" match.
                    startIndex = printExtractorHtml.ToLower().IndexOf("color pages") + "Color Pages Printed:</font></td>    <td><font size=\"2\" face=\"Helvetica,Arial\">".Length + 1;
                    endIndex = printExtractorHtml.ToLower().IndexOf("</font></td>", startIndex);
                    counter.Color = Convert.ToInt32(printExtractorHtml.Substring(startIndex, endIndex - startIndex).Trim());
                    string print = printExtractorHtml.Substring(startIndex, endIndex - startIndex).Trim();
                    
                    // Mono is derived rather than read: a Total of 1200 and a Color of 500 give a
                    // Mono of 700.
                    counter.Mono = counter.Total - counter.Color;
                    // Counters are added only after both numbers parse. A failure at any earlier
                    // step adds neither counter, because the catch is empty.
                    Statistic.AddCounter(_device, counter);

                    // The General counter carries only the total.
                    Counter countergeral = new Counter(CounterType.General);
                    countergeral.Total = counter.Total;

                    Statistic.AddCounter(_device, countergeral);
                }
                catch (Exception)
                { }
            }
            else if (printExtractorHTML.ToLower().IndexOf("inas impressas") > -1)
            {
                try
                {
                    // The slice starts at "contagens de p", not at the probe text, and ends at
                    // "incorretamente".
                    startIndex = printExtractorHTML.ToLower().IndexOf("contagens de p");	
                  
                    endIndex = printExtractorHTML.ToLower().IndexOf("incorretamente", startIndex);
                    string printExtractorHTML1 = printExtractorHTML.Substring(startIndex, endIndex - startIndex);

                    Counter counter = new Counter(CounterType.Total);
                    // Skips 86 characters from the match: the 85-character literal, in which "á"
                    // counts as one character, plus one.
                    startIndex = printExtractorHTML1.ToLower().IndexOf("total de p") + "Total de páginas impressas:</font></td>    <td><font size=\"2\" face=\"Helvetica,Arial\">".Length + 1;
                    endIndex = printExtractorHTML1.ToLower().IndexOf("</font></td>", startIndex);
                    string total = printExtractorHTML1.Substring(startIndex, endIndex - startIndex).Trim();
                    counter.Total = Convert.ToInt32(printExtractorHTML1.Substring(startIndex, endIndex - startIndex).Trim());

                    // Skips 85 characters from the "ginas coloridas" match: the 84-character
                    // literal plus one.
                    startIndex = printExtractorHTML1.ToLower().IndexOf("ginas coloridas") + "ginas coloridas impressas:</font></td>    <td><font size=\"2\" face=\"Helvetica,Arial\">".Length + 1;
                    endIndex = printExtractorHTML1.ToLower().IndexOf("</font></td>", startIndex);
                    counter.Color = Convert.ToInt32(printExtractorHTML1.Substring(startIndex, endIndex - startIndex).Trim());
                    string print = printExtractorHTML1.Substring(startIndex, endIndex - startIndex).Trim();
                    // Mono is derived the same way as in the English branch.
                    counter.Mono = counter.Total - counter.Color;
                    
                    // As in the English branch, the Total counter is added first, then the General
                    // one.
                    Statistic.AddCounter(_device, counter);

                    Counter countergeral = new Counter(CounterType.General);
                    countergeral.Total = counter.Total;
                    
                    Statistic.AddCounter(_device, countergeral);
                }
                catch (Exception)
                { }
            }
        }
    } 
}
