/*
 * Checks that Statistic.GetInstance returns the expected reader type for each model, and that the
 * reader fills the device correctly from a simulated printer. Read fetches a simulated device by
 * community name and builds its reader. The tests then call getters or loaders on the reader and
 * assert on the device, because the capability getters and the loaders such as LoadCountersList
 * write their results into the device's flags and lists. Counters flattens the counter list to
 * tuples so that a whole table can be compared in order.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.Commons.Supplies;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.SharpModels;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.SharpModels.Engines;
using Xunit;

namespace dalvaLin.PrintersMonitor.Tests
{
    /// <summary>
    /// The Sharp readers through Statistic's factory, against the simulated printers
    /// stubs/printers/sharp-*.snmprec.
    /// </summary>
    public class SharpTests
    {
        /// <summary>
        /// Returns the device alongside the reader because the reader writes what it reads into
        /// that same device, which is where the assertions look.
        /// </summary>
        private static (Statistic reader, PrinterDevice device) Read(string community)
        {
            PrinterDevice device = SimulatedPrinters.Device(community);
            return (Statistic.GetInstance(device), device);
        }

        private static (CounterType, int, int, int)[] Counters(PrinterDevice device)
        {
            // Each counter becomes (Type, Total, Mono, Color), so Assert.Equal compares element by
            // element in order: a missing, extra or reordered counter fails, while fields outside
            // the tuple are ignored.
            return device.CountersList.Select(c => (c.Type, c.Total, c.Mono, c.Color)).ToArray();
        }

        [Fact]
        public void Default_engine_identity_and_capabilities()
        {
            var (reader, device) = Read("sharp-default");

            // IsType checks the exact runtime type, so a subclass of SharpDefaultEngine would not
            // pass.
            Assert.IsType<SharpDefaultEngine>(reader);
            Assert.Equal(("SHARP", "MX-C357F"), (device.Manufacturer, device.Model));
            Assert.Equal("0502345600", reader.GetSerialNumber());
            Assert.Equal("SHARP MX-C357F 2.11", reader.GetFirmwareVersion());

            // The return values are discarded; each call sets the matching flag on the device, and
            // the tuple below reads those flags.
            reader.GetIsColor();
            reader.GetIsScan();
            reader.GetIsFax();
            reader.GetIsCopier();
            reader.GetIsDuplex();
            Assert.Equal((true, true, true, true, true), (device.IsColor, device.IsScan, device.IsFax, device.IsCopier, device.IsDuplex));
        }

        [Fact]
        public void Default_engine_counters_come_from_the_named_rows_of_the_counter_table()
        {
            var (reader, device) = Read("sharp-default");
            // General 11325 equals Print 7405 plus Copy 3920, and Other, ScanToMail and Large each
            // have a Total equal to Mono plus Color (20 = 12 + 8, 640 = 500 + 140, 505 = 410 +
            // 95).
            reader.LoadCountersList();

            // Print and copy have no total row, so their totals are mono plus colour; the
            // "Staple Count" and "Three Color Total Count" rows match no counter and are left out.
            Assert.Equal(new[]
            {
                (CounterType.General, 11325, 0, 0),
                (CounterType.Print, 7405, 5230, 2175),
                (CounterType.Copy, 3920, 3100, 820),
                (CounterType.Duplex, 1880, 0, 0),
                (CounterType.Total_Two_Color, 0, 0, 0),
                (CounterType.Total_Full_Color, 0, 0, 0),
                (CounterType.Total_Single_Color, 0, 0, 0),
                (CounterType.Total_Black_and_White, 0, 0, 0),
                (CounterType.Other, 20, 12, 8),
                (CounterType.ScanToStorage, 0, 0, 0),
                (CounterType.FaxSent, 77, 0, 0),
                (CounterType.FaxReceived, 121, 0, 0),
                (CounterType.Document_Feeder, 0, 0, 0),
                (CounterType.Document_Filing, 0, 0, 0),
                (CounterType.ScanToMail, 640, 500, 140),
                (CounterType.Large, 505, 410, 95),
                (CounterType.PostCard, 0, 0, 0),
            }, Counters(device));
        }

        [Fact]
        public void Default_engine_supplies()
        {
            var (reader, device) = Read("sharp-default");
            reader.LoadSuppliesList();

            // The projected supplies are compared as a sequence, so the order of the supply list
            // matters, and the waste container's "NoApply" colorant and StatusRemain of -3 must
            // come out exactly as written.
            Assert.Equal(new[]
            {
                ("Black Toner", SupplyType.Toner, "black", 75),
                ("Cyan Toner", SupplyType.Toner, "cyan", 40),
                ("Magenta Toner", SupplyType.Toner, "magenta", 55),
                ("Yellow Toner", SupplyType.Toner, "yellow", 20),
                ("Waste Toner Container", SupplyType.WasteToner, "NoApply", -3),
            }, device.SuppliesList.Select(s => (s.Description, s.Type, s.ColorantValue, s.StatusRemain)));
        }

        [Fact]
        public void MXM753N_identity()
        {
            var (reader, device) = Read("sharp-mxm753n");

            Assert.IsType<MXM753N>(reader);
            Assert.Equal("3504567800", reader.GetSerialNumber());
            Assert.Equal("SHARP MX-M753N 4.02", reader.GetFirmwareVersion());
        }

        [Fact]
        public void MXM753N_counters_read_fax_received_from_the_second_row_when_the_first_is_zero()
        {
            var (reader, device) = Read("sharp-mxm753n");
            reader.LoadCountersList();

            // On this model Print, Duplex, Copy and FaxReceived carry everything in Mono with
            // Color 0, Scan splits 4300 as 3900 + 400, and FaxReceived is expected to be 88.
            Assert.Equal(new[]
            {
                (CounterType.General, 98700, 0, 0),
                (CounterType.Print, 61200, 61200, 0),
                (CounterType.Duplex, 20400, 20400, 0),
                (CounterType.Copy, 37500, 37500, 0),
                (CounterType.FaxReceived, 88, 88, 0),
                (CounterType.Scan, 4300, 3900, 400),
            }, Counters(device));
        }

        [Theory]
        [InlineData("MX-2300N", typeof(MX2700))]
        [InlineData("MX-4500N", typeof(MX2700))]
        [InlineData("MX-C401", typeof(MX2610))]
        [InlineData("MX-4070N", typeof(MX4170N))]
        [InlineData("MX-M905", typeof(MXM905))]
        [InlineData("BP-C533WD", typeof(Bravivio.dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.SharpModels.BPC533WD))]
        [InlineData("MX-C357F", typeof(SharpDefaultEngine))]
        public void Factory_picks_the_reader_by_the_reported_model(string model, Type reader)
        {
            // Only Manufacturer and Model are set and no simulated record is read, so the choice
            // rests on those two strings; MX-2300N and MX-4500N both expect MX2700, so one reader
            // serves several models.
            Assert.IsType(reader, Statistic.GetInstance(new PrinterDevice { Manufacturer = "SHARP", Model = model }));
        }
    }
}
