/*
 * Describes another Brother monochrome copier by setting fixed capability flags on the shared
 * `_printerDevice` and filling its counters and supplies from SNMP. Counters are built entirely
 * here without calling the base. The fixed job counters are read first. Then the device's paper
 * table is probed row by row until a blank entry is found, and each numeric paper code is mapped
 * to a size counter. Supplies come from the private maintenance reply when it is present, using
 * the same byte normalisation as the other Brother model, and otherwise from the base class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.Commons.Supplies;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.BrotherModels.Engines;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.BrotherModels
{
    public class DCPL6600DW : BrotherStatistics
    {
        /// <summary>
        /// The device object is shared, so each override below writes its result onto it rather
        /// than returning a value.
        /// </summary>
        public DCPL6600DW(PrinterDevice printerDevice)
        {
            _printerDevice = printerDevice;
        }

        #region GetIs...
        public override void GetIsCopier()
        {
            _printerDevice.IsCopier = true;
        }
        public override void GetIsFax()
        {
            _printerDevice.IsFax = true;
        }
        public override void GetIsColor()
        {
            // `IsColor` is false here, which lets the paper-size counters below copy their totals
            // into Mono when this has run first.
            _printerDevice.IsColor = false;
        }
        public override void GetIsDuplex()
        {
            _printerDevice.IsDuplex = true;
        }
        public override void GetIsScan()
        {
            _printerDevice.IsScan = true;
        }
        

        #endregion
        #region GetCounters
        public override void LoadCountersList()
        {
            // `OidGeneral` is inherited. This method does not call `base.LoadCountersList`, so
            // every counter on the device comes from the reads below.
            var generalCounter = new Counter(CounterType.General);
            generalCounter.Total = SnmpHelper.GetResponseInt32(OidGeneral, _printerDevice);
            Statistic.AddCounter(_printerDevice, generalCounter);

            var scanCounter = new Counter(CounterType.Scan);
            // The scan total is the sum of three device values. For example, 100, 20 and 5 give
            // 125, and no mono split is made.
            scanCounter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.54.2.2.1.3.1", _printerDevice);
            scanCounter.Total += SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.54.2.2.1.3.2", _printerDevice);
            scanCounter.Total += SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.54.2.2.1.3.3", _printerDevice);
            Statistic.AddCounter(_printerDevice, scanCounter);

            var printCounter = new Counter(CounterType.Print);
            printCounter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.1", _printerDevice);
            // Print, Copy, Fax and Other each set Mono equal to Total because the model is
            // monochrome.
            printCounter.Mono = printCounter.Total;
            Statistic.AddCounter(_printerDevice, printCounter);

            var copyCounter = new Counter(CounterType.Copy);
            copyCounter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.2", _printerDevice);
            copyCounter.Mono = copyCounter.Total;
            Statistic.AddCounter(_printerDevice, copyCounter);


            var faxCounter = new Counter(CounterType.Fax);
            faxCounter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.3", _printerDevice);
            faxCounter.Mono = faxCounter.Total;
            Statistic.AddCounter(_printerDevice, faxCounter);


            var otherCounter = new Counter(CounterType.Other);
            otherCounter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.4", _printerDevice);
            otherCounter.Mono = otherCounter.Total;
            Statistic.AddCounter(_printerDevice, otherCounter);



            var duplexCounter = new Counter(CounterType.Duplex);
            // Duplex starts from a new counter and adds four device values, so the result is their
            // plain sum.
            duplexCounter.Total += SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.5", _printerDevice);
            duplexCounter.Total += SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.6", _printerDevice);
            duplexCounter.Total += SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.7", _printerDevice);
            duplexCounter.Total += SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.8", _printerDevice);
            duplexCounter.Mono = duplexCounter.Total;
            Statistic.AddCounter(_printerDevice, duplexCounter);

            // Probes the paper table. `index` ends at the first row whose reply is null or empty;
            // rows 1 to 3 present with row 4 blank leave `index` at 4.
            int index = 0;

            do
            {
                index++;
            } while (!string.IsNullOrEmpty(SnmpHelper.GetResponse(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.2." + index.ToString(), _printerDevice)?.ToString()));

            // Visits only the rows found above (1 to index − 1). If row 1 is already blank, no
            // paper counters are added.
            for (int i = 1; i < index; i++)
            {
                int paperCod = 0;

                // Each row's code is read again. Text that is not a whole number skips the row, as
                // does any code not listed in the switch.
                if (int.TryParse(SnmpHelper.GetResponse(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.2." + i.ToString(), _printerDevice).ToString(), out paperCod))
                {
                    // Several codes map to one size: 26, 893 and 894 all become A4, and 45, 100
                    // and 899 all become B5. Each matching row adds its own counter through
                    // `Statistic.AddCounter`.
                    switch (paperCod)
                    {
                        case 999:
                            var UnknownPaperCounter = new Counter(CounterType.UnknownPaper);
                            // The row's count comes from the sibling column at the same index `i`,
                            // so the code and its total always refer to the same table row.
                            UnknownPaperCounter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + i.ToString(), _printerDevice);
                            // Mono is set only when the device is not marked colour; otherwise
                            // only Total is kept.
                            if (!_printerDevice.IsColor)
                            {
                                UnknownPaperCounter.Mono = UnknownPaperCounter.Total;
                            }
                            Statistic.AddCounter(_printerDevice, UnknownPaperCounter);
                            break;
                        case 26:
                        case 893:
                        case 894:
                            var A4Counter = new Counter(CounterType.A4);
                            A4Counter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + i.ToString(), _printerDevice);
                            if (!_printerDevice.IsColor)
                            {
                                A4Counter.Mono = A4Counter.Total;
                            }
                            Statistic.AddCounter(_printerDevice, A4Counter);
                            break;
                        case 898:
                            var A4_LetterCounter = new Counter(CounterType.A4_Letter);
                            A4_LetterCounter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + i.ToString(), _printerDevice);
                            if (!_printerDevice.IsColor)
                            {
                                A4_LetterCounter.Mono = A4_LetterCounter.Total;
                            }
                            Statistic.AddCounter(_printerDevice, A4_LetterCounter);
                            break;
                        case 27:
                            var A3Counter = new Counter(CounterType.A3);
                            A3Counter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + i.ToString(), _printerDevice);
                            if (!_printerDevice.IsColor)
                            {
                                A3Counter.Mono = A3Counter.Total;
                            }
                            Statistic.AddCounter(_printerDevice, A3Counter);
                            break;
                        case 25:
                        case 910:
                            var A5Counter = new Counter(CounterType.A5);
                            A5Counter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + i.ToString(), _printerDevice);
                            if (!_printerDevice.IsColor)
                            {
                                A5Counter.Mono = A5Counter.Total;
                            }
                            Statistic.AddCounter(_printerDevice, A5Counter);
                            break;
                        case 46:
                            var B4Counter = new Counter(CounterType.B4);
                            B4Counter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + i.ToString(), _printerDevice);
                            if (!_printerDevice.IsColor)
                            {
                                B4Counter.Mono = B4Counter.Total;
                            }
                            Statistic.AddCounter(_printerDevice, B4Counter);
                            break;
                        case 45:
                        case 100:
                        case 899:
                            var B5Counter = new Counter(CounterType.B5);
                            B5Counter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + i.ToString(), _printerDevice);
                            if (!_printerDevice.IsColor)
                            {
                                B5Counter.Mono = B5Counter.Total;
                            }
                            Statistic.AddCounter(_printerDevice, B5Counter);
                            break;
                        case 890:
                            var LedgerCounter = new Counter(CounterType.Ledger);
                            // Here the new counter's Total is accumulated with += from a single
                            // read, not assigned.
                            LedgerCounter.Total += SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + i.ToString(), _printerDevice);
                            if (!_printerDevice.IsColor)
                            {
                                LedgerCounter.Mono = LedgerCounter.Total;
                            }
                            Statistic.AddCounter(_printerDevice, LedgerCounter);
                            break;
                        case 891:
                            var A3AndBiggerSizesCounter = new Counter(CounterType.A3AndBiggerSizes);
                            A3AndBiggerSizesCounter.Total += SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + i.ToString(), _printerDevice);
                            if (!_printerDevice.IsColor)
                            {
                                A3AndBiggerSizesCounter.Mono = A3AndBiggerSizesCounter.Total;
                            }
                            Statistic.AddCounter(_printerDevice, A3AndBiggerSizesCounter);
                            break;
                        case 2:
                        case 892:
                            var LetterCounter = new Counter(CounterType.Letter);
                            LetterCounter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + i.ToString(), _printerDevice);
                            if (!_printerDevice.IsColor)
                            {
                                LetterCounter.Mono = LetterCounter.Total;
                            }
                            Statistic.AddCounter(_printerDevice, LetterCounter);
                            break;
                        case 3:
                        case 909:
                            var LegalCounter = new Counter(CounterType.Legal);
                            LegalCounter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + i.ToString(), _printerDevice);
                            if (!_printerDevice.IsColor)
                            {
                                LegalCounter.Mono = LegalCounter.Total;
                            }
                            Statistic.AddCounter(_printerDevice, LegalCounter);
                            break;
                        case 1:
                        case 895:
                            var ExecutiveCounter = new Counter(CounterType.Executive);
                            ExecutiveCounter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + i.ToString(), _printerDevice);
                            if (!_printerDevice.IsColor)
                            {
                                ExecutiveCounter.Mono = ExecutiveCounter.Total;
                            }
                            Statistic.AddCounter(_printerDevice, ExecutiveCounter);
                            break;
                        case 903:
                            var FolioCounter = new Counter(CounterType.Folio);
                            FolioCounter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + i.ToString(), _printerDevice);
                            if (!_printerDevice.IsColor)
                            {
                                FolioCounter.Mono = FolioCounter.Total;
                            }
                            Statistic.AddCounter(_printerDevice, FolioCounter);
                            break;
                        // Unlisted paper codes are ignored without producing a counter.
                        default:
                            break;
                    }
                }
            }


        }
        #endregion

        public override void LoadSuppliesList()
        {
            // As in the other Brother model, a blank maintenance reply hands supplies loading to
            // the base class.
            string brInfoMaintenance = SnmpHelper.GetResponse(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.8.0",
                _printerDevice).ToString();

            if (brInfoMaintenance.Trim() == string.Empty)
            {
                base.LoadSuppliesList();
                return;
            }

            try
            {

                string[] rawInfoMaintenance = null;
                // Text already shown as separated "ff" bytes is used as is. Otherwise the value is
                // read again as bytes, formatted as dash-separated hex, and the 20 bytes after the
                // 01-04, 01-03 and 01-02 markers are set to 00, longest pattern first.
                if (!brInfoMaintenance.ToLower().Contains(" ff") && !brInfoMaintenance.ToLower().Contains("-ff"))
                {
                    brInfoMaintenance = BitConverter.ToString(SnmpHelper.GetResponseArray(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.8.0", _printerDevice) as byte[]).Trim();
                    brInfoMaintenance = brInfoMaintenance.Replace("01-04-20-20-20", "01-04-00-00-00").Replace("01-04-20-20", "01-04-00-00").Replace("01-04-20", "01-04-00");
                    brInfoMaintenance = brInfoMaintenance.Replace("01-03-20-20", "01-03-00-00").Replace("01-03-20", "01-03-00");
                    brInfoMaintenance = brInfoMaintenance.Replace("01-02-20", "01-02-00");
                }


                // Dash splitting handles the `BitConverter` form, and space splitting is used when
                // no dash was found. Each token must be a hex byte or parsing throws.
                rawInfoMaintenance = brInfoMaintenance.Trim().Split('-');

                if (rawInfoMaintenance.Length == 1)
                {
                    rawInfoMaintenance = brInfoMaintenance.Trim().Split(' ');
                }

                List<byte> tempRawInfoMaintenance = new List<byte>();

                foreach (string item in rawInfoMaintenance)
                {
                    tempRawInfoMaintenance.Add(byte.Parse(item, System.Globalization.NumberStyles.HexNumber));
                }

                PrivateMibInfoMaintenance parser =
                    new PrivateMibInfoMaintenance(tempRawInfoMaintenance);

                parser.DoParser();

                // The device receives a copy of the parser's list. The filtering below removes
                // from the parser's own list, which only reaches the device through the final
                // assignment.
                _printerDevice.SuppliesList =
                     new List<Supply>(parser.SuppliesList);




                List<Supply> localSuppliesList = _printerDevice.SuppliesList.ToList();

                // Iterates a snapshot and applies three independent description tests. A supply
                // matching more than one test is still removed only from the parser's list. Unlike
                // the other model, photoconductors are neither recoloured nor retyped here.
                foreach (Supply supply in localSuppliesList)
                {

                    if (supply.Description.ToLower().IndexOf("fuser unit") > -1) { parser.SuppliesList.Remove(supply); }
                    if (supply.Description.ToLower().IndexOf("ink") > -1) { parser.SuppliesList.Remove(supply); }
                    if (supply.Description.ToLower().IndexOf("laser unit") > -1) { parser.SuppliesList.Remove(supply); }

                }

                // Replaces the earlier copy with the filtered parser list, so the device ends up
                // referencing that list object.
                _printerDevice.SuppliesList = parser.SuppliesList;
            }
            catch
            {
                // Rethrows with `throw;`, which keeps the original exception and stack trace
                // without adding the raw reply.
                throw;
            }
        }
    }
}
