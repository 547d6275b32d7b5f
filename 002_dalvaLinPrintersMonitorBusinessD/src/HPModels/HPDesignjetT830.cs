/*
 * Collects statistics for one HP inkjet model and writes them onto the shared device object `cj`.
 * Capability flags are constants, and the firmware version is the raw SNMP reply. Supplies are
 * built from the ConsumableConfigDyn XML fetched in the constructor. Counters come from the
 * default and scan engines, and area counters are then derived from the A4 totals.
 */
using System;
using System.Linq;
using System.Xml;
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.Commons.Supplies;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.HPModels.Engines;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.HPModels.Helpers;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.HPModels;

public class HPDesignjetT830 : HPStatistics
{
    private XmlDocument _xmlDoc;
    private XmlDocument _xmlDocProductConfigDyn;
    private XmlDocument _xmlDocConsumableConfigDyn;
    private object _consumableTypeEnum;

    public HPDesignjetT830(PrinterDevice printerDevice)
    {
        cj = printerDevice;

        // All three documents are fetched at construction; of these, only ConsumableConfigDyn is
        // read by the methods in this class.
        var hpHelper = new HPXmlHelper(cj);
        _xmlDoc = hpHelper.GetProductUsageDyn();
        _xmlDocProductConfigDyn = hpHelper.GetProductConfigDyn();
        _xmlDocConsumableConfigDyn = hpHelper.GetConsumableConfigDyn();
    }

    public override void GetIsCopier()
    {
        cj.IsCopier = false;
    }

    public override void GetIsFax()
    {
        cj.IsFax = false;
    }

    public override void GetIsColor()
    {
        cj.IsColor = true;
    }

    public override void GetIsDuplex()
    {
        cj.IsDuplex = false;
    }

    public override void GetIsScan()
    {
        cj.IsScan = true;
    }

    public override string GetFirmwareVersion()
    {
        // The reply text is returned whole; an SNMP failure is not caught here and reaches the
        // caller.
        var firmware = SnmpHelper.GetResponse(
            ".1.3.6.1.4.1.11.2.3.9.4.2.1.1.3.6.0",
            cj).ToString();
        return firmware;
    }

    public override void LoadSuppliesList()
    {   
        var nsmgrConfig = new XmlNamespaceManager(_xmlDocConsumableConfigDyn.NameTable);
        nsmgrConfig.AddNamespace("ccdyn", "http://www.hp.com/schemas/imaging/con/ledm/consumableconfigdyn/2007/11/19");

        var nsmgrDictionaries = new XmlNamespaceManager(_xmlDocConsumableConfigDyn.NameTable);
        nsmgrDictionaries.AddNamespace("dd", "http://www.hp.com/schemas/imaging/con/dictionaries/1.0/");
        
        // Each ConsumableInfo node yields at most one Supply.
        foreach (XmlNode node in _xmlDocConsumableConfigDyn.SelectNodes(
                     "/ccdyn:ConsumableConfigDyn/ccdyn:ConsumableInfo", nsmgrConfig))
        {
            var mySupply = new Supply();
            var consumableTypeEnum = node.SelectSingleNode("dd:ConsumableTypeEnum", nsmgrDictionaries).InnerText;
            var consumableLabelCode = node.SelectSingleNode("dd:ConsumableLabelCode", nsmgrDictionaries).InnerText;
            
            mySupply.Description = consumableTypeEnum;

            // The Ink type is set before the printhead check, but printhead entries are skipped by
            // `continue` and never added.
            if (consumableTypeEnum.ToLower().Contains("ink"))
            {
                mySupply.Type = SupplyType.Ink;
            }

            if (consumableTypeEnum.ToLower().Contains("printhead"))
            {
               continue;
            }
            
            // Label codes are compared lower-cased; a code outside these four leaves
            // `ColorantValue` at whatever `Supply` sets by default.
            switch (consumableLabelCode.ToLower())
            {
                case "mk":
                    mySupply.ColorantValue = "Black";
                    break;
                case "c":
                    mySupply.ColorantValue = "Cyan";
                    break;
                case "m":
                    mySupply.ColorantValue = "Magenta";
                    break;
                case "y":
                    mySupply.ColorantValue = "Yellow";
                    break;
            }
            
            mySupply.MaxCapacity = -2; // device returns the information
            mySupply.SerialNumber = node.SelectSingleNode("dd:SerialNumber", nsmgrDictionaries).InnerText;
            mySupply.PartNumber = node.SelectSingleNode("dd:ProductNumber", nsmgrDictionaries).InnerText;
            // The remaining percentage must be integer text; a decimal or empty value makes
            // `Convert.ToInt32` throw, and no earlier supply is rolled back.
            mySupply.StatusRemain = Convert.ToInt32(node.SelectSingleNode("dd:ConsumablePercentageLevelRemaining", nsmgrDictionaries).InnerText);
            
            Statistic.AddSupply(cj, mySupply);
        }
    }

    public override void LoadCountersList()
    {
        //Engines
        var hpDefaultModel = new HPDefaultModel(cj);
        // Default-model counters are loaded first, then scan counters.
        hpDefaultModel.LoadCountersList();
        new HPScanXml(cj).LoadCountersList();
        
        // A4 unit totals are divided by `lfm` to give square metres, and square metres multiplied
        // by `sqFt` give square feet.
        var lfm = 16;
        var sqFt = 10.7639;
        
        hpDefaultModel.LoadCountersList();
        // `ToList()` iterates a fixed copy, so the counters added in the body do not change the
        // sequence being enumerated.
        foreach (var counter in cj.CountersList.ToList())
        {
            if (counter.Type == CounterType.Total_A4_Units)
            {
                var counterSquare = new Counter(CounterType.Total_Square_Meters);
                // For example, 1604 A4 units / 16 = 100.25 m², which rounds to 100. `Math.Round`
                // on a decimal rounds halves to even, so 40 / 16 = 2.5 gives 2.
                var sqValue = decimal.Divide(counter.Total, lfm);

                counterSquare.Total = (int)Math.Round(sqValue);
                Statistic.AddCounter(cj, counterSquare);

                var counterSquarefeet = new Counter(CounterType.Total_Square_Feet);
                // Square feet come from the unrounded square metres: 100.25 × 10.7639 ≈ 1079.08,
                // giving 1079.
                var sqftValue = ((double)sqValue) * sqFt;

                counterSquarefeet.Total = (int)Math.Round(sqftValue);
                Statistic.AddCounter(cj, counterSquarefeet);
            }
        }
    }
}
