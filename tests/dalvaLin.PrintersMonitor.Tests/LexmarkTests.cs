/*
 * Checks the Lexmark and Dell readers. Some devices are read only over SNMP from simulated
 * printers, while others point IpAddressResolved at a local server, so that counters or supply
 * status come from a statistics page behind a socket login, a Spanish settings page or NPAP
 * replies. The At helper combines both: it loads the simulated printer by community, then
 * redirects its address. Each test goes through Statistic.GetInstance or builds a model class
 * directly, calls its loads, and checks what was written onto the PrinterDevice; the last test
 * drives the static HTML counter reader with its own list.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.DellModels;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.DellModels.Engines;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.LexmarkModels;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.LexmarkModels.Engines;
using Xunit;

namespace dalvaLin.PrintersMonitor.Tests
{
    /// <summary>
    /// Lexmark and Dell readers: lexmark-x560n over SNMP; lexmark-c734 whose statistics page comes
    /// after a login over a raw socket (stubs/printers/web/lexmark-c734 on 127.0.0.21); lexmark-x642e
    /// whose supplies' status comes over NPAP (stubs/printers/web/lexmark-x642e on 127.0.0.22);
    /// lexmark-c736's Spanish settings page (stubs/printers/web/lexmark-c736 on 127.0.0.23); and
    /// dell-2330dn and dell-5110cn over SNMP. The two stand-ins pass SNMP on to the simulated
    /// printers, so each of those printers is one address.
    /// </summary>
    public class LexmarkTests
    {
        /// <summary>
        /// Local server addresses for the three models that need more than SNMP; each server must
        /// be running for the tests that use it.
        /// </summary>
        private const string C734Address = "127.0.0.21";
        private const string X642eAddress = "127.0.0.22";
        private const string C736Address = "127.0.0.23";

        private static (int Total, int Mono, int Color) Count(PrinterDevice device, CounterType type)
        {
            Counter counter = device.CountersList.Single(c => c.Type == type);
            return (counter.Total, counter.Mono, counter.Color);
        }

        /// <summary>
        /// Loads the simulated printer for the community, then overwrites IpAddressResolved so that
        /// web, socket and NPAP requests go to the given address.
        /// </summary>
        private static PrinterDevice At(string community, string address)
        {
            PrinterDevice device = SimulatedPrinters.Device(community);
            device.IpAddressResolved = address;
            return device;
        }

        [Fact]
        public void X560n_identity_and_capabilities()
        {
            PrinterDevice device = SimulatedPrinters.Device("lexmark-x560n");
            Statistic statistic = Statistic.GetInstance(device);
            // Each getter sets the matching flag on the device, which the last assertion reads.
            statistic.GetIsColor(); statistic.GetIsScan(); statistic.GetIsFax(); statistic.GetIsCopier(); statistic.GetIsDuplex();

            Assert.IsType<LexmarkX560n>(statistic);
            Assert.Equal("LXK560N001", statistic.GetSerialNumber());
            Assert.Equal("LW.SA.P612", statistic.GetFirmwareVersion());
            Assert.True(device.IsColor && device.IsScan && device.IsFax && device.IsCopier && device.IsDuplex);
        }

        [Fact]
        public void X560n_counters_and_supplies()
        {
            PrinterDevice device = SimulatedPrinters.Device("lexmark-x560n");
            Statistic statistic = Statistic.GetInstance(device);
            statistic.LoadCountersList();
            statistic.LoadSuppliesList();

            // General carries its own mono and colour split here, 21000 + 9000 = 30000;
            // FaxReceived and Scan are checked by total only.
            Assert.Equal((30000, 21000, 9000), Count(device, CounterType.General));
            Assert.Equal((24000, 18000, 6000), Count(device, CounterType.Print));
            Assert.Equal(400, Count(device, CounterType.FaxReceived).Total);
            Assert.Equal((4000, 2500, 1500), Count(device, CounterType.Copy));
            Assert.Equal(750, Count(device, CounterType.Scan).Total);
            // Single fails unless exactly one supply was loaded.
            Assert.Equal("Black Cartridge 35", device.SuppliesList.Select(s => s.Description + " " + s.StatusRemain).Single());
        }

        [Fact]
        public void C734_reads_its_statistics_page_after_the_socket_login()
        {
            // At redirects the device so that the login and the statistics page are served by the
            // C734 server.
            PrinterDevice device = At("lexmark-c734", C734Address);
            Statistic statistic = Statistic.GetInstance(device);
            statistic.LoadCountersList();
            statistic.LoadSuppliesList();

            Assert.IsType<LexmarkC734>(statistic);
            Assert.Equal("LXKC734001", statistic.GetSerialNumber());
            Assert.Equal((2300, 1800, 500), Count(device, CounterType.Print));
            // General is expected at 2900, which is not the sum of Print and Copy (2300 + 260 =
            // 2560).
            Assert.Equal(2900, Count(device, CounterType.General).Total);
            Assert.Equal((40, 40, 0), Count(device, CounterType.FaxReceived));
            Assert.Equal((260, 200, 60), Count(device, CounterType.Copy));
            Assert.Equal((1100, 900, 200), Count(device, CounterType.A4));
            Assert.Equal(1200, Count(device, CounterType.Duplex).Total);
            Assert.Equal(12, Count(device, CounterType.ScanToCopy).Total);
            Assert.Equal(3, Count(device, CounterType.ScanToFax).Total);
            // ScanToStorage is booked twice, with totals 20 and 5, so it is read with Where rather
            // than the Count helper, whose Single would throw.
            Assert.Equal(new[] { 20, 5 }, device.CountersList.Where(c => c.Type == CounterType.ScanToStorage).Select(c => c.Total));
            Assert.Equal("Black Cartridge 80", device.SuppliesList.Select(s => s.Description + " " + s.StatusRemain).Single());
        }

        [Fact]
        public void C736_reads_a_Spanish_settings_page_in_the_case_it_was_sent()
        {
            PrinterDevice device = At("lexmark-c736", C736Address);
            // The C736 class is built directly, bypassing the factory, and only counters are
            // loaded.
            new LexmarkC736(device).LoadCountersList();

            Assert.Equal(5200, Count(device, CounterType.General).Total);
            Assert.Equal((4000, 3000, 1000), Count(device, CounterType.Print));
            Assert.Equal((1000, 800, 200), Count(device, CounterType.Copy));
            Assert.Equal(1400, Count(device, CounterType.Duplex).Total);
        }

        [Fact]
        public void X642e_takes_its_supplies_status_over_NPAP()
        {
            PrinterDevice device = At("lexmark-x642e", X642eAddress);
            Statistic statistic = Statistic.GetInstance(device);
            statistic.LoadCountersList();
            statistic.LoadSuppliesList();

            // The factory is still used here, so the model must map to LexmarkX642e before the
            // NPAP reads happen.
            Assert.IsType<LexmarkX642e>(statistic);
            Assert.Equal("LXKX642E01", statistic.GetSerialNumber());
            Assert.Equal("LR.BS.P311", statistic.GetFirmwareVersion());
            Assert.Equal(52000, Count(device, CounterType.General).Total);
            Assert.Equal(
                new[] { "Black Cartridge 73", "Photoconductor Kit 41" },
                device.SuppliesList.Select(s => s.Description + " " + s.StatusRemain));
        }

        [Fact]
        public void Npap_gives_the_supplies_serial_numbers()
        {
            // NpapHelper is given only the address and queried directly, with no PrinterDevice
            // involved.
            NpapHelper npap = new NpapHelper(X642eAddress);
            npap.LoadSuppliesSerialNumber();

            // The serial numbers are compared as an ordered list.
            Assert.Equal(new[] { "CAS00012345", "CAS00067890" }, npap.SuppliesSerialNumbers);
        }

        [Fact]
        public void Dell_2330dn_and_5110cn()
        {
            PrinterDevice dell2330 = SimulatedPrinters.Device("dell-2330dn");
            Statistic statistic2330 = Statistic.GetInstance(dell2330);
            statistic2330.LoadCountersList();
            statistic2330.LoadSuppliesList();
            PrinterDevice dell5110 = SimulatedPrinters.Device("dell-5110cn");
            Statistic statistic5110 = Statistic.GetInstance(dell5110);
            // GetIsColor is called for the 5110cn only, and IsColor is asserted for it alone.
            statistic5110.GetIsColor();
            statistic5110.LoadCountersList();
            statistic5110.LoadSuppliesList();

            Assert.IsType<Dell2330dn>(statistic2330);
            Assert.Equal(("DELL2330001", "2330dn FW 1.40"), (statistic2330.GetSerialNumber(), statistic2330.GetFirmwareVersion()));
            // The mono 2330dn books its whole General total as Mono.
            Assert.Equal((8800, 8800, 0), Count(dell2330, CounterType.General));
            Assert.Equal("Black Toner 55", dell2330.SuppliesList.Select(s => s.Description + " " + s.StatusRemain).Single());
            Assert.IsType<DellColor5110cn>(statistic5110);
            Assert.Equal(("DELL5110001", "5110cn FW 2.01"), (statistic5110.GetSerialNumber(), statistic5110.GetFirmwareVersion()));
            Assert.True(dell5110.IsColor);
            // General's parts, 7000 + 4900 = 11900, fall 100 short of its 12000 total.
            Assert.Equal((12000, 7000, 4900), Count(dell5110, CounterType.General));
            Assert.Equal("Cyan Toner cyan 15", dell5110.SuppliesList.Select(s => $"{s.Description} {s.ColorantValue} {s.StatusRemain}").Single());
        }

        [Theory]
        [InlineData("Lexmark", "X642e", typeof(LexmarkX642e))]
        [InlineData("Lexmark", "MX931dse", typeof(LexmarkMX931dse))]
        [InlineData("Lexmark", "E260dn", typeof(LexmarkDefaultModel))]
        [InlineData("Dell", "B5465", typeof(DellB5465))]
        [InlineData("Dell", "1130", typeof(DellDefaultModel))]
        public void Factory_picks_the_class_of_the_reported_model(string maker, string model, Type expected)
        {
            // Only maker and model are set; an unlisted model of each maker falls back to that
            // maker's default class.
            PrinterDevice device = new PrinterDevice { Manufacturer = maker, Model = model };

            Assert.IsType(expected, Statistic.GetInstance(device));
        }

        [Fact]
        public void Html_counters_add_up_or_stand_alone_as_asked()
        {
            // The value " 1 234" uses a space between digit groups and is read as 1234.
            string html = "<h3>Uso de digitalizacao</h3><table><tr><td><p>Rede</p></td><td><p> 1 234</p></td></tr>"
                + "<tr><td><p>Local</p></td><td><p> 6</p></td></tr><tr><td><p>Fax</p></td><td><p> 0</p></td></tr></table>";
            List<Counter> counters = new List<Counter>();

            // With both flags false, the "rede" and "local" calls end as one ScanToStorage counter
            // with Total 1234 + 6 = 1240 and Color 6.
            LexmarkStatistics.GetCounterInHtmlWhere(html, "uso de digitaliza", "rede", CounterType.ScanToStorage, false, false, counters);
            LexmarkStatistics.GetCounterInHtmlWhere(html, "uso de digitaliza", "local", CounterType.ScanToStorage, false, false, counters);
            // With both flags true, the same "local" row stands alone as a new counter, (6, 0).
            LexmarkStatistics.GetCounterInHtmlWhere(html, "uso de digitaliza", "local", CounterType.ScanToStorage, true, true, counters);
            // The Fax row reads 0 and adds no counter, so the list ends with two entries.
            LexmarkStatistics.GetCounterInHtmlWhere(html, "uso de digitaliza", "fax", CounterType.ScanToFax, false, false, counters);

            Assert.Equal(new[] { (1240, 6), (6, 0) }, counters.Select(c => (c.Total, c.Color)));
        }
    }
}
