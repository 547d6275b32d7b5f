/*
 * Checks the Develop, Konica Minolta, Samsung and Sato readers that Statistic.GetInstance picks,
 * and what they write into the device's counter and supply lists. Find and Tuple come from the
 * static import of KyoceraTests. Samsung tests choose between two web addresses through the
 * Samsung helper, and one test builds a Samsung reader directly to check its failure path. Readers
 * are compared by type name, so only the Samsung models namespace is imported.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.Commons.Supplies;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.SamsungModels;
using Xunit;
using static dalvaLin.PrintersMonitor.Tests.KyoceraTests;

namespace dalvaLin.PrintersMonitor.Tests
{
    /// <summary>
    /// Develop, Konica Minolta, Samsung and Sato readers against stubs/printers/develop-ineo280,
    /// konica-bizhubc284, konica-bizhubc253, sato-ws208 and samsung-scx6545, the last one reached
    /// through the web stand-ins samsung-json (127.0.0.40) and samsung-billing (127.0.0.41).
    /// </summary>
    public class DevelopKonicaSamsungSatoTests
    {
        /// <summary>
        /// The Samsung printer that answers here offers the JSON counters page.
        /// </summary>
        private const string SamsungJsonAddress = "127.0.0.40";
        /// <summary>
        /// The Samsung printer at this address has no JSON page and offers the billing page
        /// instead.
        /// </summary>
        private const string SamsungBillingAddress = "127.0.0.41";

        /// <summary>
        /// Both Samsung cases share one device record; only the resolved address changes which
        /// counter page the reader finds.
        /// </summary>
        private static PrinterDevice Samsung(string address)
        {
            PrinterDevice device = SimulatedPrinters.Device("samsung-scx6545");
            device.IpAddressResolved = address;
            return device;
        }

        [Fact]
        public void DevelopIneo280_identity_and_counters_on_top_of_the_default_engine()
        {
            PrinterDevice device = SimulatedPrinters.Device("develop-ineo280");
            Statistic statistic = Statistic.GetInstance(device);
            // Only the colour and scan getters run, since only those two flags are asserted below.
            statistic.GetIsColor(); statistic.GetIsScan();
            statistic.LoadCountersList();

            Assert.Equal("DevelopIneo280", statistic.GetType().Name);
            Assert.Equal("A1UF021000", statistic.GetSerialNumber());
            Assert.Equal("ineo 280 G00-Q5", statistic.GetFirmwareVersion());
            Assert.True(device.IsColor);
            Assert.False(device.IsScan);
            Assert.Equal(9000, Find(device, CounterType.General).Total);
            // Print's 5700 is mono 5000 plus colour 700.
            Assert.Equal((5700, 5000, 700), Tuple(Find(device, CounterType.Print)));
            // The engine's copy counter is replaced by one whose colour sums three rows.
            Assert.Equal((3900, 3000, 900), Tuple(Find(device, CounterType.Copy)));
            Assert.Equal(15, Find(device, CounterType.Fax).Total);
            // PrintLarge splits 120 into 100 mono and 20 colour.
            Assert.Equal((120, 100, 20), Tuple(Find(device, CounterType.PrintLarge)));
            Assert.Equal(2500, Find(device, CounterType.Duplex).Total);
            // The engine's size rows and the model's own rows of the same size are summed.
            Assert.Equal(140 + 1000, Find(device, CounterType.A3).Total);
            Assert.Equal(150 + 3000, Find(device, CounterType.A4).Total);
            Assert.Equal(9000, Find(device, CounterType.B6).Total);
            Assert.Equal(230, Find(device, CounterType.Other).Total);
            Assert.Equal(900, Find(device, CounterType.Scan).Total);
        }

        [Fact]
        public void DevelopIneo280_inverts_non_toner_supplies_and_marks_the_waste_toner()
        {
            PrinterDevice device = SimulatedPrinters.Device("develop-ineo280");
            Statistic.GetInstance(device).LoadSuppliesList();

            // The expected levels are 40, 70 and then -3 on the waste toner. In the Printer MIB,
            // -3 means that some supply remains.
            Assert.Equal(new[] { 40, 70, -3 }, device.SuppliesList.Select(s => s.StatusRemain));
        }

        [Fact]
        public void MinoltaBizhubC284_identity_page_total_and_supplies()
        {
            PrinterDevice device = SimulatedPrinters.Device("konica-bizhubc284");
            // Sets the maker to "KONICA MINOLTA", unlike the C253 test, which leaves it as the
            // device data gives it.
            device.Manufacturer = "KONICA MINOLTA";
            Statistic statistic = Statistic.GetInstance(device);
            statistic.GetIsColor(); statistic.GetIsScan(); statistic.GetIsFax(); statistic.GetIsCopier(); statistic.GetIsDuplex();
            statistic.LoadCountersList();
            statistic.LoadSuppliesList();

            Assert.Equal("MinoltaBizhubC284", statistic.GetType().Name);
            Assert.Equal("A7R0021005", statistic.GetSerialNumber());
            // The firmware is twelve part versions joined by ¬, kept in part order.
            Assert.Equal("Part1 V1.0¬Part2 V2.0¬Part3 V3.0¬Part4 V4.0¬Part5 V5.0¬Part6 V6.0¬Part7 V7.0¬Part8 V8.0¬Part9 V9.0¬Part10 A0ED0Y001¬Part11 V11.0¬Part12 V12.0", statistic.GetFirmwareVersion());
            Assert.True(device.IsColor && device.IsScan && device.IsFax && device.IsCopier && device.IsDuplex);
            Assert.Equal(20000, Find(device, CounterType.General).Total);
            // Total_Page's 20000 is 19580 mono plus 420 colour, the same as General.
            Assert.Equal((20000, 19580, 420), Tuple(Find(device, CounterType.Total_Page)));
            // The types must match this list in order, with the staples appearing twice.
            Assert.Equal(new[] { SupplyType.Toner, SupplyType.Belt, SupplyType.TransferRoller, SupplyType.Filter, SupplyType.Staples, SupplyType.Staples },
                device.SuppliesList.Select(s => s.Type));
            Supply staples = device.SuppliesList.Last();
            // The last staples entry has Level and StatusRemain -3 and MaxCapacity -2 ("unknown"
            // in the Printer MIB), and it takes NoApply as its colourant.
            Assert.Equal(("Staples", -3, -3, -2, "NoApply"), (staples.Description, staples.Level, staples.StatusRemain, staples.MaxCapacity, staples.ColorantValue));
        }

        [Fact]
        public void MinoltabizhubC253_builds_its_own_list_from_positive_readings_and_size_codes()
        {
            // The maker is left to the description's first word, "KONICA".
            PrinterDevice device = SimulatedPrinters.Device("konica-bizhubc253");
            Statistic statistic = Statistic.GetInstance(device);
            statistic.LoadCountersList();

            Assert.Equal("MinoltabizhubC253", statistic.GetType().Name);
            Assert.Equal("A02E021777", statistic.GetSerialNumber());
            // The reader builds its own list, so both the set and the order of types are fixed.
            // The size counters A5 to Folio come last.
            Assert.Equal(new[] { CounterType.General, CounterType.PrintLarge, CounterType.CopyLarge, CounterType.Duplex, CounterType.Scan,
                CounterType.Print, CounterType.FaxSent, CounterType.FaxReceived, CounterType.Copy, CounterType.CopySingleColor,
                CounterType.Copy2Color, CounterType.A5, CounterType.B4, CounterType.B5, CounterType.Executive, CounterType.Folio },
                device.CountersList.Select(c => c.Type));
            // Duplex's 700 is 500 mono plus 200 colour.
            Assert.Equal((700, 500, 200), Tuple(Find(device, CounterType.Duplex)));
            // No scan destination answers with pages, so the combined scan counter is read.
            Assert.Equal(450, Find(device, CounterType.Scan).Total);
            // Print's 6325 is 6000 mono plus 325 colour.
            Assert.Equal((6325, 6000, 325), Tuple(Find(device, CounterType.Print)));
            // Copy's 4113 is 4000 mono plus 113 colour.
            Assert.Equal((4113, 4000, 113), Tuple(Find(device, CounterType.Copy)));
            Assert.Equal((10, 3), (Find(device, CounterType.CopySingleColor).Total, Find(device, CounterType.Copy2Color).Total));
            // Skipping the first eleven counters leaves the five size counters, from A5 to Folio,
            // read as 11 to 55.
            Assert.Equal(new[] { 11, 22, 33, 44, 55 }, device.CountersList.Skip(11).Select(c => c.Total));
        }

        [Fact]
        public void SatoWS208_reads_the_standard_MIBs()
        {
            PrinterDevice device = SimulatedPrinters.Device("sato-ws208");
            Statistic statistic = Statistic.GetInstance(device);
            // Only the colour getter runs; the Sato model is expected to report mono.
            statistic.GetIsColor();
            statistic.LoadCountersList();

            Assert.Equal("SatoWS208", statistic.GetType().Name);
            Assert.Equal("4C100389", statistic.GetSerialNumber());
            Assert.Equal("WS208 V1.02", statistic.GetFirmwareVersion());
            Assert.False(device.IsColor);
            Assert.Equal(15230, Find(device, CounterType.General).Total);
        }

        [Fact]
        public void Samsung6545_identity_and_supplies()
        {
            PrinterDevice device = Samsung(SamsungJsonAddress);
            Statistic statistic = Statistic.GetInstance(device);
            // Identity is asserted after supplies load, from the device that answers at the JSON
            // address.
            statistic.LoadSuppliesList();

            Assert.Equal("Samsung6545", statistic.GetType().Name);
            Assert.Equal("Z4A3BAEZ900012", statistic.GetSerialNumber());
            Assert.Equal("V2.00.01.31¬1.02.00.05", statistic.GetFirmwareVersion());
            // The toner's colourant is lower-case "black" while the drum's is "Black"; the
            // developer has NoApply.
            Assert.Equal(new[] { (SupplyType.Toner, "black"), (SupplyType.Developer, "NoApply"), (SupplyType.PhotoConductor, "Black") },
                device.SuppliesList.Select(s => (s.Type, s.ColorantValue)));
        }

        [Fact]
        public void Samsung6545_takes_the_JSON_counters_page_when_the_printer_has_one()
        {
            PrinterDevice device = Samsung(SamsungJsonAddress);
            Statistic.GetInstance(device).LoadCountersList();

            // Counters from the JSON page put their whole total in mono, with colour 0.
            Assert.Equal((1823, 1823, 0), Tuple(Find(device, CounterType.General)));
            Assert.Equal((1200, 1200, 0), Tuple(Find(device, CounterType.Print)));
            Assert.Equal((600, 600, 0), Tuple(Find(device, CounterType.Copy)));
            Assert.Equal((20, 20, 0), Tuple(Find(device, CounterType.FaxReceived)));
            Assert.Equal(45, Find(device, CounterType.FaxSent).Total);
            Assert.Equal(77, Find(device, CounterType.Scan).Total);
            Assert.Equal((300, 300, 0), Tuple(Find(device, CounterType.Duplex)));
        }

        [Fact]
        public void Samsung6545_reads_the_billing_page_when_there_is_no_JSON_page()
        {
            PrinterDevice device = Samsung(SamsungBillingAddress);
            Statistic.GetInstance(device).LoadCountersList();

            // These figures come from the billing page, since this address has no JSON page.
            Assert.Equal(64000, Find(device, CounterType.General).Total);
            Assert.Equal((2222, 2222, 0), Tuple(Find(device, CounterType.Copy)));
            Assert.Equal((3333, 3333, 0), Tuple(Find(device, CounterType.Print)));
            Assert.Equal(44, Find(device, CounterType.FaxReceived).Total);
            Assert.Equal(55, Find(device, CounterType.FaxSent).Total);
            // Scan is expected to be 670, the sum of 600 and 70.
            Assert.Equal(600 + 70, Find(device, CounterType.Scan).Total);
            Assert.Equal((888, 888, 0), Tuple(Find(device, CounterType.Duplex)));
        }

        [Fact]
        public void SamsungSCX5835FN_adds_nothing_and_keeps_the_error_when_the_page_is_missing()
        {
            PrinterDevice device = Samsung(SamsungBillingAddress);
            // Built directly, bypassing the factory, and aimed at the JSON page path on the
            // address that lacks that page.
            var reader = new SamsungSCX5835FN(device, "/sws/app/information/counters/counters.json");
            reader.LoadCountersList();

            // After the failed request CountersList is still null, not an empty list.
            Assert.Null(device.CountersList);
            // The failure is kept and returned by GetLastError as an HttpRequestException, not
            // thrown out of LoadCountersList.
            Assert.IsType<HttpRequestException>(reader.GetLastError());
        }

        [Theory]
        [InlineData("Develop", "ineo +458", "DevelopIneo458")]
        [InlineData("Develop", "ineo +4000", "DevelopDefaultModel")]
        [InlineData("KONICA MINOLTA", "bizhub C253", "MinoltabizhubC253")]
        [InlineData("KONICA", "MINOLTA bizhub C284", "MinoltaBizhubC284")]
        [InlineData("KONICA MINOLTA", "bizhub C458", "KonicaColor")]
        [InlineData("Samsung", "SCX-6545", "Samsung6545")]
        [InlineData("Samsung", "ML-3750", "SamsungDefaultEngine")]
        [InlineData("SATO", "WS208", "SatoWS208")]
        [InlineData("SATO", "CL4NX", "SatoDefaultModel")]
        public void Factory_picks_the_reader_from_maker_and_model(string maker, string model, string reader)
        {
            // Rows cover both exact models and fallbacks: "ineo +4000" goes to DevelopDefaultModel
            // and "ML-3750" to SamsungDefaultEngine. A maker of "KONICA" with "MINOLTA" in the
            // model still reaches MinoltaBizhubC284.
            PrinterDevice device = new PrinterDevice { Manufacturer = maker, Model = model };

            Assert.Equal(reader, Statistic.GetInstance(device).GetType().Name);
        }
    }
}
