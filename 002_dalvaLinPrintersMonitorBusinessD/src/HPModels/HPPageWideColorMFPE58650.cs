/*
 * Collects statistics for another HP PageWide colour MFP model over SNMP. Capability flags are
 * fixed, and the firmware string joins two decoded OIDs. Counters come from two engine classes
 * plus six paper-size counters read here. Supplies get part numbers read from per-slot description
 * OIDs and cut down to the code inside them. LoadSuppliesList needs the base class to fill
 * printerDevice.SuppliesList before its loops run, and every method works on the printerDevice
 * stored by the constructor.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.Commons.Supplies;
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.HPModels.Engines;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.HPModels
{
    public class HPPageWideColorMFPE58650 : HPStatistics
    {
        /// <summary>
        /// Capabilities below are reported as true without querying the device.
        /// </summary>
        public HPPageWideColorMFPE58650(PrinterDevice printerDevice) => this.printerDevice = printerDevice;
        public override void GetIsCopier() { printerDevice.IsCopier = true; }
        public override void GetIsFax() { printerDevice.IsFax = true; }
        public override void GetIsColor() { printerDevice.IsColor = true; }
        public override void GetIsDuplex() { printerDevice.IsDuplex = true; }
        public override void GetIsScan() { printerDevice.IsScan = true; }
        /// <summary>
        /// Reads the 3.5.0 OID first and the 3.6.0 OID second. Each is decoded with the inherited
        /// HexToString, loses two leading characters, and the two are joined with "¬". Any
        /// exception returns an empty string rather than half a value.
        /// </summary>
        public override string GetFirmwareVersion()
        {
            try
            {
                string engineFirmwareVersion = HexToString(SnmpHelper.GetResponse(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.3.5.0", printerDevice).ToString()).Remove(0, 2);
                string systemFirmwareVersion = HexToString(SnmpHelper.GetResponse(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.3.6.0", printerDevice).ToString()).Remove(0, 2);
                return engineFirmwareVersion + "¬" + systemFirmwareVersion;
            }
            catch
            {
                return string.Empty;
            }
        }

        public override void LoadCountersList()
        {
            // The default model and duplex engine add their counters first, and the paper-size
            // counters below are added afterwards to the same device.
            new HPDefaultModel(printerDevice).LoadCountersList();

            new HPDuplexEngine(printerDevice).LoadCountersList();

            #region (Letter)
            // Each paper size reads three OIDs that differ in two positions: 13 for Total, 1 for
            // Mono and 2 for Color, followed by a size index (2 letter, 3 legal, 10 oficio, 26 A4,
            // 25 A5, 101 custom). Total is read from the device, not computed, so it need not
            // equal Mono + Color. One variable is reused for every size, and each is added before
            // the next is created.
            Counter legalCounter = new Counter(CounterType.Letter);
            legalCounter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.13.2.0", printerDevice); //Document Total (letter)
            legalCounter.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.1.2.0", printerDevice); //Document Mono (letter)
            legalCounter.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.2.2.0", printerDevice); //Document Color (letter)
            Statistic.AddCounter(printerDevice, legalCounter);
            #endregion

            #region (Legal)
            legalCounter = new Counter(CounterType.Legal);
            legalCounter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.13.3.0", printerDevice); //Document Total (legal)
            legalCounter.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.1.3.0", printerDevice); //Document Mono (legal)
            legalCounter.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.2.3.0", printerDevice); //Document Color (legal)
            Statistic.AddCounter(printerDevice, legalCounter);
            #endregion

            #region (Oficio)
            legalCounter = new Counter(CounterType.Oficio);
            legalCounter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.13.10.0", printerDevice); //Document Total (oficio)
            legalCounter.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.1.10.0", printerDevice); //Document Mono (oficio)
            legalCounter.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.2.10.0", printerDevice); //Document Color (oficio)
            Statistic.AddCounter(printerDevice, legalCounter);
            #endregion

            #region (A4)
            legalCounter = new Counter(CounterType.A4);
            legalCounter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.13.26.0", printerDevice); //Document Total (A4)
            legalCounter.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.1.26.0", printerDevice); //Document Mono (A4)
            legalCounter.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.2.26.0", printerDevice); //Document Color (A4)
            Statistic.AddCounter(printerDevice, legalCounter);
            #endregion

            #region (A5)
            legalCounter = new Counter(CounterType.A5);
            legalCounter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.13.25.0", printerDevice); //Document Total (A5)
            legalCounter.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.1.25.0", printerDevice); //Document Mono (A5)
            legalCounter.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.2.25.0", printerDevice); //Document Color (A5)
            Statistic.AddCounter(printerDevice, legalCounter);
            #endregion

            #region (Custom Size)
            legalCounter = new Counter(CounterType.Custom);
            legalCounter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.13.101.0", printerDevice); //Document Total (custom)
            legalCounter.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.1.101.0", printerDevice); //Document Mono (custom)
            legalCounter.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.2.101.0", printerDevice); //Document Color (custom)
            Statistic.AddCounter(printerDevice, legalCounter);
            #endregion
        }

        public override void LoadSuppliesList()
        {
            // The base load must run first, because the loops below only adjust supplies it
            // already created.
            base.LoadSuppliesList();

            foreach (Supply supply in printerDevice.SuppliesList)
            {
                //Retrieve SFP + Ink Black
                if (supply.Type == SupplyType.Ink && supply.ColorantValue.ToLower().Equals("black"))
                {
                    // Each ink colour, matched case-insensitively on ColorantValue, reads its own
                    // description OID. GetPartNumberOnSupply then cuts that text down to what sits
                    // inside the parentheses.
                    supply.PartNumber = SnmpHelper.GetResponse(".1.3.6.1.2.1.43.11.1.1.6.1.1", printerDevice).ToString();
                    supply.PartNumber = GetPartNumberOnSupply(supply);
                }

                //Retrieve SFP + Ink Cyan
                if (supply.Type == SupplyType.Ink && supply.ColorantValue.ToLower().Equals("cyan"))
                {
                    supply.PartNumber = SnmpHelper.GetResponse(".1.3.6.1.2.1.43.11.1.1.6.1.2", printerDevice).ToString();
                    supply.PartNumber = GetPartNumberOnSupply(supply);
                }

                //Retrieve SFP + Ink Magenta
                if (supply.Type == SupplyType.Ink && supply.ColorantValue.ToLower().Equals("magenta"))
                {
                    supply.PartNumber = SnmpHelper.GetResponse(".1.3.6.1.2.1.43.11.1.1.6.1.3", printerDevice).ToString();
                    supply.PartNumber = GetPartNumberOnSupply(supply);
                }

                //Retrieve SFP + Ink Yellow
                if (supply.Type == SupplyType.Ink && supply.ColorantValue.ToLower().Equals("yellow"))
                {
                    supply.PartNumber = SnmpHelper.GetResponse(".1.3.6.1.2.1.43.11.1.1.6.1.4", printerDevice).ToString();
                    supply.PartNumber = GetPartNumberOnSupply(supply);
                }

                //Retrieve SFP + Unid. Coleta Tinta
                if (supply.Description.ToLower().Contains("unid. coleta tinta"))
                {
                    // The first 22 characters of the response are dropped to leave the part
                    // number, and the supply is re-typed as WateInk. A response shorter than 22
                    // characters makes Remove throw, and nothing in this method catches it.
                    supply.PartNumber = SnmpHelper.GetResponse(".1.3.6.1.2.1.43.11.1.1.6.1.5", printerDevice).ToString().Remove(0, 22);
                    supply.Type = SupplyType.WateInk;
                }

                //Retrieve SFP + Kit Aliment. Documentos
                if (supply.Description.ToLower().Contains("kit aliment. documentos"))
                {
                    supply.PartNumber = SnmpHelper.GetResponse(".1.3.6.1.2.1.43.11.1.1.6.1.6", printerDevice).ToString().Remove(0, 25);
                    // After dropping 25 characters, the part number starts two characters past the
                    // first 'H'. For "XH AB123", IndexOf gives 1 and the result is "AB123". With
                    // no 'H', IndexOf is -1, so only the first character is dropped.
                    supply.PartNumber = supply.PartNumber.Substring(supply.PartNumber.IndexOf('H') + 2).Trim();
                    supply.Type = SupplyType.PaperFeed;
                }
            }

            // A second pass re-types supplies as PaperFeed by lowercased description, covering
            // feed-kit and roller-cleaning entries whatever the first loop set.
            foreach (Supply currentSupply in printerDevice.SuppliesList)
            {
                if (currentSupply.Description.ToLower().Contains("kit aliment")
            || currentSupply.Description.ToLower().Contains("limpar cilindros do alim"))
                {
                    currentSupply.Type = SupplyType.PaperFeed;
                }
            }
        }

        /// <summary>
        /// Keeps the text after the first '(', turns each ')' into a space, then trims, so
        /// "Cartucho (AB12C)" becomes "AB12C". Without '(' IndexOf is -1 and the substring starts
        /// at 0, so the whole string is kept with any ')' turned to spaces and the ends trimmed.
        /// </summary>
        private string GetPartNumberOnSupply(Supply supply)
        {
            return supply.PartNumber.Substring(supply.PartNumber.IndexOf('(') + 1).Replace(')', ' ').Trim();
        }
    }
}
