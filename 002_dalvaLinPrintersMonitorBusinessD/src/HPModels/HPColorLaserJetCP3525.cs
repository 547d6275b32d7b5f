/*
 * Fills the shared currentPrinter device for this model. The capability flags are fixed values.
 * The firmware string joins two decoded SNMP values. Supplies from the base class are retyped from
 * keywords in their descriptions, and each part number is parsed from the description's last word.
 * Counters are assembled in a fixed order: the FutureSmart counters are loaded and their
 * Engine_Cycles and Duplex entries removed, then the HPDuplexEngine counters and this class's own
 * engine-cycles counter are added, and finally HPNewA4Units and the paper-size counters from
 * direct SNMP reads.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.Commons.Supplies;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.HPModels.Engines;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;
using System.Linq;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.HPModels
{
    /// <summary>
    /// HP CP3525 Statistic collector.
    /// This model add duplex and color counter and A4 and A5 counters,
    /// so it is implemnted the unhandeled counter verification, and some others improvements.
    /// </summary>
    public class HPColorLaserJetCP3525 : HPStatistics
    {
        public HPColorLaserJetCP3525(PrinterDevice printerDevice)
        {
            // Every override reads or writes currentPrinter, so the constructor must set it first.
            currentPrinter = printerDevice;
        }

        public override void GetIsColor()
        {
            currentPrinter.IsColor = true;
        }

        public override void GetIsDuplex()
        {
            currentPrinter.IsDuplex = true;
        }

        public override void GetIsFax()
        {
            currentPrinter.IsFax = false;
        }

        public override void GetIsScan()
        {
            currentPrinter.IsScan = false;
        }

        public override void GetIsCopier()
        {
            currentPrinter.IsCopier = false;
        }

        public override string GetFirmwareVersion()
        {
            // Each response is decoded with HexToString and loses its first two characters. The
            // result is "first¬second", where first comes from the OID ending 6.0 and second from
            // the one ending 5.0. Nothing is caught here, so a failed read propagates to the
            // caller.
            return HexToString(SnmpHelper.GetResponse(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.3.6.0", currentPrinter).ToString()).Remove(0, 2) + "¬" + HexToString(SnmpHelper.GetResponse(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.3.5.0", currentPrinter).ToString()).Remove(0, 2);
        }

        public override void LoadSuppliesList()
        {
            base.LoadSuppliesList();

            foreach (Supply supply in currentPrinter.SuppliesList)
            {
                // The three checks are independent ifs. A description containing both keywords
                // ends up as WasterToner, because that check runs last.
                if (supply.Type == SupplyType.TonerCartidge)
                {
                    supply.Type = SupplyType.Toner;
                    supply.MaxCapacity = -2;
                }
                if (supply.Description.ToLower().Contains("image fuser kit"))
                {
                    supply.Type = SupplyType.ImageFuserKit;
                }
                if (supply.Description.ToLower().Contains("collection unit"))
                {
                    supply.Type = SupplyType.WasterToner;
                }
                // Take the last space-separated word: "Toner ABC123" gives start 5 and length 7,
                // so " ABC123" is trimmed to "ABC123". With no space, start is -1 and Substring
                // throws, which the catch turns into an empty part number.
                try
                {
                    var start = supply.Description.LastIndexOf(" ");
                    var length = supply.Description.Length - start;
                    var partNumberTMP = supply.Description.Substring(start, length).Trim();
                    if (partNumberTMP.Length <= 9)
                    {
                        // A word of nine characters or fewer that contains "none" leaves
                        // PartNumber as the base class set it. Longer words clear it.
                        if (!partNumberTMP.ToLower().Contains("none"))
                        {
                            supply.PartNumber = partNumberTMP;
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
            }
        }

        public override void LoadCountersList()
        {
            var hpFutureSmartDefault = new HPFutureSmartDefault(currentPrinter);
            hpFutureSmartDefault.LoadCountersList();

            // ToList iterates over a snapshot, so removing from CountersList inside the loop does
            // not break the enumeration. Every Engine_Cycles and Duplex counter loaded so far is
            // removed before the replacements below are added.
            foreach (Counter counter in currentPrinter.CountersList.ToList())
            {
                if (counter.Type.Equals(CounterType.Engine_Cycles))
                {
                    currentPrinter.CountersList.Remove(counter);
                }
                if (counter.Type.Equals(CounterType.Duplex))
                {
                    currentPrinter.CountersList.Remove(counter);
                }
            }

            var hpDuplexEngine = new HPDuplexEngine(currentPrinter);
            hpDuplexEngine.LoadCountersList();

            var engine = new Counter(CounterType.Engine_Cycles);
            // OidGeneral is an inherited field. Mono is derived rather than read: a Total of 1000
            // with a Color of 300 gives a Mono of 700.
            engine.Total = SnmpHelper.GetResponseInt32(OidGeneral, currentPrinter);
            engine.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.4.1.2.7.0", currentPrinter);
            engine.Mono = engine.Total - engine.Color;


            Statistic.AddCounter(currentPrinter, engine);

            var newA4Units = new HPNewA4Units(currentPrinter);
            newA4Units.LoadCountersList();

            // Each paper-size counter carries only a Total value. The OIDs differ only in their
            // second-to-last index.
            var letter = new Counter(CounterType.Letter);
            letter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.4.1.8.5.1.2.0", currentPrinter);
            Statistic.AddCounter(currentPrinter, letter);

            var legal = new Counter(CounterType.Legal);
            legal.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.4.1.8.5.1.3.0", currentPrinter);
            Statistic.AddCounter(currentPrinter, legal);

            var Oficio = new Counter(CounterType.Oficio);
            Oficio.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.4.1.8.5.1.10.0", currentPrinter);
            Statistic.AddCounter(currentPrinter, Oficio);

            var A5 = new Counter(CounterType.A5);
            A5.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.4.1.8.5.1.25.0", currentPrinter);
            Statistic.AddCounter(currentPrinter, A5);

            var A4 = new Counter(CounterType.A4);
            A4.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.4.1.8.5.1.26.0", currentPrinter);
            Statistic.AddCounter(currentPrinter, A4);

            var Custom = new Counter(CounterType.Custom);
            Custom.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.4.1.8.5.1.101.0", currentPrinter);
            Statistic.AddCounter(currentPrinter, Custom);
        }
    }
}
