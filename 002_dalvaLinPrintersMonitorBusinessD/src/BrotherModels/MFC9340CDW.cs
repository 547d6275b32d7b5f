/*
 * Describes a second colour multifunction model by reusing BrotherStatistics' supply and counter
 * loading and then adjusting what that base code produced on the shared PrinterDevice. Firmware
 * text is built from six SNMP string values reduced to their quoted part and joined into three
 * version/date groups. Toner levels from the base list are overwritten with values parsed from a
 * maintenance byte block, which is read either as text or, when needed, as raw bytes with certain
 * padding bytes zeroed before parsing. LoadCountersList relies on the base call running first,
 * since it reworks or removes the counters the base added and then appends three separate scan
 * counters.
 */
using System;
using System.Collections.Generic;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using System.Net.NetworkInformation;
using System.Linq;
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Supplies;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.BrotherModels.Engines;
using System.Security.Cryptography.X509Certificates;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.BrotherModels
{
    public class MFC9340CDW : BrotherStatistics
    {
        public MFC9340CDW(PrinterDevice printerDevice)
        {
            this._printerDevice = printerDevice;
        }

        /// <summary>
        /// The capability overrides set each flag to true without querying the device.
        /// </summary>
        public override void GetIsCopier()
        {
            this._printerDevice.IsCopier = true;
        }

        public override void GetIsFax()
        {
            this._printerDevice.IsFax = true;
        }

        public override void GetIsColor()
        {
            this._printerDevice.IsColor = true;
        }

        public override void GetIsDuplex()
        {
            this._printerDevice.IsDuplex = true;
        }

        public override void GetIsScan()
        {
            this._printerDevice.IsScan = true;
        }

        /// <summary>
        /// Returns an empty string instead of throwing if any of the six reads or string operations
        /// fails, so a partly unreadable firmware block yields nothing at all.
        /// </summary>
        public override string GetFirmwareVersion()
        {
            try
            {
                string fwMainVersion = SnmpHelper.GetResponse(".1.3.6.1.4.1.2435.2.4.3.99.3.1.6.1.2.5", this._printerDevice).ToString(); // fw main version
                // For a text such as `x = "Q"`, IndexOf('=') plus 2 skips "= ", and the quotes
                // become spaces that Trim removes, leaving Q; with no '=', IndexOf gives -1 and
                // only the first character is dropped.
                fwMainVersion = fwMainVersion.Substring(fwMainVersion.IndexOf('=') + 2).Replace('"', ' ').Trim();
                string fwMainDate = SnmpHelper.GetResponse(".1.3.6.1.4.1.2435.2.4.3.99.3.1.6.1.2.6", this._printerDevice).ToString(); // fw main date
                fwMainDate = fwMainDate.Substring(fwMainDate.IndexOf('=') + 2).Replace('"', ' ').Trim();
                string fwSub1Version = SnmpHelper.GetResponse(".1.3.6.1.4.1.2435.2.4.3.99.3.1.6.1.2.7", this._printerDevice).ToString(); // fw sub1 version
                fwSub1Version = fwSub1Version.Substring(fwSub1Version.IndexOf('=') + 2).Replace('"', ' ').Trim();
                string fwSub1Date = SnmpHelper.GetResponse(".1.3.6.1.4.1.2435.2.4.3.99.3.1.6.1.2.8", this._printerDevice).ToString(); // fw sub1 date
                fwSub1Date = fwSub1Date.Substring(fwSub1Date.IndexOf('=') + 2).Replace('"', ' ').Trim();
                string fwSub2Version = SnmpHelper.GetResponse(".1.3.6.1.4.1.2435.2.4.3.99.3.1.6.1.2.9", this._printerDevice).ToString(); // fw sub2 version
                fwSub2Version = fwSub2Version.Substring(fwSub2Version.IndexOf('=') + 2).Replace('"', ' ').Trim();
                string fwSub2Date = SnmpHelper.GetResponse(".1.3.6.1.4.1.2435.2.4.3.99.3.1.6.1.2.10", this._printerDevice).ToString(); // fw sub2 date
                fwSub2Date = fwSub2Date.Substring(fwSub2Date.IndexOf('=') + 2).Replace('"', ' ').Trim();

                // Output shape: "mainVersion mainDate¬sub1Version sub1Date¬sub2Version sub2Date",
                // with '¬' separating the three firmware parts.
                return fwMainVersion + " " + fwMainDate + "¬" +
                       fwSub1Version + " " + fwSub1Date + "¬" +
                       fwSub2Version + " " + fwSub2Date;
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Starts from the base supply list and then only updates toner StatusRemain and supply
        /// types in place; it adds no supplies of its own.
        /// </summary>
        public override void LoadSuppliesList()
        {
            base.LoadSuppliesList();

            // The same maintenance value is read as text here and may be read again below as a raw
            // byte array.
            var brInfoMaintenance = SnmpHelper.GetResponse(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.8.0", this._printerDevice).ToString();

            if (brInfoMaintenance.Trim() == string.Empty)
            {
                return;
            }

            try
            {

                string[] res = null;

                // When the text form already shows "ff" bytes separated by space or dash, it is
                // parsed as is; otherwise the value is re-read as bytes so every byte appears as a
                // two-digit hex token.
                if (!brInfoMaintenance.ToLower().Contains(" ff") && !brInfoMaintenance.ToLower().Contains("-ff"))
                {
                    // BitConverter.ToString gives dash-separated upper-case pairs such as
                    // "01-04-20-20-20".
                    brInfoMaintenance = BitConverter.ToString(SnmpHelper.GetResponseArray(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.8.0", this._printerDevice) as byte[]).Trim();


                    // Longer patterns are replaced first: replacing "01-04-20" first would turn
                    // "01-04-20-20-20" into "01-04-00-20-20", and the longer patterns would then
                    // no longer match the remaining 20 bytes.
                    brInfoMaintenance = brInfoMaintenance.Replace("01-04-20-20-20", "01-04-00-00-00").Replace("01-04-20-20", "01-04-00-00").Replace("01-04-20", "01-04-00");
                    brInfoMaintenance = brInfoMaintenance.Replace("01-03-20-20", "01-03-00-00").Replace("01-03-20", "01-03-00");
                    brInfoMaintenance = brInfoMaintenance.Replace("01-02-20", "01-02-00");
                }

                // Dash splitting suits the BitConverter form; a single resulting token means the
                // value had no dashes.
                res = brInfoMaintenance.Trim().Split('-');

                if (res.Length == 1)
                {
                    // Falls back to space-separated hex; an empty token from doubled spaces would
                    // fail byte.Parse and reach the catch below.
                    res = brInfoMaintenance.Trim().Split(' ');
                }

                List<byte> byteArrayInfoMaintenance = new List<byte>();

                foreach (var kvp in res)
                {
                    // Each token must be a hex value from 00 to FF; anything else throws
                    // FormatException or OverflowException.
                    byteArrayInfoMaintenance.Add(byte.Parse(kvp, System.Globalization.NumberStyles.HexNumber));
                }

                PrivateMibInfoMaintenance mibInfoMaintenance = new PrivateMibInfoMaintenance(byteArrayInfoMaintenance);
                mibInfoMaintenance.DoParser();

                // ToList gives a snapshot so parsed supplies whose description contains "unit" can
                // be removed while looping.
                foreach (var supply in mibInfoMaintenance.SuppliesList.ToList())
                {
                    if (supply.Description.ToLower().IndexOf("unit") > -1)
                    {
                        mibInfoMaintenance.SuppliesList.Remove(supply);
                    }
                }

                foreach (var supply in new List<Supply>(this._printerDevice.SuppliesList))
                {
                    if (supply.Type == SupplyType.Toner)
                    {
                        // Toner entries are matched by colorant name ignoring case; a base toner
                        // with no parsed match keeps its original StatusRemain.
                        var suppColor = mibInfoMaintenance.SuppliesList.Find(s => s.Type == SupplyType.Toner && s.ColorantValue.ToLower() == supply.ColorantValue.ToLower());
                        if (suppColor != null)
                        {
                            supply.StatusRemain = suppColor.StatusRemain;
                        }
                    }


                    // Any supply still typed Other is reclassified as Belt, whether or not a
                    // parsed match was found.
                    if (supply.Type == SupplyType.Other)
                    {
                        supply.Type = SupplyType.Belt;
                    }
                }

            }
            catch (Exception ex)
            {
                // The new message carries the raw maintenance text along with the original message
                // and stack trace, so a parse failure shows exactly which input caused it.
                throw new Exception("brInfoMaintenance = " + brInfoMaintenance + "\r\nFalha ao realizar parser do info maintenance: " + ex.Message + " Stack trace: " + ex.StackTrace);
            }
        }

        /// <summary>
        /// Must run after base.LoadCountersList, because the loop only edits or removes counters
        /// the base already added.
        /// </summary>
        public override void LoadCountersList()
        {
            base.LoadCountersList();

            // Iterates over a copy because FaxReceived counters are removed from the same list
            // inside the loop.
            foreach (Counter counter in this._printerDevice.CountersList.ToList())
            {
                if (counter.Type == CounterType.General)
                {
                    // The general counter keeps only its Total; the colour and mono split is
                    // cleared to zero.
                    counter.Color = 0;
                    counter.Mono = 0;
                }

                else if (counter.Type == CounterType.Print)
                {
                    // Print and Copy values are replaced with fresh reads, using the same OIDs
                    // that MFC9330CDW reads for its print and copy counters.
                    counter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.1", this._printerDevice);
                    counter.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.2", this._printerDevice);
                    counter.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.3", this._printerDevice);
                }

                else if (counter.Type == CounterType.Copy)
                {
                    counter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.4", this._printerDevice);
                    counter.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.5", this._printerDevice);
                    counter.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.6", this._printerDevice);
                }

                else if (counter.Type == CounterType.FaxReceived)
                {
                    // Received-fax counters from the base list are dropped, so this model reports
                    // none.
                    this._printerDevice.CountersList.Remove(counter);
                }

            }

            // The three scan OIDs that MFC9330CDW adds together are kept here as separate ADF,
            // flatbed and ADF duplex counters.
            Counter counterScanADF = new Counter(CounterType.ScanToAdf);
            counterScanADF.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.54.2.2.1.3.1", this._printerDevice);
            Statistic.AddCounter(this._printerDevice, counterScanADF);


            Counter counterScanFlatbed = new Counter(CounterType.ScanToFlatbed);
            counterScanFlatbed.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.54.2.2.1.3.2", this._printerDevice);
            Statistic.AddCounter(this._printerDevice, counterScanFlatbed);

            Counter counterScanDuplex = new Counter(CounterType.ScanToADFDuplex);
            counterScanDuplex.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.54.2.2.1.3.3", this._printerDevice);
            Statistic.AddCounter(this._printerDevice, counterScanDuplex);
        }
    }
}
