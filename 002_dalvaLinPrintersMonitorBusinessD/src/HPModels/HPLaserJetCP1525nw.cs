/*
 * Collects page counters for one HP color laser model. The constructor fetches a product-usage XML
 * document once through the helper. LoadCountersList then adds a general count read over SNMP,
 * plus one Total counter per printer subunit from that XML, skipping any counter whose total is
 * zero or less.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;

using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.HPModels.Helpers;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.HPModels;

public class HPLaserJetCP1525nw : HPStatistics
{
	private System.Xml.XmlDocument _xmlDoc;

	public HPLaserJetCP1525nw(PrinterDevice printerDevice)
	{
		cj = printerDevice;
		HPXmlHelper hPXmlHelper = new HPXmlHelper(cj);
		// Every later LoadCountersList call reads this same document; it is not fetched again.
		_xmlDoc = hPXmlHelper.GetProductUsageDyn();
	}

	public override void LoadCountersList()
	{
		System.Xml.XmlNamespaceManager xmlNamespaceManager = new System.Xml.XmlNamespaceManager(_xmlDoc.NameTable);
		xmlNamespaceManager.AddNamespace("pudyn", "http://www.hp.com/schemas/imaging/con/ledm/productusagedyn/2007/12/11");
		// The child lookups below pass only this second manager, so it must hold the dictionary
		// prefix.
		System.Xml.XmlNamespaceManager xmlNamespaceManager2 = new System.Xml.XmlNamespaceManager(_xmlDoc.NameTable);
		xmlNamespaceManager2.AddNamespace("dd", "http://www.hp.com/schemas/imaging/con/dictionaries/1.0/");
		Counter counter = new Counter(CounterType.General);
		counter.Total = dalvaLin.PrintersMonitor.Business.SnmpHelpers.SnmpHelper.GetResponseInt32(OidGeneral, cj);
		if (counter.Total > 0)
		{
			Statistic.AddCounter(cj, counter);
		}
		foreach (System.Xml.XmlNode item in _xmlDoc.SelectNodes("/pudyn:ProductUsageDyn/pudyn:PrinterSubunit", xmlNamespaceManager))
		{
			Counter counter2 = new Counter(CounterType.Total);
			// The element text must be an integer, or Convert.ToInt32 throws and stops the loop.
			counter2.Total = System.Convert.ToInt32(item.SelectSingleNode("dd:TotalImpressions", xmlNamespaceManager2).InnerText);
			counter2.Mono = System.Convert.ToInt32(item.SelectSingleNode("dd:MonochromeImpressions", xmlNamespaceManager2).InnerText);
			counter2.Color = System.Convert.ToInt32(item.SelectSingleNode("dd:ColorImpressions", xmlNamespaceManager2).InnerText);
			if (counter2.Total > 0)
			{
				Statistic.AddCounter(cj, counter2);
			}
		}
	}
}
