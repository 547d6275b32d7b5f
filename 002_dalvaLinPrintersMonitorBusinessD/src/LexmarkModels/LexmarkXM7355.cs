/*
 * Adjusts the shared Lexmark statistics for one model by reading firmware and supply data over
 * SNMP from the device it is built with. The constructor stores that device in the inherited
 * printerDevice field, which every method then reads and writes. LoadSuppliesList lets the base
 * class fill printerDevice.SuppliesList and then retypes entries by their description.
 * LoadSerialsbySNMP walks that same list, so it finds supplies only after the list has been
 * loaded. Counters come from two engine classes rather than from the base implementation.
 */
#region Usings

using System;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.Commons.Supplies;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.LexmarkModels.Engines;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;

#endregion

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.LexmarkModels
{
    public class LexmarkXM7355 : LexmarkStatistics
    {
        #region Constructors

        /// <summary>
        /// Only keeps the device in the inherited field; no SNMP query runs until a Get or Load
        /// method is called.
        /// </summary>
        public LexmarkXM7355(PrinterDevice printerDevice)
        {
            this.printerDevice = printerDevice;
        }

        #endregion

        /// <summary>
        /// Reads ten indexes, 1 to 10, from two parallel OID branches that end in 6.1.i and 7.1.i.
        /// Each pair is joined with a space and the pairs with "¬", so a full result has nine
        /// separators and no trailing one.
        /// </summary>
        public override string GetFirmwareVersion()
        {
            try
            {
                return SnmpHelper.GetResponse(".1.3.6.1.4.1.641.6.3.3.1.6.1.1", printerDevice).ToString() + " " + SnmpHelper.GetResponse(".1.3.6.1.4.1.641.6.3.3.1.7.1.1", printerDevice).ToString() + "¬" + SnmpHelper.GetResponse(".1.3.6.1.4.1.641.6.3.3.1.6.1.2", printerDevice).ToString() + " " + SnmpHelper.GetResponse(".1.3.6.1.4.1.641.6.3.3.1.7.1.2", printerDevice).ToString() + "¬" + SnmpHelper.GetResponse(".1.3.6.1.4.1.641.6.3.3.1.6.1.3", printerDevice).ToString() + " " + SnmpHelper.GetResponse(".1.3.6.1.4.1.641.6.3.3.1.7.1.3", printerDevice).ToString() + "¬" + SnmpHelper.GetResponse(".1.3.6.1.4.1.641.6.3.3.1.6.1.4", printerDevice).ToString() + " " + SnmpHelper.GetResponse(".1.3.6.1.4.1.641.6.3.3.1.7.1.4", printerDevice).ToString() + "¬" + SnmpHelper.GetResponse(".1.3.6.1.4.1.641.6.3.3.1.6.1.5", printerDevice).ToString() + " " + SnmpHelper.GetResponse(".1.3.6.1.4.1.641.6.3.3.1.7.1.5", printerDevice).ToString() + "¬" + SnmpHelper.GetResponse(".1.3.6.1.4.1.641.6.3.3.1.6.1.6", printerDevice).ToString() + " " + SnmpHelper.GetResponse(".1.3.6.1.4.1.641.6.3.3.1.7.1.6", printerDevice).ToString() + "¬" + SnmpHelper.GetResponse(".1.3.6.1.4.1.641.6.3.3.1.6.1.7", printerDevice).ToString() + " " + SnmpHelper.GetResponse(".1.3.6.1.4.1.641.6.3.3.1.7.1.7", printerDevice).ToString() + "¬" + SnmpHelper.GetResponse(".1.3.6.1.4.1.641.6.3.3.1.6.1.8", printerDevice).ToString() + " " + SnmpHelper.GetResponse(".1.3.6.1.4.1.641.6.3.3.1.7.1.8", printerDevice).ToString() + "¬" + SnmpHelper.GetResponse(".1.3.6.1.4.1.641.6.3.3.1.6.1.9", printerDevice).ToString() + " " + SnmpHelper.GetResponse(".1.3.6.1.4.1.641.6.3.3.1.7.1.9", printerDevice).ToString() + "¬" + SnmpHelper.GetResponse(".1.3.6.1.4.1.641.6.3.3.1.6.1.10", printerDevice).ToString() + " " + SnmpHelper.GetResponse(".1.3.6.1.4.1.641.6.3.3.1.7.1.10", printerDevice).ToString();
            }
            catch
            {
                // If any of the twenty queries or their ToString calls throws, the partly built
                // text is dropped and an empty string is returned.
                return string.Empty;
            }
        }

        public override void LoadSuppliesList()
        {
            // The base class must build SuppliesList first; the loop below only changes Type on
            // entries the list already holds.
            base.LoadSuppliesList();
            foreach (Supply supply in printerDevice.SuppliesList)
            {
                // The lowercased description is matched against maintenance-kit names in several
                // languages, and any one phrase is enough.
                if (supply.Description.ToLower().Contains("maintenance kit") || supply.Description.ToLower().Contains("kit de mantenimiento") || supply.Description.ToLower().Contains("kit de manutenção") || supply.Description.ToLower().Contains("kit de manteniment") || supply.Description.ToLower().Contains("kit de maintenance") || supply.Description.ToLower().Contains("zestaw konserwacyjny") || supply.Description.ToLower().Contains("vedlikeholdssett") || supply.Description.ToLower().Contains("vedligeholdelsessæt") || supply.Description.ToLower().Contains("kit di manutenzione"))
                {
                    supply.Type = SupplyType.MaintenanceKit;
                }

                // This test runs after the maintenance test and apart from it, so a description
                // such as "maintenance kit adf kit" ends up as PaperFeed.
                if (supply.Description.ToLower().Contains("adf kit") || supply.Description.ToLower().Contains("kit adf"))
                {
                    supply.Type = SupplyType.PaperFeed;
                }
            }
        }

        /// <summary>
        /// Fills SerialNumber for imaging units, black cartridges and maintenance kits from three
        /// fixed OIDs, one per kind, and leaves every other supply untouched. It reads
        /// printerDevice.SuppliesList as it stands, so it must run after LoadSuppliesList to find
        /// anything.
        /// </summary>
        public void LoadSerialsbySNMP()
        {
            foreach (Supply supply in printerDevice.SuppliesList)
            {
                // The three tests are independent, so if a description matched more than one, the
                // later block's serial overwrites the earlier one.
                if (supply.Description.ToLower().Contains("imaging unit") || supply.Description.ToLower().Contains("unidad de imagen") || supply.Description.ToLower().Contains("unidade de imagem") || supply.Description.ToLower().Contains("unitat d’imatge") || supply.Description.ToLower().Contains("unité d'imagerie") || supply.Description.ToLower().Contains("jednostka obrazowania") || supply.Description.ToLower().Contains("bildeenhet") || supply.Description.ToLower().Contains("billeddannelse") || supply.Description.ToLower().Contains("unità di imaging"))
                {
                    try
                    {
                        // Every matching imaging unit reads this same OID, so two such entries
                        // would get the same serial.
                        supply.SerialNumber = SnmpHelper.GetResponse(".1.3.6.1.4.1.641.6.4.4.1.1.6.1.2", printerDevice).ToString();
                    }
                    catch
                    {
                        // A failed query clears the serial instead of keeping any value the supply
                        // already had.
                        supply.SerialNumber = String.Empty;
                    }
                }

                if (supply.Description.ToLower().Contains("black cartridge") || supply.Description.ToLower().Contains("cartucho negro") || supply.Description.ToLower().Contains("cartucho preto") || supply.Description.ToLower().Contains("cartutx negre") || supply.Description.ToLower().Contains("cartouche noire") || supply.Description.ToLower().Contains("czarny nabój") || supply.Description.ToLower().Contains("svart patron") || supply.Description.ToLower().Contains("sort patron") || supply.Description.ToLower().Contains("cartuccia nera"))
                {
                    try
                    {
                        supply.SerialNumber = SnmpHelper.GetResponse(".1.3.6.1.4.1.641.6.4.4.1.1.6.1.3", printerDevice).ToString();
                    }
                    catch
                    {
                        supply.SerialNumber = String.Empty;
                    }
                }
                // This uses the same phrases as the typing step in LoadSuppliesList, so every
                // supply that step made a MaintenanceKit gets its serial from this OID.
                if (supply.Description.ToLower().Contains("maintenance kit") || supply.Description.ToLower().Contains("kit de mantenimiento") || supply.Description.ToLower().Contains("kit de manutenção") || supply.Description.ToLower().Contains("kit de manteniment") || supply.Description.ToLower().Contains("kit de maintenance") || supply.Description.ToLower().Contains("zestaw konserwacyjny") || supply.Description.ToLower().Contains("vedlikeholdssett") || supply.Description.ToLower().Contains("vedligeholdelsessæt") || supply.Description.ToLower().Contains("kit di manutenzione"))
                {
                    try
                    {
                        supply.SerialNumber = SnmpHelper.GetResponse(".1.3.6.1.4.1.641.6.4.4.1.1.6.1.4", printerDevice).ToString();
                    }
                    catch
                    {
                        supply.SerialNumber = String.Empty;
                    }

                }

            }
          
        }

        /// <summary>
        /// The base version is not called. Instead, the default Lexmark engine and then the scan
        /// engine each run LoadCountersList on the same printerDevice, in that order.
        /// </summary>
        public override void LoadCountersList()
        {
            new LexmarkDefaultModel(printerDevice).LoadCountersList();
            new LexmarkScan(printerDevice).LoadCountersList();
        }
    }
}
