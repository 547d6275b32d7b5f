/*
 * Checks the Kyocera and Utax readers against simulated printers. Statistic.GetInstance picks the
 * reader class, identified here by its type name, from the device's maker and model, and the loads
 * write counters and supplies back onto the PrinterDevice. Find and Tuple are internal, so they
 * are reachable from other test classes in the assembly; Find fails unless exactly one counter of
 * a type exists, which also guards against paper sizes being booked twice. One test builds
 * KyoceraFSC5250DN directly on the FS4300dn data and runs the supplies load after the counters
 * load, pinning the result of that order.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.KyoceraModels;
using Xunit;

namespace dalvaLin.PrintersMonitor.Tests
{
    /// <summary>
    /// Kyocera and Utax readers against stubs/printers/kyocera-taskalfa5551ci, kyocera-fs4300dn and
    /// utax-2508ci.
    /// </summary>
    public class KyoceraTests
    {
        /// <summary>
        /// Assert.Single fails when the counter type is missing or appears more than once, so every
        /// lookup also asserts that the type was booked exactly once.
        /// </summary>
        internal static Counter Find(PrinterDevice device, CounterType type)
        {
            return Assert.Single(device.CountersList, c => c.Type == type);
        }

        [Fact]
        public void TaskAlfa5551ci_identity_and_fixed_capabilities()
        {
            PrinterDevice device = SimulatedPrinters.Device("kyocera-taskalfa5551ci");
            Statistic statistic = Statistic.GetInstance(device);
            // The getters are called for their side effect of setting the device's Is* flags
            // checked below.
            statistic.GetIsColor(); statistic.GetIsScan(); statistic.GetIsFax(); statistic.GetIsCopier(); statistic.GetIsDuplex();

            Assert.Equal("KyoceraTaskAlfa5551ci", statistic.GetType().Name);
            Assert.Equal("LXK5551001", statistic.GetSerialNumber());
            // The firmware parts are expected joined by ¬ in exactly this order.
            Assert.Equal("FW01¬FW02¬FW03¬FW04¬FW05¬FW06¬FW07¬FW08¬FW10¬FW15¬FW16¬FW17", statistic.GetFirmwareVersion());
            Assert.True(device.IsColor && device.IsScan && device.IsFax && device.IsCopier && device.IsDuplex);
        }

        [Fact]
        public void TaskAlfa5551ci_counters_take_the_A3_layout_and_the_colour_levels()
        {
            PrinterDevice device = SimulatedPrinters.Device("kyocera-taskalfa5551ci");
            Statistic.GetInstance(device).LoadCountersList();

            Assert.Equal(90000, Find(device, CounterType.General).Total);
            // Copy and Print hold mono plus colour: 2000 + 470 = 2470 and 1000 + 350 = 1350.
            Assert.Equal((2470, 2000, 470), Tuple(Find(device, CounterType.Copy)));
            Assert.Equal((1350, 1000, 350), Tuple(Find(device, CounterType.Print)));
            // FaxReceived differs: its total of 35 equals the mono part and does not include the
            // colour 5.
            Assert.Equal((35, 35, 5), Tuple(Find(device, CounterType.FaxReceived)));
            Assert.Equal(15, Find(device, CounterType.ScanToOther).Total);
            // Paper sizes split into mono and colour, for example A3 100 = 60 + 40 and
            // UnknownPaper 2300 = 1380 + 920.
            Assert.Equal((100, 60, 40), Tuple(Find(device, CounterType.A3)));
            Assert.Equal((300, 180, 120), Tuple(Find(device, CounterType.A4)));
            Assert.Equal((2300, 1380, 920), Tuple(Find(device, CounterType.UnknownPaper)));
            Assert.Equal(3000, Find(device, CounterType.ColorLevel_01).Total);
            Assert.Equal(120, Find(device, CounterType.ColorLevel_02).Total);
            Assert.Equal(700, Find(device, CounterType.ColorLevel_03).Total);
            Assert.Equal(4321, Find(device, CounterType.Duplex).Total);
        }

        [Fact]
        public void TaskAlfa5551ci_supplies_take_a_TK_description_as_part_number()
        {
            PrinterDevice device = SimulatedPrinters.Device("kyocera-taskalfa5551ci");
            Statistic.GetInstance(device).LoadSuppliesList();

            // The first supply has its TK description taken as part number, while the second is
            // left with an empty one.
            Assert.Equal(new[] { "TK-8705K", "" }, device.SuppliesList.Select(s => s.PartNumber));
            Assert.Equal(60, device.SuppliesList[0].Level);
        }

        [Fact]
        public void FS4300dn_reads_the_Kyocera_base_and_books_A4_and_Letter_as_mono()
        {
            PrinterDevice device = SimulatedPrinters.Device("kyocera-fs4300dn");
            Statistic statistic = Statistic.GetInstance(device);
            statistic.GetIsColor(); statistic.GetIsScan(); statistic.GetIsDuplex();
            statistic.LoadCountersList();
            statistic.LoadSuppliesList();

            Assert.Equal("KyoceraFS4300dn", statistic.GetType().Name);
            Assert.Equal("QVN4300777", statistic.GetSerialNumber());
            Assert.Equal("System:2H0_2F00¬Engine:2H0_1000", statistic.GetFirmwareVersion());
            // The FS4300dn reports neither colour nor scan, and every paper counter below has a
            // Color of 0.
            Assert.False(device.IsColor || device.IsScan);
            Assert.True(device.IsDuplex);
            Assert.Equal(52000, Find(device, CounterType.General).Total);
            // A4 and Letter put their whole total into Mono (1001 and 1006), while B5 and
            // UnknownPaper carry totals larger than their mono parts: 1002 with 20, 2017 with 170.
            Assert.Equal((1001, 1001, 0), Tuple(Find(device, CounterType.A4)));
            Assert.Equal((1002, 20, 0), Tuple(Find(device, CounterType.B5)));
            Assert.Equal((1006, 1006, 0), Tuple(Find(device, CounterType.Letter)));
            Assert.Equal((2017, 170, 0), Tuple(Find(device, CounterType.UnknownPaper)));
            Assert.Equal((51500, 51500, 0), Tuple(Find(device, CounterType.Print)));
            // Here the single supply's Description reads TK-3130, whereas the FSC5250DN test below
            // finds the same text in PartNumber.
            Assert.Equal("TK-3130", Assert.Single(device.SuppliesList).Description);
        }

        [Fact]
        public void FSC5250DN_books_each_paper_size_once_when_supplies_are_read_after_counters()
        {
            PrinterDevice device = SimulatedPrinters.Device("kyocera-fs4300dn");
            // The FSC5250DN reader is built directly on the FS4300dn data, skipping the factory,
            // and loads counters before supplies.
            var reader = new KyoceraFSC5250DN(device);
            reader.LoadCountersList();
            reader.LoadSuppliesList();

            // Find fails on a duplicate, so these checks show the supplies load did not book the
            // paper sizes a second time.
            Assert.Equal((1004, 40, 0), Tuple(Find(device, CounterType.Folio)));
            Assert.Equal((2017, 170, 0), Tuple(Find(device, CounterType.UnknownPaper)));
            Assert.Equal("TK-3130", Assert.Single(device.SuppliesList).PartNumber);
        }

        [Fact]
        public void Utax_maker_name_loses_its_TA_affix_before_the_model_is_read()
        {
            PrinterDevice device = SimulatedPrinters.Device("utax-2508ci");
            // Manufacturer is replaced by UTAX_TA; the factory must still reach the Utax reader
            // and strip the affix, leaving UTAX.
            device.Manufacturer = "UTAX_TA";
            Statistic statistic = Statistic.GetInstance(device);
            statistic.GetIsColor(); statistic.GetIsScan(); statistic.GetIsFax(); statistic.GetIsCopier(); statistic.GetIsDuplex();
            statistic.LoadCountersList();
            statistic.LoadSuppliesList();

            Assert.Equal("Utax2508ci", statistic.GetType().Name);
            Assert.Equal(("UTAX", "2508ci"), (device.Manufacturer, device.Model));
            Assert.Equal("UTX2508042", statistic.GetSerialNumber());
            Assert.Equal("2508ci FW 1.0", statistic.GetFirmwareVersion());
            Assert.True(device.IsColor && device.IsScan && device.IsCopier && device.IsDuplex);
            // The 2508ci is expected to report fax as absent while its other four capabilities are
            // present.
            Assert.False(device.IsFax);
            Assert.Equal(31000, Find(device, CounterType.General).Total);
            Assert.Equal("black", Assert.Single(device.SuppliesList).ColorantValue);
        }

        /// <summary>
        /// Maker case varies (KYOCERA, Kyocera) and the affix may lead (TA_UTAX); an unlisted model
        /// of either maker falls back to that maker's default reader.
        /// </summary>
        [Theory]
        [InlineData("KYOCERA", "FS-C5250DN", "KyoceraFSC5250DN")]
        [InlineData("Kyocera", "ECOSYS PA4500x", "KyoceraEcosysPA4500x")]
        [InlineData("KYOCERA", "ECOSYS M2040dn", "KyoceraDefaultModel")]
        [InlineData("UTAX", "P-C2655w MFP", "UtaxPC2655w")]
        [InlineData("TA_UTAX", "p-5532dn", "UtaxP5532DN")]
        [InlineData("UTAX", "P-4020 MFP", "UtaxDefaultModel")]
        public void Factory_picks_the_reader_from_maker_and_model(string maker, string model, string reader)
        {
            PrinterDevice device = new PrinterDevice { Manufacturer = maker, Model = model };

            Assert.Equal(reader, Statistic.GetInstance(device).GetType().Name);
        }

        /// <summary>
        /// Packs a counter into (Total, Mono, Color) so one Assert.Equal compares all three.
        /// </summary>
        internal static (int, int, int) Tuple(Counter counter)
        {
            return (counter.Total, counter.Mono, counter.Color);
        }
    }
}
