/*
 * Dell model adapter with color as the only capability flag set true and a firmware string cut
 * from the model OID text. Counters start from the DellStatistics loader. The mono and color parts
 * of General counters are then zeroed, and a Print counter is added from two SNMP reads.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Interfaces;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;
using System;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.DellModels
{
    public class Dell5130cdn : DellStatistics, IPrinterDevice
    {
        public Dell5130cdn(dalvaLin.PrintersMonitor.Business.Commons.Printer.PrinterDevice printerDevice)
        {
            this.printerDevice = printerDevice;
        }

        public override void GetIsColor()
        {
            printerDevice.IsColor = true;
        }

        public override void GetIsCopier()
        {
            printerDevice.IsCopier = false;
        }

        public override void GetIsDuplex()
        {
            printerDevice.IsDuplex = false;
        }

        public override void GetIsFax()
        {
            printerDevice.IsFax = false;
        }

        public override void GetIsScan()
        {
            printerDevice.IsScan = false;
        }

        public override string GetFirmwareVersion()
        {
            // The read sits outside the try, so an SNMP exception reaches the caller; only the
            // string handling below is guarded.
            var overrideResult = SnmpHelper.GetResponse(OidModel, this.printerDevice).ToString();
            try
            {
                // Keeps the text from the first ';' onward, turns commas into '¬', then drops ";
                // ", so "ABC; 1.2, 3" becomes "1.2¬ 3". With no ';', IndexOf returns -1, Substring
                // throws and the catch returns an empty string.
                return overrideResult.Substring(overrideResult.IndexOf(';'), overrideResult.Length - overrideResult.IndexOf(';')).Replace(',', '¬').Replace("; ", "");
            }
            catch
            {
                return string.Empty;
            }
        }

        public override void LoadCountersList()
        {
            base.LoadCountersList();
            foreach (var item in printerDevice.CountersList)
            {
                // General keeps only its Total; its Mono and Color are zeroed, and the Print
                // counter below carries the split.
                if (item.Type.Equals(CounterType.General))
                {
                    item.Mono = 0;
                    item.Color = 0;
                }
            }
            Counter printCounterManual = new(CounterType.Print)
            {
                Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.253.8.53.13.2.1.6.1.20.7", printerDevice),
                Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.253.8.53.13.2.1.6.1.20.29", printerDevice)
            };
            // Total is the sum of the two reads, so 900 mono and 100 color give 1000.
            printCounterManual.Total = printCounterManual.Mono + printCounterManual.Color;
            AddCounter(printerDevice, printCounterManual);
        }

        public override void LoadSuppliesList()
        {
            base.LoadSuppliesList();
        }
    }
}
