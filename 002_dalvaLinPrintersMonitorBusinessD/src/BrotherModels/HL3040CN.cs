/*
 * Builds counter and supply lists for the device from standard and private SNMP OIDs. Counters
 * cover general, copy, scan, fax and print totals, with print split into mono and color using hex
 * records from a byte-valued OID. Per-paper-size counters come from a table probed row by row,
 * with each row's code picking the counter type. Supplies are parsed from the private byte OID by
 * PrivateMibInfoMaintenance, and entries whose description mentions "unit" are removed. Capability
 * flags are not set here, and LoadCountersList reads PrinterDevice.IsColor, so any mono/color
 * adjustments depend on that flag already holding its final value.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.Commons.Supplies;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.BrotherModels.Enums;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.BrotherModels.Engines;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.BrotherModels.Parsers;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;
using System;
using System.Collections.Generic;
using System.Linq;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.BrotherModels
{
    /// <summary>
    /// Only counter and supply loading are overridden. Everything else comes from the base class.
    /// </summary>
    public class HL3040CN : BrotherStatistics
    {
        /// <summary>
        /// Constructor - Set the printer device
        /// </summary>
        /// <param name="printerDevice"></param>
        public HL3040CN(PrinterDevice printerDevice)
        {
            // All queries in this class read from this device, so it must be set before either
            // Load method is called.
            this.PrinterDevice = printerDevice;
        }

        public override void LoadCountersList()
        {
            Counter CounterGeneral = new Counter(CounterType.General);
            // OidGeneral comes from the base class. It is read again below as the starting total
            // for the print counter.
            CounterGeneral.Total = SnmpHelper.GetResponseInt32(OidGeneral, PrinterDevice);
            Statistic.AddCounter(this.PrinterDevice, CounterGeneral);

            Counter CounterCopy = new Counter(CounterType.Copy);
            CounterCopy.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.2", PrinterDevice);
            // Mono starts as the whole total and is split only when the color OID returns a
            // positive value. For example, a total of 50 with color 12 gives mono 38. A color of 0
            // leaves mono at 50.
            CounterCopy.Mono = CounterCopy.Total;
            CounterCopy.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.4", PrinterDevice);
            if (CounterCopy.Color > 0)
            {
                CounterCopy.Mono = CounterCopy.Total - CounterCopy.Color;                
            }
            Statistic.AddCounter(this.PrinterDevice, CounterCopy);

            Counter CounterScan = new Counter(CounterType.Scan);
            // The scan total is the sum of three entries, indexes 1 to 3, in a separate private
            // table.
            CounterScan.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.54.2.2.1.3.1", this.PrinterDevice)
                    + SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.54.2.2.1.3.2", this.PrinterDevice)
                    + SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.54.2.2.1.3.3", this.PrinterDevice);
            Statistic.AddCounter(this.PrinterDevice, CounterScan);

            Counter CounterFax = new Counter(CounterType.FaxReceived);
            CounterFax.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.3", this.PrinterDevice);
            Statistic.AddCounter(this.PrinterDevice, CounterFax);

            Counter CounterPrint = new Counter(CounterType.Print);
            // The raw bytes are turned into dash-separated hex text, which BrotherHexInfo.Split
            // reads for TotalColor and TotalMono records.
            var responseBytesPrint = SnmpHelper.GetResponseArray(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.10.0", this.PrinterDevice);
            string resultBytesPrint = BitConverter.ToString(responseBytesPrint as byte[]);

            CounterPrint.Total = SnmpHelper.GetResponseInt32(OidGeneral, PrinterDevice);

            // When the general OID yields zero or less, a second counter table supplies the total,
            // before the hex records below split it.
            if (CounterPrint.Total <= 0)
            {
                CounterPrint.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.31.1.3.1", PrinterDevice);
            }

            if (!string.IsNullOrEmpty(responseBytesPrint.ToString()))
            {
                // A space split is tried first. If it yields fewer than two records, the text is
                // split on dashes, and a null result becomes an empty list so the loop below is
                // skipped.
                List<BrotherHexInfo> listPrintersDeviceInfo = BrotherHexInfo.Split(resultBytesPrint, ' ', 7);

                if (listPrintersDeviceInfo.Count < 2)
                {
                    listPrintersDeviceInfo = BrotherHexInfo.Split(resultBytesPrint, '-', 7) ?? new List<BrotherHexInfo>();
                }

                foreach (BrotherHexInfo parserHex in listPrintersDeviceInfo)
                {
                    // Whichever record is read sets its own field, and the other field gets the
                    // rest of the total. For example, a total of 1000 with TotalColor 300 gives
                    // mono 700. If both records appear, the later one in the list decides the
                    // split.
                    if (parserHex.Id == BrotherHexId.TotalColor)
                    {
                        CounterPrint.Color = parserHex.Value;
                        CounterPrint.Mono = CounterPrint.Total - CounterPrint.Color;
                    }
                    else if (parserHex.Id == BrotherHexId.TotalMono)
                    {
                        CounterPrint.Mono = parserHex.Value;
                        CounterPrint.Color = CounterPrint.Total - CounterPrint.Mono;
                    }
                }
            }

            // On a device not flagged as color, mono is forced to the whole total, overriding any
            // split from the hex records.
            if(!PrinterDevice.IsColor)
            {
                CounterPrint.Mono = CounterPrint.Total;
            }

            Statistic.AddCounter(this.PrinterDevice, CounterPrint);

            int totalOIDCounterPaperSize = 0;
            int responseValue = 0;

            // Counter by paper size profile
            do
            {
                // Indexes 1, 2, 3 and so on are probed until one returns null or an empty string.
                // If rows 1 to 3 answer and row 4 is empty, the count ends at 4, and the loop
                // below visits i = 1 to 3.
                totalOIDCounterPaperSize++;
            } while (!string.IsNullOrEmpty(SnmpHelper.GetResponse(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.2." + totalOIDCounterPaperSize.ToString(), PrinterDevice)?.ToString()));

            for (int i = 1; i < totalOIDCounterPaperSize; i++)
            {
                // The row value is parsed as an integer code, and rows whose value is not an
                // integer are skipped. A code not listed in the switch produces no counter.
                if (int.TryParse(SnmpHelper.GetResponse(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.2." + i.ToString(), PrinterDevice).ToString(), out responseValue))
                {
                    switch (responseValue)
                    {
                        // Unknown
                        case 999:
                            // Every case reads its page count from column 3 of the same row i. A
                            // non-color device also gets the count copied into Mono.
                            Counter CounterUnknownPaper = new Counter(CounterType.UnknownPaper);
                            CounterUnknownPaper.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + i.ToString(), PrinterDevice);

                            if(!PrinterDevice.IsColor)
                            {
                                CounterUnknownPaper.Mono = CounterUnknownPaper.Total;
                            }

                            Statistic.AddCounter(this.PrinterDevice, CounterUnknownPaper);
                            break;
                        // Several codes can share one counter type. Each matching row adds its own
                        // counter through Statistic.AddCounter.
                        case 26:
                        case 893:
                        case 894:
                            //A4
                            Counter CounterA4 = new Counter(CounterType.A4);
                            CounterA4.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + i.ToString(), PrinterDevice);

                            if (!PrinterDevice.IsColor)
                            {
                                CounterA4.Mono = CounterA4.Total;
                            }

                            Statistic.AddCounter(this.PrinterDevice, CounterA4);
                            break;
                        case 898:
                            Counter CounterA4Letter = new Counter(CounterType.A4_Letter);
                            CounterA4Letter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + i.ToString(), PrinterDevice);

                            if (!PrinterDevice.IsColor)
                            {
                                CounterA4Letter.Mono = CounterA4Letter.Total;
                            }

                            Statistic.AddCounter(this.PrinterDevice, CounterA4Letter);
                            break;
                        // A3
                        case 27:
                            Counter CounterA3 = new Counter(CounterType.A3);
                            CounterA3.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + i.ToString(), PrinterDevice);

                            if (!PrinterDevice.IsColor)
                            {
                                CounterA3.Mono = CounterA3.Total;
                            }

                            Statistic.AddCounter(this.PrinterDevice, CounterA3);
                            break;
                        // A5
                        case 25:
                        case 910:
                            Counter CounterA5 = new Counter(CounterType.A5);
                            CounterA5.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + i.ToString(), PrinterDevice);

                            if (!PrinterDevice.IsColor)
                            {
                                CounterA5.Mono = CounterA5.Total;
                            }

                            Statistic.AddCounter(this.PrinterDevice, CounterA5);
                            break;
                        // B4
                        case 46:
                            Counter CounterB4 = new Counter(CounterType.B4);
                            CounterB4.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + i.ToString(), PrinterDevice);

                            if (!PrinterDevice.IsColor)
                            {
                                CounterB4.Mono = CounterB4.Total;
                            }

                            Statistic.AddCounter(this.PrinterDevice, CounterB4);
                            break;
                        // B5
                        case 45:
                        case 100:
                        case 899:
                            Counter CounterB5 = new Counter(CounterType.B5);
                            CounterB5.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + i.ToString(), PrinterDevice);

                            if (!PrinterDevice.IsColor)
                            {
                                CounterB5.Mono = CounterB5.Total;
                            }

                            Statistic.AddCounter(this.PrinterDevice, CounterB5);
                            break;
                        // Ledger
                        case 890:
                            Counter CounterLedger = new Counter(CounterType.Ledger);
                            // The new counter's starting Total is added to the row value, unlike
                            // the other cases, which assign the value directly.
                            CounterLedger.Total = CounterLedger.Total + SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + i.ToString(), PrinterDevice);

                            if (!PrinterDevice.IsColor)
                            {
                                CounterLedger.Mono = CounterLedger.Total;
                            }

                            Statistic.AddCounter(this.PrinterDevice, CounterLedger);
                            break;
                        // A3 and Bigger Sizes
                        case 891:
                            Counter CounterA3OrBigger = new Counter(CounterType.A3AndBiggerSizes);
                            CounterA3OrBigger.Total = CounterA3OrBigger.Total + SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + i.ToString(), PrinterDevice);

                            if (!PrinterDevice.IsColor)
                            {
                                CounterA3OrBigger.Mono = CounterA3OrBigger.Total;
                            }

                            Statistic.AddCounter(this.PrinterDevice, CounterA3OrBigger);
                            break;
                        // Letter
                        case 2:
                        case 892:
                            Counter CounterLetter = new Counter(CounterType.Letter);
                            CounterLetter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + i.ToString(), PrinterDevice);

                            if (!PrinterDevice.IsColor)
                            {
                                CounterLetter.Mono = CounterLetter.Total;
                            }

                            Statistic.AddCounter(this.PrinterDevice, CounterLetter);
                            break;
                        // Legal
                        case 3:
                        case 909:
                            Counter CounterLegal = new Counter(CounterType.Legal);
                            CounterLegal.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + i.ToString(), PrinterDevice);

                            if (!PrinterDevice.IsColor)
                            {
                                CounterLegal.Mono = CounterLegal.Total;
                            }

                            Statistic.AddCounter(this.PrinterDevice, CounterLegal);
                            break;
                        // Executive
                        case 1:
                        case 895:
                            Counter CounterExecutive = new Counter(CounterType.Executive);
                            CounterExecutive.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + i.ToString(), PrinterDevice);

                            if (!PrinterDevice.IsColor)
                            {
                                CounterExecutive.Mono = CounterExecutive.Total;
                            }

                            Statistic.AddCounter(this.PrinterDevice, CounterExecutive);
                            break;
                        // Folio
                        case 903:
                            Counter CounterFolio = new Counter(CounterType.Folio);
                            CounterFolio.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + i.ToString(), PrinterDevice);

                            if (!PrinterDevice.IsColor)
                            {
                                CounterFolio.Mono = CounterFolio.Total;
                            }

                            Statistic.AddCounter(this.PrinterDevice, CounterFolio);
                            break;
                    }
                }
            }
        }

        public override void LoadSuppliesList()
        {
            // The string form only decides between the base fallback and the byte parse below.
            string resultSupplies = SnmpHelper.GetResponse(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.8.0", PrinterDevice).ToString();

            // A blank answer hands the work to the base class and returns early, so the "unit"
            // filter at the end is not applied.
            if (resultSupplies.Trim() == string.Empty)
            {
                base.LoadSuppliesList();
                return;
            }

            try
            {
                string[] lstBytes = null;
                // Here the bytes are always read again and split as they are, with no rewriting of
                // 0x20 bytes before parsing.
                string resultBytes = BitConverter.ToString(SnmpHelper.GetResponseArray(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.8.0", PrinterDevice) as byte[]).Trim();
                lstBytes = resultBytes.Trim().Split('-');
                // A single piece after the dash split means there were no dashes, so spaces are
                // used as the separator.
                if (lstBytes.Length == 1)
                {
                    lstBytes = resultBytes.Trim().Split(' ');
                }

                List<byte> bytes = new List<byte>();

                foreach (var itemByte in lstBytes)
                {
                    // A piece that is not hex throws, and the catch below wraps the error.
                    bytes.Add((byte)byte.Parse(itemByte, System.Globalization.NumberStyles.HexNumber));
                }

                var privateMibInfoMaintenance = new PrivateMibInfoMaintenance(bytes);
                privateMibInfoMaintenance.DoParser();
                this.PrinterDevice.SuppliesList = privateMibInfoMaintenance.SuppliesList;
            }
            catch (Exception ex)
            {
                // The new exception message carries the model, the resolved address, the original
                // message and the string response, to help trace which device sent bytes that
                // could not be parsed.
                throw new Exception($"An error occurred while trying to parse the bytes for printer supplies capture => {PrinterDevice.Model}({PrinterDevice.IpAddressResolved}), Exception: {ex.Message}\r\n {resultSupplies}");
            }

            // The loop iterates the stored list and removes from a copy, then swaps the copy in,
            // so removal never touches the collection being enumerated.
            List<Supply> listTemp = new List<Supply>(PrinterDevice.SuppliesList);

            foreach (var item in PrinterDevice.SuppliesList)
            {
                // The match ignores case, so any description containing "unit", "Unit" or "UNIT"
                // is dropped from the final list.
                if (item.Description.ToLower().IndexOf("unit") > -1)
                {
                    listTemp.Remove(item);
                }
            }
            PrinterDevice.SuppliesList = listTemp;
        }
    }
}
