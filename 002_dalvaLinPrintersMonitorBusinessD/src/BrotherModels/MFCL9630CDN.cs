/*
 * Builds the SNMP statistics for another Brother colour multifunction device by running the
 * inherited loaders first and then correcting their results. GetFirmwareVersion reads four
 * firmware strings from the private MIB and joins them into one value, or returns an empty string
 * on any error. LoadSuppliesList parses the maintenance bytes with PrivateMibInfoMaintenance. It
 * copies only their remaining levels onto matching toners already in the device list, then marks
 * the first Other supply as a belt. LoadCountersList keeps the inherited General total and
 * replaces the print, copy, duplex and fax-received counters with private-MIB readings. It adds
 * three separate scan counters and fills duplex values from a hex blob decoded by BrotherHexInfo.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.Commons.Supplies;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.BrotherModels.Engines;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.BrotherModels.Enums;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.BrotherModels.Parsers;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.BrotherModels
{
    public class MFCL9630CDN : BrotherStatistics
    {
        /// <summary>
        /// The device stored here is the shared target that every override reads from and writes
        /// into.
        /// </summary>
        public MFCL9630CDN(PrinterDevice printerDevice)
        {
            this.PrinterDevice = printerDevice;
        }

        /// <summary>
        /// The fixed true flags are set without any request to the device.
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
                // Each of the four OIDs is reduced by GetFirmware to the text after its '=' sign.
                string Conslindeckk = SnmpHelper.GetResponse(".1.3.6.1.4.1.2435.2.4.3.99.3.1.6.1.2.7", PrinterDevice).ToString();

                Conslindeckk = GetFirmware(Conslindeckk);

                string MainStrdeckk = SnmpHelper.GetResponse(".1.3.6.1.4.1.2435.2.4.3.99.3.1.6.1.2.8", PrinterDevice).ToString();

                MainStrdeckk = GetFirmware(MainStrdeckk);

                string MainFSTuu = SnmpHelper.GetResponse(".1.3.6.1.4.1.2435.2.4.3.99.3.1.6.1.2.9", PrinterDevice).ToString();

                MainFSTuu = GetFirmware(MainFSTuu);

                string MainSTRdck = SnmpHelper.GetResponse(".1.3.6.1.4.1.2435.2.4.3.99.3.1.6.1.2.10", PrinterDevice).ToString();

                MainSTRdck = GetFirmware(MainSTRdck);

                // The result puts the first two parts and the last two parts each with a space
                // between them, and "¬" between the two pairs, as in "A B¬C D".
                return Conslindeckk + " " + MainStrdeckk + "¬" + MainFSTuu + " " + MainSTRdck;

            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        public override void LoadSuppliesList()
        {
            // The inherited loader must run first, because the toner matching below searches the
            // device's SuppliesList that it fills.
            base.LoadSuppliesList();

            string brInfoMaintenance = SnmpHelper.GetResponse(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.8.0", this.PrinterDevice).ToString();
            try
            {
                // Whenever "0x" appears anywhere in the text, the first two characters are
                // removed.
                if (brInfoMaintenance.Contains("0x"))
                {
                    brInfoMaintenance = brInfoMaintenance.Remove(0, 2);
                }

                string[] values_brMaintenance = null;

                // Without a " ff" or "-ff" pair the value is re-read as raw bytes and shown as
                // dash-separated hex. The 0x20-to-0x00 rewrites after 01-04, 01-03 and 01-02 run
                // longest first, so a run like "01-04-20-20-20" is rewritten whole.
                if (!brInfoMaintenance.ToLower().Contains(" ff") && !brInfoMaintenance.ToLower().Contains("-ff"))
                {
                    brInfoMaintenance = BitConverter.ToString(SnmpHelper.GetResponseArray(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.8.0", this.PrinterDevice) as Byte[]).Trim();

                    brInfoMaintenance = brInfoMaintenance.Replace("01-04-20-20-20", "01-04-00-00-00").Replace("01-04-20-20", "01-04-00-00").Replace("01-04-20", "01-04-00");
                    brInfoMaintenance = brInfoMaintenance.Replace("01-03-20-20", "01-03-00-00").Replace("01-03-20", "01-03-00");
                    brInfoMaintenance = brInfoMaintenance.Replace("01-02-20", "01-02-00");
                }

                // Dashes are tried first; a single token means the text uses spaces, so it is
                // split again on ' '.
                values_brMaintenance = brInfoMaintenance.Trim().Split('-');

                if (values_brMaintenance.Length == 1)
                {
                    values_brMaintenance = brInfoMaintenance.Trim().Split(' ');
                }


                List<byte> infoMaintenance = new List<byte>();

                // A null byte array, an empty reply or any non-hex token throws here, and the
                // catch below turns it into the wrapped exception.
                foreach (string value_brMaintenance in values_brMaintenance)
                    infoMaintenance.Add(byte.Parse(value_brMaintenance, NumberStyles.HexNumber));

                PrivateMibInfoMaintenance privateMibPrivateInfoMaintenance = new PrivateMibInfoMaintenance(infoMaintenance);
                privateMibPrivateInfoMaintenance.DoParser();


                #region Remove Ink and Duplicate Toner

                // ToList takes a snapshot so parsed supplies can be removed while looping.
                foreach (Supply supply in privateMibPrivateInfoMaintenance.SuppliesList.ToList())
                {
                    // Entries whose description contains "unit", or that are typed Ink, are
                    // dropped and take no part in the matching.
                    if (supply.Description.ToLower().Contains("unit") || supply.Type == SupplyType.Ink)
                    {
                        privateMibPrivateInfoMaintenance.SuppliesList.Remove(supply);
                    }
                    else
                    {
                        // Other parsed entries are not added to the device. Only their
                        // StatusRemain is copied onto the first device toner whose colorant
                        // matches ignoring case, and an entry with no matching toner changes
                        // nothing.
                        Supply existingSupply = this.PrinterDevice.SuppliesList.Find(x => x.Type == SupplyType.Toner && x.ColorantValue.ToLower() == supply.ColorantValue.ToLower());
                        if (existingSupply != null)
                        {
                            existingSupply.StatusRemain = supply.StatusRemain;
                        }
                    }
                }
                #endregion
            }
            catch(Exception e)
            {
                // Any failure is rethrown as a new Exception. Its message carries the raw
                // maintenance text, the original message and its stack trace, and the original is
                // not attached as an inner exception.
                throw new Exception($"brInfoMaintenance = {brInfoMaintenance}\r\nFalha ao realizar parser do info maintenance: {e.Message} Stack trace: {e.StackTrace}");
            }
          
            #region Belt Supply

            // Only the first supply typed Other becomes a Belt, and the break stops the search
            // there. This runs only when parsing succeeded, because a failure has already thrown.
            foreach (Supply supply in this.PrinterDevice.SuppliesList)
            {
                if (supply.Type == SupplyType.Other)
                {
                    supply.Type = SupplyType.Belt;
                    break;
                }
            }

            #endregion
        }

        public override void LoadCountersList()
        {
            // The inherited counters are loaded first and then corrected in place.
            base.LoadCountersList();

            #region Get Counters

            #region Remove Incorrect Counters

            // A snapshot is iterated so counters can be removed from the live list.
            foreach (Counter counter in this.PrinterDevice.CountersList.ToList())
            {
                // The General counter keeps its inherited total, and its mono and colour parts are
                // set to zero.
                if (counter.Type == CounterType.General)
                {
                    counter.Mono = 0;
                    counter.Color = 0;
                    continue;
                }

                // These four types are removed so that their values below come only from the
                // Brother private OIDs.
                if
                    (
                      counter.Type == CounterType.Copy
                       || counter.Type == CounterType.Duplex
                       || counter.Type == CounterType.Print
                       || counter.Type == CounterType.FaxReceived
                    )
                    PrinterDevice.CountersList.Remove(counter);
            }
            #endregion




            Counter counterPrint = new Counter(CounterType.Print);

            counterPrint.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.1", PrinterDevice);
            counterPrint.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.2", PrinterDevice);
            counterPrint.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.3", PrinterDevice);

            Statistic.AddCounter(PrinterDevice, counterPrint);

            Counter counterCopy = new Counter(CounterType.Copy);

            counterCopy.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.7", this.PrinterDevice);
            counterCopy.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.8", this.PrinterDevice);
            counterCopy.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.9", this.PrinterDevice);


            Statistic.AddCounter(PrinterDevice, counterCopy);

            // The three scan entries, .1, .2 and .3 of the 54.2.2.1.3 table, are kept as separate
            // ADF, flatbed and ADF-duplex counters instead of being summed.
            Counter counterScanAdf = new Counter(CounterType.ScanToAdf);
            counterScanAdf.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.54.2.2.1.3.1", this.PrinterDevice);


            Statistic.AddCounter(PrinterDevice, counterScanAdf);

            Counter counterScanFlatbed = new Counter(CounterType.ScanToFlatbed);

            counterScanFlatbed.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.54.2.2.1.3.2", this.PrinterDevice);

            Statistic.AddCounter(PrinterDevice, counterScanFlatbed);

            Counter counterScanDuplex = new Counter(CounterType.ScanToADFDuplex);

            counterScanDuplex.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.54.2.2.1.3.3", this.PrinterDevice);

            Statistic.AddCounter(PrinterDevice, counterScanDuplex);


            // The text form of this blob is used only to decide whether any duplex data came back;
            // the decoding below works on the raw bytes.
            String brPrivateCounterStatistics = SnmpHelper.GetResponse(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.10.0", this.PrinterDevice).ToString();

            if (brPrivateCounterStatistics.Contains("0x"))
            {
                brPrivateCounterStatistics = brPrivateCounterStatistics.Remove(0, 2);
            }

            // BitConverter.ToString joins the raw bytes with dashes, as in "0A-1B-2C".
            string hexValue = BitConverter.ToString(SnmpHelper.GetResponseArray(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.10.0", this.PrinterDevice) as Byte[]).Trim();


            Counter counterDuplex = new Counter(CounterType.Duplex);

            if (!string.IsNullOrEmpty(brPrivateCounterStatistics))
            {
                // A split on spaces is tried first. If it yields fewer than two entries, the split
                // is repeated on dashes, and a null result becomes an empty list.
                List<BrotherHexInfo> hexInfos = BrotherHexInfo.Split(hexValue, ' ', 7);

                if (hexInfos.Count < 2)
                {
                    hexInfos = BrotherHexInfo.Split(hexValue, '-', 7) ?? new List<BrotherHexInfo>();
                }

                // Only the three duplex ids are used. A value whose id is absent leaves that field
                // of the counter at its default.
                foreach (BrotherHexInfo hexInfo in hexInfos)
                {
                    if (hexInfo.Id == BrotherHexId.TotalDuplexPrint)
                    {
                        counterDuplex.Total = hexInfo.Value;
                    }
                    else if (hexInfo.Id == BrotherHexId.TotalDuplexPrintMono)
                    {
                        counterDuplex.Mono = hexInfo.Value;
                    }
                    else if (hexInfo.Id == BrotherHexId.TotalDuplexPrintColor)
                    {
                        counterDuplex.Color = hexInfo.Value;
                    }
                }
            }

            // The duplex counter is added even when the blob was empty, in which case it carries
            // only default values.
            Statistic.AddCounter(PrinterDevice, counterDuplex);
            #endregion
        }

        /// <summary>
        /// Takes the text after the first '=', skipping one more character, then turns quotes into
        /// spaces and trims. For example, 'x = "1.05"' gives 1.05. With no '=' the search returns
        /// -1, so only the first character is dropped.
        /// </summary>
        private String GetFirmware(String firmware)
        {
            return firmware.Substring(firmware.IndexOf('=') + 2).Replace('"', ' ').Trim();
        }
    }
}
