/*
 * Checks that Statistic.GetInstance picks the expected reader for each simulated device, and that
 * the reader fills the device's identity, capability flags, counters and supplies. Read runs all
 * five capability getters before any test asserts, so every test sees the flags already set. Find
 * and Values narrow an assertion to one counter type and its three figures.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.Commons.Supplies;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.FujiFilmModels;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.XeroxModels;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.XeroxModels.Engines;
using Xunit;

namespace dalvaLin.PrintersMonitor.Tests
{
    /// <summary>
    /// Xerox and FujiFilm printers through Statistic's factory: xerox-workcentre7970,
    /// xerox-phaser5550dn (a supply description that is not ASCII comes as an OctetString),
    /// xerox-colorqube8580dn and fuji-apeosc3570; and xerox-phaser6180mfp (tests/printers), read
    /// by its own class.
    /// </summary>
    public class XeroxTests
    {
        /// <summary>
        /// Assert.Single with a predicate fails when no counter or more than one counter has the
        /// type, so each lookup also proves that the type appears exactly once.
        /// </summary>
        private static Counter Find(PrinterDevice device, CounterType type)
        {
            return Assert.Single(device.CountersList, c => c.Type == type);
        }

        private static (int, int, int) Values(Counter counter)
        {
            return (counter.Total, counter.Mono, counter.Color);
        }

        private static (Statistic, PrinterDevice) Read(string community)
        {
            PrinterDevice device = SimulatedPrinters.Device(community);
            Statistic statistic = Statistic.GetInstance(device);
            // The capability getters fill the device flags only when they are called, so they run
            // here before the tests read IsColor and the other flags directly.
            statistic.GetIsColor(); statistic.GetIsScan(); statistic.GetIsFax(); statistic.GetIsCopier(); statistic.GetIsDuplex();
            return (statistic, device);
        }

        [Fact]
        public void WorkCentre7970_identity_and_capabilities()
        {
            var (statistic, device) = Read("xerox-workcentre7970");

            Assert.IsType<XeroxWorkCentre7970>(statistic);
            Assert.Equal("WC7970B2", statistic.GetSerialNumber());
            // Range(2, 12) yields 2 through 13, so the expected string is twelve parts from
            // "Part2:2.0" to "Part13:13.0" joined by ¬.
            Assert.Equal(string.Join("¬", Enumerable.Range(2, 12).Select(n => "Part" + n + ":" + n + ".0")), statistic.GetFirmwareVersion());
            Assert.True(device.IsColor && device.IsDuplex && device.IsScan && device.IsFax && device.IsCopier);
        }

        [Fact]
        public void WorkCentre7970_counters_are_the_standard_general_counter()
        {
            var (statistic, device) = Read("xerox-workcentre7970");
            statistic.LoadCountersList();

            // Assert.Single also fails if any other counter was added, so the 120000 General count
            // must be the only counter.
            Assert.Equal(120000, Assert.Single(device.CountersList).Total);
        }

        [Fact]
        public void WorkCentre7970_supplies_get_part_numbers_and_colorant_names()
        {
            var (statistic, device) = Read("xerox-workcentre7970");
            statistic.LoadSuppliesList();

            Supply black = device.SuppliesList[0];
            // The description carries the part number in parentheses while PartNumber holds it
            // alone, and the colorant is capitalised as "Black".
            Assert.Equal(("Black Toner (006R01509)", "006R01509", "Black", 50), (black.Description, black.PartNumber, black.ColorantValue, black.StatusRemain));
            // The colorant "ciano" is named by XeroxStatistics.GetColorantValue.
            Supply cyan = device.SuppliesList[1];
            Assert.Equal(("Toner Ciano (006R01510)", "Cyan", 20), (cyan.Description, cyan.ColorantValue, cyan.StatusRemain));
        }

        [Fact]
        public void Phaser5550DN_identity_and_standard_capabilities()
        {
            var (statistic, device) = Read("xerox-phaser5550dn");

            Assert.IsType<XeroxPhaser5550DN>(statistic);
            Assert.Equal("PH5550C3", statistic.GetSerialNumber());
            Assert.Equal("PS 5.1.0", statistic.GetFirmwareVersion());
            Assert.Equal((false, true, false, false, false), (device.IsColor, device.IsDuplex, device.IsScan, device.IsFax, device.IsCopier));
        }

        [Fact]
        public void Phaser5550DN_counters()
        {
            var (statistic, device) = Read("xerox-phaser5550dn");
            statistic.LoadCountersList();

            Assert.Equal(90000, Find(device, CounterType.General).Total);
            // Mono equals Total and Color is 0, matching IsColor being false for this device.
            Assert.Equal((88000, 88000, 0), Values(Find(device, CounterType.Print)));
            Assert.Equal(4000, Find(device, CounterType.Large).Total);
            Assert.Equal((20000, 20000, 0), Values(Find(device, CounterType.Duplex)));
        }

        [Fact]
        public void Phaser6180MFP_D_reads_fax_received_from_the_value_column()
        {
            PrinterDevice device = SimulatedPrinters.Device("xerox-phaser6180mfp");
            // The class is built directly instead of through Statistic.GetInstance, so no factory
            // selection is involved and no capability getters run first.
            new XeroxPhaser6180MFP_D(device).LoadCountersList();

            Assert.Equal(35, Find(device, CounterType.FaxReceived).Total);
        }

        [Fact]
        public void Phaser5550DN_supplies_decode_latin1_descriptions_and_take_the_drum_as_photo_conductor()
        {
            var (statistic, device) = Read("xerox-phaser5550dn");
            statistic.LoadSuppliesList();

            Supply toner = device.SuppliesList[0];
            // The expected description holds non-ASCII characters, so a wrong byte decoding fails
            // here; the toner's colorant is lowercase "black" while the drum's is "Black", and the
            // comparison is case-sensitive.
            Assert.Equal(("Cartucho de Impressão Preto (106R01294)", "106R01294", "black", 35000, 20), (toner.Description, toner.PartNumber, toner.ColorantValue, toner.MaxCapacity, toner.StatusRemain));
            Supply drum = device.SuppliesList[1];
            Assert.Equal((SupplyType.PhotoConductor, "Black", 50), (drum.Type, drum.ColorantValue, drum.StatusRemain));
        }

        [Fact]
        public void ColorQube8580DN_identity_and_fixed_capabilities()
        {
            var (statistic, device) = Read("xerox-colorqube8580dn");

            Assert.IsType<XeroxColorQube8580DN>(statistic);
            Assert.Equal("CQ8580A1", statistic.GetSerialNumber());
            Assert.Equal("1.40.5¬44.62.01¬7.106.0¬3017.104¬2.0.1", statistic.GetFirmwareVersion());
            Assert.Equal((true, true, false, false, false), (device.IsColor, device.IsDuplex, device.IsScan, device.IsFax, device.IsCopier));
        }

        [Fact]
        public void ColorQube8580DN_counters_include_the_colour_levels()
        {
            var (statistic, device) = Read("xerox-colorqube8580dn");
            statistic.LoadCountersList();

            // Exactly six counters: General, Print, Duplex and the three ColorLevel rows, so any
            // extra counter fails the count.
            Assert.Equal(6, device.CountersList.Count);
            Assert.Equal(40000, Find(device, CounterType.General).Total);
            // Print splits 40000 as 15000 mono plus 25000 colour, and Duplex splits 8000 as 3000
            // plus 5000.
            Assert.Equal((40000, 15000, 25000), Values(Find(device, CounterType.Print)));
            Assert.Equal((8000, 3000, 5000), Values(Find(device, CounterType.Duplex)));
            // The three colour levels, 1000 + 2000 + 22000, add up to 25000, the same as the Print
            // colour figure.
            Assert.Equal((1000, 2000, 22000), (Find(device, CounterType.ColorLevel_01).Total, Find(device, CounterType.ColorLevel_02).Total, Find(device, CounterType.ColorLevel_03).Total));
        }

        [Fact]
        public void ColorQube8580DN_supplies_name_the_solid_ink_kit_and_tray()
        {
            var (statistic, device) = Read("xerox-colorqube8580dn");
            statistic.LoadSuppliesList();

            Assert.Equal(65, device.SuppliesList[0].StatusRemain);
            // Positions are fixed: the second supply must be the maintenance kit and the third the
            // waste wax.
            Assert.Equal((SupplyType.MaintenanceKit, SupplyType.WasteWax), (device.SuppliesList[1].Type, device.SuppliesList[2].Type));
        }

        [Fact]
        public void ColorQube_instances_each_read_their_own_device()
        {
            var first = new PrinterDevice { Manufacturer = "Xerox", Model = "ColorQube 8580DN" };
            var second = new PrinterDevice { Manufacturer = "Xerox", Model = "ColorQube 8580DN" };
            Statistic firstStatistic = Statistic.GetInstance(first);
            // The second instance is created after the first, so a reader that was shared, or that
            // was bound to the latest device, would leave first.IsColor false or set
            // second.IsColor.
            Statistic.GetInstance(second);

            firstStatistic.GetIsColor();

            // second.IsColor staying false also shows that GetInstance alone does not set the
            // flag; only the getter does.
            Assert.Equal((true, false), (first.IsColor, second.IsColor));
        }

        [Fact]
        public void ApeosC3570_identity_and_capabilities()
        {
            var (statistic, device) = Read("fuji-apeosc3570");

            Assert.IsType<FujiApeosC3570>(statistic);
            Assert.Equal("FJ3570X12", statistic.GetSerialNumber());
            Assert.Equal("1.2.3", statistic.GetFirmwareVersion());
            Assert.True(device.IsColor && device.IsDuplex && device.IsScan && device.IsFax && device.IsCopier);
        }

        [Fact]
        public void ApeosC3570_counters()
        {
            var (statistic, device) = Read("fuji-apeosc3570");
            statistic.LoadCountersList();

            Assert.Equal(22000, Find(device, CounterType.General).Total);
            // Print 15000 is 9000 mono plus 6000 colour, and Copy 5000 is 3000 plus 2000.
            Assert.Equal((15000, 9000, 6000), Values(Find(device, CounterType.Print)));
            Assert.Equal((5000, 3000, 2000), Values(Find(device, CounterType.Copy)));
            Assert.Equal(1500, Find(device, CounterType.Scan).Total);
        }

        [Fact]
        public void ApeosC3570_toner_capacities_come_from_the_fixed_indexes()
        {
            var (statistic, device) = Read("fuji-apeosc3570");
            statistic.LoadSuppliesList();

            Assert.Equal((6000, 50), (device.SuppliesList[0].MaxCapacity, device.SuppliesList[0].StatusRemain));
            // Capacities are asserted as exact counts: the second supply is yellow, with 8000 as
            // MaxCapacity and 25 remaining.
            Assert.Equal(("yellow", 8000, 25), (device.SuppliesList[1].ColorantValue, device.SuppliesList[1].MaxCapacity, device.SuppliesList[1].StatusRemain));
        }

        [Fact]
        public void Factories_pick_the_class_from_the_reported_model()
        {
            Statistic Pick(string maker, string model) => Statistic.GetInstance(new PrinterDevice { Manufacturer = maker, Model = model });

            Assert.IsType<XeroxWorkCentreM20i>(Pick("Xerox", "WorkCentre M20i"));
            // The model is given in lowercase, so this case expects the model match to ignore
            // case.
            Assert.IsType<XeroxPhaser6180MFP_D>(Pick("Xerox", "phaser 6180mfp-d"));
            Assert.IsType<XeroxAltaLinkEngine>(Pick("Xerox", "AltaLink C8045"));
            Assert.IsType<FujiApeosC3570>(Pick("FUJIFILM", "Apeos C3570"));
            // C2570 maps to the same class as C3570, so one reader covers both models.
            Assert.IsType<FujiApeosC3570>(Pick("FUJIFILM", "Apeos C2570"));
        }
    }
}
