/*
 * Collects page counters for an HP Color LaserJet M452dn by combining one SNMP value with
 * impression counts from the product usage XML the printer supplies. The constructor fetches that
 * XML once, so LoadCountersList reads the document captured at construction. It registers a
 * General counter from SNMP, then, for each printer subunit, a Total counter and an A4-equivalent
 * counter for the same device.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.HPModels.Helpers;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;
using System;
using System.Globalization;
using System.Xml;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.HPModels
{
    public class HPColorLaserJetM452dn : HPStatistics
    {
        XmlDocument _xmlDoc;
        public HPColorLaserJetM452dn(PrinterDevice printerDevice) 
        {
            // The device is stored first because the helper and later SNMP calls both use it.
            cj = printerDevice;
            var service = new HPXmlHelper(cj);
            _xmlDoc = service.GetProductUsageDyn();
        }

        public override void LoadCountersList()
        {
            XmlNamespaceManager xmlnsManager = new XmlNamespaceManager(_xmlDoc.NameTable);
            xmlnsManager.AddNamespace("pudyn", "http://www.hp.com/schemas/imaging/con/ledm/productusagedyn/2007/12/11");

            // The subunit's child elements use the dd prefix, which is bound only in this manager,
            // while the pudyn path uses the first one.
            XmlNamespaceManager xmlnsManagerdd = new XmlNamespaceManager(_xmlDoc.NameTable);
            xmlnsManagerdd.AddNamespace("dd", "http://www.hp.com/schemas/imaging/con/dictionaries/1.0/");
            
            Counter counter = new Counter(CounterType.General);
            counter.Total = SnmpHelper.GetResponseInt32(OidGeneral, cj);
            Statistic.AddCounter(cj, counter);

            var nodes = _xmlDoc.SelectNodes("/pudyn:ProductUsageDyn/pudyn:PrinterSubunit", xmlnsManager);
            foreach (XmlNode node in nodes)
            {
                Counter CTotal = new Counter(CounterType.Total);
                // If an element is absent, SelectSingleNode returns null and reading InnerText
                // throws.
                CTotal.Mono = Convert.ToInt32(node.SelectSingleNode("dd:MonochromeImpressions", xmlnsManagerdd).InnerText);
                CTotal.Color = Convert.ToInt32(node.SelectSingleNode("dd:ColorImpressions", xmlnsManagerdd).InnerText);
                // The total is derived rather than read, e.g. 1200 mono plus 300 color gives 1500.
                CTotal.Total = CTotal.Mono + CTotal.Color;
                Statistic.AddCounter(cj, CTotal);

                Counter CTotal_A4_Units = new Counter(CounterType.Total_A4_Units);
                // A4-equivalent values can be fractional and are parsed with the invariant
                // culture, so "1234.5" parses the same under any locale before the cast truncates
                // it to 1234.
                CTotal_A4_Units.Total = (int)Convert.ToDouble(node.SelectSingleNode("dd:A4EquivalentImpressions/dd:TotalImpressions", xmlnsManagerdd).InnerText, CultureInfo.InvariantCulture);
                CTotal_A4_Units.Mono = (int)Convert.ToDouble(node.SelectSingleNode("dd:A4EquivalentImpressions/dd:MonochromeImpressions", xmlnsManagerdd).InnerText, CultureInfo.InvariantCulture);
                CTotal_A4_Units.Color = (int)Convert.ToDouble(node.SelectSingleNode("dd:A4EquivalentImpressions/dd:ColorImpressions", xmlnsManagerdd).InnerText, CultureInfo.InvariantCulture);
                Statistic.AddCounter(cj, CTotal_A4_Units);
            }
        }
    }
}
