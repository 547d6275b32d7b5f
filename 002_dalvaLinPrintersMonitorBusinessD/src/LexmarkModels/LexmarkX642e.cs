/*
 * Provides counters and supplies for this Lexmark model. Counter loading is handed to a
 * LexmarkX644e built on the same device. Supplies are loaded by the base class and then given
 * status values from an NPAP query to the device's resolved address. Through IModelWebProvider it
 * also exposes a device-statistics page link and a list of page labels mapped to counter types.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.Events.HtmlHelpers;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.LexmarkModels;

public class LexmarkX642e : LexmarkStatistics, IModelWebProvider
{
    /// <summary>
    ///     Lexmark X642e Constructor
    /// </summary>
    // ReSharper disable once UnusedMember.Global
    public LexmarkX642e(PrinterDevice printerDevice)
    {
        PrinterDeviceObject = printerDevice;
    }

    public override void LoadCountersList()
    {
        // A separate LexmarkX644e instance does the counter reading, so what gets recorded comes
        // from that class's code, not from overrides here.
        new LexmarkX644e(PrinterDeviceObject).LoadCountersList();
    }

    public override void LoadSuppliesList()
    {
        base.LoadSuppliesList();

        var npap = new NpapHelper(PrinterDeviceObject.IpAddressResolved);

        var suppliesStatus = npap.GetAllSuppliesStatus();

        // Status is matched to supplies by index, so this depends on the NPAP list being in the
        // same order as SuppliesList; supplies beyond its length keep their current status.
        for (var i = 0; i < PrinterDeviceObject.SuppliesList.Count && i < suppliesStatus.Count; i++) PrinterDeviceObject.SuppliesList[i].StatusRemain = suppliesStatus[i];
    }

    public string Link => @"http://" + PrinterDeviceObject.IpAddressResolved +
                          "/cgi-bin/dynamic/config/reports/devicestatistics.html";

    /// <summary>
    /// A new array is built on each access. The Network and USB Direct scan labels both map to
    /// ScanToStorage.
    /// </summary>
    public ModelWebCounter[] ModelWebCounters => new[]
    {
        new ModelWebCounter("Print; Printed Sheets", CounterType.Print, true, false),
        new ModelWebCounter("Copy; Printed Sheets", CounterType.Copy, true, false),
        new ModelWebCounter("Copy; Scan Usage", CounterType.ScanToCopy, true, false),
        new ModelWebCounter("Network; Scan Usage", CounterType.ScanToStorage, true, false),
        new ModelWebCounter("USB Direct; Scan Usage", CounterType.ScanToStorage, true, false),
        new ModelWebCounter("Fax; Scan Usage", CounterType.ScanToFax, true, false),
        new ModelWebCounter("A4-Plain Paper; Media Sheets Printed", CounterType.A4, true, false)
    };

    /// <summary>
    /// Drops the first character, so "#12" becomes "12". A one-character or empty string comes back
    /// unchanged.
    /// </summary>
    private string IgnoreType(string message)
    {
        if (message.Length > 1) message = message.Remove(0, 1);

        return message;
    }
}
