/*
 * Builds on the base Xerox loaders for this model. After the base supplies load, it reads five raw
 * supply descriptions by fixed row index, attaches each to the first supply whose description has
 * a matching keyword, and splits each one into a description and part number. It then retypes
 * transfer rolls and maintenance kits from the new descriptions. It also appends fax,
 * scan-to-network and scan-to-mail counters to the base counters.
 */
using System;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.Commons.Supplies;
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.XeroxModels
{
    public class XeroxWorkCentre3655s : XeroxStatistics
    {
        public XeroxWorkCentre3655s(PrinterDevice printerDevice)
        {
            base.PrinterDevice = printerDevice;
        }

        public override void LoadSuppliesList()
        {
            base.LoadSuppliesList();
            // Each lookup takes the first supply whose description contains the keyword; its
            // description is then replaced with the text at the matching row index, 1 to 5.
            Supply sup = base.PrinterDevice.SuppliesList.Find(x => (x.Description.ToLower()).Contains("black"));
            string str = SnmpHelper.GetResponse(".1.3.6.1.2.1.43.11.1.1.6.1.1", base.PrinterDevice).ToString();
            LoadSupplyProperties(sup, str);
            sup = base.PrinterDevice.SuppliesList.Find(x => (x.Description.ToLower()).Contains("drum"));
            str = SnmpHelper.GetResponse(".1.3.6.1.2.1.43.11.1.1.6.1.2", base.PrinterDevice).ToString();
            // The drum's colorant is set to Black before its properties are reloaded.
            sup.ColorantValue = "Black";
            LoadSupplyProperties(sup, str);
            sup = base.PrinterDevice.SuppliesList.Find(x => (x.Description.ToLower()).Contains("fuser"));
            str = SnmpHelper.GetResponse(".1.3.6.1.2.1.43.11.1.1.6.1.3", base.PrinterDevice).ToString();
            LoadSupplyProperties(sup, str);
            sup = base.PrinterDevice.SuppliesList.Find(x => (x.Description.ToLower()).Contains("bias"));
            str = SnmpHelper.GetResponse(".1.3.6.1.2.1.43.11.1.1.6.1.4", base.PrinterDevice).ToString();
            LoadSupplyProperties(sup, str);
            sup = base.PrinterDevice.SuppliesList.Find(x => (x.Description.ToLower()).Contains("maintenance"));
            str = SnmpHelper.GetResponse(".1.3.6.1.2.1.43.11.1.1.6.1.5", base.PrinterDevice).ToString();
            LoadSupplyProperties(sup, str);

            // Runs after the descriptions are rewritten, so the keywords match the new text.
            foreach (Supply sup2 in base.PrinterDevice.SuppliesList)
            {
                if ((sup2.Description.ToLower()).Contains("transfer roll"))
                {
                    sup2.Type = SupplyType.TransferRoller;
                }
                if ((sup2.Description.ToLower()).Contains("maintenance kit"))
                {
                    sup2.Type = SupplyType.MaintenanceKit;
                }
            }
        }

        public override void LoadCountersList()
        {
            base.LoadCountersList();
            // Each extra counter holds only a Total read from its own OID and is appended after
            // the base counters.
            Counter counter = new Counter(CounterType.FaxIncorporated);
            counter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.253.8.53.13.2.1.6.13.20.14", base.PrinterDevice);
            Statistic.AddCounter(base.PrinterDevice, counter);
            Counter counter1 = new Counter(CounterType.ScanToNetwork);
            counter1.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.253.8.53.13.2.1.6.10.20.11", base.PrinterDevice);
            Statistic.AddCounter(base.PrinterDevice, counter1);
            Counter counter2 = new Counter(CounterType.ScanToMail);
            counter2.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.253.8.53.13.2.1.6.10.20.12", base.PrinterDevice);
            Statistic.AddCounter(base.PrinterDevice, counter2);
        }

        /// <summary>
        /// Splits on commas: the text before the first comma becomes the description. Example:
        /// "Black Toner, PN 106R02738; SN 9" gives "106R02738", since the second field contains
        /// ";". Without a semicolon, the last space-separated word is used. The serial is always
        /// cleared, and "unknown" becomes an empty part number.
        /// </summary>
        private void LoadSupplyProperties(Supply sup, string str)
        {
            string[] split;

            try
            {
                split = str.Split(',');
                sup.Description = split[0];

                if (split[1].Contains(";"))
                    sup.PartNumber = split[1].Split(';')[0].Replace("PN", string.Empty).Trim();
                else
                {
                    string[] splabbedPN = split[1].Split(' ');
                    sup.PartNumber = splabbedPN[splabbedPN.Length - 1];
                }

                if (sup.SerialNumber != string.Empty)
                    sup.SerialNumber = string.Empty;

                if (sup.PartNumber.ToLower().Equals("unknown"))
                    sup.PartNumber = string.Empty;
            }
            catch
            {
                // A string with no comma throws on the second field; by then the description
                // already holds the whole string, and the serial is cleared.
                sup.SerialNumber = string.Empty;
            }
        }
    }
}
