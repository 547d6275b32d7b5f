/*
 * Checks the Okidata readers. The MB491, and the MB780's identity and supplies, come from
 * simulated printers over SNMP, while MB780 counters come from a statistics page served at a local
 * web address, tried both with and without a user name. Each test lets Statistic.GetInstance or a
 * directly built model class fill the PrinterDevice, then compares counters through the Count
 * helper and supplies as joined strings.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.OkidataModels;
using Xunit;

namespace dalvaLin.PrintersMonitor.Tests
{
    /// <summary>
    /// Okidata readers against the simulated oki-mb491 and oki-mb780, and the MB780 statistics page
    /// served by stubs/printers/web/oki-mb780 on 127.0.0.20.
    /// </summary>
    public class OkidataTests
    {
        /// <summary>
        /// Address of the web server that serves the MB780 statistics page.
        /// </summary>
        private const string Mb780WebAddress = "127.0.0.20";

        private static (int Total, int Mono, int Color) Count(PrinterDevice device, CounterType type)
        {
            Counter counter = device.CountersList.Single(c => c.Type == type);
            return (counter.Total, counter.Mono, counter.Color);
        }

        [Fact]
        public void Mb491_identity_and_capabilities()
        {
            PrinterDevice device = SimulatedPrinters.Device("oki-mb491");
            Statistic statistic = Statistic.GetInstance(device);
            statistic.GetIsColor(); statistic.GetIsScan(); statistic.GetIsFax(); statistic.GetIsCopier(); statistic.GetIsDuplex();

            Assert.IsType<Mb491>(statistic);
            Assert.Equal("AK12345678", statistic.GetSerialNumber());
            Assert.Equal("MB491 Firmware 01.02", statistic.GetFirmwareVersion());
            // Only duplex is expected; the MB491 reports no colour, scan, fax or copier.
            Assert.Equal((false, false, false, false, true), (device.IsColor, device.IsScan, device.IsFax, device.IsCopier, device.IsDuplex));
        }

        [Fact]
        public void Mb491_counters_are_the_C610_ones_plus_the_mono_total()
        {
            PrinterDevice device = SimulatedPrinters.Device("oki-mb491");
            Statistic.GetInstance(device).LoadCountersList();

            // General keeps no split, while the added Total counter puts all 4800 into Mono.
            Assert.Equal((5000, 0, 0), Count(device, CounterType.General));
            Assert.Equal((4800, 4800, 0), Count(device, CounterType.Total));
        }

        [Fact]
        public void Mb491_supplies_take_the_toner_capacity_from_the_vendor_table()
        {
            PrinterDevice device = SimulatedPrinters.Device("oki-mb491");
            Statistic.GetInstance(device).LoadSuppliesList();

            // The toner's MaxCapacity of 7000 comes from the vendor table, and the drum carries
            // the colorant NoApply.
            Assert.Equal(
                new[] { "Toner Cartridge black 7000 60", "Image Drum NoApply 25000 80" },
                device.SuppliesList.Select(s => $"{s.Description} {s.ColorantValue} {s.MaxCapacity} {s.StatusRemain}"));
        }

        [Fact]
        public void Mb780_identity_and_supplies_over_snmp()
        {
            PrinterDevice device = SimulatedPrinters.Device("oki-mb780");
            Statistic statistic = Statistic.GetInstance(device);
            statistic.LoadSuppliesList();

            Assert.IsType<OKIMB780>(statistic);
            Assert.Equal("AK87654321", statistic.GetSerialNumber());
            Assert.Equal("MB780 Firmware LW.01", statistic.GetFirmwareVersion());
            Assert.Equal("Black Toner 45", device.SuppliesList.Select(s => s.Description + " " + s.StatusRemain).Single());
        }

        [Theory]
        [InlineData("")]
        [InlineData("admin")]
        public void Mb780_counters_come_from_the_statistics_page_with_or_without_login(string userName)
        {
            // The device is built by hand rather than from a simulated printer, so every counter
            // must come from the web page at that address.
            PrinterDevice device = new PrinterDevice { Manufacturer = "OKI", Model = "MB780", IpAddressResolved = Mb780WebAddress };
            // An empty user name and "admin" must yield the same counters.
            device.HttpCredential.UserName = userName;
            Statistic.GetInstance(device).LoadCountersList();

            Assert.Equal(1500, Count(device, CounterType.General).Total);
            Assert.Equal((1400, 1200, 200), Count(device, CounterType.Print));
            Assert.Equal((30, 30, 0), Count(device, CounterType.FaxReceived));
            Assert.Equal((300, 250, 50), Count(device, CounterType.Copy));
            Assert.Equal((15, 10, 5), Count(device, CounterType.A3));
            // A4 1111 = 910 + 201; Executive is expected to be present with all zeros, so Count's
            // Single still finds it.
            Assert.Equal((1111, 910, 201), Count(device, CounterType.A4));
            Assert.Equal((7, 7, 0), Count(device, CounterType.A5));
            Assert.Equal((4, 4, 0), Count(device, CounterType.Legal));
            Assert.Equal((0, 0, 0), Count(device, CounterType.Executive));
            Assert.Equal((6, 6, 0), Count(device, CounterType.Letter));
            Assert.Equal(400, Count(device, CounterType.Duplex).Total);
            Assert.Equal(45, Count(device, CounterType.Scan).Total);
        }

        [Fact]
        public void MC780_gives_each_of_its_added_supplies_its_own_control_id()
        {
            PrinterDevice device = SimulatedPrinters.Device("oki-mb780");
            // MC780 is built directly on the MB780 data, so its added supplies, such as the fuser
            // unit, are checked without the factory.
            new MC780(device).LoadSuppliesList();

            List<string> ids = device.SuppliesList.Select(s => s.ClientControlID).ToList();
            Assert.Contains("Fuser Unit OKI DATA CORP", device.SuppliesList.Select(s => s.Description));
            // Comparing the list with its own Distinct fails on any repeated ClientControlID.
            Assert.Equal(ids.Distinct(), ids);
        }

        /// <summary>
        /// An unlisted model falls back to the C610 reader.
        /// </summary>
        [Theory]
        [InlineData("MC780", typeof(MC780))]
        [InlineData("MB780", typeof(OKIMB780))]
        [InlineData("C999", typeof(C610))]
        public void Factory_picks_the_class_of_the_reported_model(string model, Type expected)
        {
            PrinterDevice device = new PrinterDevice { Manufacturer = "OKI", Model = model };

            Assert.IsType(expected, Statistic.GetInstance(device));
        }
    }
}
