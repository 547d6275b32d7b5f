/*
 * Collects capability flags, firmware version, counters and supplies for one non-colour
 * multifunction printer model. The constructor fetches three XML documents through HPXmlHelper,
 * and every later method reads those stored documents instead of fetching again, so the
 * constructor must run first. Capability getters write fixed flags onto cj. GetFirmwareVersion
 * takes a version date from the product-config document, and LoadSuppliesList turns each
 * consumable entry into a Supply passed to Statistic.AddSupply. LoadCountersList reuses
 * HPDefaultModel's counters and then derives a General counter from the Total one.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.Commons.Supplies;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.HPModels.Engines;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.HPModels.Helpers;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;
using System;
using System.Xml;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.HPModels
{
    public class HPLaserJetProMFPM125nw : HPStatistics
    {
        /// <summary>
        /// All three documents are filled once in the constructor and kept for the object's
        /// lifetime.
        /// </summary>
        private XmlDocument _xmlDoc;        
        private XmlDocument _xmlDocProductConfigDyn;
        private XmlDocument _xmlDocConsumableConfigDyn;

        public HPLaserJetProMFPM125nw(PrinterDevice printerDevice)
        {
            // cj is assigned before the helper is built because HPXmlHelper receives it as its
            // only argument.
            cj = printerDevice;

            HPXmlHelper hPXmlHelper = new HPXmlHelper(cj);

            _xmlDoc = hPXmlHelper.GetProductUsageDyn();
            _xmlDocProductConfigDyn = hPXmlHelper.GetProductConfigDyn();
            _xmlDocConsumableConfigDyn = hPXmlHelper.GetConsumableConfigDyn();
        }
        
        /// <summary>
        /// These getters query nothing; they set fixed values for this model: copier, fax, duplex
        /// and scan true, colour false.
        /// </summary>
        public override void GetIsCopier()
        {
            cj.IsCopier = true;
        }
        public override void GetIsFax()
        {
            cj.IsFax = true;
        }
        public override void GetIsColor()
        {
            cj.IsColor = false;
        }
        public override void GetIsDuplex()
        {
            cj.IsDuplex = true;
        }
        public override void GetIsScan()
        {
            cj.IsScan = true;
        }

        /// <summary>
        /// Returns the dd:Date text of the last matching Version element, because each loop pass
        /// overwrites result; when no Version matches, the empty string is returned.
        /// </summary>
        public override string GetFirmwareVersion()
        {
            string result = string.Empty;

            XmlNamespaceManager xnsm = new XmlNamespaceManager(_xmlDocProductConfigDyn.NameTable);
            xnsm.AddNamespace("prdcfgdyn2", "http://www.hp.com/schemas/imaging/con/ledm/productconfigdyn/2009/03/16");
            xnsm.AddNamespace("prdcfgdyn", "http://www.hp.com/schemas/imaging/con/ledm/productconfigdyn/2007/11/05");
            xnsm.AddNamespace("dd", "http://www.hp.com/schemas/imaging/con/dictionaries/1.0/");

            // A second manager with only the dd prefix resolves the relative dd:Date lookup made
            // from each Version node, sharing the document's name table.
            XmlNamespaceManager xnsmver = new XmlNamespaceManager(_xmlDocProductConfigDyn.NameTable);
            xnsmver.AddNamespace("dd", "http://www.hp.com/schemas/imaging/con/dictionaries/1.0/");

            XmlNodeList mptlElements = _xmlDocProductConfigDyn.SelectNodes("/prdcfgdyn2:ProductConfigDyn/prdcfgdyn:ProductInformation/dd:Version", xnsm);
            foreach (XmlNode node in mptlElements)
            {
                result = node.SelectSingleNode("dd:Date", xnsmver).InnerText;
            }

            return result;
        }

        public override void LoadCountersList()
        {
            new HPDefaultModel(cj).LoadCountersList();

            // Because of the break, only the first Total counter is used. Its Total is copied into
            // Mono, matching the non-colour flag above, and a General counter with the same Total
            // is added. Example: a Total of 5000 gives Mono 5000 and a General counter of 5000.
            foreach (Counter counter in cj.CountersList)
            {
                if (counter.Type == CounterType.Total)
                {
                    counter.Mono = counter.Total;
                    Counter genericCounter = new Counter(CounterType.General);
                    genericCounter.Total = counter.Total;
                    Statistic.AddCounter(cj, genericCounter);
                    break;
                }
            }

        }

        public override void LoadSuppliesList()
        {
            XmlNamespaceManager xnsm = new XmlNamespaceManager(_xmlDocConsumableConfigDyn.NameTable);
            xnsm.AddNamespace("ccdyn", "http://www.hp.com/schemas/imaging/con/ledm/consumableconfigdyn/2007/11/19");

            XmlNamespaceManager xnsmver = new XmlNamespaceManager(_xmlDocConsumableConfigDyn.NameTable);
            xnsmver.AddNamespace("dd", "http://www.hp.com/schemas/imaging/con/dictionaries/1.0/");


            XmlNodeList mptlElements = _xmlDocConsumableConfigDyn.SelectNodes("/ccdyn:ConsumableConfigDyn/ccdyn:ConsumableInfo", xnsm);
            foreach (XmlNode node in mptlElements)
            {
                Supply toner = new Supply();
                string typeValue = node.SelectSingleNode("dd:ConsumableTypeEnum", xnsmver).InnerText;
                toner.Description = typeValue;
                // Matching is case-insensitive, so "Toner" and "tonerCartridge" both set
                // SupplyType.Toner; any other type keeps Supply's default Type.
                if (typeValue.ToLower().Contains("toner"))
                {
                    toner.Type = SupplyType.Toner;
                }

                string code = node.SelectSingleNode("dd:ConsumableLabelCode", xnsmver).InnerText;
                // The label code is lowered first, so "K" and "k" both give Black; a code outside
                // k, c, m and y leaves ColorantValue unset.
                switch (code.ToLower())
                {
                    case "k":
                        toner.ColorantValue = "Black";
                        break;
                    case "c":
                        toner.ColorantValue = "Cyan";
                        break;
                    case "m":
                        toner.ColorantValue = "Magenta";
                        break;
                    case "y":
                        toner.ColorantValue = "Yellow";
                        break;
                }

                // Capacity is fixed at -2 here instead of being read from the consumable entry.
                toner.MaxCapacity = -2;
                toner.SerialNumber = node.SelectSingleNode("dd:SerialNumber", xnsmver).InnerText;
                toner.PartNumber = node.SelectSingleNode("dd:ProductNumber", xnsmver).InnerText;
                // Convert.ToInt32 throws on non-numeric text, and the exception leaves
                // LoadSuppliesList, so later entries are not added. Level mirrors the parsed
                // percentage: "63" gives StatusRemain and Level 63.
                toner.StatusRemain = Convert.ToInt32(node.SelectSingleNode("dd:ConsumablePercentageLevelRemaining", xnsmver).InnerText);
                toner.Level = toner.StatusRemain;

                Statistic.AddSupply(cj, toner);
            }
        }
    }
}
