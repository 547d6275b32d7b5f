/*
 * Builds a printer's supply list over SNMP for one device model; counters come unchanged from the
 * base class. LoadSuppliesList first discovers supplies by reading descriptions at increasing
 * indexes. It then makes further passes over the device's SuppliesList, each querying by position
 * plus one. Those passes fill in colorant, capacity, type and level. The level is finally turned
 * into a remaining-status value. The capacity and level lookups try vendor-specific OIDs first and
 * fall back to standard Printer MIB supply columns.
 */
using System;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.Commons.Supplies;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;
using NDDigital.Core.Net.Protocols.SNMP.SnmpV3;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.OkidataModels
{
    public class Es2032 : OkidataStatistics
    {
        /// <summary>
        /// Keeps the device that every SNMP query in this class is sent to.
        /// </summary>
        public Es2032(PrinterDevice printerDevice)
        {
            this.printerDevice = printerDevice;
        }

        public override void LoadSuppliesList()
        {
            // Supply indexes start at 1. The walk ends when a query throws or yields an empty
            // description, so the number of supplies found equals the first index that fails,
            // minus one.
            int i = 1;
            while (true)
            {
                Supply supply = new Supply();
                try
                {
                    object responsePacket = SnmpHelper.GetResponse(OidDescriptionInitial + i.ToString(), printerDevice);

                    if (responsePacket is string)
                    {
                        supply.Description = ((string)responsePacket).ToString();
                        supply.Description = supply.Description.Replace("?", "ç")
                            .Replace("‡", "ç")
                            .Replace("Æ", "ã");
                    }
                    else if (responsePacket is OctetString)
                    {
                        if (responsePacket as OctetString != null)
                        {
                            // OctetString responses are converted from hex into text before the
                            // same character substitutions as the string case are applied.
                            supply.Description = HexToString(responsePacket);
                        }

                        supply.Description = supply.Description.Replace("?", "ç")
                            .Replace("‡", "ç")
                            .Replace("Æ", "ã");
                    }
                }
                catch
                {
                    break;
                }


                // An empty description marks the end of the supply table, so the index just past
                // the last supply stops discovery here.
                if (supply.Description.Length == 0)
                {
                    break;
                }

                Statistic.AddSupply(printerDevice, supply);
                i++;
            }

            // This is the standard Printer MIB colorant-index column, indexed by supply position.
            // Later loops assume list position j matches discovery index j+1.
            string stringOidColorant = ".1.3.6.1.2.1.43.11.1.1.3.1.";

            for (int j = 0; j < printerDevice.SuppliesList.Count; j++)
            {
                var supply = printerDevice.SuppliesList[j];
                supply.ColorantIndex = SnmpHelper.GetResponseInt32(stringOidColorant + Convert.ToString(j + 1), printerDevice);
                supply.ColorantIndex = 0;
                supply.ClientControlID = OidDescriptionInitial + Convert.ToString(j + 1);
            }

            string stringOidColorantTable = ".1.3.6.1.2.1.43.12.1.1.4.1.";
            for (int j = 0; j < printerDevice.SuppliesList.Count; j++)
            {
                Supply supply = printerDevice.SuppliesList[j];
                if (supply.ColorantIndex == 0)
                {
                    supply.ColorantValue = "NoApply";
                }
                else
                {
                    supply.ColorantValue = (SnmpHelper.GetResponse(stringOidColorantTable + supply.ColorantIndex.ToString(), printerDevice).ToString());
                }
            }

            // These are vendor capacity and current-level columns. The standard columns below are
            // used as fallbacks.
            string stringMaxOid = ".1.3.6.1.4.1.2001.1.1.1.1.100.3.1.1.100.";
            string stringOidCur = ".1.3.6.1.4.1.2001.1.1.1.1.100.3.1.1.3.";
            string stringOidType = ".1.3.6.1.2.1.43.11.1.1.5.1.";

            for (int j = 0; j < printerDevice.SuppliesList.Count; j++)
            {
                var supply = printerDevice.SuppliesList[j];
                supply.MaxCapacity = SnmpHelper.GetResponseInt32(stringMaxOid + Convert.ToString(j + 1), printerDevice);
                supply.Unit = 7;
                // A non-positive vendor capacity falls back to the standard maximum-capacity
                // column.
                if (supply.MaxCapacity <= 0)
                {
                    supply.MaxCapacity = SnmpHelper.GetResponseInt32(".1.3.6.1.2.1.43.11.1.1.8.1." + Convert.ToString(j + 1), printerDevice);
                    supply.Unit = 19;
                }

                supply.Type = (SupplyType)SnmpHelper.GetResponseInt32(stringOidType + Convert.ToString(j + 1), printerDevice);
                supply.Level = SnmpHelper.GetResponseInt32(stringOidCur + Convert.ToString(j + 1), printerDevice);
                // In the Printer MIB, -3 means some supply remains. It is stored as -100 so that
                // it passes through as a distinct status below.
                if (supply.Level == -3)
                {
                    supply.Level = -100;
                }
                // Unit ends as 19 unless the vendor level was -999 and the standard level column
                // is used, which sets 7.
                supply.Unit = 19;

                // A vendor level of -999 switches to the standard supply-level column. That value
                // also gets the -3 to -100 mapping.
                if (supply.Level == -999)
                {
                    supply.Level = SnmpHelper.GetResponseInt32(".1.3.6.1.2.1.43.11.1.1.9.1." + Convert.ToString(j + 1), printerDevice);
                    if (supply.Level == -3)
                    {
                        supply.Level = -100;
                    }

                    supply.Unit = 7;
                }

                // Out-of-range levels keep -1, -2 and -100 as status codes; anything else, such as
                // level 120 with capacity 100, becomes 0.
                if (supply.Level > supply.MaxCapacity || supply.Level < 0)
                {
                    if (supply.Level == -1 || supply.Level == -2 || supply.Level == -100)
                    {
                        supply.StatusRemain = supply.Level;
                    }
                    else
                    {
                        supply.StatusRemain = 0;
                    }
                }
                else if (supply.Type == SupplyType.PhotoConductor)
                {
                    supply.CalcStatusSupply();
                }
                else if (supply.Type == SupplyType.TransferUnit || supply.Type == SupplyType.Fuser)
                {
                    supply.CalcStatusSupply(supply.MaxCapacity, supply.Level, false);
                }
                else
                {
                    // Other supply types report the raw level directly. For example, level 40
                    // gives StatusRemain 40.
                    supply.StatusRemain = supply.Level;
                }
            }
        }

        /// <summary>
        /// Adds nothing to the base counter loading.
        /// </summary>
        public override void LoadCountersList()
        {
            base.LoadCountersList();
        }
    }
}
