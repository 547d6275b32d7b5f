/*
 * Builds page counters for one printer model by combining values read over SNMP with an XML usage
 * document. The constructor stores the device in the inherited cj field and fetches the document
 * once. LoadCountersList then reuses that snapshot rather than fetching it again. Counters are
 * added to Statistic in a fixed order: general first, then one for each qualifying subunit, then
 * scan.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.HPModels.Helpers;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;
using System;
using System.Xml;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.HPModels
{
    public class HPLaserJetCM1415fnw : HPStatistics
    {
        /// <summary>
        /// Set once in the constructor, and every subunit counter read in LoadCountersList queries
        /// this same document.
        /// </summary>
        private XmlDocument _xmlDoc;

        public HPLaserJetCM1415fnw(PrinterDevice printerDevice)
        {
            cj = printerDevice;
            HPXmlHelper xhHP = new HPXmlHelper(cj);
            _xmlDoc = xhHP.GetProductUsageDyn();
        }

        public override void LoadCountersList()
        {
            XmlNamespaceManager nmsProductUsageDynamic = new XmlNamespaceManager(_xmlDoc.NameTable);
            nmsProductUsageDynamic.AddNamespace("pudyn", "http://www.hp.com/schemas/imaging/con/ledm/productusagedyn/2007/12/11");

            // Subunit elements and impression elements are in different namespaces, so each XPath
            // step is resolved with its own prefix.
            XmlNamespaceManager nmsDataDictionaries = new XmlNamespaceManager(_xmlDoc.NameTable);
            nmsDataDictionaries.AddNamespace("dd", "http://www.hp.com/schemas/imaging/con/dictionaries/1.0/");

            Counter cnt = new Counter(CounterType.General);
            cnt.Total = (Int32)SnmpHelper.GetResponseInt32(OidGeneral, cj);
            Statistic.AddCounter(cj, cnt);

            foreach (XmlNode node in _xmlDoc.SelectNodes("/pudyn:ProductUsageDyn/pudyn:PrinterSubunit", nmsProductUsageDynamic))
            {
                Counter cntTemp = new Counter(CounterType.Total);
                // Each subunit must contain all three impression elements with integer text.
                // Otherwise SelectSingleNode returns null or Convert throws, and the loop stops.
                cntTemp.Total = Convert.ToInt32(node.SelectSingleNode("dd:TotalImpressions", nmsDataDictionaries).InnerText);
                cntTemp.Mono = Convert.ToInt32(node.SelectSingleNode("dd:MonochromeImpressions", nmsDataDictionaries).InnerText);
                cntTemp.Color = Convert.ToInt32(node.SelectSingleNode("dd:ColorImpressions", nmsDataDictionaries).InnerText);

                // A subunit reporting Total 0 adds nothing, while one reporting 1200 adds a Total
                // counter.
                if (cntTemp.Total > 0)
                {
                    Statistic.AddCounter(cj, cntTemp);
                }
            }

            Counter cntScan = new Counter(CounterType.Scan);
            cntScan.Total = (Int32)SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.2.2.1.74.0", cj);
            Statistic.AddCounter(cj, cntScan);
        }
        public override void LoadSuppliesList()
        {
            // Supplies come entirely from the base implementation.
            base.LoadSuppliesList();
        }
    }
}
