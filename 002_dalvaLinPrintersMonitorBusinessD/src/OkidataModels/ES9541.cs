/*
 * Collects page counters and supply levels over SNMP for one device model and writes them into the
 * PrinterDevice given at construction through Statistic.AddCounter and Statistic.AddSupply.
 * LoadCountersList reads fixed cells of a vendor counter table (row 1, columns 2 to 38) plus four
 * cells under two sibling subtrees, and builds one Counter per category. LoadSuppliesList first
 * walks supply descriptions by index until a read fails or comes back empty. It then makes three
 * passes over the device's supply list to fill colorant index, colorant name, capacity, type,
 * level and remaining status. Those passes pair list position iSupply with table row iSupply + 1.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.Commons.Supplies;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;
using System;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.OkidataModels
{
    public class ES9541 : OkidataStatistics
    {
        /// <summary>
        /// Only stores the device; no SNMP request is made until a Load method is called.
        /// </summary>
        public ES9541(PrinterDevice printerDevice)
        {
            m_printerDevice = printerDevice;
        }

        public override void LoadCountersList()
        {
            // Each block creates a fresh Counter before adding it, so a counter already passed to
            // AddCounter is not changed by a later block.
            Counter counter = new(CounterType.General);
            counter.Total = SnmpHelper.GetResponseInt32(OidGeneral, m_printerDevice);
            Statistic.AddCounter(m_printerDevice, counter);

            counter = new(CounterType.Total);
            // Total colour adds columns 3 and 2 of the vendor table, and total mono adds columns 5
            // and 4; the A3 and A4 counters below reuse columns 2 to 5, so changing an OID
            // here should be matched there.
            counter.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2001.1.1.1.1.11.1.10.170.1.3.1", m_printerDevice);
            counter.Color += SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2001.1.1.1.1.11.1.10.170.1.2.1", m_printerDevice);
            counter.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2001.1.1.1.1.11.1.10.170.1.5.1", m_printerDevice);
            counter.Mono += SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2001.1.1.1.1.11.1.10.170.1.4.1", m_printerDevice);
            counter.Total = counter.Mono + counter.Color;
            Statistic.AddCounter(m_printerDevice, counter);

            // A4-unit totals come from columns 6 (colour) and 7 (mono) and share no column with
            // Total.
            counter = new(CounterType.Total_A4_Units);
            counter.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2001.1.1.1.1.11.1.10.170.1.6.1", m_printerDevice);
            counter.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2001.1.1.1.1.11.1.10.170.1.7.1", m_printerDevice);
            counter.Total = counter.Mono + counter.Color;
            Statistic.AddCounter(m_printerDevice, counter);

            // A3 colour also adds both A3 spot-colour cells, columns 33 and 35, which are read
            // again below as SpotColor1_A3 and SpotColor2_A3. For example, 100 + 10 + 5 = 115.
            // Mono takes column 4 alone.
            counter = new(CounterType.A3);
            counter.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2001.1.1.1.1.11.1.10.170.1.2.1", m_printerDevice);
            counter.Color += SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2001.1.1.1.1.11.1.10.170.1.33.1", m_printerDevice);
            counter.Color += SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2001.1.1.1.1.11.1.10.170.1.35.1", m_printerDevice);
            counter.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2001.1.1.1.1.11.1.10.170.1.4.1", m_printerDevice);
            counter.Total = counter.Mono + counter.Color;
            Statistic.AddCounter(m_printerDevice, counter);

            // This mirrors A3 for A4: colour adds spot-colour columns 34 and 36 to column 3, and
            // mono is column 5.
            counter = new(CounterType.A4);
            // A4 colour reads row 1 of column 3, like every other vendor OID in this method.
            counter.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2001.1.1.1.1.11.1.10.170.1.3.1", m_printerDevice);
            counter.Color += SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2001.1.1.1.1.11.1.10.170.1.34.1", m_printerDevice);
            counter.Color += SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2001.1.1.1.1.11.1.10.170.1.36.1", m_printerDevice);
            counter.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2001.1.1.1.1.11.1.10.170.1.5.1", m_printerDevice);
            counter.Total = counter.Mono + counter.Color;
            Statistic.AddCounter(m_printerDevice, counter);

            // Each spot-colour counter below holds a single cell in Total only; no Color or Mono
            // split is set.
            counter = new(CounterType.SpotColor1_A3);
            counter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2001.1.1.1.1.11.1.10.170.1.33.1", m_printerDevice);
            Statistic.AddCounter(m_printerDevice, counter);

            counter = new(CounterType.SpotColor1_A4);
            counter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2001.1.1.1.1.11.1.10.170.1.34.1", m_printerDevice);
            Statistic.AddCounter(m_printerDevice, counter);

            counter = new(CounterType.SpotColor2_A3);
            counter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2001.1.1.1.1.11.1.10.170.1.35.1", m_printerDevice);
            Statistic.AddCounter(m_printerDevice, counter);

            counter = new(CounterType.SpotColor2_A4);
            counter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2001.1.1.1.1.11.1.10.170.1.36.1", m_printerDevice);
            Statistic.AddCounter(m_printerDevice, counter);

            counter = new(CounterType.SpotColor1_A4_Units);
            counter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2001.1.1.1.1.11.1.10.170.1.37.1", m_printerDevice);
            Statistic.AddCounter(m_printerDevice, counter);

            counter = new(CounterType.SpotColor2_A4_Units);
            counter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2001.1.1.1.1.11.1.10.170.1.38.1", m_printerDevice);
            Statistic.AddCounter(m_printerDevice, counter);

            // The white and clear unit counters read rows 1 and 2 of two separate subtrees (180
            // and 190) rather than the 170 counter table.
            counter = new(CounterType.White1_A4_Units);
            counter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2001.1.1.1.1.11.1.10.180.1", m_printerDevice);
            Statistic.AddCounter(m_printerDevice, counter);

            counter = new(CounterType.Clear1_A4_Units);
            counter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2001.1.1.1.1.11.1.10.180.2", m_printerDevice);
            Statistic.AddCounter(m_printerDevice, counter);

            counter = new(CounterType.White2_A4_Units);
            counter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2001.1.1.1.1.11.1.10.190.1", m_printerDevice);
            Statistic.AddCounter(m_printerDevice, counter);

            counter = new(CounterType.Clear2_A4_Units);
            counter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2001.1.1.1.1.11.1.10.190.2", m_printerDevice);
            Statistic.AddCounter(m_printerDevice, counter);
        }

        public override void LoadSuppliesList()
        {
            // Phase one requests description index 1, 2, ... and adds a Supply for each. It stops
            // at the first exception or empty description, so a gap in the indexes ends the walk
            // early.
            int i = 1;
            while (true)
            {
                Supply supply = new();
                try
                {
                    object description = SnmpHelper.GetResponse(OidDescriptionInitial + i.ToString(), m_printerDevice);
                    // A plain string is used as is and an OctetString is converted with
                    // HexToString. Any other response type leaves Description as the new Supply
                    // holds it.
                    if (description is string)
                    {
                        supply.Description = description.ToString();
                        // Every '?' becomes 'ç' here, so a literal question mark in the device
                        // text does not survive.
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
                }
                catch
                {
                    // Any exception from the request ends the walk without error; supplies already
                    // added are kept.
                    break;
                }

                if (supply.Description.Length == 0) { break; }

                Statistic.AddSupply(m_printerDevice, supply);

                i++;
            }

            // Phase two reads the Printer MIB colorant index for row iSupply + 1. ClientControlID
            // is set only when that read succeeds. On failure the index is forced to 0, which the
            // next pass treats as having no colorant.
            string OidColorantIndex = ".1.3.6.1.2.1.43.11.1.1.3.1.";
            for (int iSupply = 0; iSupply < m_printerDevice.SuppliesList.Count; iSupply++)
            {
                Supply supply = m_printerDevice.SuppliesList[iSupply];
                try
                {
                    supply.ColorantIndex = SnmpHelper.GetResponseInt32(OidColorantIndex + Convert.ToString(iSupply + 1), m_printerDevice);
                    supply.ClientControlID = OidDescriptionInitial + Convert.ToString(iSupply + 1);
                }
                catch
                {
                    supply.ColorantIndex = 0;
                }
            }

            string OidColorantValue = ".1.3.6.1.2.1.43.12.1.1.4.1.";
            for (int iSupply = 0; iSupply < m_printerDevice.SuppliesList.Count; iSupply++)
            {

                Supply supply = m_printerDevice.SuppliesList[iSupply];
                try
                {
                    // An index of 0 skips the request and yields "NoApply". Otherwise the colorant
                    // table is read at that index, and a failed read also yields "NoApply".
                    supply.ColorantValue = (supply.ColorantIndex == 0) ?
                        "NoApply" : SnmpHelper.GetResponse(OidColorantValue + supply.ColorantIndex.ToString(), m_printerDevice).ToString();
                }
                catch
                {
                    supply.ColorantValue = "NoApply";
                }
            }

            // Phase three has no try/catch, so a failed request here throws out of
            // LoadSuppliesList and leaves the remaining supplies unfilled.
            string OidMaxCapacity = ".1.3.6.1.4.1.2001.1.1.1.1.100.3.1.1.100.";
            string OidType = ".1.3.6.1.2.1.43.11.1.1.5.1.";
            for (int iSupply = 0; iSupply < m_printerDevice.SuppliesList.Count; iSupply++)
            {
                Supply supply = m_printerDevice.SuppliesList[iSupply];

                supply.MaxCapacity = SnmpHelper.GetResponseInt32(OidMaxCapacity + Convert.ToString(iSupply + 1), m_printerDevice); //Max Capacity (Pages)
                supply.Unit = 7;

                // If the vendor capacity is zero or negative, or the Printer MIB type is not
                // Toner, capacity falls back to the standard max-capacity column with unit 19. For
                // example, a non-toner supply with a vendor capacity of 20000 still takes the
                // standard value.
                supply.Type = (SupplyType)SnmpHelper.GetResponseInt32(OidType + Convert.ToString(iSupply + 1), m_printerDevice);
                if (supply.MaxCapacity <= 0 || supply.Type != SupplyType.Toner)
                {
                    supply.MaxCapacity = SnmpHelper.GetResponseInt32(".1.3.6.1.2.1.43.11.1.1.8.1." + Convert.ToString(iSupply + 1), m_printerDevice);
                    supply.Unit = 19;
                }

                supply.Level = SnmpHelper.GetResponseInt32(".1.3.6.1.2.1.43.11.1.1.9.1." + Convert.ToString(iSupply + 1), m_printerDevice); //Level
                // Level rules: -1, -2 and -100 pass through and -3 becomes -100. Any other
                // negative becomes -2, so -5 gives -2.
                if (supply.Level < -3 && supply.Level != -100)
                {
                    supply.Level = -2;
                }
                else if (supply.Level == -3)
                {
                    supply.Level = -100;
                }

                // Unit is reset to 19 whatever the capacity step chose; only the re-read below can
                // set it back to 7.
                supply.Unit = 19;
                if (supply.Level <= 0)
                {
                    // A level of 0 or below is read again from the same cell. This time -3 still
                    // maps to -100, but other negatives are not normalised. A result of 0 or more
                    // switches unit to 7.
                    supply.Level = SnmpHelper.GetResponseInt32(".1.3.6.1.2.1.43.11.1.1.9.1." + Convert.ToString(iSupply + 1), m_printerDevice);
                    if (supply.Level == -3)
                    {
                        supply.Level = -100;
                    }
                    if (supply.Level >= 0) supply.Unit = 7;
                }

                // Unit 7, or unit 19 with a level above 100, goes through CalcStatusSupply.
                // Otherwise the level is taken as the remaining value, so 45 gives StatusRemain 45
                // and -100 stays -100.
                if (supply.Unit != 19)
                {
                    supply.CalcStatusSupply();
                }
                else if (supply.Level > 100)
                {
                    supply.CalcStatusSupply();
                }
                else
                {
                    supply.StatusRemain = supply.Level;
                }

                // Renames OPC to PhotoConductor across the whole list once per supply. Each
                // supply's Type is read fresh at the top of the pass, so the rename does not
                // affect that supply's capacity choice, and the last run covers every supply.
                foreach (Supply item in m_printerDevice.SuppliesList)
                {
                    if (item.Type == SupplyType.OPC)
                    {
                        item.Type = SupplyType.PhotoConductor;
                    }
                }
            }
        }
    }
}
