/*
 * Collects flags, firmware version, counters and supplies for a non-colour multifunction printer
 * model. Counters come entirely from HPDefaultModel, and supplies are parsed from a
 * consumable-config XML document fetched once in the constructor. Capability flags are fixed
 * values written to cj. GetFirmwareVersion reads an SNMP value, passes it through HexToString and
 * trims it, returning an empty string on any exception. LoadSuppliesList reads a consumable's
 * remaining percentage only when its reported state is newGenuineHP.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.Commons.Supplies;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.HPModels.Engines;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.HPModels.Helpers;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;
using System;
using System.Xml;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.HPModels
{
    public class HPLaserJetProMFPM225DW : HPStatistics
    {        
        private XmlDocument _xmlDocConsumableConfigDyn;
        
        public HPLaserJetProMFPM225DW(PrinterDevice printerDevice)
        {
            cj = printerDevice;

            HPXmlHelper hPXmlHelper = new HPXmlHelper(cj);
            
            _xmlDocConsumableConfigDyn = hPXmlHelper.GetConsumableConfigDyn();
        }
                
        /// <summary>
        /// Fixed flags for this model: copier, duplex, fax and scan true, colour false.
        /// </summary>
        public override void GetIsCopier()
        {
            cj.IsCopier = true;
        }
        public override void GetIsDuplex()
        {
            cj.IsDuplex = true;
        }
        public override void GetIsColor()
        {
            cj.IsColor = false;
        }
        public override void GetIsFax()
        {
            cj.IsFax = true;
        }
        public override void GetIsScan()
        {
            cj.IsScan = true;
        }
        public override string GetFirmwareVersion()
        {
            try
            {
                // The first two characters of the converted text are dropped, so "xy1234" becomes
                // "1234". Any exception from the SNMP call, the conversion or a too-short string
                // is swallowed and yields an empty string.
                return HexToString(SnmpHelper.GetResponse(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.3.5.0", cj)).ToString().Remove(0, 2);
            }
            catch
            {
                return string.Empty;
            }
        }

        public override void LoadCountersList()
        {
            new HPDefaultModel(cj).LoadCountersList();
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
                if (typeValue.ToLower().Contains("toner"))
                {
                    toner.Type = SupplyType.Toner;
                }

                string code = node.SelectSingleNode("dd:ConsumableLabelCode", xnsmver).InnerText;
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

                // nodeStatus starts empty so that, if both state lookups fail, the switch below
                // falls to its default case.
                string nodeStatus = string.Empty;
                try
                {
                    // The state under ConsumableStateAvailableActions wins. Only when it is absent
                    // is ConsumableLifeState read, and if that is missing too, the null InnerText
                    // throws into the empty catch.
                    if (node.SelectSingleNode("dd:ConsumableStateAvailableActions/dd:ConsumableState", xnsmver) != null)
                    {
                        nodeStatus = node.SelectSingleNode("dd:ConsumableStateAvailableActions/dd:ConsumableState", xnsmver).InnerText;
                    }
                    else
                    {
                        nodeStatus = node.SelectSingleNode("dd:ConsumableLifeState/dd:ConsumableState", xnsmver).InnerText;
                    }
                }
                catch
                {

                }

                // Only the state "newgenuinehp", in any case, reads the percentage. "used" and
                // every other state, including the empty one, store -2. Level copies StatusRemain
                // later, so -2 reaches Level too.
                switch (nodeStatus.ToLower())
                {
                    case "newgenuinehp":
                        toner.StatusRemain = Convert.ToInt32(node.SelectSingleNode("dd:ConsumablePercentageLevelRemaining", xnsmver).InnerText);
                        break;
                    case "used":
                        toner.StatusRemain = -2;
                        break;
                    default:
                        toner.StatusRemain = -2;
                        break;
                }

                toner.SerialNumber = node.SelectSingleNode("dd:SerialNumber", xnsmver).InnerText;
                // One leading dash is stripped, so "-X1" becomes "X1"; a value without a dash is
                // kept as is.
                if (toner.SerialNumber.StartsWith("-"))
                {
                    toner.SerialNumber = toner.SerialNumber.Substring(1);
                }
                // These reads have no try, so a missing estimated-pages or product-number element,
                // or non-numeric ValueInt text, throws out of LoadSuppliesList and later
                // consumables are not added.
                toner.MaxCapacity = Convert.ToInt32(node.SelectSingleNode("dd:ConsumableEstimatedPages/dd:ValueInt", xnsmver).InnerText);
                toner.PartNumber = node.SelectSingleNode("dd:ProductNumber", xnsmver).InnerText;                
                toner.Level = toner.StatusRemain;

                Statistic.AddSupply(cj, toner);
            }
        }

    }
}
