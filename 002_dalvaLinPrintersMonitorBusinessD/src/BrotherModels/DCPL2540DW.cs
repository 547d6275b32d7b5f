/*
 * Adapts a monochrome Brother model. Capability flags are fixed, the firmware string joins two
 * separately reported versions, and the base counter and supply readings are patched afterwards.
 * LoadCountersList adds ADF and flatbed scan counters. It then zeroes General's mono and color
 * parts, retypes FaxReceived to List, and replaces the Scan total with the sum of the two scan
 * reads. LoadSuppliesList marks OPC supplies as black.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.Commons.Supplies;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.BrotherModels.Engines;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;
using System;
using System.Collections.Generic;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.BrotherModels
{
    public class DCPL2540DW : BrotherStatistics
    {
        public DCPL2540DW(PrinterDevice printerDevice)
        {
            cj = printerDevice;
        }

        public override void GetIsCopier()
        {
            cj.IsCopier = true;
        }

        public override void GetIsFax()
        {
            // This model is reported as copier, duplex and scanner capable, but not fax or color.
            cj.IsFax = false;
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
            // Trata-se de um eqiupaimento com duas versões de firmware independentes, 
            // sendo necessário capturar os dados de ambos e concatenar na leitura
            string mainFirmwareVersion;
            string subFirmwareVersion;
            try
            {
                // Each part is prefixed with its name and the two are joined by "¬", so reads A
                // and B yield "MAIN A¬SUB1 B".
                mainFirmwareVersion = "MAIN " + SnmpHelper.GetResponse(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.17.0", cj).ToString();
                subFirmwareVersion = "SUB1 " + SnmpHelper.GetResponse(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.24.0", cj).ToString();

                return mainFirmwareVersion + "¬" + subFirmwareVersion;
            }
            catch
            {
                // A failure in either read returns an empty string, never a partial value with
                // only the main version.
                return "";
            }
        }

        public override void LoadSuppliesList()
        {
            // The base list is built first; afterwards each supply typed OPC gets ColorantValue
            // "Black".
            base.LoadSuppliesList();

            foreach (Supply supply in cj.SuppliesList)
            {
                if (supply.Type == SupplyType.OPC)
                {
                    supply.ColorantValue = "Black";
                }

            }
        }
        public override void LoadCountersList()
        {
            // The base builds the counter list first; the loop below only adjusts counters already
            // in it.
            base.LoadCountersList();

            // Contador de leituras por scanner

            // Mecanismo do ADF
            var counterScanAdf = new Counter(CounterType.ScanToAdf);
            // Both scan reads happen before the loop, because the Scan total there is computed
            // from them.
            counterScanAdf.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.54.2.2.1.3.1", cj);
            Statistic.AddCounter(cj, counterScanAdf);


            // Mecanismo da tampa
            var counterScanFlatbad = new Counter(CounterType.ScanToFlatbed);
            counterScanFlatbad.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.54.2.2.1.3.2", cj);
            Statistic.AddCounter(cj, counterScanFlatbad);

            foreach (Counter counter in cj.CountersList)
            {
                // The checks are separate ifs, not else-if; a counter retyped from FaxReceived to
                // List is then tested against Scan and left alone.
                if (counter.Type == CounterType.General)
                {
                    // General keeps its base total, with mono and color zeroed.
                    counter.Mono = 0;
                    counter.Color = 0;
                }
                if (counter.Type == CounterType.FaxReceived)
                {
                    // Counters the base created as FaxReceived are reported as List on this model.
                    counter.Type = CounterType.List;
                }
                // The base Scan total is replaced by ADF plus flatbed, so 120 and 30 give 150. If
                // the base made no Scan counter, the sum is stored nowhere.
                if (counter.Type == CounterType.Scan)
                {
                    // Sobrescrevendo a leitura original, pois os dados de varredura não estavam presentes no MIB que atendia à essa informação
                    // Modelos antigos possuíam o scan via flatbed
                    counter.Total = counterScanAdf.Total + counterScanFlatbad.Total;
                }

            }
        }
    }
}
