/*
 * Reads this model's page counters with SNMP queries and records them as general, print,
 * received-fax, copy and scan counters. Each one is passed to Statistic.AddCounter for the device
 * set in the constructor. Some values come straight from the device, and the rest are sums or
 * differences of those reads. Supplies loading is left to the base class.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.LexmarkModels;

public class LexmarkX560n : LexmarkStatistics
{
    /// <summary>
    /// The device stored here is the target of every SNMP query and the key given to
    /// Statistic.AddCounter.
    /// </summary>
    public LexmarkX560n(PrinterDevice printerDevice)
    {
        PrinterDeviceObject = printerDevice;
    }

    public override void LoadCountersList()
    {
        var counter = new Counter(CounterType.General)
        {
            Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.253.8.53.13.2.1.6.1.20.1",
                PrinterDeviceObject)
        };
        counter.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.253.8.53.13.2.1.6.1.20.34", PrinterDeviceObject);
        // Colour is derived, not read. With a Total of 1200 and a Mono of 900, Color is 300.
        // Nothing clamps the result, so a mono count above the total gives a negative value.
        counter.Color = counter.Total - counter.Mono;
        Statistic.AddCounter(PrinterDeviceObject, counter);

        counter = new Counter(CounterType.Print)
        {
            Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.253.8.53.13.2.1.6.1.20.7", PrinterDeviceObject),
            Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.253.8.53.13.2.1.6.1.20.29", PrinterDeviceObject)
        };
        // This is the reverse of the general counter: both parts are read and then summed. For
        // example, 400 colour plus 600 mono gives a Total of 1000.
        counter.Total = counter.Color + counter.Mono;

        Statistic.AddCounter(PrinterDeviceObject, counter);

        // Only Total is set for received faxes, so Mono and Color keep whatever the Counter
        // constructor leaves.
        counter = new Counter(CounterType.FaxReceived);
        counter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.253.8.53.13.2.1.6.1.20.71", PrinterDeviceObject);
        Statistic.AddCounter(PrinterDeviceObject, counter);

        counter = new Counter(CounterType.Copy)
        {
            Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.253.8.53.13.2.1.6.103.20.25", PrinterDeviceObject),
            Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.253.8.53.13.2.1.6.103.20.3", PrinterDeviceObject)
        };
        counter.Total = counter.Color + counter.Mono;
        Statistic.AddCounter(PrinterDeviceObject, counter);

        counter = new Counter(CounterType.Scan);
        var network = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.253.8.53.13.2.1.6.102.20.11", PrinterDeviceObject);
        var usb = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.253.8.53.13.2.1.6.102.20.12", PrinterDeviceObject);
        // The scan total is the network count plus the USB count. Neither part is stored on the
        // counter.
        counter.Total = network + usb;
        Statistic.AddCounter(PrinterDeviceObject, counter);
    }

    public override void LoadSuppliesList()
    {
        base.LoadSuppliesList();
    }
}
