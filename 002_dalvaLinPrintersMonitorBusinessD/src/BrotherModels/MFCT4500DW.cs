/*
 * Reports a Brother colour multifunction device's capabilities, firmware and page counters over
 * SNMP, with supplies left to the inherited loader. The capability methods set fixed true flags.
 * GetFirmwareVersion joins two private-MIB firmware strings and returns an empty string on any
 * error. LoadCountersList runs the inherited counter loader and then corrects its result in place.
 * It zeroes the General split and refreshes the Print split from private OIDs, removes the
 * fax-received, copy and scan counters, and adds copy, scan, size and duplex counters read from
 * the Brother private MIB.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;
using System;
using System.Collections.Generic;
using System.Linq;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.BrotherModels
{
    public class MFCT4500DW : BrotherStatistics
    {
        /// <summary>
        /// The stored device is where every override below writes its flags and counters.
        /// </summary>
        public MFCT4500DW(PrinterDevice printerDevice)
        {
            this.PrinterDevice = printerDevice;
        }

        /// <summary>
        /// The flag is set true without any request to the device.
        /// </summary>
        public override void GetIsCopier()
        {
            this.PrinterDevice.IsCopier = true;
        }

        public override void GetIsFax()
        {
            this.PrinterDevice.IsFax = true;
        }

        public override void GetIsColor()
        {
            this.PrinterDevice.IsColor = true;
        }

        public override void GetIsDuplex()
        {
            this.PrinterDevice.IsDuplex = true;
        }

        public override void GetIsScan()
        {
            this.PrinterDevice.IsScan = true;
        }

        public override String GetFirmwareVersion()
        {
            try
            {
                string strUuuBdl = SnmpHelper.GetResponse(".1.3.6.1.4.1.2435.2.4.3.99.3.1.6.1.2.5", PrinterDevice).ToString();

                // Keeps the text after the first '=', skipping one more character, and drops
                // quotes. For example, 'v = "Z"' yields Z; if '=' is the last character, Substring
                // throws and the catch returns an empty string.
                string FirmUuuBdl = strUuuBdl.Substring(strUuuBdl.IndexOf('=') + 2).Replace('"', ' ').Trim();

                string mainFstdk = SnmpHelper.GetResponse(".1.3.6.1.4.1.2435.2.4.3.99.3.1.6.1.2.6", PrinterDevice).ToString();

                string FirmMainFstdk = mainFstdk.Substring(mainFstdk.IndexOf('=') + 2).Replace('"', ' ').Trim();

                // The two parts are joined with a single space.
                return (FirmUuuBdl + " " + FirmMainFstdk);

            }
            catch (Exception)
            {
                return string.Empty;
            }
        }


        public override void LoadCountersList()
        {
            // The inherited counters must exist before the loop below corrects them.
            base.LoadCountersList();

            #region Remove Incorrect Counters

            // A snapshot is iterated so counters can be removed from the live list while looping.
            foreach (Counter counter in this.PrinterDevice.CountersList.ToList())
            {
                // General keeps the inherited total, and its mono and colour parts are set to
                // zero.
                if (counter.Type == CounterType.General)
                {
                    counter.Mono = 0;
                    counter.Color = 0;
                }

                if (counter.Type == CounterType.Print)
                {
                    counter.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.3", this.PrinterDevice);
                    counter.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.2", this.PrinterDevice);
                }

                // The fax-received, copy and scan counters are removed; copy and scan are added
                // again below from private OIDs.
                if (counter.Type == CounterType.FaxReceived)
                {
                    PrinterDevice.CountersList.Remove(counter);
                }

                if (counter.Type == CounterType.Copy)
                {
                    PrinterDevice.CountersList.Remove(counter);
                }

                if (counter.Type == CounterType.Scan)
                {
                    PrinterDevice.CountersList.Remove(counter);
                }

            }
            #endregion

            // Copy uses entries .4 for the total, .6 for mono and .5 for colour.
            Counter counterCopy = new Counter(CounterType.Copy);

            counterCopy.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.4", this.PrinterDevice);
            counterCopy.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.6", this.PrinterDevice);
            counterCopy.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.5", this.PrinterDevice);

            Statistic.AddCounter(PrinterDevice, counterCopy);

            // The ADF and flatbed scans become their own counters, and entry .3 is stored as the
            // plain Scan counter.
            Counter counterScanAdf = new Counter(CounterType.ScanToAdf);
            counterScanAdf.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.54.2.2.1.3.1", this.PrinterDevice);

            Statistic.AddCounter(PrinterDevice, counterScanAdf);

            Counter counterScanFlatbed = new Counter(CounterType.ScanToFlatbed);

            counterScanFlatbed.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.54.2.2.1.3.2", this.PrinterDevice);

            Statistic.AddCounter(PrinterDevice, counterScanFlatbed);

            Counter counterScan = new Counter(CounterType.Scan);

            counterScan.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.54.2.2.1.3.3", this.PrinterDevice);

            Statistic.AddCounter(PrinterDevice, counterScan);

            Counter counterCopyLA3 = new Counter(CounterType.A3_Ledger);

            counterCopyLA3.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3.5", this.PrinterDevice);

            counterCopyLA3.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3.1", this.PrinterDevice);

            counterCopyLA3.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3.2", this.PrinterDevice);

            Statistic.AddCounter(PrinterDevice, counterCopyLA3);

            Counter counterDuplex = new Counter(CounterType.Duplex);

            // Each duplex field is the sum of three separate readings, so Total is not computed
            // from Mono plus Color. Readings of 10, 5 and 1 give a total of 16, whatever the mono
            // and colour sums are.
            counterDuplex.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.11", this.PrinterDevice)
            + SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.14", this.PrinterDevice)
            + SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.23", this.PrinterDevice);

            counterDuplex.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.13", this.PrinterDevice)
           + SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.16", this.PrinterDevice)
           + SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.25", this.PrinterDevice);

            counterDuplex.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.12", this.PrinterDevice)
       + SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.15", this.PrinterDevice)
       + SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.24", this.PrinterDevice);

            Statistic.AddCounter(PrinterDevice, counterDuplex);

        }

    }
}
