/*
 * Runs the Toshiba readers chosen by Statistic.GetInstance against three simulated e-STUDIO
 * printers. It checks the serial number, firmware, capability flags, counters and supplies that
 * each reader writes into its PrinterDevice. The last test uses devices that have only
 * Manufacturer and Model set, to show which reader class the factory picks for a model string,
 * including the reader used when no model matches. Find and Tuple come from KyoceraTests through
 * the using static directive.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.Commons.Supplies;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics;
using Xunit;
using static dalvaLin.PrintersMonitor.Tests.KyoceraTests;

namespace dalvaLin.PrintersMonitor.Tests
{
    /// <summary>
    /// Toshiba readers against stubs/printers/toshiba-estudio5005ac (an unlisted model, read by
    /// ToshibaDefaultEngine2), toshiba-estudio2555c and toshiba-estudio262cp.
    /// </summary>
    public class ToshibaTests
    {
        [Fact]
        public void Unlisted_model_gets_the_engine_and_the_private_serial_when_the_standard_one_is_empty()
        {
            PrinterDevice device = SimulatedPrinters.Device("toshiba-estudio5005ac");
            Statistic statistic = Statistic.GetInstance(device);
            // These calls only set the flags checked below. GetIsFax and GetIsCopier are not
            // called, so those flags are left unchecked here.
            statistic.GetIsColor(); statistic.GetIsScan(); statistic.GetIsDuplex();

            Assert.Equal("ToshibaDefaultEngine2", statistic.GetType().Name);
            // The standard serial is empty on this printer, so the reader falls back to its
            // private one.
            Assert.Equal("CMC712345", statistic.GetSerialNumber());
            Assert.Equal("TC01SY0.300.00", statistic.GetFirmwareVersion());
            Assert.True(device.IsColor && device.IsDuplex);
            Assert.False(device.IsScan);
        }

        [Fact]
        public void Engine_counters_sum_print_and_copy_as_colour_and_mono_per_size()
        {
            PrinterDevice device = SimulatedPrinters.Device("toshiba-estudio5005ac");
            Statistic.GetInstance(device).LoadCountersList();

            Assert.Equal(5000, Find(device, CounterType.General).Total);
            // In each tuple, the first number is the sum of the other two: 115 = 100 + 15 for A3
            // and larger, and 3220 = 3000 + 220 for A4.
            Assert.Equal((115, 100, 15), Tuple(Find(device, CounterType.A3AndBiggerSizes)));
            Assert.Equal((3220, 3000, 220), Tuple(Find(device, CounterType.A4)));
            // Print and Copy add the mono and colour pages of both sizes.
            Assert.Equal((1558, 1550, 8), Tuple(Find(device, CounterType.Print)));
            Assert.Equal((942, 940, 2), Tuple(Find(device, CounterType.Copy)));
            // Fax received is counted separately for A3 and A4, while scan and fax sent are single
            // totals.
            Assert.Equal(12, Find(device, CounterType.A3FaxReceived).Total);
            Assert.Equal(34, Find(device, CounterType.A4FaxReceived).Total);
            Assert.Equal(525, Find(device, CounterType.Scan).Total);
            Assert.Equal(10, Find(device, CounterType.FaxSent).Total);
        }

        [Fact]
        public void Engine_supplies_map_colorants_and_keep_percent_levels()
        {
            PrinterDevice device = SimulatedPrinters.Device("toshiba-estudio5005ac");
            Statistic.GetInstance(device).LoadSuppliesList();

            Supply toner = device.SuppliesList[0], fuser = device.SuppliesList[1];
            Assert.Equal(2, device.SuppliesList.Count);
            // The black toner keeps its level of 70 as a percentage and its MaxCapacity of -2 as
            // read, and ClientControlID is the row index "1" as text.
            Assert.Equal(("Black", SupplyType.Toner, 70, -2, "1"), (toner.ColorantValue, toner.Type, toner.StatusRemain, toner.MaxCapacity, toner.ClientControlID));
            // The fuser has no colour, so ColorantValue is NoApply.
            Assert.Equal(("NoApply", SupplyType.Fuser, 25, 200), (fuser.ColorantValue, fuser.Type, fuser.StatusRemain, fuser.MaxCapacity));
        }

        [Fact]
        public void EStudio2555c_has_its_own_firmware_and_fixed_capabilities()
        {
            PrinterDevice device = SimulatedPrinters.Device("toshiba-estudio2555c");
            Statistic statistic = Statistic.GetInstance(device);
            // This reader gives fixed capability flags: every flag except duplex comes out true.
            statistic.GetIsColor(); statistic.GetIsScan(); statistic.GetIsFax(); statistic.GetIsCopier(); statistic.GetIsDuplex();
            statistic.LoadCountersList();
            statistic.LoadSuppliesList();

            Assert.Equal("ToshibaeStudio2555c", statistic.GetType().Name);
            Assert.Equal("CNGJ55501", statistic.GetSerialNumber());
            Assert.Equal("T510SY0W1300", statistic.GetFirmwareVersion());
            Assert.True(device.IsColor && device.IsScan && device.IsFax && device.IsCopier);
            Assert.False(device.IsDuplex);
            Assert.Equal(7000, Find(device, CounterType.General).Total);
            // Print matches the engine reader's (1558, 1550, 8), while General here is 7000 rather
            // than 5000.
            Assert.Equal((1558, 1550, 8), Tuple(Find(device, CounterType.Print)));
            Assert.Equal(2, device.SuppliesList.Count);
        }

        [Fact]
        public void EStudio262CP_reads_its_own_counters()
        {
            PrinterDevice device = SimulatedPrinters.Device("toshiba-estudio262cp");
            Statistic statistic = Statistic.GetInstance(device);
            statistic.LoadCountersList();

            Assert.Equal("ToshibaeStudio262CP", statistic.GetType().Name);
            Assert.Equal("TSB262CP9", statistic.GetSerialNumber());
            Assert.Equal("V1.20", statistic.GetFirmwareVersion());
            Assert.Equal(8800, Find(device, CounterType.General).Total);
            // This model reports Total_A4_Units and Total, and the first number is again the sum
            // of the other two: 8300 = 8000 + 300 and 8410 = 8100 + 310.
            Assert.Equal((8300, 8000, 300), Tuple(Find(device, CounterType.Total_A4_Units)));
            Assert.Equal((8410, 8100, 310), Tuple(Find(device, CounterType.Total)));
        }

        [Fact]
        public void EStudio262CP_supplies_prefer_the_vendor_level_and_turn_fuser_use_into_remaining()
        {
            PrinterDevice device = SimulatedPrinters.Device("toshiba-estudio262cp");
            Statistic.GetInstance(device).LoadSuppliesList();

            Supply toner = device.SuppliesList[0], kit = device.SuppliesList[1];
            Assert.Equal(2, device.SuppliesList.Count);
            // StatusRemain takes the vendor level 250 as is, not 250 out of 1000 turned into the
            // percentage 25.
            Assert.Equal(("black", 1000, 250, 250, 19), (toner.ColorantValue, toner.MaxCapacity, toner.Level, toner.StatusRemain, toner.Unit));
            // The kit has used 30 of 100, so the remaining amount is 100 - 30 = 70.
            Assert.Equal(("Kit de Serviço", "NoApply", 100, 30, 70, 7), (kit.Description, kit.ColorantValue, kit.MaxCapacity, kit.Level, kit.StatusRemain, kit.Unit));
        }

        /// <summary>
        /// Some models map to a reader named for a different model: e-STUDIO383P goes to
        /// Toshiba382p and e-STUDIO305CP to ToshibaeStudio385s. An unmatched model, or the engine's
        /// own name, gets ToshibaDefaultEngine2.
        /// </summary>
        [Theory]
        [InlineData("e-STUDIO3520C", "ToshibaStudio3520c")]
        [InlineData("e-STUDIO383P", "Toshiba382p")]
        [InlineData("e-STUDIO305CP", "ToshibaeStudio385s")]
        [InlineData("e-STUDIO6525AC", "ToshibaeSTUDIO6525AC")]
        [InlineData("ToshibaDefaultEngine", "ToshibaDefaultEngine2")]
        [InlineData("e-STUDIO9999", "ToshibaDefaultEngine2")]
        public void Factory_picks_the_reader_from_the_model(string model, string reader)
        {
            // Only Manufacturer and Model are set, and the test looks only at the type that
            // GetInstance returns.
            PrinterDevice device = new PrinterDevice { Manufacturer = "TOSHIBA", Model = model };

            Assert.Equal(reader, Statistic.GetInstance(device).GetType().Name);
        }
    }
}
