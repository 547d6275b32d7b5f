/*
 * Tests the Ricoh model classes chosen by Statistic.GetInstance. Read builds a simulated device
 * for a community, optionally points it at another address, and returns the chosen Statistic
 * together with the device it fills. The capability getters and the Load methods write into the
 * device, so assertions read device fields after those calls. The last two tests cover model
 * selection by name and lookup of a single counter by its numeric id through RicohDefaultHelper.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.RicohModels;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.RicohModels.Engines;
using Xunit;

namespace dalvaLin.PrintersMonitor.Tests
{
    /// <summary>
    /// Ricoh printers through Statistic's factory: ricoh-mpc307 (colour, default engine by counter
    /// ID), ricoh-mp501 (mono, the base counters) and ricoh-spc262sfnw (counter web page on
    /// 127.0.0.30, stubs/printers/web/ricoh-spc262sfnw).
    /// </summary>
    public class RicohTests
    {
        private static Counter Find(PrinterDevice device, CounterType type)
        {
            // Exactly one counter of the type must exist, or the assertion fails.
            return Assert.Single(device.CountersList, c => c.Type == type);
        }

        private static (Statistic, PrinterDevice) Read(string community, string address = null)
        {
            PrinterDevice device = SimulatedPrinters.Device(community);
            // A null address keeps the one SimulatedPrinters set. Only the web-page printer passes
            // 127.0.0.30.
            device.IpAddressResolved = address ?? device.IpAddressResolved;
            // The address is replaced before GetInstance, so the model sees the final address from
            // the start.
            return (Statistic.GetInstance(device), device);
        }

        [Fact]
        public void MpC307_identity_and_capabilities()
        {
            var (statistic, device) = Read("ricoh-mpc307");
            // All five getters run before any flag is read, since each one sets its flag on the
            // device.
            statistic.GetIsColor(); statistic.GetIsScan(); statistic.GetIsFax(); statistic.GetIsCopier(); statistic.GetIsDuplex();

            Assert.IsType<RicohMPC307>(statistic);
            Assert.Equal("C307R100021", statistic.GetSerialNumber());
            Assert.Equal("MP C307 System 1.04", statistic.GetFirmwareVersion());
            Assert.True(device.IsColor && device.IsScan && device.IsFax && device.IsCopier && device.IsDuplex);
        }

        [Fact]
        public void MpC307_counters_come_from_the_default_engine_and_the_colour_levels()
        {
            var (statistic, device) = Read("ricoh-mpc307");
            statistic.LoadCountersList();

            // Twelve counters in total; only some are checked below.
            Assert.Equal(12, device.CountersList.Count);
            Counter general = Find(device, CounterType.General);
            // 25000 is 15000 mono plus 10000 colour, and copy 7000 is 4000 plus 3000.
            Assert.Equal((25000, 15000, 10000), (general.Total, general.Mono, general.Color));
            Counter copy = Find(device, CounterType.Copy);
            Assert.Equal((7000, 4000, 3000), (copy.Total, copy.Mono, copy.Color));
            Assert.Equal(125, Find(device, CounterType.FaxReceived).Total);
            Counter a3 = Find(device, CounterType.A3);
            // A3 500 is 380 mono plus 120 colour.
            Assert.Equal((500, 380, 120), (a3.Total, a3.Mono, a3.Color));
            Assert.Equal(9000, Find(device, CounterType.Duplex).Total);
            Counter level3 = Find(device, CounterType.ColorLevel_03);
            // Colour level 3 puts the same 6000 in Total and in Color.
            Assert.Equal((6000, 6000), (level3.Total, level3.Color));
        }

        [Fact]
        public void MpC307_supplies_come_from_the_printer_mib()
        {
            var (statistic, device) = Read("ricoh-mpc307");
            statistic.LoadSuppliesList();

            Assert.Equal(5, device.SuppliesList.Count);
            Assert.Equal(("Toner Black", "black", 80), (device.SuppliesList[0].Description, device.SuppliesList[0].ColorantValue, device.SuppliesList[0].StatusRemain));
            // The fifth supply's StatusRemain is compared as the exact value -3.
            Assert.Equal(-3, device.SuppliesList[4].StatusRemain);
        }

        [Fact]
        public void Mp501_identity_and_fixed_capabilities()
        {
            var (statistic, device) = Read("ricoh-mp501");
            statistic.GetIsColor(); statistic.GetIsScan(); statistic.GetIsFax(); statistic.GetIsCopier(); statistic.GetIsDuplex();

            Assert.IsType<RicohMP501>(statistic);
            Assert.Equal("W501M700310", statistic.GetSerialNumber());
            // Three labelled firmware parts joined by ¬.
            Assert.Equal("System: 1.05¬Web: 1.10¬NIB: 10.58", statistic.GetFirmwareVersion());
            // This mono model reports no colour but every other capability.
            Assert.False(device.IsColor);
            Assert.True(device.IsScan && device.IsFax && device.IsCopier && device.IsDuplex);
        }

        [Fact]
        public void Mp501_counters_are_the_ricoh_base_counters()
        {
            var (statistic, device) = Read("ricoh-mp501");
            statistic.LoadCountersList();

            Counter general = Find(device, CounterType.General);
            // All 8000 are mono and none are colour.
            Assert.Equal((8000, 8000, 0), (general.Total, general.Mono, general.Color));
            Assert.Equal(5000, Find(device, CounterType.Print).Total);
            Assert.Equal(2500, Find(device, CounterType.Copy).Total);
            Assert.Equal(1200, Find(device, CounterType.Duplex).Total);
            // ColorLevel_01 exists for this mono model but holds 0.
            Assert.Equal(0, Find(device, CounterType.ColorLevel_01).Total);
        }

        [Fact]
        public void Mp501_toner_level_comes_from_the_ricoh_toner_table()
        {
            var (statistic, device) = Read("ricoh-mp501");
            statistic.LoadSuppliesList();

            // For the first supply, Level and StatusRemain are both 40.
            Assert.Equal((40, 40), (device.SuppliesList[0].Level, device.SuppliesList[0].StatusRemain));
            Assert.Equal(-3, device.SuppliesList[1].StatusRemain);
        }

        [Fact]
        public void SpC262SFNw_identity_and_capabilities()
        {
            var (statistic, device) = Read("ricoh-spc262sfnw", "127.0.0.30");
            statistic.GetIsColor(); statistic.GetIsScan(); statistic.GetIsFax(); statistic.GetIsCopier(); statistic.GetIsDuplex();

            Assert.IsType<RicohSPC262SFNw>(statistic);
            Assert.Equal("S262N400117", statistic.GetSerialNumber());
            Assert.Equal("1.01", statistic.GetFirmwareVersion());
            // Every capability flag is true for this model.
            Assert.True(device.IsColor && device.IsScan && device.IsFax && device.IsCopier && device.IsDuplex);
        }

        [Fact]
        public void SpC262SFNw_counters_take_print_and_copy_from_snmp_and_scan_and_duplex_from_the_web_page()
        {
            var (statistic, device) = Read("ricoh-spc262sfnw", "127.0.0.30");
            statistic.LoadCountersList();

            Assert.Equal(3200, Find(device, CounterType.General).Total);
            Counter print = Find(device, CounterType.Print);
            // Print 2100 is 1200 mono plus 900 colour, and copy 700 is 400 plus 300.
            Assert.Equal((2100, 1200, 900), (print.Total, print.Mono, print.Color));
            Counter copy = Find(device, CounterType.Copy);
            Assert.Equal((700, 400, 300), (copy.Total, copy.Mono, copy.Color));
            Counter scan = Find(device, CounterType.Scan);
            // Scan 150 is 80 mono plus 70 colour, read from the web page.
            Assert.Equal((150, 80, 70), (scan.Total, scan.Mono, scan.Color));
            Assert.Equal(42, Find(device, CounterType.Duplex).Total);
        }

        [Fact]
        public void SpC262SFNw_toner_status_is_taken_by_colour_from_the_ricoh_toner_table()
        {
            var (statistic, device) = Read("ricoh-spc262sfnw", "127.0.0.30");
            statistic.LoadSuppliesList();

            // The first four supplies' StatusRemain values appear in device order, and the fifth
            // has ColorantValue "NoApply".
            Assert.Equal(new[] { 70, 50, 30, 90 }, device.SuppliesList.Take(4).Select(s => s.StatusRemain));
            Assert.Equal("NoApply", device.SuppliesList[4].ColorantValue);
        }

        [Fact]
        public void Factory_picks_the_class_from_the_reported_model()
        {
            // Only Manufacturer "RICOH" and Model are set, so the choice depends on the name
            // alone.
            Statistic Pick(string model) => Statistic.GetInstance(new PrinterDevice { Manufacturer = "RICOH", Model = model });

            Assert.IsType<RicohMPC3003>(Pick("MP C3003"));
            // The lower-case "sp c262dnw" still selects RicohSPC262DNw, so matching ignores case.
            // An unknown MP C9999 falls back to RicohDefaultEngine.
            Assert.IsType<RicohSPC262DNw>(Pick("sp c262dnw"));
            Assert.IsType<RicohDefaultEngine>(Pick("MP C9999"));
        }

        [Fact]
        public void Default_helper_reads_a_counter_by_its_id_and_gives_0_for_an_unknown_id()
        {
            // The helper is built directly on the MP C307 device, without going through the
            // factory.
            var helper = new RicohDefaultHelper(SimulatedPrinters.Device("ricoh-mpc307"));

            // Id 701 yields 9000, the same value the MP C307 test reads as its Duplex total.
            Assert.Equal(9000, helper.GetCounter(701));
            // An id the table lacks returns 0 rather than throwing.
            Assert.Equal(0, helper.GetCounter(999));
        }
    }
}
