/*
 * Adapts the shared statistics flow for another model reported as mono. LoadCountersList lets the
 * base class build the standard counters first. It then rewrites the General, Scan, Print and Copy
 * entries from model-specific SNMP values and appends scan-source, other-job and duplex counters.
 * LoadSuppliesList decodes the same maintenance blob as MFCL5902DW into bytes and parses it with
 * PrivateMibInfoMaintenance. It then prunes, retypes and renames the entries before storing the
 * list on the device, and it rethrows parse failures with the raw blob text attached.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.Commons.Supplies;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.BrotherModels.Engines;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;
using System;
using System.Collections.Generic;
using System.Linq;
using Counter = dalvaLin.PrintersMonitor.Business.Commons.Counters.Counter;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.BrotherModels
{
    public class MFCL5912DW : BrotherStatistics
    {
        /// <summary>
        /// Keeps the device on the base-class field that all SNMP reads and AddCounter calls here
        /// use.
        /// </summary>
        public MFCL5912DW(PrinterDevice printerDevice)
        {
            base.printerDevice = printerDevice;
        }

        /// <summary>
        /// Fixed capability flags: the model is reported as a mono copier, fax and scanner with
        /// duplex.
        /// </summary>
        public override void GetIsCopier() => printerDevice.IsCopier = true;

        public override void GetIsDuplex() => printerDevice.IsDuplex = true;

        public override void GetIsColor() => printerDevice.IsColor = false;

        public override void GetIsFax() => printerDevice.IsFax = true;

        public override void GetIsScan() => printerDevice.IsScan = true;

        public override void LoadSuppliesList()
        {
            string brInfoMaintenance = SnmpHelper.GetResponse(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.8.0", printerDevice).ToString();

            // Remove(0, 2) drops the first two characters whenever "0x" appears anywhere, so
            // "0x01" becomes "01". This runs before the blank check, so "0x" alone counts as
            // empty.
            if (brInfoMaintenance.Contains("0x"))
                brInfoMaintenance = brInfoMaintenance.Remove(0,2);

            if (brInfoMaintenance.Trim() == "")
            {
                base.LoadSuppliesList();
                return;
            }   

            try
            {
                string[] brInfoMaintenanceArray = null;

                // Same normalisation as MFCL5902DW: without " ff" or "-ff", the bytes are re-read
                // and hex-formatted with dashes, and the 20 bytes after 01-04, 01-03 and 01-02 are
                // zeroed, longest pattern first.
                if (!brInfoMaintenance.ToLower().Contains(" ff") && !brInfoMaintenance.ToLower().Contains("-ff"))
                {
                    brInfoMaintenance = BitConverter.ToString(SnmpHelper.GetResponseArray(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.8.0", printerDevice) as byte[]).Trim();
                    brInfoMaintenance = brInfoMaintenance.Replace("01-04-20-20-20", "01-04-00-00-00").Replace("01-04-20-20", "01-04-00-00").Replace("01-04-20", "01-04-00");
                    brInfoMaintenance = brInfoMaintenance.Replace("01-03-20-20", "01-03-00-00").Replace("01-03-20", "01-03-00");
                    brInfoMaintenance = brInfoMaintenance.Replace("01-02-20", "01-02-00");
                }

                // Falls back to pieces separated by spaces when no dash is found; each piece must
                // parse as a single hex byte.
                brInfoMaintenanceArray = brInfoMaintenance.Trim().Split('-');

                if (brInfoMaintenanceArray.Length == 1)
                    brInfoMaintenanceArray = brInfoMaintenance.Trim().Split(' ');

                List<Byte> brInfoMaintenanceList = new List<Byte>();
                foreach (String str in brInfoMaintenanceArray)
                    brInfoMaintenanceList.Add(Byte.Parse(str, System.Globalization.NumberStyles.HexNumber));

                PrivateMibInfoMaintenance privateMibInfoMaintenance = new PrivateMibInfoMaintenance(brInfoMaintenanceList);
                privateMibInfoMaintenance.DoParser();

                // Tratamento das informações vindas de InfoMaintenance
                foreach (Supply supply in privateMibInfoMaintenance.SuppliesList.ToList())
                {
                    // The loop walks a ToList copy, so entries can be removed from the parser's
                    // list during iteration. The description is lower-cased once and used for
                    // every check.
                    string capacityDescription = supply.Description.ToLower();

                    // Every description containing "unit" except the drum's is removed here,
                    // including fuser and laser units, before the later type checks can see them.
                    // Ink-type entries are removed too.
                    if ((capacityDescription.Contains("unit") && supply.Type != SupplyType.PhotoConductor) || supply.Type == SupplyType.Ink)
                    {
                        privateMibInfoMaintenance.SuppliesList.Remove(supply);
                    }
                    else if (capacityDescription.Contains("pf"))
                    {
                        // Descriptions containing "pf" become PaperFeed. "1" is tested before
                        // "mp", so a description with both is named KIT 1, and one with neither
                        // keeps its own text.
                        supply.Type = SupplyType.PaperFeed;
                        if (capacityDescription.Contains("1"))
                            supply.Description = "Paper Feeding KIT 1";
                        else if (capacityDescription.Contains("mp"))
                            supply.Description = "Paper Feeding KIT MP";
                    }
                    else if (capacityDescription.Contains("laser"))
                    {
                        supply.Type = SupplyType.Laser;
                    }
                    else if (capacityDescription.Contains("fuser"))
                    {
                        supply.Type = SupplyType.Fuser;
                    }

                    // Tratamento das informações vindas através da OID
                    if ( supply.Type == SupplyType.PhotoConductor )
                    {
                        // This second block runs on the type left by the first block, and also for
                        // entries removed above, which are no longer in the list. A PhotoConductor
                        // entry becomes OPC, named "Drum Unit", with MaxCapacity read over SNMP.
                        supply.Type = SupplyType.OPC;
                        supply.Description = "Drum Unit";
                        supply.MaxCapacity = SnmpHelper.GetResponseInt32(".1.3.6.1.2.1.43.11.1.1.8.1.2", printerDevice);
                        supply.ColorantValue = "Black";
                    }
                    else if ( supply.Type == SupplyType.Toner )
                    {
                        supply.Description = "Black Toner Cartridge";
                        supply.ColorantValue = "Black";
                    }
                }

                // The device receives the parser's pruned list itself, not a copy.
                printerDevice.SuppliesList = privateMibInfoMaintenance.SuppliesList;
            }
            catch (Exception ex)
            {
                // Failures are rethrown as a plain Exception whose message holds the blob text,
                // the original message and its stack trace; the original exception type is not
                // kept.
                throw new Exception("brInfoMaintenance = " + brInfoMaintenance + "\r\n" + "Falha ao realizar parser do info maintenance: " + ex.Message + " Stack trace: " + ex.StackTrace);
            }
        }

        public override void LoadCountersList()
        {
            // The base class builds the counter list first. The loop below only patches counters
            // the base created, and any type it does not handle stays as built.
            base.LoadCountersList();

            foreach (Counter counter in printerDevice.CountersList)
            {
                if (counter.Type == CounterType.General)
                {
                    // General keeps its Total but has Mono and Color cleared.
                    counter.Mono = counter.Color = 0;
                }
                else if (counter.Type == CounterType.Scan)
                {
                    // Scan Total is replaced with the single index-4 entry, while indices 1 to 3
                    // are read below as separate scan-source counters.
                    counter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.54.2.2.1.3.4", printerDevice);
                }
                else if (counter.Type == CounterType.Print)
                {
                    // The chained assignment writes the same value to Total and Mono, and Color is
                    // forced to 0 for this mono model.
                    counter.Total = counter.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.1", printerDevice);
                    counter.Color = 0;
                }
                else if (counter.Type == CounterType.Copy)
                {
                    counter.Total = counter.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.2", printerDevice);
                    counter.Color = 0;
                }
            }

            // These three scan-source counters read the same three OIDs that MFCL5902DW adds up
            // into its Scan total.
            var ScanToADF_Simplex = new Counter(CounterType.ScanToADFSimplex);
            ScanToADF_Simplex.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.54.2.2.1.3.1", printerDevice);
            Statistic.AddCounter(printerDevice, ScanToADF_Simplex);

            var ScanToFlatbed = new Counter(CounterType.ScanToFlatbed);
            ScanToFlatbed.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.54.2.2.1.3.2", printerDevice);
            Statistic.AddCounter(printerDevice, ScanToFlatbed);

            var ScanToADF_Duplex = new Counter(CounterType.ScanToADFDuplex);
            ScanToADF_Duplex.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.54.2.2.1.3.3", printerDevice);
            Statistic.AddCounter(printerDevice, ScanToADF_Duplex);

            var others = new Counter(CounterType.Other);
            others.Total = others.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.4", printerDevice);
            Statistic.AddCounter(printerDevice, others);

            var duplexCounter = new Counter(CounterType.Duplex);
            // Duplex here sums only indices 5 and 6 of the job table.
            duplexCounter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.5", printerDevice) +
                SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.6", printerDevice);
            duplexCounter.Mono = duplexCounter.Total;
            Statistic.AddCounter(printerDevice, duplexCounter);
        }
    }
}
