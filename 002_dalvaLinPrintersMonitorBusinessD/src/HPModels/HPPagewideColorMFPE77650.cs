/*
 * Collects statistics for an HP PageWide colour MFP model over SNMP. Capability flags are fixed at
 * true, and supply part numbers come from the last word of each description. Counters are built
 * here from per-function mono and colour readings, summed into a total counter, and extended with
 * engine, duplex and A3 counters. With no GetFirmwareVersion override, the inherited one applies.
 * Every method works on the printerDevice stored by the constructor, and the A3 colour value
 * depends on IsColor already being set.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.Commons.Supplies;
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.HPModels
{
    public class HPPagewideColorMFPE77650 : HPStatistics
    {
        public HPPagewideColorMFPE77650(PrinterDevice printerDevice) { this.printerDevice = printerDevice; }

        #region (Device Information)
        public override void GetIsCopier() { printerDevice.IsCopier = true; }

        public override void GetIsFax() { printerDevice.IsFax = true; }

        public override void GetIsColor() { printerDevice.IsColor = true; }

        public override void GetIsDuplex() { 
            printerDevice.IsDuplex = true;
        }

        public override void GetIsScan() { printerDevice.IsScan = true; }
        #endregion

        public override void LoadSuppliesList()
        {
            // The base load must come first, because the loop reads the descriptions it loaded.
            base.LoadSuppliesList();

            foreach (Supply supply in printerDevice.SuppliesList)
            {
                try
                {
                    // The last space-separated word becomes the part number when it has at most
                    // nine characters and lacks "none". With "none", PartNumber is left as loaded,
                    // and longer words clear it. A description without a space makes Substring
                    // throw at index -1, and the catch turns that into an empty part number.
                    int indexOfLastSpace = supply.Description.LastIndexOf(" ");
                    int lengthFromDescription = supply.Description.Length - indexOfLastSpace;
                    string value = supply.Description.Substring(indexOfLastSpace, lengthFromDescription).Trim();

                    if (value.Length <= 9)
                    {
                        if (!value.ToLower().Contains("none"))
                        {
                            supply.PartNumber = value;
                        }
                    }
                    else
                    {
                        supply.PartNumber = string.Empty;
                    }
                }
                catch
                {
                    supply.PartNumber = string.Empty;
                }

                // Supplies the base class left as Other are re-typed as PaperFeed in the same
                // pass.
                if (supply.Type == SupplyType.Other)
                {
                    supply.Type = SupplyType.PaperFeed;
                }
            }
        }

        public override void LoadCountersList()
        {
            // total collects the mono values of print, copy and fax, and reverse collects the
            // colour values of print and copy. They become Mono and Color of Total_A4_Units.
            int total = 0;
            int reverse = 0;

            #region General Counters
            Counter generalCounter = new Counter(CounterType.General);
            generalCounter.Total = SnmpHelper.GetResponseInt32(base.OidGeneral, printerDevice);
            Statistic.AddCounter(printerDevice, generalCounter);
            #endregion

            #region Print Counters
            Counter printCounters = new Counter(CounterType.Print_A4_Units);
            printCounters.Mono = GetValueFromByteArray(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.44.1.1.0");
            total += printCounters.Mono;

            printCounters.Color = GetValueFromByteArray(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.44.2.1.0");
            reverse += printCounters.Color;

            printCounters.Total = printCounters.Mono + printCounters.Color;
            Statistic.AddCounter(printerDevice, printCounters);
            #endregion

            #region Copy Counters
            Counter copyCounters = new Counter(CounterType.Copy_A4_Units);
            copyCounters.Mono = GetValueFromByteArray(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.44.1.2.0");
            total += copyCounters.Mono;

            copyCounters.Color = GetValueFromByteArray(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.44.2.2.0");
            reverse += copyCounters.Color;

            copyCounters.Total = copyCounters.Mono + copyCounters.Color;
            Statistic.AddCounter(printerDevice, copyCounters);
            #endregion

            #region Fax Counters
            Counter faxCounters = new Counter(CounterType.Fax_A4_Units);
            // Fax has no colour reading, so its mono value is also its total and adds only to
            // total.
            faxCounters.Mono = GetValueFromByteArray(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.44.1.3.0");
            faxCounters.Total = faxCounters.Mono;
            total += faxCounters.Mono;
            Statistic.AddCounter(printerDevice, faxCounters);
            #endregion

            #region Total Counters
            Counter totalCounter = new Counter(CounterType.Total_A4_Units);
            totalCounter.Mono = total;
            totalCounter.Color = reverse;
            totalCounter.Total = totalCounter.Mono + totalCounter.Color;
            Statistic.AddCounter(printerDevice, totalCounter);
            #endregion

            #region Engine Counters
            Counter engineCounters = new Counter(CounterType.Engine_Cycles);
            // Engine cycles are read directly, not derived from the function counters above.
            engineCounters.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.4.1.2.6.0", printerDevice);
            engineCounters.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.4.1.2.7.0", printerDevice);
            engineCounters.Total = engineCounters.Mono + engineCounters.Color;
            Statistic.AddCounter(printerDevice, engineCounters);
            #endregion

            #region Duplex
            Counter pageCountersQtt = new Counter(CounterType.Duplex);
            pageCountersQtt.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.4.1.2.22.0", printerDevice);
            Statistic.AddCounter(printerDevice, pageCountersQtt);
            #endregion

            #region A3
            Counter a3Counters = new Counter(CounterType.A3);
            // A3 Total is read directly, while Mono adds three readings with the second counted
            // twice. For Total 500 and readings 200, 50 and 10, Mono is 200 + 100 + 10 = 310.
            a3Counters.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.4.1.8.5.1.27.0", printerDevice);
            a3Counters.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.1.1.27.0", printerDevice);
            a3Counters.Mono += SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.1.3.27.0", printerDevice) * 2;
            a3Counters.Mono += SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.1.10.27.0", printerDevice);

            // Color is the remainder only when IsColor is already true, which GetIsColor sets;
            // with Total 500 and Mono 310 it is 190. Otherwise Color is not assigned here.
            if (printerDevice.IsColor)
            {
                a3Counters.Color = a3Counters.Total - a3Counters.Mono;
            }
            Statistic.AddCounter(printerDevice, a3Counters);
            #endregion
        }
    }
}
