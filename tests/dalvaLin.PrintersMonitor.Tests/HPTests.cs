/*
 * Tests the HP model classes that Statistic.GetInstance picks for a PrinterDevice built by
 * SimulatedPrinters for a given community. Each test calls the factory and then either the
 * identity and capability getters or LoadCountersList and LoadSuppliesList. Results are read from
 * the device and its lists, not from return values. The capability getters set IsColor and the
 * other flags on the device, so each flag tuple is asserted only after all five getters have run.
 * Web-read models are pointed at their own address through Web. The two theories cover class
 * selection and part-number parsing without any network.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.Commons.Supplies;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.HPModels;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.HPModels.Engines;
using Xunit;

namespace dalvaLin.PrintersMonitor.Tests
{
    /// <summary>
    /// HP printers through Statistic's factory: the SNMP printers hp-cp3525 (colour laser), hp-m402
    /// (mono laser with no class of its own) and hp-t790 (plotter), and the printers with web
    /// stand-ins hp-m452dn (LEDM XML), hp-e78635 (FutureSmart usage page) and hp-2727 (HTML), each
    /// on its own address (stubs/printers/web/addresses).
    /// </summary>
    public class HPTests
    {
        private static PrinterDevice Web(string community, string address)
        {
            // The device first gets the address SimulatedPrinters assigns. IpAddressResolved is
            // then overwritten with the address of that printer's web pages.
            PrinterDevice device = SimulatedPrinters.Device(community);
            device.IpAddressResolved = address;
            return device;
        }

        private static Counter CounterOf(PrinterDevice device, CounterType type)
        {
            // Assert.Single with a predicate fails if the counter type is missing or appears more
            // than once, so each asserted type must occur exactly once.
            return Assert.Single(device.CountersList, c => c.Type == type);
        }

        private static void AssertCounter(PrinterDevice device, CounterType type, int total, int mono, int color)
        {
            Counter counter = CounterOf(device, type);
            // Total, Mono and Color are compared as one tuple, so a failure shows all three values
            // together.
            Assert.Equal((total, mono, color), (counter.Total, counter.Mono, counter.Color));
        }

        [Fact]
        public void Colour_laser_identity_and_capabilities()
        {
            PrinterDevice device = SimulatedPrinters.Device("hp-cp3525");
            Statistic model = Statistic.GetInstance(device);

            Assert.IsType<HPColorLaserJetCP3525>(model);
            Assert.Equal("CNCC123456", model.GetSerialNumber());
            // The expected firmware holds two parts joined by ¬.
            Assert.Equal("07.180.3¬20130612", model.GetFirmwareVersion());
            model.GetIsColor();
            model.GetIsScan();
            model.GetIsFax();
            model.GetIsCopier();
            model.GetIsDuplex();
            // Tuple order is colour, scan, fax, copier, duplex. This model is colour and duplex
            // only.
            Assert.Equal((true, false, false, false, true), (device.IsColor, device.IsScan, device.IsFax, device.IsCopier, device.IsDuplex));
        }

        [Fact]
        public void Colour_laser_counters_take_duplex_from_the_paper_walk()
        {
            PrinterDevice device = SimulatedPrinters.Device("hp-cp3525");
            Statistic.GetInstance(device).LoadCountersList();

            // General carries only a total; its mono and colour parts stay 0.
            AssertCounter(device, CounterType.General, 12000, 0, 0);
            AssertCounter(device, CounterType.Print_A4_Units, 11000, 8000, 3000);
            AssertCounter(device, CounterType.Total_A4_Units, 11000, 8000, 3000);
            // Duplex 800 is mono 600 plus colour 200, taken from the paper walk as the test name
            // says.
            AssertCounter(device, CounterType.Duplex, 800, 600, 200);
            // Engine cycles split 12000 into 9000 mono and 3000 colour.
            AssertCounter(device, CounterType.Engine_Cycles, 12000, 9000, 3000);
            AssertCounter(device, CounterType.A4, 9500, 0, 0);
            // Thirteen counters in all, so seven types are produced but not checked individually
            // here.
            Assert.Equal(13, device.CountersList.Count);
        }

        [Fact]
        public void Colour_laser_supplies()
        {
            PrinterDevice device = SimulatedPrinters.Device("hp-cp3525");
            Statistic.GetInstance(device).LoadSuppliesList();

            // Each supply is compared as Type, PartNumber, MaxCapacity and StatusRemain, in the
            // order the model lists them.
            Assert.Equal(
                new[] { (SupplyType.Toner, "CE250X", -2, 60), (SupplyType.ImageFuserKit, "CE484A", 150000, 80), (SupplyType.WasteToner, "CE254A", 100, -3) },
                device.SuppliesList.Select(s => (s.Type, s.PartNumber, s.MaxCapacity, s.StatusRemain)));
        }

        [Fact]
        public void Unlisted_mono_laser_identity_and_capabilities_are_the_standard_ones()
        {
            PrinterDevice device = SimulatedPrinters.Device("hp-m402");
            Statistic model = Statistic.GetInstance(device);

            // There is no HP class for the M402, so the factory falls back to HPDefaultModel.
            Assert.IsType<HPDefaultModel>(model);
            Assert.Equal("LaserJet Pro M402dn", device.Model);
            Assert.Equal("PHBQB12345", model.GetSerialNumber());
            Assert.Equal("20230418", model.GetFirmwareVersion());
            model.GetIsColor();
            model.GetIsScan();
            model.GetIsFax();
            model.GetIsCopier();
            model.GetIsDuplex();
            Assert.Equal((false, false, false, false, true), (device.IsColor, device.IsScan, device.IsFax, device.IsCopier, device.IsDuplex));
        }

        [Fact]
        public void Unlisted_mono_laser_counters_come_from_the_new_A4_units_and_the_paper_walk_when_its_XML_fails()
        {
            // A "Pro" model is routed to the XML pages; the simulated printer has no web server.
            PrinterDevice device = SimulatedPrinters.Device("hp-m402");
            Statistic.GetInstance(device).LoadCountersList();

            AssertCounter(device, CounterType.Total_A4_Units, 7000, 7000, 0);
            // A4: 5200 simplex + 900 duplex; the 77 "dimplex" sheets are left out.
            AssertCounter(device, CounterType.A4, 6100, 6100, 0);
            AssertCounter(device, CounterType.Letter, 300, 300, 0);
            // The exact type order is fixed, and the list has no General counter on this path.
            Assert.Equal(new[] { CounterType.Total_A4_Units, CounterType.Executive, CounterType.Letter, CounterType.Legal, CounterType.A5, CounterType.A4, CounterType.A3 },
                device.CountersList.Select(c => c.Type));
        }

        [Fact]
        public void Unlisted_mono_laser_supplies_are_the_standard_ones()
        {
            PrinterDevice device = SimulatedPrinters.Device("hp-m402");
            Statistic.GetInstance(device).LoadSuppliesList();

            // Assert.Single requires exactly one supply.
            Supply toner = Assert.Single(device.SuppliesList);
            Assert.Equal(("Black Cartridge HP CF226X", SupplyType.TonerCartidge, "black", 50), (toner.Description, toner.Type, toner.ColorantValue, toner.StatusRemain));
        }

        [Fact]
        public void Plotter_identity()
        {
            PrinterDevice device = SimulatedPrinters.Device("hp-t790");
            Statistic model = Statistic.GetInstance(device);

            // The T790 is handled by the plotter engine rather than by a model class.
            Assert.IsType<HPPlotterEngine>(model);
            Assert.Equal("CN0123T790", model.GetSerialNumber());
            Assert.Equal("MAIN_1.2¬UBOOT_3.4", model.GetFirmwareVersion());
        }

        [Fact]
        public void Plotter_counters_are_square_meters_and_general_falls_back_to_them()
        {
            PrinterDevice device = SimulatedPrinters.Device("hp-t790");
            Statistic.GetInstance(device).LoadCountersList();

            // 1,550,000 square inches are 999.998 square meters, truncated.
            AssertCounter(device, CounterType.Total, 999, 0, 0);
            // General takes the same 999 because it falls back to the square-meter total.
            AssertCounter(device, CounterType.General, 999, 0, 0);
        }

        [Fact]
        public void Plotter_supplies_are_named_by_colour_and_position()
        {
            PrinterDevice device = SimulatedPrinters.Device("hp-t790");
            Statistic.GetInstance(device).LoadSuppliesList();

            // Each description is colour name, "HP 72" and the part number in parentheses, with
            // supplies in position order.
            Assert.Equal(
                new[] { ("Cyan HP 72 (C9371A)", "C9371A", 50), ("PhotoBlack HP 72 (C9370A)", "C9370A", 20), ("MatteBlack HP 72 (C9403A)", "C9403A", 100), ("Gray HP 72 (C9374A)", "C9374A", 10) },
                device.SuppliesList.Select(s => (s.Description, s.PartNumber, s.StatusRemain)));
        }

        [Fact]
        public void LEDM_model_counters_come_from_the_product_usage_XML()
        {
            // The LEDM XML for this printer is served at 127.0.0.10.
            PrinterDevice device = Web("hp-m452dn", "127.0.0.10");
            Statistic model = Statistic.GetInstance(device);
            model.LoadCountersList();

            Assert.IsType<HPColorLaserJetM452dn>(model);
            // General carries only 5400, while Total splits the same 5400 into 4000 mono and 1400
            // colour.
            AssertCounter(device, CounterType.General, 5400, 0, 0);
            AssertCounter(device, CounterType.Total, 5400, 4000, 1400);
            // A4 units 5512 are 4050 mono plus 1462 colour.
            AssertCounter(device, CounterType.Total_A4_Units, 5512, 4050, 1462);
        }

        [Fact]
        public void FutureSmart_model_identity_and_capabilities()
        {
            PrinterDevice device = Web("hp-e78635", "127.0.0.11");
            Statistic model = Statistic.GetInstance(device);

            Assert.IsType<HPColorLaserJetFlowE78635>(model);
            Assert.Equal("CNBRP11111", model.GetSerialNumber());
            // Two firmware parts joined by ¬.
            Assert.Equal("2506.1¬5.6.0", model.GetFirmwareVersion());
            model.GetIsColor();
            model.GetIsScan();
            model.GetIsFax();
            model.GetIsCopier();
            model.GetIsDuplex();
            // This FutureSmart model reports every capability.
            Assert.Equal((true, true, true, true, true), (device.IsColor, device.IsScan, device.IsFax, device.IsCopier, device.IsDuplex));
        }

        [Fact]
        public void FutureSmart_model_counters_add_the_usage_page_sizes()
        {
            PrinterDevice device = Web("hp-e78635", "127.0.0.11");
            Statistic.GetInstance(device).LoadCountersList();

            // 19000 is 15000 plus 4000, and engine cycles 20000 are 16000 plus 4000.
            AssertCounter(device, CounterType.Total_A4_Units, 19000, 15000, 4000);
            AssertCounter(device, CounterType.Engine_Cycles, 20000, 16000, 4000);
            // The FutureSmart duplex total (1000) and the duplex engine's walk (300 + 100) add up.
            AssertCounter(device, CounterType.Duplex, 1400, 300, 100);
            // Usage page, English: print "1,234" + copy 300 mono, print 567 + copy 33 colour.
            AssertCounter(device, CounterType.A4, 2134, 1534, 600);
            // A3 20 is 12 mono plus 8 colour.
            AssertCounter(device, CounterType.A3, 20, 12, 8);
            // No size-table total for Letter, so it falls back to the paper-size counter.
            AssertCounter(device, CounterType.Letter, 45, 0, 0);
        }

        [Fact]
        public void FutureSmart_model_supplies_append_the_three_rollers()
        {
            PrinterDevice device = Web("hp-e78635", "127.0.0.11");
            Statistic.GetInstance(device).LoadSuppliesList();

            // Seven supplies: index 0 is the toner, and Skip(4) leaves the three appended rollers.
            // Two rollers have an empty part number.
            Assert.Equal(7, device.SuppliesList.Count);
            Supply toner = device.SuppliesList[0];
            Assert.Equal((SupplyType.Toner, "W9050MC", 40), (toner.Type, toner.PartNumber, toner.StatusRemain));
            Assert.Equal(
                new[] { ("L2718A", -2, 90), ("", -2, 70), ("", -2, 60) },
                device.SuppliesList.Skip(4).Select(s => (s.PartNumber, s.MaxCapacity, s.StatusRemain)));
        }

        [Fact]
        public void HTML_model_counters()
        {
            PrinterDevice device = Web("hp-2727", "127.0.0.12");
            Statistic model = Statistic.GetInstance(device);
            model.LoadCountersList();

            Assert.IsType<HPLaserJet2727>(model);
            // General 8000 and Total 8100 come out different for this HTML model, both all mono.
            AssertCounter(device, CounterType.General, 8000, 8000, 0);
            AssertCounter(device, CounterType.Total, 8100, 8100, 0);
            AssertCounter(device, CounterType.Scan, 150, 0, 0);
            // Scan and sent-fax counters carry only totals.
            AssertCounter(device, CounterType.FaxSent, 42, 0, 0);
        }

        [Fact]
        public void HTML_model_supply_takes_part_and_serial_number_from_the_supplies_page()
        {
            PrinterDevice device = Web("hp-2727", "127.0.0.12");
            Statistic.GetInstance(device).LoadSuppliesList();

            Supply toner = Assert.Single(device.SuppliesList);
            // Part number and serial number both come from the supplies page, the serial being a
            // separate field.
            Assert.Equal(("Q7553A", "00512334", "black", 50), (toner.PartNumber, toner.SerialNumber, toner.ColorantValue, toner.StatusRemain));
        }

        [Theory]
        [InlineData("Color LaserJet M553", typeof(HPColorLaserJetM553))]
        [InlineData("Color LaserJet CP1518ni", typeof(HPColorLaserJetCP1515n))]
        [InlineData("LaserJet 1020", typeof(HPDefaultModel))]
        [InlineData("DesignJet T520", typeof(HPPlotterEngine))]
        public void Factory_picks_the_class_of_the_reported_name(string model, Type expected)
        {
            // Only Manufacturer and Model are set, so selection depends on the name alone and no
            // printer is contacted.
            PrinterDevice device = new PrinterDevice { Manufacturer = "HP", Model = model };

            // CP1518ni maps to the CP1515n class, so matching is not exact equality of names.
            // LaserJet 1020 has no class and gets the default.
            Assert.IsType(expected, Statistic.GetInstance(device));
        }

        [Theory]
        [InlineData("Black Cartridge HP CF410A", "CF410A")]
        [InlineData("Cartucho preto HP (CF259A)", "(CF259A)")]
        [InlineData("Black Cartridge HP-Original-Toner", "")]
        public void Part_number_is_the_last_word_of_at_most_eight_characters(string description, string partNumber)
        {
            Assert.Equal(partNumber, PartNumberProbe.Of(description));
        }

        /// <summary>
        /// Reaches HPStatistics' protected part-number rule.
        /// </summary>
        private abstract class PartNumberProbe : HPStatistics
        {
            /// <summary>
            /// The class is abstract and never created. Subclassing HPStatistics is only a way to
            /// reach its protected static rule from a static method.
            /// </summary>
            public static string Of(string description)
            {
                return GetPartNumberFromDescription(description);
            }
        }
    }
}
