/*
 * Describes a mono HP multifunction model. Fixed capability flags are written to cj, the firmware
 * string comes from one SNMP query, and counters are delegated to HPDefaultModel. Toner supplies
 * get their part and serial numbers from the ConsumableConfigDyn XML that the constructor fetches
 * once. LoadSuppliesList depends on base.LoadSuppliesList having filled cj.SuppliesList first,
 * because it only updates existing Toner entries and never adds any.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.HPModels.Helpers;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.HPModels.Engines;
using System.Xml;
using dalvaLin.PrintersMonitor.Business.Commons.Supplies;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.HPModels
    {
    /// <summary>
    /// Implements the class for retrieval of HP LaserJet Pro MFP 4103fdw printer statistics.
    /// </summary>
    public class HPLaserJetProMFP4103FDW : HPStatistics
        {
        /// <summary>
        /// Cached ConsumableConfigDyn document, fetched in the constructor and read only by
        /// LoadSuppliesList.
        /// </summary>
        private XmlDocument _xmlDocConsumableConfigDyn;

        #region Constructors
        /// <summary>
        /// Instantiate the class.
        /// </summary>
        /// <param name="printerDevice">Printer Device to be analyzed.</param>
        public HPLaserJetProMFP4103FDW (PrinterDevice printerDevice)
            {
            cj = printerDevice;
            HPXmlHelper hPXmlHelper = new HPXmlHelper(printerDevice);
            _xmlDocConsumableConfigDyn = hPXmlHelper.GetConsumableConfigDyn ();
            }
        #endregion

        #region Override Methods
        /// <summary>
        /// Set IsCopier.
        /// </summary>
        public override void GetIsCopier ()
            {
            // The capability flags are constants for this model and are not read from the device:
            // copier, duplex, fax and scan are set true and color is set false.
            cj.IsCopier = true;
            }

        /// <summary>
        /// Set IsDuplex.
        /// </summary>
        public override void GetIsDuplex ()
            {
            cj.IsDuplex = true;
            }

        /// <summary>
        /// Set IsColor.
        /// </summary>
        public override void GetIsColor ()
            {
            cj.IsColor = false;
            }

        /// <summary>
        /// Set IsFax.
        /// </summary>
        public override void GetIsFax ()
            {
            cj.IsFax = true;
            }

        /// <summary>
        /// Set IsScan.
        /// </summary>
        public override void GetIsScan ()
            {
            cj.IsScan = true;
            }

        /// <summary>
        /// Returns the Firmware Version.
        /// </summary>
        /// <returns>Firmware Version.</returns>
        public override string GetFirmwareVersion ()
            {
            try
                {
                // Any exception from the SNMP query or from ToString, including one caused by a
                // null response, is caught and reported as an empty string.
                return SnmpHelper.GetResponse (".1.3.6.1.4.1.11.2.3.9.4.2.1.1.3.6.0", cj).ToString();
                }
            catch
                {
                return string.Empty;
                }
            }


        /// <summary>
        /// Loads the CountersList.
        /// </summary>
        public override void LoadCountersList ()
            {
            // The base counter loading is not called; a separate HPDefaultModel built on the same
            // device fills cj.CountersList instead, so its counter rules apply here unchanged.
            HPDefaultModel hPDefaultModel = new HPDefaultModel(cj);
            hPDefaultModel.LoadCountersList ();
            }

        /// <summary>
        /// Get and set SuppliesList.
        /// </summary>
        public override void LoadSuppliesList ()
            {
            // Must run first, because the loop below only edits supplies that this call placed in
            // cj.SuppliesList.
            base.LoadSuppliesList ();

            XmlNamespaceManager xnmspcMgrConsumableConfigDyn = new XmlNamespaceManager(_xmlDocConsumableConfigDyn.NameTable);
            xnmspcMgrConsumableConfigDyn.AddNamespace("ccdyn", "http://www.hp.com/schemas/imaging/con/ledm/consumableconfigdyn/2007/11/19");

            XmlNamespaceManager xnmspcMgrDictionaries = new XmlNamespaceManager(_xmlDocConsumableConfigDyn.NameTable);
            xnmspcMgrDictionaries.AddNamespace("dd", "http://www.hp.com/schemas/imaging/con/dictionaries/1.0/");

            // With no ConsumableInfo elements, the toner entries keep whatever values the base
            // call set.
            XmlNodeList consumableInfoNodes = _xmlDocConsumableConfigDyn.SelectNodes("/ccdyn:ConsumableConfigDyn/ccdyn:ConsumableInfo", xnmspcMgrConsumableConfigDyn);

            foreach (XmlNode consumableInfoNode in consumableInfoNodes)
                {
                // Every Toner supply is written for every ConsumableInfo node, so with nodes A
                // then B, each toner ends with B's product and serial numbers; non-toner supplies
                // are not touched.
                foreach (Supply supply in cj.SuppliesList)
                    {
                    if (supply.Type == SupplyType.Toner)
                        {
                        // A ConsumableInfo element without ProductNumber or SerialNumber makes
                        // SelectSingleNode return null, and the InnerText access then throws out
                        // of the method.
                        supply.PartNumber = consumableInfoNode.SelectSingleNode("dd:ProductNumber", xnmspcMgrDictionaries).InnerText;
                        supply.SerialNumber = consumableInfoNode.SelectSingleNode("dd:SerialNumber", xnmspcMgrDictionaries).InnerText;
                        }
                    }
                }
            }
        #endregion
        }
    }
