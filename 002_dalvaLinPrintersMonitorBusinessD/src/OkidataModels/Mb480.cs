/*
 * Builds counters and two supplies for a mono device. Counters are loaded by a C610 built on the
 * same device, after which the General counter's Mono is cleared. The supplies are a black toner
 * from Printer MIB row 1 and a photoconductor from a vendor drum table. Each supply is built in
 * its own try block, so a failure loses only that supply.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.Commons.Supplies;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;
using System;
using System.Linq;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.OkidataModels
{
    public class Mb480 : OkidataStatistics
    {
        public Mb480(PrinterDevice printerDevice)
        {
            m_printerDevice = printerDevice;
        }

        public override void LoadCountersList()
        {
            // After C610 loads counters, the device's counter list is scanned. Only the first
            // General counter found gets Mono set to 0, because the method returns right after.
            C610 c610 = new(m_printerDevice);
            c610.LoadCountersList();

            foreach (Counter counter in m_printerDevice.CountersList)
            {
                if (counter.Type == CounterType.General)
                {
                    counter.Mono = 0;
                    return;
                }
            }
        }

        public override void LoadSuppliesList()
        {
            Supply supply = new();
            // Any exception in this block drops the toner silently; the drum block below still
            // runs.
            try
            {
                object description = SnmpHelper.GetResponse(".1.3.6.1.2.1.43.11.1.1.6.1.1", m_printerDevice);
                if (description is string)
                {
                    supply.Description = description.ToString();
                    supply.Description = supply.Description.Replace("?", "ç").Replace("‡", "ç").Replace("Æ", "ã");
                }
                else if (description is NDDigital.Core.Net.Protocols.SNMP.SnmpV3.OctetString)
                {
                    NDDigital.Core.Net.Protocols.SNMP.SnmpV3.OctetString oid = description as NDDigital.Core.Net.Protocols.SNMP.SnmpV3.OctetString;
                    if (oid != null)
                    {
                        supply.Description = HexToString(description);
                    }
                    supply.Description = supply.Description.Replace("?", "ç").Replace("‡", "ç").Replace("Æ", "ã");

                }

                supply.ClientControlID = ".1.3.6.1.2.1.43.11.1.1.6.1.1";
                supply.ColorantValue = "black";

                // Capacity comes from vendor cell 110, row 1, with unit 7, but unit is reset to 19
                // before the level check below.
                supply.MaxCapacity = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2001.1.1.1.1.100.3.1.1.110.1", m_printerDevice);
                supply.Unit = 7;

                supply.Level = SnmpHelper.GetResponseInt32(".1.3.6.1.2.1.43.11.1.1.9.1.1", m_printerDevice);
                // -3 becomes -100, negatives below -3 other than -100 become -2, and -1, -2 and
                // -100 pass through.
                if (supply.Level < -3 && supply.Level != -100)
                {
                    supply.Level = -2;
                }
                else if (supply.Level == -3)
                {
                    supply.Level = -100;
                }

                supply.Unit = 19;
                // A level of 0 or below is read again, and a result of 0 or more switches unit to
                // 7 and goes to CalcStatusSupply. Otherwise the negative code is copied to
                // StatusRemain. Unlike ES9541, a level above 100 with unit 19 is not sent to
                // CalcStatusSupply.
                if (supply.Level <= 0)
                {
                    supply.Level = SnmpHelper.GetResponseInt32(".1.3.6.1.2.1.43.11.1.1.9.1.1", m_printerDevice);
                    if (supply.Level == -3)
                    {
                        supply.Level = -100;
                    }
                    if (supply.Level >= 0)
                        supply.Unit = 7;
                }

                if (supply.Unit != 19)
                {
                    supply.CalcStatusSupply();
                }
                else
                {
                    supply.StatusRemain = supply.Level;
                }
                supply.Type = SupplyType.Toner;
                Statistic.AddSupply(m_printerDevice, supply);
            }
            catch
            {

            }

            supply = new();
            try
            {
                object description = SnmpHelper.GetResponse(".1.3.6.1.2.1.43.11.1.1.6.1.2", m_printerDevice);
                // The as-cast binds before !=, so this tests for an OctetString. Any other
                // response is turned into text by ToString, and a null response throws and drops
                // the drum.
                if (description as NDDigital.Core.Net.Protocols.SNMP.SnmpV3.OctetString != null)
                {
                    supply.Description = HexToString(description);
                }
                else
                {
                    supply.Description = description.ToString();
                }
                supply.Description = supply.Description.Replace("?", "ç").Replace("‡", "ç").Replace("Æ", "ã");

                supply.ClientControlID = ".1.3.6.1.2.1.43.11.1.1.6.1.2";
                supply.ColorantValue = "NoApply";

                // Direction, capacity and level come from row 1 of the vendor drum table, columns
                // 6, 4 and 3.
                string direction = SnmpHelper.GetResponse(".1.3.6.1.4.1.2001.1.1.1.1.100.4.1.1.6.1", m_printerDevice).ToString();
                supply.MaxCapacity = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2001.1.1.1.1.100.4.1.1.4.1", m_printerDevice);
                supply.Unit = 7;

                supply.Level = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2001.1.1.1.1.100.4.1.1.3.1", m_printerDevice);
                if (direction.ToLower().Contains("up"))
                {
                    // Counting up means the value is pages used, so remaining = capacity - used,
                    // e.g. 25000 - 6000 = 19000.
                    supply.Level = supply.MaxCapacity - supply.Level;
                }
                if (supply.Level == -3)
                {
                    supply.Level = -100;
                }
                supply.Type = SupplyType.PhotoConductor;

                // Out-of-range levels -1, -2 and -100 are kept as status codes. Anything else
                // outside 0 to MaxCapacity, such as 30000 with capacity 25000 or a negative
                // remainder from counting up, gets StatusRemain 0. In-range levels go to
                // CalcStatusSupply with explicit capacity and level.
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
                else
                {
                    supply.CalcStatusSupply(supply.MaxCapacity, supply.Level, false);
                }

                Statistic.AddSupply(m_printerDevice, supply);
            }
            catch
            {

            }
        }
    }
}
