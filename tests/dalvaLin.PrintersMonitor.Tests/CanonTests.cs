/*
 * Checks that Statistic.GetInstance picks the right Canon or Océ reader for a device and that the
 * reader fills the PrinterDevice it was given. Each test builds its device through Read, which
 * also runs the five capability getters, then calls LoadCountersList or LoadSuppliesList and
 * inspects the device's CountersList and SuppliesList rather than any return value. The last test
 * calls the factory on bare devices that carry only a maker and a model.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.Commons.Supplies;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.CanonModels;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.CanonModels.Engines;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.OceModels;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.OceModels.Engines;
using Xunit;

namespace dalvaLin.PrintersMonitor.Tests
{
    /// <summary>
    /// Canon and Océ printers through Statistic's factory: canon-c700 (CanonDefaultEngine's two
    /// counter tables by GET-BULK; the object after the tables ends the walk), canon-c700-secondary
    /// (tests/printers: only the secondary table, with nothing after it), canon-g6000 (inkjet,
    /// LBP new engine), canon-maxify (counter XML on 127.0.0.31, stubs/printers/web/canon-maxify)
    /// and oce-varioprint110 (the Océ counter table through OceDefaultModel).
    /// </summary>
    public class CanonTests
    {
        /// <summary>
        /// Fails the test unless exactly one counter in the list has the given type, so a
        /// duplicated or missing counter type is caught as well as a wrong value.
        /// </summary>
        private static Counter Find(PrinterDevice device, CounterType type)
        {
            return Assert.Single(device.CountersList, c => c.Type == type);
        }

        /// <summary>
        /// Orders the figures as total, mono, colour, which is the order every expected tuple in
        /// this class uses.
        /// </summary>
        private static (int, int, int) Values(Counter counter)
        {
            return (counter.Total, counter.Mono, counter.Color);
        }

        /// <summary>
        /// Returns the reader together with its device after the capability getters have run, so
        /// tests can assert on device.IsColor, IsDuplex and the other flags directly.
        /// </summary>
        private static (Statistic, PrinterDevice) Read(string community, string address = null)
        {
            PrinterDevice device = SimulatedPrinters.Device(community);
            // A null address keeps the one SimulatedPrinters.Device set. Only the Maxify tests
            // pass one, because their counters are read from the web page at 127.0.0.31.
            device.IpAddressResolved = address ?? device.IpAddressResolved;
            Statistic statistic = Statistic.GetInstance(device);
            // All five getters run even in tests that only check counters or supplies, so list
            // loading is always exercised after capability detection.
            statistic.GetIsColor(); statistic.GetIsScan(); statistic.GetIsFax(); statistic.GetIsCopier(); statistic.GetIsDuplex();
            return (statistic, device);
        }

        [Fact]
        public void C700_identity_and_standard_capabilities()
        {
            var (statistic, device) = Read("canon-c700");

            // The C700 model gets its own class here, while an unlisted imageRUNNER falls back to
            // CanonDefaultModel in the factory test.
            Assert.IsType<C700>(statistic);
            Assert.Equal("QKR20345", statistic.GetSerialNumber());
            Assert.Equal("imagePRESS C700 Controller 2.10", statistic.GetFirmwareVersion());
            // The tuple is ordered colour, duplex, scan, fax, copier. Only colour and duplex are
            // expected to be detected for this model.
            Assert.Equal((true, true, false, false, false), (device.IsColor, device.IsDuplex, device.IsScan, device.IsFax, device.IsCopier));
        }

        [Fact]
        public void C700_counters_come_from_the_primary_table_falling_back_to_the_secondary()
        {
            var (statistic, device) = Read("canon-c700");
            statistic.LoadCountersList();

            Assert.Equal(150000, Find(device, CounterType.General).Total);
            // The total 150000 is mono 90000 plus colour 60000, and it matches the General counter
            // above.
            Assert.Equal((150000, 90000, 60000), Values(Find(device, CounterType.Total)));
            // Large follows the same split: 12000 mono plus 8000 colour make 20000.
            Assert.Equal((20000, 12000, 8000), Values(Find(device, CounterType.Large)));
            Assert.Equal(40000, Find(device, CounterType.Duplex).Total);
            Assert.Equal(120, Find(device, CounterType.Report).Total);
            // 102 is only in the secondary table; 104 is "0" in the primary one.
            Assert.Equal(5, Find(device, CounterType.C_102_total_2).Total);
            Assert.Equal(33, Find(device, CounterType.C_104_total_S).Total);
            Assert.Equal(77, Find(device, CounterType.C_913).Total);
            Assert.Equal(66, Find(device, CounterType.C_914).Total);
        }

        [Fact]
        public void C700_with_only_the_secondary_table_at_the_end_of_its_data_reads_that_table()
        {
            // tests/printers/canon-c700-secondary: no primary table and no object after the tables.
            PrinterDevice device = SimulatedPrinters.Device("canon-c700-secondary");
            // Skips Read, so no capability getter runs; only the counters are loaded, from the
            // device's own address.
            Statistic.GetInstance(device).LoadCountersList();

            // Colour is 0 with only the secondary table present, while total and mono equal the
            // two-table case.
            Assert.Equal((150000, 90000, 0), Values(Find(device, CounterType.Total)));
        }

        [Fact]
        public void C700_drum_is_reported_as_photo_conductor()
        {
            var (statistic, device) = Read("canon-c700");
            statistic.LoadSuppliesList();

            // The first supply is the toner, with its description, colourant and 70 remaining.
            Assert.Equal(("Black Toner", "black", 70), (device.SuppliesList[0].Description, device.SuppliesList[0].ColorantValue, device.SuppliesList[0].StatusRemain));
            // The second supply is the drum, which must be typed PhotoConductor.
            Assert.Equal(SupplyType.PhotoConductor, device.SuppliesList[1].Type);
        }

        [Fact]
        public void G6000_identity_and_capabilities()
        {
            var (statistic, device) = Read("canon-g6000");

            Assert.IsType<CanonG6000>(statistic);
            Assert.Equal("KMAB01234", statistic.GetSerialNumber());
            Assert.Equal("1.050", statistic.GetFirmwareVersion());
            Assert.True(device.IsColor && device.IsDuplex && device.IsScan && device.IsFax && device.IsCopier);
        }

        [Fact]
        public void G6000_counters_are_the_typed_table_plus_a_total_from_its_black_and_colour_entries()
        {
            var (statistic, device) = Read("canon-g6000");
            statistic.LoadCountersList();

            // There must be exactly 15 counters: the typed table's entries plus the Total counter
            // built from them. An added or lost entry fails here.
            Assert.Equal(15, device.CountersList.Count);
            Assert.Equal(5200, Find(device, CounterType.General).Total);
            // Print carries only a total; its mono and colour stay 0.
            Assert.Equal((3100, 0, 0), Values(Find(device, CounterType.Print)));
            Assert.Equal(3000, Find(device, CounterType.Small_Black).Total);
            // 3150 black plus 2050 colour gives 5200, the same figure as General.
            Assert.Equal((5200, 3150, 2050), Values(Find(device, CounterType.Total)));
        }

        [Fact]
        public void G6000_supplies_come_from_the_printer_mib()
        {
            var (statistic, device) = Read("canon-g6000");
            statistic.LoadSuppliesList();

            // The four supplies keep their table order, read here by their remaining levels.
            Assert.Equal(new[] { 90, 80, 70, 60 }, device.SuppliesList.Select(s => s.StatusRemain));
            Assert.Equal(SupplyType.Ink, device.SuppliesList[0].Type);
        }

        [Fact]
        public void Maxify_identity_and_capabilities()
        {
            // The address points the reader at the counter XML page the Maxify tests need.
            var (statistic, device) = Read("canon-maxify", "127.0.0.31");

            Assert.IsType<CanonMaxifyEngine>(statistic);
            Assert.Equal("NSMB51007", statistic.GetSerialNumber());
            Assert.Equal("1.020", statistic.GetFirmwareVersion());
            Assert.True(device.IsColor && device.IsDuplex && device.IsScan && device.IsFax && device.IsCopier);
        }

        [Fact]
        public void Maxify_counters_come_from_its_counter_xml()
        {
            var (statistic, device) = Read("canon-maxify", "127.0.0.31");
            statistic.LoadCountersList();

            // General's 1540 equals Print 1200 plus Copy 300 plus Fax 40. Its mono and colour stay
            // 0 even though Print is split.
            Assert.Equal((1540, 0, 0), Values(Find(device, CounterType.General)));
            Assert.Equal((1200, 700, 500), Values(Find(device, CounterType.Print)));
            Assert.Equal((300, 200, 100), Values(Find(device, CounterType.Copy)));
            Assert.Equal((40, 40, 0), Values(Find(device, CounterType.Fax)));
            Assert.Equal((15, 15, 0), Values(Find(device, CounterType.FaxSent)));
            // Duplex 250 plus Simplex 1290 also comes to 1540.
            Assert.Equal((250, 1290), (Find(device, CounterType.Duplex).Total, Find(device, CounterType.Simplex).Total));
            Assert.Equal((80, 60, 20), (Find(device, CounterType.ScanToFlatbed).Total, Find(device, CounterType.ScanToADFSimplex).Total, Find(device, CounterType.ScanToADFDuplex).Total));
        }

        [Fact]
        public void Maxify_supplies_come_from_the_printer_mib()
        {
            var (statistic, device) = Read("canon-maxify", "127.0.0.31");
            statistic.LoadSuppliesList();

            // The colourants must come out in this exact order.
            Assert.Equal(new[] { "black", "cyan", "magenta", "yellow" }, device.SuppliesList.Select(s => s.ColorantValue));
            Assert.Equal(45, device.SuppliesList[0].StatusRemain);
        }

        [Fact]
        public void VarioPrint110_identity_and_standard_capabilities()
        {
            var (statistic, device) = Read("oce-varioprint110");

            Assert.IsType<OceVarioPrint110>(statistic);
            Assert.Equal("OVP110042", statistic.GetSerialNumber());
            Assert.Equal("VarioPrint 110 R3.2", statistic.GetFirmwareVersion());
            // This model is a mono, duplex-only printer: every other capability flag is false.
            Assert.Equal((false, true, false, false, false), (device.IsColor, device.IsDuplex, device.IsScan, device.IsFax, device.IsCopier));
        }

        [Fact]
        public void VarioPrint110_counters_are_the_oce_table_with_total_and_large_copied_to_mono()
        {
            var (statistic, device) = Read("oce-varioprint110");
            statistic.LoadCountersList();

            // General 480000 and Total 500000 differ, but each has its whole total copied to mono
            // and 0 in colour.
            Assert.Equal((480000, 480000, 0), Values(Find(device, CounterType.General)));
            Assert.Equal((500000, 500000, 0), Values(Find(device, CounterType.Total)));
            Assert.Equal((1000, 1000, 0), Values(Find(device, CounterType.Large)));
            Assert.Equal(200000, Find(device, CounterType.Duplex).Total);
            Assert.Equal((7, 3), (Find(device, CounterType.C_913).Total, Find(device, CounterType.C_914).Total));
        }

        [Fact]
        public void VarioPrint110_supplies_come_from_the_printer_mib()
        {
            var (statistic, device) = Read("oce-varioprint110");
            statistic.LoadSuppliesList();

            // Assert.Single also fails if a second supply appears.
            Assert.Equal(("Toner Black", 50), (Assert.Single(device.SuppliesList).Description, device.SuppliesList[0].StatusRemain));
        }

        [Fact]
        public void Factories_pick_the_class_from_the_reported_model()
        {
            // The device carries only a maker and a model, so the choice rests on those two
            // strings.
            Statistic Pick(string maker, string model) => Statistic.GetInstance(new PrinterDevice { Manufacturer = maker, Model = model });

            Assert.IsType<CanonG6000>(Pick("Canon", "G6000"));
            Assert.IsType<CanonMaxifyEngine>(Pick("Canon", "MAXIFY MB2150"));
            // A lower-case model still gives CanonMaxifyEngine, so the model match here does not
            // depend on case.
            Assert.IsType<CanonMaxifyEngine>(Pick("Canon", "maxify mb5150"));
            Assert.IsType<CanonLBPEngine>(Pick("Canon", "LBP623Cdw"));
            Assert.IsType<CanonDefaultModel>(Pick("Canon", "imageRUNNER 2630"));
            Assert.IsType<OceImagePRESSV1000>(Pick("Oce", "imagePRESS V1000"));

            // Starts from a readable device and overwrites its maker and model. A model missing
            // from the Océ list then falls back to OceDefaultModel.
            PrinterDevice unlisted = SimulatedPrinters.Device("oce-varioprint110");
            unlisted.Manufacturer = "Oce";
            unlisted.Model = "ColorWave 3500";
            Assert.IsType<OceDefaultModel>(Statistic.GetInstance(unlisted));
        }
    }
}
