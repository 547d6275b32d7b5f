/*
 * Reads supply and page-counter data for a Toshiba device over SNMP and writes it into its
 * PrinterDevice. Supply loading first walks a description table row by row, adding each supply
 * until a query throws or a description comes back empty. It then makes three passes over
 * printerDevice.SuppliesList: colorant index, colorant name, and finally capacity, type, level and
 * remaining status. Each pass pairs list position n with SNMP row n+1. Counter loading fills three
 * counters from fixed OIDs and adds each one to the device.
 */
using System;
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.Commons.Supplies;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.ToshibaModels.Engines;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.ToshibaModels
{
    public class ToshibaeStudio262CP : ToshibaStatistics
    {

        #region Constructors

        public ToshibaeStudio262CP(PrinterDevice printerDevice)
            : base()
        {
            this.printerDevice = printerDevice;
        }
        #endregion

        #region Public methods

        public override void LoadSuppliesList()
        {
            // SNMP rows start at 1; count is both the OID suffix and the next row to try.
            int count = 1;

            while (true)
            {
                Supply Supply = new Supply();

                try
                {
                    // The row number is appended to the inherited OidDescriptionInitial, so count
                    // 2 queries OidDescriptionInitial + "2".
                    object data = SnmpHelper.GetResponse(OidDescriptionInitial + count.ToString(), printerDevice);

                    if (data is string)
                    {
                        Supply.Description = data.ToString();
                        // Maps ?, ‡ and Æ to ç or ã, so any literal question mark in a description
                        // also becomes ç; the same mapping runs for both response types.
                        Supply.Description = Supply.Description.Replace("?", "ç").Replace("‡", "ç").Replace("Æ", "ã");
                    }
                    else if (data is NDDigital.Core.Net.Protocols.SNMP.SnmpV3.OctetString)
                    {
                        // Octet-string responses are converted to text through the inherited
                        // HexToString.
                        if (data as NDDigital.Core.Net.Protocols.SNMP.SnmpV3.OctetString != null)
                        {
                            Supply.Description = HexToString(data);
                        }
                        Supply.Description = Supply.Description.Replace("?", "ç").Replace("‡", "ç").Replace("Æ", "ã");
                    }
                }
                catch
                {
                    // Any exception, including a query past the last row, ends the walk and keeps
                    // the supplies already added.
                    break;
                }

                // Verifica se encontrou o supply e montar a lista
                if (Supply.Description.Length == 0)
                    break;

                // Only supplies with a non-empty description get here, and count advances only
                // after one is added.
                Statistic.AddSupply(printerDevice, Supply);
                count++;
            }

            // Pegando o Index de cada Cor
            string OID = ".1.3.6.1.2.1.43.11.1.1.3.1.";

            // Second pass: the supply at position index takes its colorant index from row index+1.
            // ClientControlID records its description OID, so position 0 gets
            // OidDescriptionInitial + "1".
            for (int index = 0; index < printerDevice.SuppliesList.Count; index++)
            {
                Supply supply = printerDevice.SuppliesList[index];

                supply.ColorantIndex = SnmpHelper.GetResponseInt32(OID + Convert.ToString(index + 1), this.printerDevice);
                supply.ClientControlID = OidDescriptionInitial + Convert.ToString(index + 1);
            }

            // Pegando a cor do IndexColor
            OID = ".1.3.6.1.2.1.43.12.1.1.4.1.";

            for (int index = 0; index < printerDevice.SuppliesList.Count; index++)
            {
                Supply supply = printerDevice.SuppliesList[index];

                // A ColorantIndex of 0 skips the lookup and stores "NoApply"; otherwise the
                // colorant index, not the list position, selects the row to read.
                if (supply.ColorantIndex == 0)
                    supply.ColorantValue = "NoApply";
                else
                    supply.ColorantValue = (SnmpHelper.GetResponse(OID + supply.ColorantIndex.ToString(), this.printerDevice)).ToString();
            }


            // Pegando a quantidade maxima de toner
            string OIDMax = ".1.3.6.1.4.1.2001.1.1.1.1.100.3.1.1.100.";
            string OIDCurrent = ".1.3.6.1.4.1.2001.1.1.1.1.100.3.1.1.3.";
            string OIDType = ".1.3.6.1.2.1.43.11.1.1.5.1.";

            // Third pass: capacity, type and level are read per supply, each from row index+1.
            for (int index = 0; index < printerDevice.SuppliesList.Count; index++)
            {
                Supply supply = printerDevice.SuppliesList[index];
                supply.MaxCapacity = SnmpHelper.GetResponseInt32(OIDMax + Convert.ToString(index + 1), this.printerDevice);
                supply.Unit = 7;

                //salvando a unidade caso o suprimento seja medido em porcentagem
                if (supply.MaxCapacity <= 0)
                {
                    // If the vendor maximum is zero or negative, the generic maximum row is read
                    // instead.
                    supply.MaxCapacity = SnmpHelper.GetResponseInt32(".1.3.6.1.2.1.43.11.1.1.8.1." + Convert.ToString(index + 1), this.printerDevice);
                    supply.Unit = 19;
                }

                // The raw integer is cast directly to SupplyType, so values outside the enum pass
                // through unchanged.
                supply.Type = (SupplyType)SnmpHelper.GetResponseInt32(OIDType + Convert.ToString(index + 1), this.printerDevice);

                supply.Level = SnmpHelper.GetResponseInt32(OIDCurrent + Convert.ToString(index + 1), this.printerDevice);

                // Normalises the vendor level: values below -3 other than -100 become -2, and -3
                // becomes -100; e.g. -5 gives -2, -3 gives -100, and -1 stays -1.
                if (supply.Level < -3 && supply.Level != -100)
                {
                    supply.Level = -2;
                }
                else if (supply.Level == -3)
                {
                    supply.Level = -100;
                }

                supply.Unit = 19;

                // A zero or negative level triggers the generic level row, where only -3 is
                // remapped (to -100); the unit is then switched to 7.
                if (supply.Level <= 0)
                {
                    supply.Level = SnmpHelper.GetResponseInt32(".1.3.6.1.2.1.43.11.1.1.9.1." + Convert.ToString(index + 1), this.printerDevice);
                    if (supply.Level == -3) supply.Level = -100;
                    supply.Unit = 7;
                }

                // Unit is 19 or 7 here: unit 7 levels are turned into a remaining figure by
                // CalcStatusSupply, while unit 19 levels are copied as they are.
                if (supply.Unit != 19)
                {
                    supply.CalcStatusSupply();
                    // For fuser and transfer units the computed figure is inverted, e.g. 30
                    // becomes 70.
                    if (supply.Type == SupplyType.Fuser || supply.Type == SupplyType.TransferUnit)
                        supply.StatusRemain = 100 - supply.StatusRemain;
                }
                else
                {
                    supply.StatusRemain = supply.Level;
                }

                if (supply.Type == SupplyType.Toner)
                {
                    // A toner whose maximum is one of these four values has its level, capacity
                    // and remaining status forced to -2 with unit 19, overriding everything
                    // computed above.
                    if (supply.MaxCapacity == 1577 || supply.MaxCapacity == 6738 || supply.MaxCapacity == 1277 || supply.MaxCapacity == 577)
                    {
                        supply.Level = -2;
                        supply.MaxCapacity = -2;
                        supply.Level = -2;
                        supply.StatusRemain = -2;
                        supply.Unit = 19;
                    }
                }
            }
        }

        /// <summary>
        /// Each counter is filled with GetResponseInt32 calls that pass 0 as the third argument,
        /// then added to the device before the next one is built.
        /// </summary>
        public override void LoadCountersList()
        {
            Counter counter = new Counter(CounterType.General);
            // The general counter carries only a total, read from the inherited OidGeneral.
            counter.Total = SnmpHelper.GetResponseInt32(OidGeneral, printerDevice, 0);

            Statistic.AddCounter(printerDevice, counter);

            Counter counter2 = new Counter(CounterType.Total_A4_Units);
            // The A4-unit counter reads color, mono and total from neighbouring columns of the
            // same vendor row.
            counter2.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2001.1.1.1.1.11.1.10.170.1.6.1", printerDevice, 0);
            counter2.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2001.1.1.1.1.11.1.10.170.1.7.1", printerDevice, 0);
            counter2.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2001.1.1.1.1.11.1.10.170.1.8.1", printerDevice, 0);

            Statistic.AddCounter(printerDevice, counter2);

            Counter counter3 = new Counter(CounterType.Total);
            // The total counter reads the matching columns of another vendor table, so its Total
            // is read from the device, not summed from Color and Mono.
            counter3.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2001.1.1.1.1.11.1.10.150.1.3.100", printerDevice, 0);
            counter3.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2001.1.1.1.1.11.1.10.150.1.4.100", printerDevice, 0);
            counter3.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2001.1.1.1.1.11.1.10.150.1.5.100", printerDevice, 0);

            Statistic.AddCounter(printerDevice, counter3);

        }
        #endregion
    }
}
