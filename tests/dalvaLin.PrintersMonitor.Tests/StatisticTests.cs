/*
 * Runs Statistic.GetInstance against the simulated "lumen" printer and checks what the returned
 * reader writes into the PrinterDevice. It also tests the static helpers AddCounter, AddSupply,
 * LoadModelName and ClearSerialNumber on their own. The reader fills the device as a side effect.
 * The capability flags are checked only after the GetIs calls, and CountersList and SuppliesList
 * only after LoadCountersList and LoadSuppliesList. By the time they are checked, Manufacturer and
 * Model have also been filled in from the printer.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.Commons.Supplies;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.UnknownModels.Engines;
using Xunit;

namespace dalvaLin.PrintersMonitor.Tests
{
    /// <summary>
    /// Statistic's factory and standard-MIB reading, against "lumen", a printer of a maker with no
    /// reader of its own, and Statistic's static rules.
    /// </summary>
    public class StatisticTests
    {
        [Fact]
        public void Factory_reads_identity_and_capabilities_from_the_standard_MIBs()
        {
            PrinterDevice printer = SimulatedPrinters.Device("lumen");
            Statistic statistic = Statistic.GetInstance(printer);
            // The GetIs calls run for their effect on printer, whose flags are checked below, and
            // their return values are not used.
            statistic.GetIsColor();
            statistic.GetIsDuplex();
            statistic.GetIsScan();
            statistic.GetIsFax();
            statistic.GetIsCopier();

            // Lumen has no dedicated reader, so the factory returns UnknownDefaultModel.
            Assert.IsType<UnknownDefaultModel>(statistic);
            Assert.Equal(("Lumen", "LX-200 Color MFP"), (printer.Manufacturer, printer.Model));
            Assert.Equal("LMN0042731", statistic.GetSerialNumber());
            Assert.Equal("LX200 FW 2.4.1", statistic.GetFirmwareVersion());
            Assert.True(printer.IsColor && printer.IsDuplex && printer.IsScan && printer.IsFax && printer.IsCopier);
        }

        [Fact]
        public void Factory_reads_counters_and_supplies_from_the_standard_MIBs()
        {
            PrinterDevice printer = SimulatedPrinters.Device("lumen");
            Statistic statistic = Statistic.GetInstance(printer);
            statistic.LoadCountersList();
            statistic.LoadSuppliesList();

            // Only a general counter is found, and it holds the 48213 that SnmpHelperTests also
            // reads.
            Counter general = Assert.Single(printer.CountersList);
            Assert.Equal((CounterType.General, 48213), (general.Type, general.Total));
            Assert.Equal(6, printer.SuppliesList.Count);
            // Supplies keep the printer's row order. Index 2 is the third row, whose OID ends in
            // .3 and becomes its ClientControlID.
            Supply magenta = printer.SuppliesList[2];
            Assert.Equal(("Magenta Toner Cartridge LX-M200", SupplyType.Toner, "magenta", 8), (magenta.Description, magenta.Type, magenta.ColorantValue, magenta.StatusRemain));
            Assert.Equal(".1.3.6.1.2.1.43.11.1.1.6.1.3", magenta.ClientControlID);
            Supply drum = printer.SuppliesList[4];
            // The drum has no colour, so ColorantValue is the text NoApply, and Unit keeps the
            // number 7.
            Assert.Equal((SupplyType.OPC, "NoApply", 7, 75), (drum.Type, drum.ColorantValue, drum.Unit, drum.StatusRemain));
            // The -3 level is kept in StatusRemain as read.
            Assert.Equal((SupplyType.WasteToner, -3), (printer.SuppliesList[5].Type, printer.SuppliesList[5].StatusRemain));
        }

        [Fact]
        public void AddCounter_creates_the_list_and_sums_a_type_already_there_while_AddSupply_appends()
        {
            var printer = new PrinterDevice();

            // On a device with no list yet, the first AddCounter creates it.
            Statistic.AddCounter(printer, new Counter(CounterType.A4) { Total = 10, Mono = 6, Color = 4 });
            Statistic.AddCounter(printer, new Counter(CounterType.A3) { Total = 3 });
            // A second A4 counter is added field by field into the first: Total 10+5=15, Mono
            // 6+5=11, Color 4+0=4. It stays in its place ahead of A3.
            Statistic.AddCounter(printer, new Counter(CounterType.A4) { Total = 5, Mono = 5 });
            // AddSupply neither merges nor sorts, so "second" stays ahead of "first".
            Statistic.AddSupply(printer, new Supply { Description = "second" });
            Statistic.AddSupply(printer, new Supply { Description = "first" });

            Assert.Equal(new[] { CounterType.A4, CounterType.A3 }, printer.CountersList.Select(c => c.Type));
            Assert.Equal((15, 11, 4), (printer.CountersList[0].Total, printer.CountersList[0].Mono, printer.CountersList[0].Color));
            Assert.Equal(new[] { "second", "first" }, printer.SuppliesList.Select(s => s.Description));
        }

        [Fact]
        public void Model_names_and_serial_numbers_are_cleaned()
        {
            PrinterDevice named = SimulatedPrinters.Device("lumen");
            named.Model = "X1";
            // A device that already has a Model keeps it.
            Statistic.LoadModelName(ref named);
            Assert.Equal("X1", named.Model);

            PrinterDevice unnamed = SimulatedPrinters.Device("lumen");
            // With no Model set, LoadModelName reads the model from the printer, here "LX-200
            // Color MFP".
            unnamed.Manufacturer = "LUMEN";
            Statistic.LoadModelName(ref unnamed);
            Assert.Equal("LX-200 Color MFP", unnamed.Model);

            // ClearSerialNumber removes the outer space, the NUL and the trailing line break but
            // keeps the inner space: " AB12\0 34\r\n" becomes "AB12 34".
            Assert.Equal("AB12 34", Statistic.ClearSerialNumber(" AB12\0 34\r\n"));
            // Null gives an empty string, not an exception.
            Assert.Equal(string.Empty, Statistic.ClearSerialNumber(null));
        }
    }
}
