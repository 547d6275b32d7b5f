/*
 * Adjusts the base class's supply list for one device and builds its counters from a separate
 * engine plus one extra counter. Capability flags are set to true without querying the device.
 * LoadSuppliesList must run the base walk first, since it only rewrites supplies already in
 * device.SuppliesList, refetching capacities and part numbers from fixed rows of the supply OID
 * columns.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.Commons.Supplies;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.XeroxModels.Engines;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.XeroxModels
{
    public class XeroxWorkCentreEC7856 : XeroxStatistics
    {
        public XeroxWorkCentreEC7856(PrinterDevice printerDevice)
        {
            device = printerDevice;
        }

        /// <summary>
        /// Each capability override sets its flag to true unconditionally, with no SNMP read.
        /// </summary>
        public override void GetIsCopier()
        {
            device.IsCopier = true;
        }

        public override void GetIsDuplex()
        {
            device.IsDuplex = true;
        }

        public override void GetIsColor()
        {
            device.IsColor = true;
        }

        public override void GetIsFax()
        {
            device.IsFax = true;
        }

        public override void GetIsScan()
        {
            device.IsScan = true;
        }

        public override void LoadSuppliesList()
        {
            base.LoadSuppliesList();

            foreach (Supply supply in device.SuppliesList)
            {
                // Toner colour comes from the description, and capacity and part number are read
                // from a fixed row per colour, 1 for black through 4 for yellow, not from the
                // supply's own row. The colour checks are separate ifs, so a description naming
                // two colours ends with the later one's values.
                if (supply.Type == SupplyType.Toner)
                {
                    if (supply.Description.ToLower().Contains("black"))
                    {
                        supply.ColorantValue = "black";
                        supply.MaxCapacity = SnmpHelper.GetResponseInt32(".1.3.6.1.2.1.43.11.1.1.8.1.1", device);
                        supply.PartNumber = SnmpHelper.GetResponse(".1.3.6.1.2.1.43.11.1.1.6.1.1", device).ToString();
                        supply.PartNumber = GetPartNumberOnSupply(supply);
                    }
                    if (supply.Description.ToLower().Contains("cyan"))
                    {
                        supply.ColorantValue = "cyan";
                        supply.MaxCapacity = SnmpHelper.GetResponseInt32(".1.3.6.1.2.1.43.11.1.1.8.1.2", device);
                        supply.PartNumber = SnmpHelper.GetResponse(".1.3.6.1.2.1.43.11.1.1.6.1.2", device).ToString();
                        supply.PartNumber = GetPartNumberOnSupply(supply);
                    }
                    if (supply.Description.ToLower().Contains("magenta"))
                    {
                        supply.ColorantValue = "magenta";
                        supply.MaxCapacity = SnmpHelper.GetResponseInt32(".1.3.6.1.2.1.43.11.1.1.8.1.3", device);
                        supply.PartNumber = SnmpHelper.GetResponse(".1.3.6.1.2.1.43.11.1.1.6.1.3", device).ToString();
                        supply.PartNumber = GetPartNumberOnSupply(supply);
                    }
                    if(supply.Description.ToLower().Contains("yellow"))
                    {
                        supply.ColorantValue = "yellow";
                        supply.MaxCapacity = SnmpHelper.GetResponseInt32(".1.3.6.1.2.1.43.11.1.1.8.1.4", device);
                        supply.PartNumber = SnmpHelper.GetResponse(".1.3.6.1.2.1.43.11.1.1.6.1.4", device).ToString();
                        supply.PartNumber = GetPartNumberOnSupply(supply);
                    } 
                }

                if (supply.Type == SupplyType.OPC)
                {
                    // Unlike the parenthesised tags in the other model, "r1" to "r4" match
                    // anywhere in the lower-cased description.
                    if (supply.Description.ToLower().Contains("r1"))
                        supply.ColorantValue = "black";

                    if (supply.Description.ToLower().Contains("r2"))
                        supply.ColorantValue = "cyan";

                    if (supply.Description.ToLower().Contains("r3"))
                        supply.ColorantValue = "magenta";

                    if (supply.Description.ToLower().Contains("r4"))
                        supply.ColorantValue = "yellow";
                }

                if (supply.Type == SupplyType.TransferUnit)
                {
                    // The type changes first, and the part number then comes from row 11 or 12; a
                    // description matching both phrases ends as TransferRoller with the row 12
                    // part number.
                    if (supply.Description.ToLower().Contains("belt cleaner"))
                    {
                        supply.Type = SupplyType.CleanerUnit;
                        supply.PartNumber = SnmpHelper.GetResponse(".1.3.6.1.2.1.43.11.1.1.6.1.11", device).ToString();
                        supply.PartNumber = GetPartNumberOnSupply(supply);
                    }

                    if (supply.Description.ToLower().Contains("bias transfer roll"))
                    {
                        supply.Type = SupplyType.TransferRoller;
                        supply.PartNumber = SnmpHelper.GetResponse(".1.3.6.1.2.1.43.11.1.1.6.1.12", device).ToString();
                        supply.PartNumber = GetPartNumberOnSupply(supply);
                    }
                }
                if(supply.Type == SupplyType.WasterToner && supply.Description.ToLower().Contains("waste toner"))
                {
                    supply.PartNumber = SnmpHelper.GetResponse(".1.3.6.1.2.1.43.11.1.1.6.1.10", device).ToString();
                    supply.PartNumber = GetPartNumberOnSupply(supply);
                }
                // Only an exact, case-insensitive "unknown" serial number is cleared; SerialNumber
                // must not be null here.
                if(supply.SerialNumber.ToLower().Equals("unknown"))
                {
                    supply.SerialNumber = string.Empty;
                }
            }
        }

        /// <summary>
        /// Does not call the base counters. The AltaLink engine loads them for this device, then a
        /// Total_A4_Units counter is added with total, colour and mono from three sibling OIDs.
        /// </summary>
        public override void LoadCountersList()
        {
            XeroxAltaLinkEngine altaLinkEngine = new XeroxAltaLinkEngine(device);
            altaLinkEngine.LoadCountersList();

            Counter printCounter = new Counter(CounterType.Total_A4_Units);
            printCounter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.253.8.53.13.2.1.6.1.20.200", device);
            printCounter.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.253.8.53.13.2.1.6.1.20.202", device);
            printCounter.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.253.8.53.13.2.1.6.1.20.201", device);
            Statistic.AddCounter(device, printCounter);
        }

        /// <summary>
        /// Matches "pn" in any case, and the first occurrence anywhere in the text is used, so a
        /// word holding those letters before the marker moves the cut. If none is found, all but
        /// the first character is kept.
        /// </summary>
        private string GetPartNumberOnSupply(Supply supply)
        {
            // Finds "pn" without regard to case. Without a ";" after it, the rest of the text is
            // kept.
            string partNumber = supply.PartNumber.Substring(supply.PartNumber.ToLower().IndexOf("pn") + 2).Trim();
            int endIndex = partNumber.IndexOf(";");
            return endIndex < 0 ? partNumber : partNumber.Remove(endIndex);
        }
    }
}
