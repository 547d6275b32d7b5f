/*
 * Builds an HP device's scan, copy and fax counters from the ProductUsageDyn XML document rather
 * than from SNMP. The constructor fetches the document once through HPXmlHelper and keeps it in
 * _xmlDoc, so every LoadCountersList call reads that same snapshot. LoadCountersList first removes
 * existing scan-type counters. It then walks four subunit sections (scanner engine, copy, scan and
 * fax), parses each value in its own try block and adds a counter. Finally it derives Scan and
 * DigitalSend from the ADF, flatbed, copy and fax totals it collected along the way.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.HPModels.Helpers;
using System.Xml;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.HPModels.Engines;

public class HPScanXml : HPStatistics
{
    /// <summary>
    /// This document is loaded in the constructor and never refreshed, so to get current device
    /// values you must create a new instance.
    /// </summary>
    private XmlDocument _xmlDoc;

    public HPScanXml(PrinterDevice printerDevice)
    {
        cj = printerDevice;

        // The fetch happens during construction, so any exception it raises surfaces when the
        // object is created, not later when counters are loaded.
        HPXmlHelper xmlHelper = new HPXmlHelper(cj);
        _xmlDoc = xmlHelper.GetProductUsageDyn();
    }

    #region Scan

    public override void LoadCountersList()
    {
        RemoveExistingScanCounters();

        // Two managers are needed because the subunit elements live in the pudyn namespace while
        // their child values live in the dd namespace. Both prefixes must match the document's
        // namespace URIs exactly or the selections return nothing.
        var nsmgrscan = new XmlNamespaceManager(_xmlDoc.NameTable);
        nsmgrscan.AddNamespace("pudyn", "http://www.hp.com/schemas/imaging/con/ledm/productusagedyn/2007/12/11");

        var nsmgrDscan = new XmlNamespaceManager(_xmlDoc.NameTable);
        nsmgrDscan.AddNamespace("dd", "http://www.hp.com/schemas/imaging/con/dictionaries/1.0/");

        // These four counters are declared outside the loops because their totals are read again
        // after all the sections to compute Scan and DigitalSend. If a section is absent, its
        // counter keeps the value a new Counter starts with.
        var counterScanToAdf = new Counter(CounterType.ScanToAdf);
        var counterScanToFlatbed = new Counter(CounterType.ScanToFlatbed);

        var counterScanToCopy = new Counter(CounterType.ScanToCopy);
        var counterScanToFax = new Counter(CounterType.ScanToFax);

        var xmlElementList = _xmlDoc.SelectNodes("/pudyn:ProductUsageDyn/pudyn:ScannerEngineSubunit", nsmgrscan);
        foreach (XmlNode xmlNode in xmlElementList)
        {
            // Each value has its own try block. A missing child node makes SelectSingleNode return
            // null and InnerText throw, and non-numeric text makes Convert.ToInt32 throw. In
            // either case only that counter is skipped and an error message is shown. When several
            // matching subunit nodes exist, the same counter object is passed to AddCounter once
            // per node, carrying that node's value.
            try {
                counterScanToAdf.Total = Convert.ToInt32(xmlNode.SelectSingleNode("dd:AdfImages", nsmgrDscan).InnerText);
                Statistic.AddCounter(cj, counterScanToAdf);
            }catch (Exception ex) {
                Statistic.ShowErrorMessage("Failed to get scan to adf total values for " + cj.Identify(), $"Exception: {ex.ToString()}");
            }

            try {
                counterScanToFlatbed.Total = Convert.ToInt32(xmlNode.SelectSingleNode("dd:FlatbedImages", nsmgrDscan).InnerText);
                Statistic.AddCounter(cj, counterScanToFlatbed);
            }catch (Exception ex) {
                Statistic.ShowErrorMessage("Failed to get scan to flatbed total values for " + cj.Identify(), $"Exception: {ex.ToString()}");
            }

            try {
                var counterScanToJam = new Counter(CounterType.ScanToJam);
                counterScanToJam.Total = Convert.ToInt32(xmlNode.SelectSingleNode("dd:JamEvents", nsmgrDscan).InnerText);
                Statistic.AddCounter(cj, counterScanToJam);
            }catch (Exception ex) {
                Statistic.ShowErrorMessage("Failed to get scan to jam total values for " + cj.Identify(), $"Exception: {ex.ToString()}");
            }

            try {
                var counterScanToUSB = new Counter(CounterType.ScanToUSB);
                counterScanToUSB.Total = Convert.ToInt32(xmlNode.SelectSingleNode("dd:ScanToCardCount", nsmgrDscan).InnerText);
                Statistic.AddCounter(cj, counterScanToUSB);
            }catch (Exception ex) {
                Statistic.ShowErrorMessage("Failed to get scan to copy total values for " + cj.Identify(), $"Exception: {ex.ToString()}");
            }
        }

        xmlElementList = _xmlDoc.SelectNodes("/pudyn:ProductUsageDyn/pudyn:CopyApplicationSubunit", nsmgrscan);
        foreach (XmlNode xmlNode in xmlElementList)
        {
            try {
                // Total and mono share one try block, so if TotalImpressions is missing or bad,
                // mono is not read either.
                counterScanToCopy.Total = Convert.ToInt32(xmlNode.SelectSingleNode("dd:TotalImpressions", nsmgrDscan).InnerText);
                counterScanToCopy.Mono = Convert.ToInt32(xmlNode.SelectSingleNode("dd:MonochromeImpressions", nsmgrDscan).InnerText);
            }catch (Exception ex) {
                Statistic.ShowErrorMessage("Failed to get scan to copy total/mono values for " + cj.Identify(), $"Exception: {ex.ToString()}");
            }

            try {
                counterScanToCopy.Color = Convert.ToInt32(xmlNode.SelectSingleNode("dd:ColorImpressions", nsmgrDscan).InnerText);
            }catch (Exception ex) {
                Statistic.ShowErrorMessage("Failed to get scan to copy color values for " + cj.Identify() + ". Using default value of 0.", $"Exception: {ex.ToString()}");
                // Colour is optional here: devices without a colour value record 0 instead of
                // skipping the copy counter.
                counterScanToCopy.Color = 0;
            }

            // The copy counter is added even if reading the total or mono failed, so it can carry
            // a partial result.
            Statistic.AddCounter(cj, counterScanToCopy);
        }

        xmlElementList = _xmlDoc.SelectNodes("/pudyn:ProductUsageDyn/pudyn:ScanApplicationSubunit", nsmgrscan);
        foreach (XmlNode xmlNode in xmlElementList)
        {
            try {
                var counterScanToMail = new Counter(CounterType.ScanToMail);
                counterScanToMail.Total = Convert.ToInt32(xmlNode.SelectSingleNode("dd:ImagesSentToEmail", nsmgrDscan).InnerText);
                Statistic.AddCounter(cj, counterScanToMail);
            }catch (Exception ex) {
                Statistic.ShowErrorMessage("Failed to get scan to mail total values for " + cj.Identify(), $"Exception: {ex.ToString()}");
            }

            try {
                var counterScanToFolder = new Counter(CounterType.ScanToFolder);
                counterScanToFolder.Total = Convert.ToInt32(xmlNode.SelectSingleNode("dd:ImagesSentToFolder", nsmgrDscan).InnerText);
                Statistic.AddCounter(cj, counterScanToFolder);
            } catch (Exception ex) {
                Statistic.ShowErrorMessage("Failed to get scan to folder total values for " + cj.Identify(), $"Exception: {ex.ToString()}");
            }
        }

        xmlElementList = _xmlDoc.SelectNodes("/pudyn:ProductUsageDyn/pudyn:FaxApplicationSubunit", nsmgrscan);
        foreach (XmlNode xmlNode in xmlElementList)
        {
            try {
                counterScanToFax.Total = Convert.ToInt32(xmlNode.SelectSingleNode("dd:TotalImpressions", nsmgrDscan).InnerText);
                Statistic.AddCounter(cj, counterScanToFax);
            }catch (Exception ex) {
                Statistic.ShowErrorMessage("Failed to get scan to fax total values for " + cj.Identify(), $"Exception: {ex.ToString()}");
            }

            try {
                var counterScanToFaxSent = new Counter(CounterType.ScanToFaxSent);
                counterScanToFaxSent.Total = Convert.ToInt32(xmlNode.SelectSingleNode("dd:ImagesSentToPC", nsmgrDscan).InnerText);
                Statistic.AddCounter(cj, counterScanToFaxSent);
            }catch (Exception ex) {
                Statistic.ShowErrorMessage("Failed to get scan to fax sent total values for " + cj.Identify(), $"Exception: {ex.ToString()}");
            }

            try {
                var counterScanToFaxReceived = new Counter(CounterType.ScanToFaxReceived);
                counterScanToFaxReceived.Total = Convert.ToInt32(xmlNode.SelectSingleNode("dd:ImagesReceivedFromPC", nsmgrDscan).InnerText);
                Statistic.AddCounter(cj, counterScanToFaxReceived);
            }catch (Exception ex) {
                Statistic.ShowErrorMessage("Failed to get scan to fax received total values for " + cj.Identify(), $"Exception: {ex.ToString()}");
            }
        }

        // The Scan total is ADF images plus flatbed images. For example, 800 plus 150 gives 950.
        var counterScan = new Counter(CounterType.Scan);
        counterScan.Total = counterScanToAdf.Total + counterScanToFlatbed.Total;
        Statistic.AddCounter(cj, counterScan);

        var counterDigitalSend = new Counter(CounterType.DigitalSend);
        // Continuing that example, copy 400 and fax 100 leave a DigitalSend of 450. The
        // subtraction is not clamped, so copy plus fax above Scan gives a negative value.
        counterDigitalSend.Total = counterScan.Total - counterScanToCopy.Total - counterScanToFax.Total;
        Statistic.AddCounter(cj, counterDigitalSend);
    }

    private void RemoveExistingScanCounters() {
        if (cj.CountersList != null) {
            // The loop iterates a ToList copy so removal can change cj.CountersList during the
            // loop. This list adds USB, fax-received and fax-image-send to the types cleared by
            // the SNMP variant.
            foreach (var counter in cj.CountersList.ToList()) {
                if (counter.Type == CounterType.ScanToAdf ||
                    counter.Type == CounterType.ScanToFlatbed ||
                    counter.Type == CounterType.ScanToADFSimplex ||
                    counter.Type == CounterType.ScanToADFDuplex ||
                    counter.Type == CounterType.ScanToCopy ||
                    counter.Type == CounterType.ScanToFolder ||
                    counter.Type == CounterType.ScanToFax ||
                    counter.Type == CounterType.Scan ||
                    counter.Type == CounterType.DigitalSend ||
                    counter.Type == CounterType.ScanToUSB ||
                    counter.Type == CounterType.ScanToFaxReceived ||
                    counter.Type == CounterType.ScanToFaxImageSend) {
                        cj.CountersList.Remove(counter);
                    }
            }
        }
    }

    #endregion

}
