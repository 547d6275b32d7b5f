/*
 * Describes a copier model with duplex, fax and scan but no color, using fixed capability flags.
 * Firmware is read as two SNMP values, each passed through HexToString and trimmed of two
 * characters. Counters are built in layers on the shared PrinterDevice: default model counters,
 * then duplex engine counters, then per-paper-size totals. Any DigitalSend or Scan counters are
 * then swapped for values computed here. Supplies are loaded by the base class and reclassified by
 * type and by keywords in their descriptions.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.Commons.Supplies;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.HPModels.Engines;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;
using System.Linq;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.HPModels
{
    public class HPLaserJetM4555 : HPStatistics
    {
        public HPLaserJetM4555(PrinterDevice printerDevice)
        {
            PrinterDevice = printerDevice;
        }

        public override void GetIsColor()
        {
            PrinterDevice.IsColor = false;
        }

        public override void GetIsCopier()
        {
            PrinterDevice.IsCopier = true;
        }

        public override void GetIsDuplex()
        {
            PrinterDevice.IsDuplex = true;
        }

        public override void GetIsFax()
        {
            PrinterDevice.IsFax = true;
        }

        public override void GetIsScan()
        {
            PrinterDevice.IsScan = true;
        }

        public override string GetFirmwareVersion()
        {
            // There is no try/catch, so a failed query, or a converted string shorter than two
            // characters, throws to the caller instead of returning empty.
            return $"{HexToString(SnmpHelper.GetResponse(@".1.3.6.1.4.1.11.2.3.9.4.2.1.1.3.5.0", PrinterDevice).ToString()).Remove(0, 2)}¬" +
                   $"{HexToString(SnmpHelper.GetResponse(@".1.3.6.1.4.1.11.2.3.9.4.2.1.1.3.6.0", PrinterDevice).ToString()).Remove(0, 2)}";
        }

        public override void LoadCountersList()
        {
            HPDefaultModel hPDefaultModel = new HPDefaultModel(PrinterDevice);
            // HPDefaultModel and HPDuplexEngine run in this order against the same PrinterDevice,
            // so their counters collect on it before the paper-size counters below are added.
            hPDefaultModel.LoadCountersList();

            HPDuplexEngine hPDuplexEngine = new HPDuplexEngine(PrinterDevice);
            hPDuplexEngine.LoadCountersList();

            // Paper-size counters carry only a Total; Color and Mono are set to zero explicitly.
            var letterCounter = new Counter(CounterType.Letter)
            {
                Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.4.1.8.5.1.2.0", PrinterDevice),
                Color = 0,
                Mono = 0
            };
            Statistic.AddCounter(PrinterDevice, letterCounter);

            var legalCounter = new Counter(CounterType.Legal)
            {
                Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.4.1.8.5.1.3.0", PrinterDevice),
                Color = 0,
                Mono = 0
            };
            Statistic.AddCounter(PrinterDevice, legalCounter);

            var folioCounter = new Counter(CounterType.Folio)
            {
                Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.4.1.8.5.1.10.0", PrinterDevice),
                Color = 0,
                Mono = 0
            };
            Statistic.AddCounter(PrinterDevice, folioCounter);

            var a5Counter = new Counter(CounterType.A5)
            {
                Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.4.1.8.5.1.25.0", PrinterDevice),
                Color = 0,
                Mono = 0
            };
            Statistic.AddCounter(PrinterDevice, a5Counter);

            var a4Counter = new Counter(CounterType.A4)
            {
                Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.4.1.8.5.1.26.0", PrinterDevice),
                Color = 0,
                Mono = 0
            };
            Statistic.AddCounter(PrinterDevice, a4Counter);

            var customCounter = new Counter(CounterType.Custom)
            {
                Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.4.1.8.5.1.101.0", PrinterDevice),
                Color = 0,
                Mono = 0
            };
            Statistic.AddCounter(PrinterDevice, customCounter);


            // Iterating a ToList copy lets items be removed from CountersList without breaking the
            // enumeration. Clearing DigitalSend and Scan here means the counters built below are
            // not added next to earlier ones of the same type.
            foreach (var foreachCounter in PrinterDevice.CountersList.ToList())
            {
                if (foreachCounter.Type.Equals(CounterType.DigitalSend) || foreachCounter.Type.Equals(CounterType.Scan))
                    PrinterDevice.CountersList.Remove(foreachCounter);
            }


            var digitalSendCounter = new Counter(CounterType.DigitalSend)
            {
                Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.2.2.1.62.0", PrinterDevice)
            };
            Statistic.AddCounter(PrinterDevice, digitalSendCounter);

            int documentBoxCounter = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.2.2.1.61.0", PrinterDevice);
            int odmSendCounter = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.2.2.1.90.0", PrinterDevice);
            // Scan total is the sum of three device counters, for example 10 document-box + 25
            // digital-send + 5 ODM = 40. It reuses the digital-send value already read, so that
            // counter is queried only once.
            var scanCounter = new Counter(CounterType.Scan)
            {
                Total = documentBoxCounter + digitalSendCounter.Total + odmSendCounter
            };

            Statistic.AddCounter(PrinterDevice, scanCounter);
        }

        public override void LoadSuppliesList()
        {
            base.LoadSuppliesList();

            // The three checks run in sequence on each supply. A description match for "manuten"
            // or "maintenance" overrides the earlier toner type. "alimentador" only applies while
            // the type is still Other, so a maintenance kit is not turned into PaperFeed.
            foreach (var supply in PrinterDevice.SuppliesList)
            {
                if (supply.Type == SupplyType.TonerCartidge)
                {
                    supply.Type = SupplyType.Toner;
                    supply.PartNumber = GetPartNumber(supply);
                }

                if (supply.Description.ToLower().Contains("manuten") || supply.Description.ToLower().Contains("maintenance"))
                {
                    supply.Type = SupplyType.MaintenanceKit;
                }

                if (supply.Description.ToLower().Contains("alimentador"))
                {
                    if (supply.Type.Equals(SupplyType.Other))
                    {
                        supply.Type = SupplyType.PaperFeed;
                        supply.PartNumber = GetPartNumber(supply);
                    }
                }
            }
        }

        /// <summary>
        /// Returns an empty string when anything throws, including when the description has no "hp"
        /// at all.
        /// </summary>
        private string GetPartNumber(Supply supply)
        {
            try
            {
                string desc = supply.Description;
                // IndexOf finds the first "hp", ignoring case. For "Toner HP 12X" it gives 6, and
                // the substring becomes "HP 12X". When "hp" is absent it gives -1, and the
                // Substring call throws into the catch.
                int lastIndex = desc.ToLower().IndexOf("hp");
                desc = desc.Substring(lastIndex, desc.Length - lastIndex);

                // Drops three characters, "hp" and the following one, so "HP 12X" yields "12X".
                if (desc.ToLower().Contains("hp"))
                    desc = desc.Substring(3);

                return desc;
            }
            catch
            {
                return string.Empty;
            }
        }
    }
}
