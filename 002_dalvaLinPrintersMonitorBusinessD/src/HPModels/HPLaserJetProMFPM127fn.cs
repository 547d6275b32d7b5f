/*
 * Collects counters, supplies and capability flags for a non-colour multifunction printer model.
 * The constructor fetches the product-usage and consumable-config documents once through
 * HPXmlHelper, and LoadCountersList and LoadSuppliesList read only those stored copies. Counters
 * come straight from the usage document's printer, scan and copy subunits rather than from
 * HPDefaultModel. GetFirmwareVersion is the only method that queries the device over SNMP when it
 * is called.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.Commons.Supplies;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.HPModels.Helpers;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;
using System;
using System.Xml;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.HPModels
{
    internal class HPLaserJetProMFPM127fn : HPStatistics
    {
        private XmlDocument _xmlDoc;        
        private XmlDocument _xmlDocConsumableConfigDyn;


        public HPLaserJetProMFPM127fn(PrinterDevice printerDevice)
        {
            cj = printerDevice;

            HPXmlHelper hPXmlHelper = new HPXmlHelper(cj);

            _xmlDoc = hPXmlHelper.GetProductUsageDyn();
            _xmlDocConsumableConfigDyn = hPXmlHelper.GetConsumableConfigDyn();
        }
                
        /// <summary>
        /// Each subunit kind is read on its own; if one is absent from the document, its loop runs
        /// zero times and those counters are not added.
        /// </summary>
        public override void LoadCountersList()
        {
            XmlNamespaceManager xnsm = new XmlNamespaceManager(_xmlDoc.NameTable);
            xnsm.AddNamespace("pudyn", "http://www.hp.com/schemas/imaging/con/ledm/productusagedyn/2007/12/11");

            XmlNamespaceManager xnsmver = new XmlNamespaceManager(_xmlDoc.NameTable);
            xnsmver.AddNamespace("dd", "http://www.hp.com/schemas/imaging/con/dictionaries/1.0/");


            XmlNodeList mptlElements = _xmlDoc.SelectNodes("/pudyn:ProductUsageDyn/pudyn:PrinterSubunit", xnsm);
            foreach (XmlNode node in mptlElements)
            {
                // Every PrinterSubunit yields two counters from the same TotalImpressions value: a
                // General one with only Total set, and a Total one whose Mono equals Total.
                // Example: 1200 impressions give General Total 1200 and Total/Mono 1200.
                Counter countercopy = new Counter(CounterType.General);
                countercopy.Total = Convert.ToInt32(node.SelectSingleNode("dd:TotalImpressions", xnsmver).InnerText);
                Statistic.AddCounter(cj, countercopy);

                countercopy = new Counter(CounterType.Total);
                // The chained assignment sets Total first and then copies that same value into
                // Mono.
                countercopy.Mono = countercopy.Total = Convert.ToInt32(node.SelectSingleNode("dd:TotalImpressions", xnsmver).InnerText);
                Statistic.AddCounter(cj, countercopy);
            }
            
            mptlElements = _xmlDoc.SelectNodes("/pudyn:ProductUsageDyn/pudyn:ScanApplicationSubunit", xnsm);
            foreach (XmlNode node in mptlElements)
            {
                // Scan-application images are split into network scans from the flatbed and from
                // the ADF, each with Mono equal to Total.
                Counter counterscan = new Counter(CounterType.ScanToNetworkFromFlatbed);
                counterscan.Mono = counterscan.Total = Convert.ToInt32(node.SelectSingleNode("dd:FlatbedImages", xnsmver).InnerText);
                Statistic.AddCounter(cj, counterscan);

                counterscan = new Counter(CounterType.ScanToNetworkFromADF);
                counterscan.Mono = counterscan.Total = Convert.ToInt32(node.SelectSingleNode("dd:AdfImages", xnsmver).InnerText);
                Statistic.AddCounter(cj, counterscan);                
            }

            mptlElements = _xmlDoc.SelectNodes("/pudyn:ProductUsageDyn/pudyn:CopyApplicationSubunit", xnsm);
            foreach (XmlNode node in mptlElements)
            {
                // Copy-application images use the same FlatbedImages and AdfImages children but go
                // under the copy counter types, so scan and copy totals stay separate.
                Counter counterscan = new Counter(CounterType.ScanToCopyFromFlatbed);
                counterscan.Mono = counterscan.Total = Convert.ToInt32(node.SelectSingleNode("dd:FlatbedImages", xnsmver).InnerText);
                Statistic.AddCounter(cj, counterscan);

                counterscan = new Counter(CounterType.ScanToCopyFromADF);
                counterscan.Mono = counterscan.Total = Convert.ToInt32(node.SelectSingleNode("dd:AdfImages", xnsmver).InnerText);
                Statistic.AddCounter(cj, counterscan);
            }
        }
                
        public override void LoadSuppliesList()
        {
            // SuppliesList is replaced with an empty list before parsing, so supplies held on cj
            // from earlier calls are not kept.
            cj.SuppliesList = new System.Collections.Generic.List<Supply>();

            XmlNamespaceManager xnsm = new XmlNamespaceManager(_xmlDocConsumableConfigDyn.NameTable);
            xnsm.AddNamespace("ccdyn", "http://www.hp.com/schemas/imaging/con/ledm/consumableconfigdyn/2007/11/19");

            XmlNamespaceManager xnsmver = new XmlNamespaceManager(_xmlDocConsumableConfigDyn.NameTable);
            xnsmver.AddNamespace("dd", "http://www.hp.com/schemas/imaging/con/dictionaries/1.0/");


            XmlNodeList mptlElements = _xmlDocConsumableConfigDyn.SelectNodes("/ccdyn:ConsumableConfigDyn/ccdyn:ConsumableInfo", xnsm);
            foreach (XmlNode node in mptlElements)
            {
                Supply toner = new Supply();
                // The type and label lookups sit outside the try, so a missing ConsumableTypeEnum
                // or ConsumableLabelCode throws out of the method. Text containing "toner" in any
                // case marks the supply as toner.
                string typeValue = node.SelectSingleNode("dd:ConsumableTypeEnum", xnsmver).InnerText;
                toner.Description = typeValue;
                if (typeValue.ToLower().Contains("toner"))
                {
                    toner.Type = SupplyType.Toner;
                }

                string code = node.SelectSingleNode("dd:ConsumableLabelCode", xnsmver).InnerText;
                // Lowered codes k, c, m and y map to colour names; any other code leaves
                // ColorantValue unset.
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

                // AddSupply is inside the try, so a missing estimated-pages, serial,
                // product-number or percentage element, or non-numeric text, drops only that
                // supply and the loop moves on.
                try
                {
                    toner.MaxCapacity = Convert.ToInt32(node.SelectSingleNode("dd:ConsumableEstimatedPages/dd:ValueInt", xnsmver).InnerText);
                    toner.SerialNumber = node.SelectSingleNode("dd:SerialNumber", xnsmver).InnerText;
                    toner.PartNumber = node.SelectSingleNode("dd:ProductNumber", xnsmver).InnerText;
                    toner.StatusRemain = Convert.ToInt32(node.SelectSingleNode("dd:ConsumablePercentageLevelRemaining", xnsmver).InnerText);
                    toner.Level = toner.StatusRemain;

                    Statistic.AddSupply(cj, toner);
                }
                catch
                {
                    //Avoid error
                }                
            }
        }

        /// <summary>
        /// Fixed flags for this model: copier, fax and scan true; colour and duplex false.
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
            cj.IsDuplex = false;
        }

        public override void GetIsScan()
        {
            cj.IsScan = true;
        }
        public override  string GetFirmwareVersion()
        {
            // The response text loses its first 123 characters, then 39 characters starting at
            // index 14 of what remains. Example: a 60-character remainder keeps its first 14 and
            // last 7 characters, 21 in all. A response too short for either Remove throws
            // ArgumentOutOfRangeException, with no catch here.
            return SnmpHelper.GetResponse(".1.3.6.1.4.1.11.2.3.9.1.1.7.0", cj).ToString().Remove(0, 123).Remove(14, 39);
        }
    }
}
