/*
 * Collects statistics for one HP inkjet multifunction model and writes them onto the shared device
 * object `cj`. Capability flags are constants, and the firmware version is the raw SNMP reply. The
 * constructor fetches ProductUsageDyn XML once, and both load methods read it. Supplies start from
 * the base class and get their levels from the consumable subunits. Counters start from the
 * FutureSmart engine, and one A4 counter is then added from the XML.
 */
using System;
using System.Globalization;
using System.Xml;
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.Commons.Supplies;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.HPModels.Engines;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.HPModels;

public class HPDeskjetInkAdvantage5000 : HPStatistics
{
    private XmlDocument _xmlDoc;

    /// <summary>
    /// The usage document is fetched here once, so both load methods work on the same snapshot.
    /// </summary>
    public HPDeskjetInkAdvantage5000(PrinterDevice printerDevice)
    {
        cj = printerDevice;

        var hpHelper = new Helpers.HPXmlHelper(cj);
        _xmlDoc = hpHelper.GetProductUsageDyn();
    }

    public override void GetIsCopier()
    {
        cj.IsCopier = true;
    }

    public override void GetIsFax()
    {
        cj.IsFax = true;
    }

    public override void GetIsColor()
    {
        cj.IsColor = true;
    }

    public override void GetIsDuplex()
    {
        cj.IsDuplex = false;
    }

    public override void GetIsScan()
    {
        cj.IsScan = true;
    }

    public override string GetFirmwareVersion()
    {
        var firmware = SnmpHelpers.SnmpHelper.GetResponse(
            ".1.3.6.1.4.1.11.2.3.9.4.2.1.1.3.6.0",
            cj).ToString();
        return firmware;
    }

    public override void LoadSuppliesList()
    {
        // The base class loads supplies first; this method only updates the entries already in
        // `cj.SuppliesList`.
        base.LoadSuppliesList();
        // Any exception, such as a child without MarkerColor or a non-integer percentage, ends the
        // update silently; supplies already changed keep their new values.
        try
        {
            var nsmgrProductUsageDyn = new XmlNamespaceManager(_xmlDoc.NameTable);
            nsmgrProductUsageDyn.AddNamespace("pudyn", "http://www.hp.com/schemas/imaging/con/ledm/productusagedyn/2007/12/11");

            var nsmgrDictionaries = new XmlNamespaceManager(_xmlDoc.NameTable);
            nsmgrDictionaries.AddNamespace("dd", "http://www.hp.com/schemas/imaging/con/dictionaries/1.0/");

            // Visits every child of every ConsumableSubunit, and for each child walks every
            // supply, so each supply is touched once per child.
            foreach (XmlNode consumableSubunit in _xmlDoc.SelectNodes(
                         "/pudyn:ProductUsageDyn/pudyn:ConsumableSubunit", nsmgrProductUsageDyn))
            foreach (XmlNode childNode in consumableSubunit.ChildNodes)
            {
                var markerColor = childNode.SelectSingleNode("dd:MarkerColor", nsmgrDictionaries).InnerText;

                foreach (var supply in cj.SuppliesList)
                {
                    // These two fields are set on every supply on each pass, whether or not its
                    // colour matches this child.
                    supply.MaxCapacity = -2;
                    supply.Type = SupplyType.Ink;

                    // A supply whose description contains "color" takes the level of the
                    // cyan-magenta-yellow marker. One containing "black" takes the black marker's
                    // level. Text is compared case-insensitively.
                    if (supply.Description.ToLower().Contains("color") &&
                        markerColor.ToLower().Contains("cyanmagentayellow"))
                        supply.StatusRemain = int.Parse(
                            childNode.SelectSingleNode("dd:ConsumableRawPercentageLevelRemaining",
                                nsmgrDictionaries).InnerText);
                    else if (supply.Description.ToLower().Contains("black") &&
                             markerColor.ToLower().Contains("black"))
                        supply.StatusRemain = int.Parse(
                            childNode.SelectSingleNode("dd:ConsumableRawPercentageLevelRemaining",
                                nsmgrDictionaries).InnerText);

                    // `Level` mirrors `StatusRemain` on every pass, so unmatched supplies copy
                    // their current value.
                    supply.Level = supply.StatusRemain;
                }
            }
        }
        catch
        {
            // ignored
        }
    }

    public override void LoadCountersList()
    {
        // FutureSmart engine counters are loaded first; the A4 counter below is added on top of
        // them.
        new HPFutureSmartDefault(cj).LoadCountersList();
        
        // A single counter is shared by all subunits. If an exception occurs before the add, no A4
        // counter is added at all.
        var counter = new Counter(CounterType.Total_A4_Units);
        try
        {
            var nsmgrProductUsageDyn = new XmlNamespaceManager(_xmlDoc.NameTable);
            nsmgrProductUsageDyn.AddNamespace("pudyn", "http://www.hp.com/schemas/imaging/con/ledm/productusagedyn/2007/12/11");


            var nsmgrDictionaries = new XmlNamespaceManager(_xmlDoc.NameTable);
            nsmgrDictionaries.AddNamespace("dd", "http://www.hp.com/schemas/imaging/con/dictionaries/1.0/");


            foreach (XmlNode node in _xmlDoc.SelectNodes(
                         "/pudyn:ProductUsageDyn/pudyn:PrinterSubunit", nsmgrProductUsageDyn))
            {
                // Each PrinterSubunit overwrites `Total` and `Mono`, so with several subunits the
                // last one's values remain. Only these two fields are set here.
                counter.Total = (int)Convert.ToDouble(
                    node
                        .SelectSingleNode("dd:A4EquivalentImpressions/dd:TotalImpressions", nsmgrDictionaries).InnerText,
                    CultureInfo.InvariantCulture);
                counter.Mono =
                    (int)Convert.ToDouble(
                        node.SelectSingleNode(
                            "dd:A4EquivalentImpressions/dd:MonochromeImpressions", nsmgrDictionaries).InnerText,
                        CultureInfo.InvariantCulture);
            }

            // Added once after the loop, even when no PrinterSubunit was found; the counter then
            // keeps the values the `Counter` constructor gave it.
            Statistic.AddCounter(cj, counter);
        }
        catch
        {
        }
    }
}
