/*
 * Fills the shared currentPrinter device with statistics for one printer model. The capability
 * flags are fixed values. Firmware and serial number are read over SNMP, and any failure gives an
 * empty string. Supplies come from HPPlotterEngine: each level is turned into a percentage, a part
 * number is taken from the engine's description, and then the description is replaced by a
 * per-colour SNMP read. Counters come from the base class. The first General counter has its
 * colour split cleared, and then HP-specific Total and Duplex counters are added.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.Commons.Supplies;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.HPModels.Engines;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;
using System.Collections.Generic;
using System.Net.NetworkInformation;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.HPModels
{
    public class HPColorLaserJetCP2025n : HPStatistics
    {

        /// <summary>
        /// This just initializes a variable to use the code smoothly and in less space.
        /// </summary>
        /// <param name="printerDevice"></param>
        public HPColorLaserJetCP2025n(PrinterDevice printerDevice)
        {
            // Every override below reads or writes currentPrinter, so it must be set here before
            // any of them is called.
            currentPrinter = printerDevice;
        }

        public override void GetIsCopier()
        {
            currentPrinter.IsCopier = false;
        }

        public override void GetIsDuplex()
        {
            currentPrinter.IsDuplex = true;
        }

        public override void GetIsColor()
        {
            currentPrinter.IsColor = true;
        }

        public override void GetIsFax()
        {
            currentPrinter.IsFax = false;
        }

        public override void GetIsScan()
        {
            currentPrinter.IsScan = false;
        }

        public override string GetFirmwareVersion()
        {
            try
            {
                // Remove(0, 2) drops the first two characters of the response text. A response
                // shorter than two characters throws, and the catch then returns an empty string.
                return SnmpHelper.GetResponse(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.3.5.0", currentPrinter).ToString().Remove(0, 2);
            }
            catch
            {
                return string.Empty;
            }
        }

        public override string GetSerialNumber()
        {
            try
            {
                // Any exception from the SNMP read or from converting the response is swallowed
                // here and returns an empty string.
                return SnmpHelper.GetResponse(".1.3.6.1.2.1.43.5.1.1.17.1", currentPrinter).ToString();
            }
            catch
            {
                return string.Empty;
            }
        }

        public override void LoadSuppliesList()
        {
            var hpPlotterEngine = new HPPlotterEngine(currentPrinter);
            hpPlotterEngine.LoadSuppliesList();

            foreach (Supply supply in currentPrinter.SuppliesList)
            {
                // The level must be computed while MaxCapacity still holds the engine's value,
                // because it is overwritten two steps later. For example, Level 30 and MaxCapacity
                // 60 give 50 for both StatusRemain and Level.
                supply.StatusRemain = supply.Level = GetSupplyLevelVia3Rule(supply);

                // The part number is parsed from the engine's original description, because the
                // description is replaced for the four known colorants below.
                supply.PartNumber = GetPartNumberFromDescription(supply.Description);

                supply.MaxCapacity = -2;

                // Lower-casing makes the colorant match case-insensitive. Supplies whose colorant
                // is none of the four keep their engine description.
                var colorantTMP = supply.ColorantValue.ToLower();

                if (colorantTMP.Equals("black"))
                {
                    // The four OIDs differ only in their last index, 1 to 4, which picks the table
                    // entry for each colour.
                    supply.Description = SnmpHelper.GetResponse(".1.3.6.1.2.1.43.11.1.1.6.1.1", currentPrinter).ToString();
                }
                else if (colorantTMP.Equals("cyan"))
                {
                    supply.Description = SnmpHelper.GetResponse(".1.3.6.1.2.1.43.11.1.1.6.1.2", currentPrinter).ToString();
                }
                else if (colorantTMP.Equals("magenta"))
                {
                    supply.Description = SnmpHelper.GetResponse(".1.3.6.1.2.1.43.11.1.1.6.1.3", currentPrinter).ToString();
                }
                else if (colorantTMP.Equals("yellow"))
                {
                    supply.Description = SnmpHelper.GetResponse(".1.3.6.1.2.1.43.11.1.1.6.1.4", currentPrinter).ToString();
                }
            }
        }

        public override void LoadCountersList()
        {
            // The base class fills the list first. Only the first General counter found has Color
            // and Mono set to 0, and its Total is kept.
            base.LoadCountersList();

            foreach (Counter counter in currentPrinter.CountersList)
            {
                if (counter.Type.Equals(CounterType.General))
                {
                    counter.Color = counter.Mono = 0;
                    break;
                }
            }

            var oCounter = new Counter(CounterType.Total);
            oCounter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.4.1.2.5.0", currentPrinter);
            oCounter.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.4.1.2.6.0", currentPrinter);
            oCounter.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.4.1.2.7.0", currentPrinter);
            Statistic.AddCounter(currentPrinter, oCounter);

            // The duplex counter carries only a Total value.
            var duplexCounter = new Counter(CounterType.Duplex);
            duplexCounter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.4.1.2.22.0", currentPrinter);
            Statistic.AddCounter(currentPrinter, duplexCounter);
        }

        /// <summary>
        /// This method updates the initial result of supply level.
        /// </summary>
        /// <param name="supply">Current supply.</param>
        /// <returns></returns>
        private static int GetSupplyLevelVia3Rule(Supply supply)
        {
            // This uses integer division, so the result is truncated: Level 7 with MaxCapacity 9
            // gives 700 / 9 = 77. A MaxCapacity of 0 throws DivideByZeroException, and this method
            // does not catch it.
            return supply.Level * 100 / supply.MaxCapacity;
        }
    }
}
