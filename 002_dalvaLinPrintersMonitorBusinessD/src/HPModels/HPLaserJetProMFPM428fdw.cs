/*
 * Collects flags, firmware version, counters and supplies for a non-colour multifunction printer
 * model. Counters combine HPDefaultModel counters, HPScan counters and per-media-size counters
 * parsed from the product-usage XML fetched in the constructor. LoadCountersList runs in a fixed
 * order: default counters, removal of scan-type counters, HPScan, then the media loop. Supplies
 * come from the base HPStatistics loader, after which the first toner entry gets its serial and
 * part numbers from SNMP. The firmware version joins two SNMP values queried when it is called.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.Commons.Supplies;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.HPModels.Engines;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.HPModels.Helpers;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;
using System;
using System.Linq;
using System.Xml;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.HPModels
{
    public class HPLaserJetProMFPM428fdw : HPStatistics
    {        
        /// <summary>
        /// Readonly: assigned only in the constructor and read by LoadCountersList.
        /// </summary>
        private readonly XmlDocument _xmlDoc;
        
        public HPLaserJetProMFPM428fdw(PrinterDevice printerDevice)
        {
            cj = printerDevice;

            HPXmlHelper hPXmlHelper = new HPXmlHelper(cj);
            
            _xmlDoc = hPXmlHelper.GetProductUsageDyn();
        }
        
        /// <summary>
        /// Fixed flags for this model: copier, fax, duplex and scan true, colour false.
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
        public override string GetFirmwareVersion()
        {            
            // The two responses are joined with a "¬" separator, so replies "A" and "B" give
            // "A¬B"; nothing here catches a failed query.
            return SnmpHelper.GetResponse(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.3.5.0", cj).ToString() + "¬" + SnmpHelper.GetResponse(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.3.6.0", cj).ToString();
        }

        public override void LoadCountersList()
        {

            // Scan-counter removal runs between the two loaders, so it clears scan-type counters
            // left by the default loader without touching anything HPScan adds afterward.
            new HPDefaultModel(cj).LoadCountersList();

            //For model 428 is necesry to remove counters if exists, because we must add countters for each letter and legal size
            RemoveExistingScanCounters();

            new HPScan(cj).LoadCountersList();



            XmlNamespaceManager xnsm = new XmlNamespaceManager(_xmlDoc.NameTable);
            xnsm.AddNamespace("pudyn", "http://www.hp.com/schemas/imaging/con/ledm/productusagedyn/2007/12/11");

            XmlNamespaceManager xnsmver = new XmlNamespaceManager(_xmlDoc.NameTable);
            xnsmver.AddNamespace("dd", "http://www.hp.com/schemas/imaging/con/dictionaries/1.0/");

            // Each UsageByMedia node is classified by the exact, case-sensitive text of its last
            // child. A size matching none of the five names adds no counter, and since the names
            // differ, at most one branch fires per node.
            XmlNodeList xnl = _xmlDoc.SelectNodes("/pudyn:ProductUsageDyn/pudyn:PrinterSubunit/pudyn:UsageByMedia", xnsm);
            foreach (XmlNode node in xnl)
            {
                if (node.LastChild.InnerText.Equals("na_letter_8.5x11in"))
                {
                    // Total and Mono are read separately from TotalImpressions and
                    // MonochromeImpressions, so values 800 and 790 give Total 800 and Mono 790;
                    // each size gets its own counter type.
                    Counter copiercounter = new Counter(CounterType.Letter);
                    copiercounter.Total = Convert.ToInt32(node.SelectSingleNode("dd:TotalImpressions", xnsmver).InnerText);
                    copiercounter.Mono = Convert.ToInt32(node.SelectSingleNode("dd:MonochromeImpressions", xnsmver).InnerText);
                    Statistic.AddCounter(cj, copiercounter);
                }
                if (node.LastChild.InnerText.Equals("na_legal_8.5x14in"))
                {
                    Counter copiercounterlegal = new Counter(CounterType.Legal);
                    copiercounterlegal.Total = Convert.ToInt32(node.SelectSingleNode("dd:TotalImpressions", xnsmver).InnerText);
                    copiercounterlegal.Mono = Convert.ToInt32(node.SelectSingleNode("dd:MonochromeImpressions", xnsmver).InnerText);
                    Statistic.AddCounter(cj, copiercounterlegal);
                }
                if (node.LastChild.InnerText.Equals("iso_a4_210x297mm"))
                {
                    Counter copiercounterA4 = new Counter(CounterType.A4);
                    copiercounterA4.Total = Convert.ToInt32(node.SelectSingleNode("dd:TotalImpressions", xnsmver).InnerText);
                    copiercounterA4.Mono = Convert.ToInt32(node.SelectSingleNode("dd:MonochromeImpressions", xnsmver).InnerText);
                    Statistic.AddCounter(cj, copiercounterA4);
                }
                if (node.LastChild.InnerText.Equals("iso_a5_148x210mm"))
                {
                    Counter copiercounterA5 = new Counter(CounterType.A5);
                    copiercounterA5.Total = Convert.ToInt32(node.SelectSingleNode("dd:TotalImpressions", xnsmver).InnerText);
                    copiercounterA5.Mono = Convert.ToInt32(node.SelectSingleNode("dd:MonochromeImpressions", xnsmver).InnerText);
                    Statistic.AddCounter(cj, copiercounterA5);
                }
                if (node.LastChild.InnerText.Equals("custom"))
                {
                    Counter copiercounterCustom = new Counter(CounterType.Custom);
                    copiercounterCustom.Total = Convert.ToInt32(node.SelectSingleNode("dd:TotalImpressions", xnsmver).InnerText);
                    copiercounterCustom.Mono = Convert.ToInt32(node.SelectSingleNode("dd:MonochromeImpressions", xnsmver).InnerText);
                    Statistic.AddCounter(cj, copiercounterCustom);
                }
            }
        }

        /// <summary>
        /// The base loader fills cj.SuppliesList first. Because of the break, only the first supply
        /// typed Toner then gets an SNMP serial number and a part number extracted by
        /// GetPartNumberFromDescription from a second SNMP value. With no toner supply, no SNMP
        /// query is made.
        /// </summary>
        public override void LoadSuppliesList()
        {
            base.LoadSuppliesList();
            foreach (Supply supply in cj.SuppliesList)
            {
                if (supply.Type.Equals(SupplyType.Toner))
                {
                    supply.SerialNumber = SnmpHelper.GetResponse(".1.3.6.1.4.1.11.2.3.9.4.2.1.4.1.10.1.1.3.1.0", cj).ToString();
                    supply.PartNumber = HPStatistics.GetPartNumberFromDescription(SnmpHelper.GetResponse(".1.3.6.1.2.1.43.11.1.1.6.1.1", cj).ToString());
                    break;
                }
            }
        }

        /// <summary>
        /// Iterates a ToList copy so that removing from cj.CountersList does not break the
        /// enumeration; a null list is left alone. Every counter of the twelve listed scan-related
        /// types is removed, duplicates included, while counters of other types remain.
        /// </summary>
        private void RemoveExistingScanCounters()
        {
            if (cj.CountersList != null)
            {
                foreach (Counter counter in cj.CountersList.ToList())
                {
                    if (counter.Type == CounterType.ScanToAdf || counter.Type == CounterType.ScanToFlatbed || counter.Type == CounterType.ScanToADFSimplex || counter.Type == CounterType.ScanToADFDuplex ||
                        counter.Type == CounterType.ScanToCopy || counter.Type == CounterType.ScanToFolder || counter.Type == CounterType.ScanToFax || counter.Type == CounterType.Scan || counter.Type == CounterType.DigitalSend
                        || counter.Type == CounterType.ScanToUSB || counter.Type == CounterType.ScanToFaxReceived || counter.Type == CounterType.ScanToFaxImageSend)
                    {
                        cj.CountersList.Remove(counter);
                    }
                }
            }
            
        }       
    }
}
