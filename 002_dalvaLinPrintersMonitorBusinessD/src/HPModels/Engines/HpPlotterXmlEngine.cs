/*
 * Reads HP plotter usage and consumables from two XML documents, and still uses SNMP for the
 * general counter. The constructor fetches both documents once through HPXmlHelper and keeps them
 * in fields, so each Load call sees the data as it was at construction. LoadCountersList sums the
 * area values in the product-usage document and converts them as the SNMP plotter engine does.
 * LoadSuppliesList builds a new Supply for each consumable entry and maps its label code to a
 * colorant name through CheckColorantValue. Each Load method wraps its body in one try, so an
 * error is reported and the rest of that method is skipped.
 */
using System;
using System.Globalization;
using System.Xml;
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.Commons.Supplies;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.HPModels.Helpers;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.HPModels.Engines
{
    public class HPPlotterXmlEngine : HPStatistics
    {
        /// <summary>
        /// Both documents are filled once in the constructor and only read afterwards.
        /// </summary>
        private XmlDocument _xmlDocProductUsageDyn;
        private XmlDocument _xmlDocConsumableConfigDyn;

        public HPPlotterXmlEngine(PrinterDevice printerDevice)
        {
            _printerDevice = printerDevice;
            // If either document is null, the matching Load method fails at its first line and
            // only reports the error.
            var xmlDocs = new HPXmlHelper(_printerDevice);
            _xmlDocProductUsageDyn = xmlDocs.GetProductUsageDyn();
            _xmlDocConsumableConfigDyn = xmlDocs.GetConsumableConfigDyn();
        }

        #region Methods
        public override void LoadCountersList()
        {
            try
            {
                int total = 0;

                // Two managers share the document's name table. Element paths use the pudyn
                // prefix, and the value child inside each element uses dd.
                XmlNamespaceManager nsMgr = new XmlNamespaceManager(_xmlDocProductUsageDyn.NameTable);
                nsMgr.AddNamespace("pudyn", "http://www.hp.com/schemas/imaging/con/ledm/productusagedyn/2007/12/11");

                XmlNamespaceManager ddNsMgr = new XmlNamespaceManager(_xmlDocProductUsageDyn.NameTable);
                ddNsMgr.AddNamespace("dd", "http://www.hp.com/schemas/imaging/con/dictionaries/1.0/");

                XmlNodeList nodeListTotalAreaUsed = _xmlDocProductUsageDyn.SelectNodes("/pudyn:ProductUsageDyn/pudyn:PrinterSubunit/pudyn:UsageByMediaKey/pudyn:TotalAreaUsed", nsMgr);

                foreach (XmlNode totalAreaUsed in nodeListTotalAreaUsed)
                {
                    // Each value is parsed with the invariant culture and truncated before adding,
                    // so 10.7 and 20.6 sum to 30, not 31. A TotalAreaUsed element without
                    // dd:ValueFloat throws, and no counter is added.
                    total += (int)Convert.ToDouble(totalAreaUsed.SelectSingleNode("dd:ValueFloat", ddNsMgr).InnerText, CultureInfo.InvariantCulture);
                }

                var counterTotal = new Counter(CounterType.Total);
                // The same scaling as the SNMP plotter engine: 100000 becomes 64.
                counterTotal.Total = ConvertToSquareMeters(total);
                Statistic.AddCounter(_printerDevice, counterTotal);

                var counterGeneral = new Counter(CounterType.General);
                counterGeneral.Total = SnmpHelper.GetResponseInt32(OidGeneral, _printerDevice);
                // A positive SNMP general count is kept; otherwise the converted XML total stands
                // in.
                if (counterGeneral.Total > 0)
                {
                    Statistic.AddCounter(_printerDevice, counterGeneral);
                }
                else
                {
                    counterGeneral.Total = counterTotal.Total;
                    Statistic.AddCounter(_printerDevice, counterGeneral);
                }

            }
            catch (Exception ex)
            {
                // Any failure lands here, including the SNMP read. A Total counter that was
                // already added stays.
                Statistic.ShowErrorMessage("Failed to load counter values from xml", "Exception: " + ex);
            }
        }

        public override void LoadSuppliesList()
        {
            // Unlike the other engines, this does not call base.LoadSuppliesList, so the list only
            // gets entries built from the XML.
            try
            {
                XmlNamespaceManager nsMgr = new XmlNamespaceManager(_xmlDocConsumableConfigDyn.NameTable);
                nsMgr.AddNamespace("ccdyn", "http://www.hp.com/schemas/imaging/con/ledm/consumableconfigdyn/2007/11/19");

                XmlNamespaceManager ddNsMgr = new XmlNamespaceManager(_xmlDocConsumableConfigDyn.NameTable);
                ddNsMgr.AddNamespace("dd", "http://www.hp.com/schemas/imaging/con/dictionaries/1.0/");

                XmlNodeList nodeListConsumableInfo = _xmlDocConsumableConfigDyn.SelectNodes("/ccdyn:ConsumableConfigDyn/ccdyn:ConsumableInfo", nsMgr);

                foreach (XmlNode consumableInfo in nodeListConsumableInfo)
                {
                    var supply = new Supply();
                    // Every child looked up here must exist. A missing one throws and ends the
                    // loop, and supplies added before it remain.
                    supply.MaxCapacity = int.Parse(consumableInfo.SelectSingleNode("dd:Capacity/dd:MaxCapacity", ddNsMgr).InnerText);
                    string percentage = consumableInfo.SelectSingleNode("dd:ConsumablePercentageLevelRemaining", ddNsMgr).InnerText;
                    // Math.Round on a decimal rounds halves to even, so "42.5" gives 42 and "43.5"
                    // gives 44. Level and StatusRemain get the same value.
                    supply.StatusRemain = supply.Level = (int)Math.Round(decimal.Parse(percentage, CultureInfo.InvariantCulture));
                    string labelCode = consumableInfo.SelectSingleNode("dd:ConsumableLabelCode", ddNsMgr).InnerText;
                    supply.ColorantValue = CheckColorantValue(labelCode);

                    // Type is set only when the type text contains "ink"; otherwise Supply keeps
                    // its default.
                    if (consumableInfo.SelectSingleNode("dd:ConsumableTypeEnum", ddNsMgr).InnerText.ToLower().Contains("ink"))
                    {
                        supply.Type = SupplyType.Ink;
                    }
                    supply.SerialNumber = consumableInfo.SelectSingleNode("dd:SerialNumber", ddNsMgr).InnerText;
                    supply.PartNumber = consumableInfo.SelectSingleNode("dd:ProductNumber", ddNsMgr).InnerText;
                    // Example: selectibility number "A1" and colorant "Cyan" give the description
                    // "A1 Cyan".
                    supply.Description = consumableInfo.SelectSingleNode("dd:ConsumableSelectibilityNumber", ddNsMgr).InnerText + " " + supply.ColorantValue;
                    // Each supply is added as soon as it is built, so a later failure does not
                    // remove it.
                    Statistic.AddSupply(_printerDevice, supply);
                }
            }
            catch (Exception ex)
            {
                Statistic.ShowErrorMessage("Failed to load counter values from xml", "Exception: " + ex);
            }
        }
        #endregion

        private int ConvertToSquareMeters(int value)
        {
            decimal valueSquareMeters = 0.00064516m;
            return (int)(value * valueSquareMeters);
        }

        private string CheckColorantValue(string consumableLabelCode)
        {
            // Matching is case-insensitive, so "PK" and "pk" both give PhotoBlack. Any unknown
            // code gives "NoApply".
            switch (consumableLabelCode.ToLower())
            {
                case "pk":
                    return "PhotoBlack";
                case "g":
                    return "Gray";
                case "mk":
                    return "MatteBlack";
                case "k":
                    return "Black";
                case "c":
                    return "Cyan";
                case "m":
                    return "Magenta";
                case "y":
                    return "Yellow";
                default:
                    return "NoApply";
            }
        }
    }
}
