/*
 * Reports a Canon Maxify device through fixed capability flags, firmware text from SNMP, and
 * counters from two sources. LoadCountersList first adds a General counter read over SNMP. It then
 * fetches an XML counter document through the web helper built in the constructor and loads it
 * into the shared XmlDocument. Fixed /response sections are walked in turn, and each matched
 * section node yields one or more counters passed to Statistic.AddCounter. A section with no
 * matching node adds nothing.
 */
using System.Xml;
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using Bravivio.dalvaLin.PrintersMonitor.Business.Commons.Exceptions;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.CanonModels.Helpers;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.CanonModels.Engines;

public class CanonMaxifyEngine : CanonStatistics
{
    /// <summary>
    /// Reused across calls; each LoadXml replaces its previous content.
    /// </summary>
    private XmlDocument _xmlDoc;
    private CanonMaxifyWebHelper _webHelper;

    public CanonMaxifyEngine(PrinterDevice printerDevice)
    {
        cj = printerDevice;
        _xmlDoc = new XmlDocument();
        _webHelper = new CanonMaxifyWebHelper(cj);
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
        cj.IsDuplex = true;
    }

    public override void GetIsScan()
    {
        cj.IsScan = true;
    }

    public override string GetFirmwareVersion()
    {
        // A null SNMP answer gives an empty string instead of throwing.
        return SnmpHelper.GetResponse(".1.3.6.1.4.1.1602.1.1.1.4.0", cj)?.ToString() ?? string.Empty;
    }

    public override void LoadCountersList()
    {
        var counterGeneral = new Counter(CounterType.General);
        counterGeneral.Total = SnmpHelper.GetResponseInt32(OidGeneral, cj);
        counterGeneral.Color = 0;
        counterGeneral.Mono = 0;
        // This is called before the web request, so the General counter has already been passed on
        // if the XML fetch or parse later fails.
        Statistic.AddCounter(cj, counterGeneral);

        var xmlData = _webHelper.GetMaxifyCountersXml();

        try
        {
            // Any parse failure is rethrown as LoadXmlException with the original as inner
            // exception.
            _xmlDoc.LoadXml(xmlData);
        }
        catch (Exception ex)
        {
            throw new LoadXmlException("Failed to load xml", ex);
        }

        #region COUNTER OTHERS

        // Each OTHER_FUNC_PRINT_COUNT node becomes a Print counter. A missing child element makes
        // SelectSingleNode return null, and reading InnerText then throws NullReferenceException.
        // Non-numeric text throws FormatException.
        var otherCounters = _xmlDoc.SelectNodes("/response/OTHER_FUNC_PRINT_COUNT");
        foreach (XmlNode item in otherCounters)
        {
            var counter = new Counter(CounterType.Print);
            counter.Total = Convert.ToInt32(item.SelectSingleNode("OTHER_TOTAL").InnerText);
            counter.Mono = Convert.ToInt32(item.SelectSingleNode("OTHER_MONO").InnerText);
            counter.Color = Convert.ToInt32(item.SelectSingleNode("OTHER_COLOR").InnerText);
            Statistic.AddCounter(cj, counter);
        }

        #endregion

        #region COUNTER COPY

        // Copy counters follow the same node-to-counter pattern, using COPY_ child names.
        var copyCounters = _xmlDoc.SelectNodes("/response/COPY_PRINT_COUNT");
        foreach (XmlNode item in copyCounters)
        {
            var counter = new Counter(CounterType.Copy);
            counter.Total = Convert.ToInt32(item.SelectSingleNode("COPY_TOTAL").InnerText);
            counter.Mono = Convert.ToInt32(item.SelectSingleNode("COPY_MONO").InnerText);
            counter.Color = Convert.ToInt32(item.SelectSingleNode("COPY_COLOR").InnerText);
            Statistic.AddCounter(cj, counter);
        }

        #endregion

        #region COUNTER FAX

        var faxCounters = _xmlDoc.SelectNodes("/response/FAX_PRINT_COUNT");
        foreach (XmlNode item in faxCounters)
        {
            var counter = new Counter(CounterType.Fax);
            // The fax total is read from FAX_PRINT_TOTAL rather than a FAX_TOTAL element.
            counter.Total = Convert.ToInt32(item.SelectSingleNode("FAX_PRINT_TOTAL").InnerText);
            counter.Mono = Convert.ToInt32(item.SelectSingleNode("FAX_MONO").InnerText);
            counter.Color = Convert.ToInt32(item.SelectSingleNode("FAX_COLOR").InnerText);
            Statistic.AddCounter(cj, counter);
        }

        #endregion

        #region COUNTERS DUPLEX / SIMPLEX

        // Each PRODUCT_PRINT_COUNT node gives two counters, Duplex and Simplex, each with only
        // Total set.
        var duplexSimplexCounters = _xmlDoc.SelectNodes("/response/PRODUCT_PRINT_COUNT");
        foreach (XmlNode item in duplexSimplexCounters)
        {
            var duplexCounter = new Counter(CounterType.Duplex);
            duplexCounter.Total = Convert.ToInt32(item.SelectSingleNode("PRODUCT_DUP").InnerText);
            Statistic.AddCounter(cj, duplexCounter);

            var simplexCounter = new Counter(CounterType.Simplex);
            simplexCounter.Total = Convert.ToInt32(item.SelectSingleNode("PRODUCT_SIMP").InnerText);
            Statistic.AddCounter(cj, simplexCounter);
        }

        #endregion

        #region COUNTER FAX SEND

        var faxSendCounters = _xmlDoc.SelectNodes("/response/FAX_TRANS_COUNT");
        foreach (XmlNode item in faxSendCounters)
        {
            // Sent-fax counts come from the FAXTRANS_ child elements, with the total in
            // FAXTRANS_PRINT_TOTAL.
            var counter = new Counter(CounterType.FaxSent);
            counter.Total = Convert.ToInt32(item.SelectSingleNode("FAXTRANS_PRINT_TOTAL").InnerText);
            counter.Mono = Convert.ToInt32(item.SelectSingleNode("FAXTRANS_MONO").InnerText);
            counter.Color = Convert.ToInt32(item.SelectSingleNode("FAXTRANS_COLOR").InnerText);
            Statistic.AddCounter(cj, counter);
        }

        #endregion

        #region SCAN COUNTERS

        // Each SCAN_COUNT node gives flatbed, ADF simplex and ADF duplex counters, each with only
        // Total set.
        var scanCounters = _xmlDoc.SelectNodes("/response/SCAN_COUNT");
        foreach (XmlNode item in scanCounters)
        {
            var scanFlatCounter = new Counter(CounterType.ScanToFlatbed);
            scanFlatCounter.Total = Convert.ToInt32(item.SelectSingleNode("SCAN_FLATBED").InnerText);
            Statistic.AddCounter(cj, scanFlatCounter);

            var scanAdfSimplexCounter = new Counter(CounterType.ScanToADFSimplex);
            scanAdfSimplexCounter.Total = Convert.ToInt32(item.SelectSingleNode("SCAN_ADF_SIMP").InnerText);
            Statistic.AddCounter(cj, scanAdfSimplexCounter);

            var scanAdfDuplexCounter = new Counter(CounterType.ScanToADFDuplex);
            scanAdfDuplexCounter.Total = Convert.ToInt32(item.SelectSingleNode("SCAN_ADF_DUP").InnerText);
            Statistic.AddCounter(cj, scanAdfDuplexCounter);
        }

        #endregion
    }
}
