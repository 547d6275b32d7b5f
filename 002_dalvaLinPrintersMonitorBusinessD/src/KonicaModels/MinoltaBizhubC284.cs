/*
 * Gathers statistics for one printer over SNMP and writes them onto the PrinterDevice given to the
 * constructor, which every method reaches through the inherited currentPrinter field. The
 * capability flags are fixed values and are not queried from the device. Supplies and counters
 * first run shared loading code, the base class and a KonicaColor engine respectively, and then
 * adjust or add entries. The base supply loading must therefore run before the reclassification
 * done here.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.Commons.Supplies;
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.KonicaModels.Engines;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.KonicaModels;

public class MinoltaBizhubC284 : KonicaStatistics
{
    /// <summary>
    /// Stores the device as currentPrinter. No other method takes the device as a parameter, so
    /// each one depends on this assignment.
    /// </summary>
    public MinoltaBizhubC284(PrinterDevice printerDevice)
    {
        currentPrinter = printerDevice;
    }

    /// <summary>
    /// Each capability getter below assigns true without any SNMP read, so the flags stay fixed for
    /// this model whatever the device reports.
    /// </summary>
    public override void GetIsCopier()
        => currentPrinter.IsCopier = true;

    public override void GetIsDuplex()
        => currentPrinter.IsDuplex = true;

    public override void GetIsColor()
        => currentPrinter.IsColor = true;

    public override void GetIsFax()
        => currentPrinter.IsFax = true;

    public override void GetIsScan()
        => currentPrinter.IsScan = true;

    /// <summary>
    /// Reads twelve pairs of values and joins each pair with a space, separating pairs with '¬',
    /// for example "A B¬C D¬…" with eleven separators. Only the tenth pair's second value has its
    /// spaces stripped. Any exception from any read returns an empty string, so one failed read
    /// discards all twelve entries.
    /// </summary>
    public override string GetFirmwareVersion()
    {
        try
        {
            return SnmpHelper.GetResponse(@".1.3.6.1.4.1.18334.1.1.1.5.5.1.1.2.1", currentPrinter).ToString() + " " + SnmpHelper.GetResponse(@".1.3.6.1.4.1.18334.1.1.1.5.5.1.1.3.1", currentPrinter).ToString() + "¬" +
                    SnmpHelper.GetResponse(@".1.3.6.1.4.1.18334.1.1.1.5.5.1.1.2.2", currentPrinter).ToString() + " " + SnmpHelper.GetResponse(@".1.3.6.1.4.1.18334.1.1.1.5.5.1.1.3.2", currentPrinter).ToString() + "¬" +
                    SnmpHelper.GetResponse(@".1.3.6.1.4.1.18334.1.1.1.5.5.1.1.2.3", currentPrinter).ToString() + " " + SnmpHelper.GetResponse(@".1.3.6.1.4.1.18334.1.1.1.5.5.1.1.3.3", currentPrinter).ToString() + "¬" +
                    SnmpHelper.GetResponse(@".1.3.6.1.4.1.18334.1.1.1.5.5.1.1.2.4", currentPrinter).ToString() + " " + SnmpHelper.GetResponse(@".1.3.6.1.4.1.18334.1.1.1.5.5.1.1.3.4", currentPrinter).ToString() + "¬" +
                    SnmpHelper.GetResponse(@".1.3.6.1.4.1.18334.1.1.1.5.5.1.1.2.5", currentPrinter).ToString() + " " + SnmpHelper.GetResponse(@".1.3.6.1.4.1.18334.1.1.1.5.5.1.1.3.5", currentPrinter).ToString() + "¬" +
                    SnmpHelper.GetResponse(@".1.3.6.1.4.1.18334.1.1.1.5.5.1.1.2.6", currentPrinter).ToString() + " " + SnmpHelper.GetResponse(@".1.3.6.1.4.1.18334.1.1.1.5.5.1.1.3.6", currentPrinter).ToString() + "¬" +
                    SnmpHelper.GetResponse(@".1.3.6.1.4.1.18334.1.1.1.5.5.1.1.2.7", currentPrinter).ToString() + " " + SnmpHelper.GetResponse(@".1.3.6.1.4.1.18334.1.1.1.5.5.1.1.3.7", currentPrinter).ToString() + "¬" +
                    SnmpHelper.GetResponse(@".1.3.6.1.4.1.18334.1.1.1.5.5.1.1.2.8", currentPrinter).ToString() + " " + SnmpHelper.GetResponse(@".1.3.6.1.4.1.18334.1.1.1.5.5.1.1.3.8", currentPrinter).ToString() + "¬" +
                    SnmpHelper.GetResponse(@".1.3.6.1.4.1.18334.1.1.1.5.5.1.1.2.9", currentPrinter).ToString() + " " + SnmpHelper.GetResponse(@".1.3.6.1.4.1.18334.1.1.1.5.5.1.1.3.9", currentPrinter).ToString() + "¬" +
                    SnmpHelper.GetResponse(@".1.3.6.1.4.1.18334.1.1.1.5.5.1.1.2.10", currentPrinter).ToString() + " " + SnmpHelper.GetResponse(@".1.3.6.1.4.1.18334.1.1.1.5.5.1.1.3.10", currentPrinter).ToString().Replace(" ", "") + "¬" +
                    SnmpHelper.GetResponse(@".1.3.6.1.4.1.18334.1.1.1.5.5.1.1.2.11", currentPrinter).ToString() + " " + SnmpHelper.GetResponse(@".1.3.6.1.4.1.18334.1.1.1.5.5.1.1.3.11", currentPrinter).ToString() + "¬" +
                    SnmpHelper.GetResponse(@".1.3.6.1.4.1.18334.1.1.1.5.5.1.1.2.12", currentPrinter).ToString() + " " + SnmpHelper.GetResponse(@".1.3.6.1.4.1.18334.1.1.1.5.5.1.1.3.12", currentPrinter).ToString();
        }
        catch
        {
            return string.Empty;
        }
    }

    public override void LoadSuppliesList()
    {
        // Runs the shared loading before the loop, which then reclassifies whatever SuppliesList
        // holds at that point.
        base.LoadSuppliesList();

        foreach (Supply supply in currentPrinter.SuppliesList)
        {
            var lclTxt = supply.Description.ToLower();
            // Matching is case-insensitive through ToLower, and the checks run in order. A
            // description containing both "image" and "roller" therefore becomes Belt, and a
            // description matching none of them keeps its existing type.
            if (lclTxt.Contains("image")) { supply.Type = SupplyType.Belt; }
            else if (lclTxt.Contains("roller")) { supply.Type = SupplyType.TransferRoller; }
            else if (lclTxt.Contains("ozone")) { supply.Type = SupplyType.Filter; }
        }

        // The staples entry is built after the loop, so the description rules above never
        // reclassify it.
        var staples = new Supply(SupplyType.Staples);
        staples.Description = SnmpHelper.GetResponse(@".1.3.6.1.2.1.43.11.1.1.6.1.19", currentPrinter).ToString();
        // The chained assignment gives Level and StatusRemain the same integer read.
        staples.StatusRemain = staples.Level = SnmpHelper.GetResponseInt32(@".1.3.6.1.2.1.43.11.1.1.9.1.19", currentPrinter);
        staples.MaxCapacity = -2;
        staples.ColorantValue = "NoApply";
        Statistic.AddSupply(currentPrinter, staples);
    }

    /// <summary>
    /// KonicaColor's counter loading runs on the same printer first, and only then is the
    /// total-page counter added through Statistic.AddCounter.
    /// </summary>
    public override void LoadCountersList()
    {
        //Load general counters
        new KonicaColor(currentPrinter).LoadCountersList();

        //Total pages
        var totalPageCounter = new Counter(CounterType.Total_Page);
        totalPageCounter.Total = SnmpHelper.GetResponseInt32(@".1.3.6.1.4.1.18334.1.1.1.5.7.2.1.1.0", currentPrinter);
        // Color is the sum of five separate reads and Mono is what remains of Total. For example,
        // a Total of 5000 with color reads of 400, 300, 200, 200 and 100 gives Color 1200 and Mono
        // 3800.
        totalPageCounter.Color = SnmpHelper.GetResponseInt32(@".1.3.6.1.4.1.18334.1.1.1.5.7.2.2.1.5.2.1", currentPrinter);
        totalPageCounter.Color += SnmpHelper.GetResponseInt32(@".1.3.6.1.4.1.18334.1.1.1.5.7.2.2.1.5.2.2", currentPrinter);
        totalPageCounter.Color += SnmpHelper.GetResponseInt32(@".1.3.6.1.4.1.18334.1.1.1.5.7.2.2.1.5.3.1", currentPrinter);
        totalPageCounter.Color += SnmpHelper.GetResponseInt32(@".1.3.6.1.4.1.18334.1.1.1.5.7.2.2.1.5.4.1", currentPrinter);
        totalPageCounter.Color += SnmpHelper.GetResponseInt32(@".1.3.6.1.4.1.18334.1.1.1.5.7.2.2.1.5.4.2", currentPrinter);
        totalPageCounter.Mono = totalPageCounter.Total - totalPageCounter.Color;
        Statistic.AddCounter(currentPrinter, totalPageCounter);
    }
}
