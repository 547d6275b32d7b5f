/*
 * Reads one printer named on the command line. It builds a PrinterDevice from the address and read
 * community, then asks Statistic.GetInstance for a reader of that device and prints the reader's
 * type name. Through that reader it reads the serial number, firmware, capability flags, counters
 * and supplies, and then prints the printer's properties and both lists.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Comunication;
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.Commons.Supplies;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics;

// Reads one printer through the business library: dotnet run -- ADDRESS COMMUNITY
if (args.Length < 2)
{
    // With fewer than two arguments the program prints usage and exits with 1; any arguments after
    // the first two are ignored.
    Console.WriteLine("Usage: ReadPrinter ADDRESS COMMUNITY");
    return 1;
}

var printer = new PrinterDevice
{
    IpAddressResolved = args[0],
    SnmpEntry = new SnmpEntry { CommunityRead = args[1] }
};

Statistic statistic = Statistic.GetInstance(printer);
printer.SerialNumber = statistic.GetSerialNumber();
printer.FirmwareVersion = statistic.GetFirmwareVersion();
statistic.GetIsColor();
statistic.GetIsDuplex();
statistic.GetIsScan();
statistic.GetIsFax();
statistic.GetIsCopier();
statistic.LoadCountersList();
statistic.LoadSuppliesList();

Console.WriteLine($"Reader:   {statistic.GetType().Name}");
Console.WriteLine($"Maker:    {printer.Manufacturer}");
Console.WriteLine($"Model:    {printer.Model}");
Console.WriteLine($"Serial:   {printer.SerialNumber}");
Console.WriteLine($"Firmware: {printer.FirmwareVersion}");
Console.WriteLine($"Colour {printer.IsColor}, duplex {printer.IsDuplex}, scan {printer.IsScan}, fax {printer.IsFax}, copier {printer.IsCopier}");

// A list that is still null prints no lines, the same as an empty one.
foreach (Counter counter in printer.CountersList ?? new List<Counter>())
{
    Console.WriteLine($"Counter {counter.Type}: total {counter.Total}, mono {counter.Mono}, colour {counter.Color}");
}

foreach (Supply supply in printer.SuppliesList ?? new List<Supply>())
{
    Console.WriteLine($"Supply {supply.Description} ({supply.Type}, {supply.ColorantValue}): level {supply.Level} of {supply.MaxCapacity}, {supply.StatusRemain}% left");
}

return 0;
