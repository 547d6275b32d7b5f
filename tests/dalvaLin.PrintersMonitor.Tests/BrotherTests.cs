/*
 * Checks the Brother readers end to end. Each test loads a simulated printer by community name,
 * lets Statistic.GetInstance choose the model class from the device's maker and model, and asserts
 * what the reader writes back onto the PrinterDevice. Capability getters such as GetIsColor are
 * called for their side effect of setting the device's Is* flags, which the assertions then read.
 * Counter and supply loads fill device.CountersList and device.SuppliesList, which the Count
 * helper and the Select projections inspect. The last two tests drive the maintenance parser and
 * the counter-block splitter directly on hand-built bytes and hex text.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.Commons.Supplies;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.BrotherModels;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.BrotherModels.Engines;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.BrotherModels.Parsers;
using Xunit;

namespace dalvaLin.PrintersMonitor.Tests
{
    /// <summary>
    /// Brother readers against the simulated laser brother-dcp9270cdn (maintenance block as raw
    /// bytes) and inkjet brother-dcpj140w (maintenance block as hex text).
    /// </summary>
    public class BrotherTests
    {
        /// <summary>
        /// Projects the one counter of the given type to a (Total, Mono, Color) tuple so a whole
        /// counter compares in one Assert.Equal; Single throws, failing the test, if the type is
        /// missing or booked twice.
        /// </summary>
        private static (int Total, int Mono, int Color) Count(PrinterDevice device, CounterType type)
        {
            Counter counter = device.CountersList.Single(c => c.Type == type);
            return (counter.Total, counter.Mono, counter.Color);
        }

        [Fact]
        public void Laser_identity_and_capabilities()
        {
            PrinterDevice device = SimulatedPrinters.Device("brother-dcp9270cdn");
            Statistic statistic = Statistic.GetInstance(device);
            // The getters' return values are discarded; the calls are made so each one stores its
            // result in the matching Is* flag of the device checked below.
            statistic.GetIsColor(); statistic.GetIsScan(); statistic.GetIsFax(); statistic.GetIsCopier(); statistic.GetIsDuplex();

            Assert.IsType<DCP9270CDN>(statistic);
            Assert.Equal("E71234A1B234567", statistic.GetSerialNumber());
            Assert.Equal("Firmware Ver.1.05", statistic.GetFirmwareVersion());
            Assert.True(device.IsColor && device.IsScan && device.IsFax && device.IsCopier && device.IsDuplex);
        }

        [Fact]
        public void Laser_counters_come_from_the_base_page_table_with_General_unsplit()
        {
            PrinterDevice device = SimulatedPrinters.Device("brother-dcp9270cdn");
            Statistic.GetInstance(device).LoadCountersList();

            // General is expected with Mono and Color at zero, so only its total is booked, unlike
            // Print and Copy, whose totals are the sum of their parts (6000 + 3000 = 9000, 2000 +
            // 1000 = 3000).
            Assert.Equal((12500, 0, 0), Count(device, CounterType.General));
            Assert.Equal((9000, 6000, 3000), Count(device, CounterType.Print));
            Assert.Equal((3000, 2000, 1000), Count(device, CounterType.Copy));
            Assert.Equal((500, 500, 0), Count(device, CounterType.FaxReceived));
            Assert.Equal(330, Count(device, CounterType.Scan).Total);
        }

        [Fact]
        public void Laser_supplies_are_the_maintenance_parts_less_the_units()
        {
            PrinterDevice device = SimulatedPrinters.Device("brother-dcp9270cdn");
            Statistic.GetInstance(device).LoadSuppliesList();

            // Supplies are compared in list order as "Description StatusRemain", so the test also
            // fixes the order: the four toners first, then the PF kit.
            Assert.Equal(
                new[] { "Toner Black 80", "Toner Cyan 60", "Toner Magenta 40", "Toner Yellow 20", "PF Kit 1 95" },
                device.SuppliesList.Select(s => s.Description + " " + s.StatusRemain));
        }

        [Fact]
        public void Inkjet_reads_its_counters_and_the_HL5340D_supplies()
        {
            PrinterDevice device = SimulatedPrinters.Device("brother-dcpj140w");
            Statistic statistic = Statistic.GetInstance(device);
            // GetIsColor is called before the loads so that device.IsColor, asserted below, is
            // set.
            statistic.GetIsColor();
            statistic.LoadCountersList();
            statistic.LoadSuppliesList();

            Assert.IsType<DCPJ140W>(statistic);
            Assert.Equal("BROJ140W0001", statistic.GetSerialNumber());
            Assert.Equal("Ver.K", statistic.GetFirmwareVersion());
            Assert.True(device.IsColor);
            // General is compared by total only, while Print and Copy again hold mono plus colour:
            // 1800 + 1200 = 3000 and 900 + 150 = 1050.
            Assert.Equal(4321, Count(device, CounterType.General).Total);
            Assert.Equal((3000, 1800, 1200), Count(device, CounterType.Print));
            Assert.Equal((1050, 900, 150), Count(device, CounterType.Copy));
            Assert.Equal(60, Count(device, CounterType.FaxReceived).Total);
            Assert.Equal(77, Count(device, CounterType.Scan).Total);
            // Each supply is projected as Description, Type and StatusRemain, so the expected
            // strings fix both the values and the order of the four ink supplies.
            Assert.Equal(
                new[] { "Toner/Ink Black Ink 50", "Toner/Ink Cyan Ink 25", "Toner/Ink Magenta Ink 75", "Toner/Ink Yellow Ink 10" },
                device.SuppliesList.Select(s => s.Description + " " + s.Type + " " + s.StatusRemain));
        }

        [Fact]
        public void HL3040CN_splits_the_fallback_total_when_the_general_counter_reads_zero()
        {
            PrinterDevice device = SimulatedPrinters.Device("brother-hl3040cn");
            // IsColor is set by hand instead of through GetIsColor, and the HL3040CN reader is
            // built directly, bypassing the factory.
            device.IsColor = true;
            new HL3040CN(device).LoadCountersList();

            // With the general counter reading zero, Print takes its total from the fallback and
            // is split into 700 mono and 200 colour, which add up to 900.
            Assert.Equal((900, 700, 200), Count(device, CounterType.Print));
        }

        [Fact]
        public void MFCJ4310DW_books_a_coded_paper_table_by_its_codes_and_not_as_A3()
        {
            PrinterDevice device = SimulatedPrinters.Device("brother-mfcj4310dw");
            new MFCJ4310DW(device).LoadCountersList();

            // Neither A3 nor Other_Paper may appear, because the coded table must be booked by its
            // codes, here giving A4 a total of 500 and Letter 40.
            Assert.DoesNotContain(device.CountersList, c => c.Type == CounterType.A3 || c.Type == CounterType.Other_Paper);
            Assert.Equal(500, Count(device, CounterType.A4).Total);
            Assert.Equal(40, Count(device, CounterType.Letter).Total);
        }

        [Theory]
        [InlineData("MFC-L8850CDW", typeof(MFCL8850CDW))]
        [InlineData("MFC-9460CDN", typeof(MFC_9460cdn))]
        [InlineData("HL-9999X", typeof(BrotherDefaultModel))]
        public void Factory_picks_the_class_of_the_reported_model(string model, Type expected)
        {
            // Only Manufacturer and Model are set, so the factory chooses the class from those two
            // fields alone, and an unknown model falls back to BrotherDefaultModel.
            PrinterDevice device = new PrinterDevice { Manufacturer = "Brother", Model = model };

            Assert.IsType(expected, Statistic.GetInstance(device));
        }

        [Fact]
        public void Maintenance_parser_reads_known_records_up_to_FF()
        {
            // Drum unit at 75.00%, an unknown id, the black toner at 12.34%, then the end mark and
            // a record past it.
            var parser = new PrivateMibInfoMaintenance(Convert.FromHexString(
                "41010400001D4C" + "630102" + "0001" + "6F0104000004D2" + "FF" + "6F010400000001").ToList());
            // DoParser fills SuppliesList from the byte list given to the constructor; the unknown
            // record yields no supply and nothing past the end mark is read, leaving two supplies.
            parser.DoParser();

            Supply drum = parser.SuppliesList[0], toner = parser.SuppliesList[1];
            Assert.Equal(2, parser.SuppliesList.Count);
            // The drum is compared by its StatusRemain of 75, while the toner is compared by Level
            // 12 against MaxCapacity 100, so the 12.34% reading is kept as a whole-number level.
            Assert.Equal(("Drum Unit", SupplyType.PhotoConductor, "Black", 75), (drum.Description, drum.Type, drum.ColorantValue, drum.StatusRemain));
            Assert.Equal(("Toner Black", SupplyType.Toner, 12, 100), (toner.Description, toner.Type, toner.Level, toner.MaxCapacity));
        }

        [Fact]
        public void Counter_block_parser_reads_every_whole_record_and_drops_the_tail()
        {
            // Mono 500 and colour 200, then a tail shorter than one record.
            const string block = "01-01-04-00-00-01-F4-02-01-04-00-00-00-C8";

            // Split cuts the hex text at '-' into records of seven fields each; the fourteen
            // fields give two records.
            Assert.Equal(new[] { 500, 200 }, BrotherHexInfo.Split(block, '-', 7).Select(r => r.Value));
            // Appending two more fields leaves a tail shorter than seven, which Split drops, so
            // the values stay the same.
            Assert.Equal(new[] { 500, 200 }, BrotherHexInfo.Split(block + "-FF-00", '-', 7).Select(r => r.Value));
        }
    }
}
