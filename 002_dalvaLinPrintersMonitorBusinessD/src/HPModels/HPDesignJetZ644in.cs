/*
 * Collects statistics for one HP plotter model and writes them onto the shared device object `cj`.
 * Capability flags are fixed values, and the firmware text is cut out of an SNMP reply. Supplies
 * and base counters come from `HPPlotterXmlEngine` and are then adjusted here. The constructor
 * fetches the ProductUsageDyn XML once, and `LoadCountersList` adds area and A4 counters from it,
 * so every counter read sees that same snapshot.
 */
using System;
using System.Globalization;
using System.Xml;
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.HPModels.Engines;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.HPModels.Helpers;


namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.HPModels;

public class HPDesignJetZ644in : HPStatistics
{
    /// <summary>
    /// ProductUsageDyn document fetched once in the constructor; only `LoadCountersList` reads it.
    /// </summary>
    private XmlDocument _xmlDoc;

    public HPDesignJetZ644in(PrinterDevice printerDevice)
    {
        cj = printerDevice;

        var hpHelper = new HPXmlHelper(cj);
        _xmlDoc = hpHelper.GetProductUsageDyn();
    }

    public override void GetIsCopier()
    {
        cj.IsCopier = false;
    }

    public override void GetIsDuplex()
    {
        cj.IsDuplex = false;
    }

    public override void GetIsColor()
    {
        cj.IsColor = true;
    }

    public override void GetIsFax()
    {
        cj.IsFax = false;
    }

    public override void GetIsScan()
    {
        cj.IsScan = false;
    }

    public override string GetFirmwareVersion()
    {
        try
        {
            var firmware = SnmpHelpers.SnmpHelper.GetResponse(
                ".1.3.6.1.4.1.11.2.3.9.1.1.7.0",
                cj).ToString();
            // Takes 15 characters starting where "jgr" first appears, matched case-insensitively.
            // If the marker is absent, `IndexOf` gives -1, or if fewer than 15 characters follow
            // it, `Substring` throws and the catch returns an empty string.
            return firmware.Substring(firmware.ToLower().IndexOf("jgr"), 15);
        }
        catch
        {
            return string.Empty;
        }
    }

    public override void LoadSuppliesList()
    {
        // The engine fills `cj.SuppliesList` first; the loop below then overrides fields on every
        // entry it produced.
        new HPPlotterXmlEngine(cj).LoadSuppliesList();

        foreach (var supply in cj.SuppliesList)
        {
            supply.MaxCapacity = -2; //device returns correct value
            
            #region Correction for invalid device status

            // A supply reported with colorant "NoApply" is renamed and given the colorant "Red";
            // all other supplies keep their values.
            if (supply.ColorantValue == "NoApply")
            {
                supply.Description = "HP INTRODUCTORY Chromatic-Red";
                supply.ColorantValue = "Red";
            }

            #endregion
        }
    }

    public override void LoadCountersList()
    {
        new HPPlotterXmlEngine(cj).LoadCountersList();

        // Both managers share the document's NameTable so the "pudyn" and "dd" prefixes resolve
        // against the same names; each XPath below must be given the manager that defines its
        // prefix.
        var nsmgrProductUsageDyn = new XmlNamespaceManager(_xmlDoc.NameTable);
        nsmgrProductUsageDyn.AddNamespace("pudyn", "http://www.hp.com/schemas/imaging/con/ledm/productusagedyn/2007/12/11");

        var nsmgrDictionaries = new XmlNamespaceManager(_xmlDoc.NameTable);
        nsmgrDictionaries.AddNamespace("dd", "http://www.hp.com/schemas/imaging/con/dictionaries/1.0/");

        foreach (XmlNode node in _xmlDoc.SelectNodes(
                     "/pudyn:ProductUsageDyn/pudyn:PrinterSubunit/pudyn:UsageByMediaKey", nsmgrProductUsageDyn))
        {
            // Each media entry needs MediaKey, TotalAreaUsed, Unit and ValueFloat; if one is
            // missing, `SelectSingleNode` yields null and the `InnerText` access throws, which
            // this method does not catch.
            var key = node.SelectSingleNode("dd:MediaKey", nsmgrDictionaries).InnerText;
            var node1 = node.SelectSingleNode("pudyn:TotalAreaUsed", nsmgrProductUsageDyn);
            var unit = node1.SelectSingleNode("dd:Unit", nsmgrDictionaries).InnerText;
            var value = double.Parse(node1.SelectSingleNode("dd:ValueFloat", nsmgrDictionaries).InnerText,
                CultureInfo.InvariantCulture);

            // Only the entry with media key "1000" and the unit "squareinches" (unit compared
            // case-insensitively) is converted; other keys or units are ignored.
            if (unit.ToLower().Equals("squareinches") && key.Equals("1000"))
            {
                // Square inches to square metres, rounded up: for example 10000 in² × 0.00064516 =
                // 6.4516 m², and the ceiling gives 7.
                var counterSquareMeters = value * 0.00064516;
                var counter = new Counter(CounterType.Total_Square_Meters);
                counter.Total = Convert.ToInt32(Math.Ceiling(counterSquareMeters));
                Statistic.AddCounter(cj, counter);

                var squareFeet = counterSquareMeters * 10000;
                var counter2 = new Counter(CounterType.Total_Square_Centimeters);

                // The unrounded square metres × 10000 give square centimetres: 6.4516 m² becomes
                // 64516.
                counter2.Total = Convert.ToInt32(Math.Ceiling(squareFeet));
                Statistic.AddCounter(cj, counter2);
                // Stops after the first matching entry, so at most one pair of area counters is
                // added.
                break;
            }
        }
        
        // One A4 counter is added for each PrinterSubunit; values are parsed as invariant-culture
        // doubles and truncated by the int cast, so 12.9 becomes 12.
        foreach (XmlNode node in _xmlDoc.SelectNodes(
                     "/pudyn:ProductUsageDyn/pudyn:PrinterSubunit", nsmgrProductUsageDyn))
        {
            var counter = new Counter(CounterType.Total_A4_Units);

            counter.Total = (int)Convert.ToDouble(
                node
                    .SelectSingleNode("dd:A4EquivalentImpressions/dd:TotalImpressions", nsmgrDictionaries).InnerText,
                CultureInfo.InvariantCulture);
            counter.Mono =
                (int)Convert.ToDouble(
                    node.SelectSingleNode(
                        "dd:A4EquivalentImpressions/dd:MonochromeImpressions", nsmgrDictionaries).InnerText,
                    CultureInfo.InvariantCulture);
            counter.Color = (int)Convert.ToDouble(
                node.SelectSingleNode(
                    "dd:A4EquivalentImpressions/dd:ColorImpressions", nsmgrDictionaries).InnerText,
                CultureInfo.InvariantCulture);

            Statistic.AddCounter(cj, counter);
        }
    }
}
