/*
 * Describes a Brother scanner model through fixed capability flags and values read over SNMP from
 * the device given to the constructor. The firmware text is built from two SNMP answers. Three
 * counters come from sibling entries of one SNMP table, and each is passed to Statistic.AddCounter
 * with the device.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.BrotherModels;

public class ADS2800W : BrotherStatistics
{
    public ADS2800W(PrinterDevice printerDevice)
    {
        cj = printerDevice;
    }

    public override void GetIsCopier()
    {
        cj.IsCopier = false;
    }

    public override void GetIsFax()
    {
        cj.IsFax = false;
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
        var firmwareMain = SnmpHelper.GetResponse(".1.3.6.1.4.1.2435.2.4.3.99.3.1.6.1.2.8", cj).ToString();
        // Keeps the text between the first "=" and the first ":", so an answer like "x = 1.2:y"
        // gives "= 1.2" and then " 1.2". An answer with no "=", or with a ":" before it, makes
        // Substring throw.
        firmwareMain = firmwareMain.Substring(firmwareMain.IndexOf("="), firmwareMain.IndexOf(":") - firmwareMain.IndexOf("=")).Replace("=", "");

        var firmwareSub = SnmpHelper.GetResponse(".1.3.6.1.4.1.2435.2.4.3.99.3.1.6.1.2.10", cj).ToString();
        // Keeps everything from the first "=" to the end of the answer, with the "=" then removed.
        firmwareSub = firmwareSub.Substring(firmwareSub.IndexOf("="), firmwareSub.Length - firmwareSub.IndexOf("=")).Replace("=", "");

        // The trimmed parts are joined with "¬", giving for example "Main:1.2¬Sub:3.4".
        return "Main:" + firmwareMain.Trim() + "¬Sub:" + firmwareSub.Trim();
    }

    public override void LoadCountersList()
    {
        // Table entries .3, .1 and .2 feed the general, ADF simplex and ADF duplex counters in
        // that order.
        var generalCounter = new Counter(CounterType.General);
        generalCounter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.54.2.2.1.3.3", cj);
        Statistic.AddCounter(cj, generalCounter);

        var adfSimplexCounter = new Counter(CounterType.ScanToADFSimplex);
        adfSimplexCounter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.54.2.2.1.3.1", cj);
        Statistic.AddCounter(cj, adfSimplexCounter);

        var adfDuplexCounter = new Counter(CounterType.ScanToADFDuplex);
        adfDuplexCounter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.54.2.2.1.3.2", cj);
        Statistic.AddCounter(cj, adfDuplexCounter);
    }
}
