/*
 * Builds usage counters for a mono HP model from the ProductUsageDyn XML, which the constructor
 * fetches once through HPXmlHelper and keeps in _xmlDoc. LoadCountersList first lets the base
 * class fill cj.CountersList and clears the mono and color values on General counters. It then
 * reads every PrinterSubunit element and adds a Total and a Total_A4_Units counter for each one,
 * with color fixed at 0.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.HPModels.Helpers;
using System;
using System.Xml;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.HPModels
    {
    /// <summary>
    /// Implements the class for retrieval of HP LaserJet Pro M501n printer statistics.
    /// </summary>
    public class HPLaserJetProM501n : HPStatistics
        {
        /// <summary>
        /// Holds the ProductUsageDyn document read at construction; LoadCountersList reads this
        /// copy rather than querying the device again.
        /// </summary>
        private XmlDocument _xmlDoc;

        #region Constructors
        /// <summary>
        /// Instantiate the class.
        /// </summary>
        /// <param name="printerDevice">Printer Device to be analyzed.</param>
        public HPLaserJetProM501n (PrinterDevice printerDevice)
            {
            // cj must be set before the helper is built, because the helper is created from it and
            // every override reads the device through it.
            cj = printerDevice;
            HPXmlHelper hPXmlHelper = new HPXmlHelper (cj);
            _xmlDoc = hPXmlHelper.GetProductUsageDyn ();
            }
        #endregion

        #region Override Methods
        /// <summary>
        /// Get and set CountersList.
        /// </summary>
        public override void LoadCountersList ()
            {
            base.LoadCountersList ();
            
            // Initialize the color counters since this model has no color capability.
            foreach (Counter counter in cj.CountersList)
                {
                if (counter.Type == CounterType.General)
                    {
                    // The chained assignment sets both Mono and Color to 0 and leaves Total as the
                    // base class set it.
                    counter.Mono = counter.Color = 0;
                    }
                }
            
            XmlNamespaceManager xnmspcMgrProductUsageDyn = new XmlNamespaceManager (_xmlDoc.NameTable);
            xnmspcMgrProductUsageDyn.AddNamespace ("pudyn", "http://www.hp.com/schemas/imaging/con/ledm/productusagedyn/2007/12/11");

            // Both managers share the document's NameTable; the prefixes are needed because XPath
            // steps without a prefix only match elements in no namespace.
            XmlNamespaceManager xnmspcMgrDictionaries = new XmlNamespaceManager (_xmlDoc.NameTable);
            xnmspcMgrDictionaries.AddNamespace ("dd", "http://www.hp.com/schemas/imaging/con/dictionaries/1.0/");

            XmlNodeList printerSubUnitNodes = _xmlDoc.SelectNodes ("/pudyn:ProductUsageDyn/pudyn:PrinterSubunit", xnmspcMgrProductUsageDyn);

            // With no PrinterSubunit elements, no counters are added beyond what the base call
            // produced.
            foreach (XmlNode printerSubUnitNode in printerSubUnitNodes)
                {
                Counter counter;

                counter = new Counter (CounterType.Total);
                // Convert.ToInt32 parses with the current culture and throws if the text is not a
                // whole number; a missing element makes SelectSingleNode return null, so the
                // InnerText access throws.
                counter.Total = Convert.ToInt32 (printerSubUnitNode.SelectSingleNode ("dd:TotalImpressions", xnmspcMgrDictionaries).InnerText);
                counter.Mono = Convert.ToInt32 (printerSubUnitNode.SelectSingleNode ("dd:MonochromeImpressions", xnmspcMgrDictionaries).InnerText);
                counter.Color = 0;
                Statistic.AddCounter (cj, counter);

                counter = new Counter (CounterType.Total_A4_Units);
                // A4-equivalent values may be fractional, so they are parsed as double with the
                // invariant culture, which uses a dot as the decimal separator, and then truncated
                // by the cast; for example, "1234.75" becomes 1234.
                counter.Total = (int) Convert.ToDouble (printerSubUnitNode.SelectSingleNode ("dd:A4EquivalentImpressions/dd:TotalImpressions", xnmspcMgrDictionaries).InnerText, System.Globalization.CultureInfo.InvariantCulture);
                counter.Mono = (int) Convert.ToDouble (printerSubUnitNode.SelectSingleNode ("dd:A4EquivalentImpressions/dd:MonochromeImpressions", xnmspcMgrDictionaries).InnerText, System.Globalization.CultureInfo.InvariantCulture);
                counter.Color = 0;
                Statistic.AddCounter (cj, counter);
                }
            }
        #endregion
        }
    }
