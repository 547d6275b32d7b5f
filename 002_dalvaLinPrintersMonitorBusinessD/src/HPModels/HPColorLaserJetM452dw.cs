/*
 * Builds usage counters for a color laser model from two sources: one SNMP read for the general
 * counter, and the product-usage XML document that an HPXmlHelper fetches for the device. The
 * constructor fetches that XML once and keeps it in _xmlDoc, so LoadCountersList reads the
 * document as it was at construction rather than a fresh copy. LoadCountersList first lets
 * HPAccentCountersRule load its counters. It then adds a General counter and, for each
 * PrinterSubunit element, a Total, a Total_A4_Units and a Duplex counter, all through
 * Statistic.AddCounter.
 */
#region Using Directives

using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.Commons.Supplies;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.HPModels.Engines;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.HPModels.Helpers;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;
using System;
using System.Xml;

#endregion

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.HPModels
{
    public class HPColorLaserJetM452dw : HPStatistics
    {
        #region Private

        /// <summary>
        /// Product-usage XML captured in the constructor; every later counter read comes from this
        /// snapshot.
        /// </summary>
        private XmlDocument _xmlDoc;

        #endregion

        #region Constructor

        /// <summary>
        /// PrinterDevice must be set before the helper is built, because the helper is constructed
        /// from it to fetch the XML.
        /// </summary>
        public HPColorLaserJetM452dw(PrinterDevice printerDevice)
        {
            PrinterDevice = printerDevice;
            HPXmlHelper hpXmlHelper = new HPXmlHelper(PrinterDevice);
            _xmlDoc = hpXmlHelper.GetProductUsageDyn();
        }

        #endregion


        #region Abstract Overrides

        public override void LoadCountersList()
        {
            HPAccentCountersRule hpAccentCountersRule = new HPAccentCountersRule(PrinterDevice);
            hpAccentCountersRule.LoadCountersList();

            // Both managers share the document's NameTable: the subunit element lives in the pudyn
            // namespace, while its child counters live in the dd namespace, so each XPath below
            // must use the matching manager.
            XmlNamespaceManager ns = new XmlNamespaceManager(_xmlDoc.NameTable);
            ns.AddNamespace("pudyn", "http://www.hp.com/schemas/imaging/con/ledm/productusagedyn/2007/12/11");

            XmlNamespaceManager ns2 = new XmlNamespaceManager(_xmlDoc.NameTable);
            ns2.AddNamespace("dd", "http://www.hp.com/schemas/imaging/con/dictionaries/1.0/");

            // The General counter comes from SNMP through OidGeneral, not from the XML, so it is
            // added even when the document has no PrinterSubunit elements.
            Counter counterGeneral = new Counter(CounterType.General);
            counterGeneral.Total = SnmpHelper.GetResponseInt32(this.OidGeneral, PrinterDevice);
            Statistic.AddCounter(PrinterDevice, counterGeneral);

            // One set of three counters is added per PrinterSubunit element, so two subunits would
            // add each counter type twice.
            foreach (XmlNode subunitNode in this._xmlDoc.SelectNodes("/pudyn:ProductUsageDyn/pudyn:PrinterSubunit", ns))
            {
                Counter counterBW = new Counter(CounterType.Total);
                // A missing child element makes SelectSingleNode return null, and reading
                // InnerText then throws, so no counter for this subunit after that point is added.
                counterBW.Mono = Convert.ToInt32(subunitNode.SelectSingleNode("dd:MonochromeImpressions", ns2).InnerText);
                counterBW.Color = Convert.ToInt32(subunitNode.SelectSingleNode("dd:ColorImpressions", ns2).InnerText);
                // The Total counter's total is the sum of the two parts, e.g. 1200 mono plus 300
                // color gives 1500.
                counterBW.Total = counterBW.Mono + counterBW.Color;
                Statistic.AddCounter(PrinterDevice, counterBW);


                Counter counterPrint = new Counter(CounterType.Total_A4_Units);

                // A4-equivalent values can be fractional, so they are parsed with the invariant
                // culture (dot decimal separator) and truncated by the int cast, e.g. "1234.7"
                // becomes 1234. Here Total is read directly rather than summed.
                counterPrint.Total  = (int)Convert.ToDouble(subunitNode.SelectSingleNode("dd:A4EquivalentImpressions/dd:TotalImpressions", ns2).InnerText,
                                                            System.Globalization.CultureInfo.InvariantCulture);

                counterPrint.Mono = (int)Convert.ToDouble(subunitNode.SelectSingleNode("dd:A4EquivalentImpressions/dd:MonochromeImpressions", ns2).InnerText,
                                               System.Globalization.CultureInfo.InvariantCulture);

                counterPrint.Color = (int)Convert.ToDouble(subunitNode.SelectSingleNode("dd:A4EquivalentImpressions/dd:ColorImpressions", ns2).InnerText,
                                                System.Globalization.CultureInfo.InvariantCulture);

                Statistic.AddCounter(PrinterDevice, counterPrint);

                Counter counterDuplex = new Counter(CounterType.Duplex);
                counterDuplex.Total = Convert.ToInt32(subunitNode.SelectSingleNode("dd:DuplexSheets", ns2).InnerText);
                Statistic.AddCounter(PrinterDevice, counterDuplex);

            }
        }

        #endregion
    }
}
