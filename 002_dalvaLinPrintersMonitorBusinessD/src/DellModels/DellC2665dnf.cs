/*
 * Dell model adapter with all capability flags true and the same firmware extraction as the
 * 5130cdn adapter. Counter loading starts from DellStatistics and zeroes the mono and color parts
 * of General counters. It then adds Print, Copy, Fax, FaxSent, ScanToMail and ScanToNetwork
 * counters, each read from its own SNMP OIDs on the shared printerDevice.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Interfaces;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;
using System;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.DellModels
{
    public class DellC2665dnf : DellStatistics, IPrinterDevice
    {
        public DellC2665dnf(dalvaLin.PrintersMonitor.Business.Commons.Printer.PrinterDevice printerDevice)
        {
            this.printerDevice = printerDevice;
        }

        public override string GetFirmwareVersion()
        {
            // The read is outside the try, so SNMP exceptions propagate; only the parsing is
            // caught.
            var overrideResult = SnmpHelper.GetResponse(OidModel, this.printerDevice).ToString();
            try
            {
                // The text from the first ';' to the end is kept, commas become '¬' and "; " is
                // removed, so "XYZ; 4.0, 7" gives "4.0¬ 7". With no ';', IndexOf is -1, Substring
                // throws, and an empty string is returned.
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

            // This runs after base.LoadCountersList, so the General counters it built are in the
            // list. Their Total stays, while Mono and Color become 0.
            foreach (var item in printerDevice.CountersList)
            {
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
            // Print and Copy both set Total as Mono plus Color, so 400 and 60 give 460.
            printCounterManual.Total = printCounterManual.Mono + printCounterManual.Color;
            AddCounter(printerDevice, printCounterManual);

            Counter copyCounterManual = new(CounterType.Copy)
            {
                Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.253.8.53.13.2.1.6.103.20.3", printerDevice),
                Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.253.8.53.13.2.1.6.103.20.25", printerDevice)
            };
            copyCounterManual.Total = copyCounterManual.Mono + copyCounterManual.Color;
            AddCounter(printerDevice, copyCounterManual);

            // Fax is a single Total made by adding two OID reads, with no mono or color split.
            Counter faxCounterManual = new(CounterType.Fax)
            {
                Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.253.8.53.13.2.1.6.1.20.71", printerDevice) + SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.253.8.53.13.2.1.6.104.20.14", printerDevice)
            };
            AddCounter(printerDevice, faxCounterManual);

            // FaxSent, ScanToMail and ScanToNetwork each take one OID read as their Total and
            // nothing else.
            Counter FaxSentCounterManual = new(CounterType.FaxSent)
            {
                Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.253.8.53.13.2.1.6.104.20.13", printerDevice)
            };
            AddCounter(printerDevice, FaxSentCounterManual);

            Counter ScanToMailCounterManual = new(CounterType.ScanToMail)
            {
                Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.253.8.53.13.2.1.6.102.20.12", printerDevice)
            };
            AddCounter(printerDevice, ScanToMailCounterManual);

            Counter ScanToNetworkCounterManual = new(CounterType.ScanToNetwork)
            {
                Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.253.8.53.13.2.1.6.102.20.11", printerDevice)
            };
            AddCounter(printerDevice, ScanToNetworkCounterManual);
        }

        public override void LoadSuppliesList()
        {
            base.LoadSuppliesList();
        }

        public override void GetIsCopier()
        {
            printerDevice.IsCopier = true;
        }

        public override void GetIsFax()
        {
            printerDevice.IsFax = true;
        }

        public override void GetIsColor()
        {
            printerDevice.IsColor = true;
        }

        public override void GetIsDuplex()
        {
            printerDevice.IsDuplex = true;
        }

        public override void GetIsScan()
        {
            printerDevice.IsScan = true;
        }
    }
}
