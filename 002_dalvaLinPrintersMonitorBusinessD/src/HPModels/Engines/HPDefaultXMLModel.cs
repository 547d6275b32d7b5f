/*
 * Reads page counters for one printer, using an SNMP general counter and a product-usage XML
 * document that is fetched when the object is constructed. LoadCountersList first adds the General
 * counter. Then, for each PrinterSubunit node, it adds Total, Total_A4_Units and Duplex counters
 * through Statistic.AddCounter, which leaves them in the printer's shared counter list for the
 * caller to merge.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.HPModels.Helpers;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;
using System;
using System.Globalization;
using System.Xml;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.HPModels.Engines
{
    /// <summary>
    /// Validação Padrão para Duty Cicle
    /// </summary>
    public class HPDefaultXMLModel : HPStatistics
    {

        #region HP Counters
        /// <summary>
        /// Filled once by the constructor; a null value makes LoadCountersList stop after the SNMP
        /// counter.
        /// </summary>
        private XmlDocument _xmlDoc;

        public HPDefaultXMLModel(PrinterDevice printerDevice)
        {
            _printerAdd = printerDevice;
            // The HTTP load happens here, so creating this object performs a network request, and
            // a load failure throws from the constructor.
            HPXmlHelper xmlHelper = new HPXmlHelper(_printerAdd);
            _xmlDoc = xmlHelper.GetProductUsageDyn();
        }

        /// <summary>
        /// Auxilio Roteador de FS e XMLs
        /// </summary>
        public override void LoadSuppliesList()
        {
            base.LoadSuppliesList();
        }

        /// <summary>
        /// Auxilio Roteador de XMLs - Contadores de página
        /// </summary>
        public override void LoadCountersList()
        {
            Counter counter = null;
            counter = new Counter(CounterType.General);
            // Added before the XML check, so it is present even when no document is available.
            counter.Total = SnmpHelper.GetResponseInt32(OidGeneral, _printerAdd);
            Statistic.AddCounter(_printerAdd, counter);

            if (_xmlDoc == null)
            {
                return;
            }
            // Each prefix gets its own manager over the document's NameTable: node paths use
            // "pudyn", and values inside a subunit use "dd".
            XmlNamespaceManager nsMgr1 = new XmlNamespaceManager(_xmlDoc.NameTable);
            nsMgr1.AddNamespace("pudyn", "http://www.hp.com/schemas/imaging/con/ledm/productusagedyn/2007/12/11");

            XmlNamespaceManager nsMgr2 = new XmlNamespaceManager(_xmlDoc.NameTable);
            nsMgr2.AddNamespace("dd", "http://www.hp.com/schemas/imaging/con/dictionaries/1.0/");

            XmlNodeList xmlNodes = _xmlDoc.SelectNodes("/pudyn:ProductUsageDyn/pudyn:PrinterSubunit", nsMgr1);

            // Each subunit adds its own set of counters, so a document with several subunits
            // yields repeated types, of which the caller's merge keeps the first.
            foreach (XmlNode item in xmlNodes)
            {
                #region Copia e impressão
                Counter counterCopy = new Counter(CounterType.Total);

                try
                {
                    // Values are read as invariant-culture doubles and truncated, so "1234.0"
                    // becomes 1234. A missing node makes SelectSingleNode return null and
                    // InnerText throw. The catch then keeps any fields already set, leaves the
                    // rest at their defaults, and the counter is still added.
                    counterCopy.Total = (int)Convert.ToDouble(item.SelectSingleNode("dd:TotalImpressions", nsMgr2).InnerText, CultureInfo.InvariantCulture);
                    counterCopy.Mono = (int)Convert.ToDouble(item.SelectSingleNode("dd:MonochromeImpressions", nsMgr2).InnerText, CultureInfo.InvariantCulture);
                    counterCopy.Color = (int)Convert.ToDouble(item.SelectSingleNode("dd:ColorImpressions", nsMgr2).InnerText, CultureInfo.InvariantCulture);
                }
                catch
                {
                }

                Statistic.AddCounter(_printerAdd, counterCopy);

                #endregion

                #region A4 Equivalent
                Counter counterA4 = new Counter(CounterType.Total_A4_Units);

                try
                {
                    // Same parsing and failure rule as above, applied to the nested A4-equivalent
                    // element.
                    counterA4.Total = (int)Convert.ToDouble(item.SelectSingleNode("dd:A4EquivalentImpressions/dd:TotalImpressions", nsMgr2).InnerText, CultureInfo.InvariantCulture);
                    counterA4.Mono = (int)Convert.ToDouble(item.SelectSingleNode("dd:A4EquivalentImpressions/dd:MonochromeImpressions", nsMgr2).InnerText, CultureInfo.InvariantCulture);
                    counterA4.Color = (int)Convert.ToDouble(item.SelectSingleNode("dd:A4EquivalentImpressions/dd:ColorImpressions", nsMgr2).InnerText, CultureInfo.InvariantCulture);
                }
                catch
                {
                }

                Statistic.AddCounter(_printerAdd, counterA4);

                #endregion

                #region Duplex
                Counter counterDuplex = new Counter(CounterType.Duplex);

                try
                {
                    // Parsed with Convert.ToInt32 in the current culture, so text such as "10.0"
                    // throws and leaves Total unset.
                    counterDuplex.Total = Convert.ToInt32(item.SelectSingleNode("dd:DuplexSheets", nsMgr2).InnerText);
                }
                catch
                {
                }

                Statistic.AddCounter(_printerAdd, counterDuplex);
                #endregion 
            }
        }
        #endregion
    }
}
