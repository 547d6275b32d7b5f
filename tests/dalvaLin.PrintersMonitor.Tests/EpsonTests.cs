/*
 * Checks the Epson readers that Statistic.GetInstance picks for each recorded device. Tests
 * compare whole counter and supply lists, turned into tuples by Counters and Supplies, against
 * expected arrays. This makes the list order, the number of entries and every field part of each
 * assertion. Capabilities runs the five getters and then reads the flags they leave on the device.
 * The final theory checks the factory's model mapping on bare devices.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.Commons.Supplies;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.EpsonModels;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.EpsonModels.Engines;
using Xunit;

namespace dalvaLin.PrintersMonitor.Tests
{
    /// <summary>
    /// The Epson readers through Statistic's factory, against the simulated printers
    /// stubs/printers/epson-*.snmprec.
    /// </summary>
    public class EpsonTests
    {
        /// <summary>
        /// Builds the reader and its device; no getter or list load has run yet.
        /// </summary>
        private static (Statistic reader, PrinterDevice device) Read(string community)
        {
            PrinterDevice device = SimulatedPrinters.Device(community);
            return (Statistic.GetInstance(device), device);
        }

        /// <summary>
        /// The tuple order is colour, scan, fax, copier, duplex, which differs from the Canon
        /// tests' order.
        /// </summary>
        private static (bool, bool, bool, bool, bool) Capabilities(Statistic reader, PrinterDevice device)
        {
            reader.GetIsColor();
            reader.GetIsScan();
            reader.GetIsFax();
            reader.GetIsCopier();
            reader.GetIsDuplex();
            return (device.IsColor, device.IsScan, device.IsFax, device.IsCopier, device.IsDuplex);
        }

        /// <summary>
        /// Keeps list order, so a reordered or extra counter fails the comparison.
        /// </summary>
        private static (CounterType, int, int, int)[] Counters(PrinterDevice device)
        {
            return device.CountersList.Select(c => (c.Type, c.Total, c.Mono, c.Color)).ToArray();
        }

        /// <summary>
        /// Takes seven fields per supply, ending in PartNumber, which is "" when no part number is
        /// given.
        /// </summary>
        private static (string, SupplyType, string, int, int, int, string)[] Supplies(PrinterDevice device)
        {
            return device.SuppliesList.Select(s => (s.Description, s.Type, s.ColorantValue, s.MaxCapacity, s.Level, s.StatusRemain, s.PartNumber)).ToArray();
        }

        [Fact]
        public void Default_engine_identity_and_capabilities()
        {
            var (reader, device) = Read("epson-default");

            Assert.IsType<EpsonDefaultEngine>(reader);
            Assert.Equal(("EPSON", "WF-C5210"), (device.Manufacturer, device.Model));
            Assert.Equal("X3B7012345", reader.GetSerialNumber());
            Assert.Equal("CS24K7", reader.GetFirmwareVersion());
            // The default engine device reports colour and duplex only.
            Assert.Equal((true, false, false, false, true), Capabilities(reader, device));
        }

        [Fact]
        public void Default_engine_counters()
        {
            var (reader, device) = Read("epson-default");
            reader.LoadCountersList();

            // General's 15230 is Print 14800 plus Copy 430. Its mono 6110 is the size rows' mono
            // 5200+600+180+130, and its colour 9120 is 8000+900+20+200.
            Assert.Equal(new[]
            {
                (CounterType.General, 15230, 6110, 9120),
                (CounterType.Print, 14800, 0, 0),
                (CounterType.Copy, 430, 0, 0),
                (CounterType.A4, 13200, 5200, 8000),
                (CounterType.Letter, 1500, 600, 900),
                (CounterType.Legal, 200, 180, 20),
                (CounterType.A5, 330, 130, 200),
            }, Counters(device));
        }

        [Fact]
        public void Default_engine_supplies()
        {
            var (reader, device) = Read("epson-default");
            reader.LoadSuppliesList();

            // The engine's supplies carry MaxCapacity 100 and a Level equal to StatusRemain.
            Assert.Equal(new[]
            {
                ("Black Ink", SupplyType.InkCartridge, "black", 100, 80, 80, ""),
                ("Cyan Ink", SupplyType.InkCartridge, "cyan", 100, 55, 55, ""),
                ("Magenta Ink", SupplyType.InkCartridge, "magenta", 100, 30, 30, ""),
                ("Yellow Ink", SupplyType.InkCartridge, "yellow", 100, 65, 65, ""),
                ("Maintenance Box", SupplyType.WasteInk, "NoApply", 100, 90, 90, ""),
            }, Supplies(device));
        }

        [Fact]
        public void L1455_identity_and_capabilities()
        {
            var (reader, device) = Read("epson-l1455");

            Assert.IsType<EpsonL1455>(reader);
            Assert.Equal("S3XY004567", reader.GetSerialNumber());
            Assert.Equal("MY06J3", reader.GetFirmwareVersion());
            // The L1455 has every capability.
            Assert.Equal((true, true, true, true, true), Capabilities(reader, device));
        }

        [Fact]
        public void L1455_counters_add_the_four_scan_rows_to_the_engine_counters()
        {
            var (reader, device) = Read("epson-l1455");
            reader.LoadCountersList();

            // The first seven rows have the engine's shape. Letter, Legal and A5 stay in the list
            // even at zero, and the four scan rows follow them. Each scan row's mono plus colour
            // equals its total, for example 50+30=80.
            Assert.Equal(new[]
            {
                (CounterType.General, 8410, 5210, 3200),
                (CounterType.Print, 6100, 0, 0),
                (CounterType.Copy, 2310, 0, 0),
                (CounterType.A4, 7900, 4900, 3000),
                (CounterType.Letter, 0, 0, 0),
                (CounterType.Legal, 0, 0, 0),
                (CounterType.A5, 0, 0, 0),
                (CounterType.ScanToOther, 80, 50, 30),
                (CounterType.ScanToUnknonw, 12, 10, 2),
                (CounterType.ScanToFlatbed, 400, 250, 150),
                (CounterType.ScanToAdf, 220, 160, 60),
            }, Counters(device));
        }

        [Fact]
        public void L1455_supplies_take_colour_from_the_colorant_table_or_the_description_and_cut_the_part_number()
        {
            var (reader, device) = Read("epson-l1455");
            reader.LoadSuppliesList();

            // The maintenance cartridge keeps the space before its part number: only the ink
            // cartridges are trimmed.
            Assert.Equal(new[]
            {
                ("Black Ink Cartridge", SupplyType.InkCartridge, "black", -2, 70, 70, "T6641"),
                ("Cyan Ink Cartridge", SupplyType.InkCartridge, "cyan", -2, 45, 45, "T6642"),
                ("Magenta Ink Cartridge", SupplyType.InkCartridge, "magenta", -2, 20, 20, "T6643"),
                ("Yellow Ink Cartridge", SupplyType.InkCartridge, "yellow", -2, 90, 90, "T6644"),
                ("Maintenance Cartridge", SupplyType.WateInk, "NoApply", -2, 60, 60, " T6711"),
            }, Supplies(device));
            // ClientControlID holds the Printer MIB supply-description OID of the fifth row, the
            // maintenance cartridge.
            Assert.Equal("1.3.6.1.2.1.43.11.1.1.6.1.5", device.SuppliesList[4].ClientControlID);
        }

        [Fact]
        public void L14150_identity_and_capabilities()
        {
            var (reader, device) = Read("epson-l14150");

            Assert.IsType<EpsonL14150>(reader);
            Assert.Equal("X5VW001234", reader.GetSerialNumber());
            Assert.Equal("MK25L5 25.39", reader.GetFirmwareVersion());
            Assert.Equal((true, true, true, true, true), Capabilities(reader, device));
        }

        [Fact]
        public void L14150_supplies_replace_the_coloured_inks_by_the_vendor_levels()
        {
            var (reader, device) = Read("epson-l14150");
            reader.LoadSuppliesList();

            // These inks use capitalised colourants and MaxCapacity -2, unlike the engine's
            // lower-case, capacity-100 entries.
            Assert.Equal(new[]
            {
                ("Black Ink Bottle", SupplyType.Ink, "Black", -2, 78, 78, ""),
                ("Cyan Ink Bottle", SupplyType.Ink, "Cyan", -2, 50, 50, ""),
                ("Magenta Ink Bottle", SupplyType.Ink, "Magenta", -2, 41, 41, ""),
                ("Yellow Ink Bottle", SupplyType.Ink, "Yellow", -2, 62, 62, ""),
                ("Maintenance Box C9345", SupplyType.WateInk, "NoApply", -2, 35, 35, "C9345"),
            }, Supplies(device));
        }

        [Fact]
        public void ETM1180_identity_and_capabilities()
        {
            var (reader, device) = Read("epson-etm1180");

            Assert.IsType<EpsonETM1180>(reader);
            Assert.Equal("X5JD002345", reader.GetSerialNumber());
            Assert.Equal("MP19H4 19.42", reader.GetFirmwareVersion());
            // The ETM1180 reports duplex only, with no colour.
            Assert.Equal((false, false, false, false, true), Capabilities(reader, device));
        }

        [Fact]
        public void ETM1180_counters_call_the_copy_counter_other()
        {
            var (reader, device) = Read("epson-etm1180");
            // Print 2700 plus the copy count, here typed Other, 50 make General's 2750.
            reader.LoadCountersList();

            // With no colour count the general counter stays all mono.
            Assert.Equal(new[]
            {
                (CounterType.General, 2750, 2750, 0),
                (CounterType.Print, 2700, 0, 0),
                (CounterType.Other, 50, 0, 0),
                (CounterType.A4, 2600, 2600, 0),
                (CounterType.Letter, 0, 0, 0),
                (CounterType.Legal, 0, 0, 0),
                (CounterType.A5, 0, 0, 0),
            }, Counters(device));
        }

        [Fact]
        public void ETM1180_supplies_append_the_black_ink_and_the_maintenance_box_to_the_engine_ones()
        {
            var (reader, device) = Read("epson-etm1180");
            reader.LoadSuppliesList();

            // The first row comes from the engine (lower-case "black", capacity 100) and the
            // appended one has "Black" and -2. Both read 72.
            Assert.Equal(new[]
            {
                ("Black Ink Bottle", SupplyType.Ink, "black", 100, 72, 72, ""),
                ("Black Ink Bottle", SupplyType.Ink, "Black", 100, 72, 72, ""),
                ("Maintenance Box T6714", SupplyType.WateInk, "NoApply", -2, 88, 88, "T6714"),
            }, Supplies(device));
        }

        [Fact]
        public void ETM16680_identity_and_capabilities()
        {
            var (reader, device) = Read("epson-etm16680");

            Assert.IsType<EpsonETM16680>(reader);
            Assert.Equal("X7AB003456", reader.GetSerialNumber());
            Assert.Equal("MW22J1 22.07", reader.GetFirmwareVersion());
            Assert.Equal((false, true, true, true, true), Capabilities(reader, device));
        }

        [Fact]
        public void ETM16680_counters_add_the_two_scan_rows_as_one_scan_counter()
        {
            var (reader, device) = Read("epson-etm16680");
            reader.LoadCountersList();

            // General's 9600 is Print 6400 plus Copy 3200, all mono. The appended Scan row's 150
            // is 100 mono plus 50 colour.
            Assert.Equal(new[]
            {
                (CounterType.General, 9600, 9600, 0),
                (CounterType.Print, 6400, 0, 0),
                (CounterType.Copy, 3200, 0, 0),
                (CounterType.A4, 7200, 7200, 0),
                (CounterType.Letter, 0, 0, 0),
                (CounterType.Legal, 0, 0, 0),
                (CounterType.A5, 0, 0, 0),
                (CounterType.Scan, 150, 100, 50),
            }, Counters(device));
        }

        [Fact]
        public void ETM16680_supplies_are_the_black_ink_and_the_maintenance_box()
        {
            var (reader, device) = Read("epson-etm16680");
            reader.LoadSuppliesList();

            // The list must hold exactly these two supplies.
            Assert.Equal(new[]
            {
                ("Black Ink Bottle", SupplyType.Ink, "Black", -2, 57, 57, ""),
                ("Maintenance Box C9345", SupplyType.WateInk, "NoApply", -2, 66, 66, "C9345"),
            }, Supplies(device));
        }

        [Fact]
        public void ETM3180_identity_and_capabilities()
        {
            var (reader, device) = Read("epson-etm3180");

            Assert.IsType<EpsonETM3180>(reader);
            Assert.Equal("X4LQ005678", reader.GetSerialNumber());
            Assert.Equal("MS20F2", reader.GetFirmwareVersion());
            // This model has every capability except colour.
            Assert.Equal((false, true, true, true, true), Capabilities(reader, device));
        }

        [Fact]
        public void ETM3180_supplies_put_the_maintenance_box_before_the_black_ink()
        {
            var (reader, device) = Read("epson-etm3180");
            reader.LoadSuppliesList();

            // The maintenance box comes first. The black ink keeps capacity 100, unlike the
            // ETM16680's -2.
            Assert.Equal(new[]
            {
                ("Maintenance Box T04D1", SupplyType.WateInk, "NoApply", -2, 93, 93, "T04D1"),
                ("Black Ink Bottle", SupplyType.Ink, "Black", 100, 48, 48, ""),
            }, Supplies(device));
        }

        /// <summary>
        /// L6190 maps to EpsonL6191 and TM-T88VI to EpsonTMT20X. WF-M5190 maps to EpsonWFR5190
        /// while WF-R5190 falls back to EpsonDefaultEngine. EpsonALM320DN is written with its full
        /// namespace because that namespace is not imported.
        /// </summary>
        [Theory]
        [InlineData("L3150", typeof(EpsonL3150))]
        [InlineData("L6190", typeof(EpsonL6191))]
        [InlineData("L6191", typeof(EpsonL6191))]
        [InlineData("TM-C3500", typeof(EpsonTMC3500))]
        [InlineData("TM-T88VI", typeof(EpsonTMT20X))]
        [InlineData("WF-M5190", typeof(EpsonWFR5190))]
        [InlineData("WF-R5190", typeof(EpsonDefaultEngine))]
        [InlineData("AL-M320DN", typeof(Bravivio.dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.EpsonModels.EpsonALM320DN))]
        [InlineData("XP-6100", typeof(EpsonDefaultEngine))]
        public void Factory_picks_the_reader_by_the_reported_model(string model, Type reader)
        {
            // Assert.IsType requires the exact type, so a reader subclass would not pass for
            // EpsonDefaultEngine.
            Assert.IsType(reader, Statistic.GetInstance(new PrinterDevice { Manufacturer = "EPSON", Model = model }));
        }
    }
}
