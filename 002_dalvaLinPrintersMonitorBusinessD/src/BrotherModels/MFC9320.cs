/*
 * Collects job counters and supply data over SNMP for one multifunction model and stores them on
 * the PrinterDevice passed to the constructor. The capability overrides set all five feature flags
 * to true without asking the device. LoadCountersList reads the fixed job counters, with a
 * fallback source for the print total. It then scans a paper-size table and turns each recognised
 * row into a paper counter for Statistic.AddCounter. LoadSuppliesList borrows another model's
 * supply loader, removes entries by description, and overrides the capacity of belt and drum
 * supplies.
 */
using System;
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Supplies;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.BrotherModels
{
    public class MFC9320 : BrotherStatistics
    {
        /// <summary>
        /// All SNMP reads and all results use this device, so it has to be assigned before any
        /// other member is called.
        /// </summary>
        public MFC9320(PrinterDevice printerDevice) => this.PrinterDevice = printerDevice;

        /// <summary>
        /// This and the following capability overrides mark the feature as present unconditionally,
        /// with no SNMP query behind them.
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

        /// <summary>
        /// Builds each counter, fills it from SNMP and passes it to Statistic.AddCounter straight
        /// away, first the fixed job counters and then one counter per recognised paper-size row.
        /// </summary>
        public override void LoadCountersList()
        {
            // Total
            var counterTotal = new Counter(CounterType.General);
            // The general total uses OidGeneral from the base class rather than a fixed OID from
            // this file.
            counterTotal.Total = SnmpHelper.GetResponseInt32(this.OidGeneral, this.PrinterDevice);
            Statistic.AddCounter(this.PrinterDevice, counterTotal);

            // Number of copies
            var counterCopy = new Counter(CounterType.Copy);
            // Copy figures come from indexes 4, 5 and 6 of one table, mapped to Total, Color and
            // Mono in that order.
            counterCopy.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.4", this.PrinterDevice);
            counterCopy.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.5", this.PrinterDevice);
            counterCopy.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.6", this.PrinterDevice);
            Statistic.AddCounter(this.PrinterDevice, counterCopy);

            // Number of scans
            var counterScan = new Counter(CounterType.Scan);
            // Adds three readings into one scan total; replies of 40, 0 and 7 give 47.
            counterScan.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.54.2.2.1.3.1", this.PrinterDevice);
            counterScan.Total += SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.54.2.2.1.3.2", PrinterDevice);
            counterScan.Total += SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.54.2.2.1.3.3", PrinterDevice);
            Statistic.AddCounter(this.PrinterDevice, counterScan);

            // Number of faxes
            var counterFax = new Counter(CounterType.FaxReceived);
            // The same three fax leaves that feed other models are recorded here as the
            // FaxReceived type: index 7 for Total, 8 for Color and 9 for Mono.
            counterFax.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.7", this.PrinterDevice);
            counterFax.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.8", this.PrinterDevice);
            counterFax.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.9", this.PrinterDevice);
            Statistic.AddCounter(this.PrinterDevice, counterFax);

            // Printed
            var counterPrinted = new Counter(CounterType.Print);
            counterPrinted.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.1", this.PrinterDevice);
            counterPrinted.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.2", this.PrinterDevice);
            counterPrinted.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.3", this.PrinterDevice);
            // A print total of zero or less is replaced by a reading from a different table. If
            // index 1 returns 0 and the fallback returns 1500, Total becomes 1500.
            if (counterPrinted.Total <= 0) counterPrinted.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.31.1.3.1", this.PrinterDevice);
            // For a device not flagged color, Mono is overwritten by Total, which discards the
            // index 3 reading. A fallback Total of 1500 makes Mono 1500. If GetIsColor ran
            // earlier, the flag is true and both readings stay as read.
            if (!PrinterDevice.IsColor) counterPrinted.Mono = counterPrinted.Total;
            Statistic.AddCounter(this.PrinterDevice, counterPrinted);



            // After the probe below, this holds the first row index that gave no answer, which
            // serves as the exclusive upper bound of the table loop.
            int paperSizeTablePosition = 0;
            int tryParseOut = 0;

            // Increments before each query, so the loop stops at the first row whose reply is null
            // or empty. With three answering rows it ends at 4 and the for loop covers rows 1 to
            // 3, and no rows after a gap are reached.
            do
            {
                paperSizeTablePosition += 1;

            } while (!string.IsNullOrEmpty(SnmpHelper.GetResponse(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.2." + paperSizeTablePosition, this.PrinterDevice)?.ToString()));

            //tabela inicia no indice 1
            for (int indexPaperSize = 1; indexPaperSize < paperSizeTablePosition; indexPaperSize++)
            {
                // Each row's size code is requested again. A reply that does not parse as an
                // integer, or a code with no matching case, is skipped.
                if (int.TryParse(SnmpHelper.GetResponse(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.2." + indexPaperSize, this.PrinterDevice).ToString(), out tryParseOut))
                {
                    switch (tryParseOut)
                    {
                        // Each case reads the page count from column 3 at the same row index and
                        // wraps it in a counter of the matched type.
                        case 999: // Unknown
                            Counter counterUnknowPaperSize = new(CounterType.UnknownPaper);

                            counterUnknowPaperSize.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + indexPaperSize, this.PrinterDevice);

                            // Mono is filled from Total only while IsColor is false, so on a
                            // device flagged color the paper counters carry only a Total.
                            if (!PrinterDevice.IsColor)
                            {
                                counterUnknowPaperSize.Mono = counterUnknowPaperSize.Total;
                            }

                            Statistic.AddCounter(this.PrinterDevice, counterUnknowPaperSize);
                            break;
                        // Three codes share the A4 type, but each row still produces its own
                        // AddCounter call, so a table holding both 26 and 894 yields two A4
                        // counters.
                        case 26: // A4
                        case 893: // A4MED 
                        case 894: // A4LONG 
                            Counter counterA4 = new(CounterType.A4);

                            counterA4.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + indexPaperSize, this.PrinterDevice);

                            if (!PrinterDevice.IsColor)
                            {
                                counterA4.Mono = counterA4.Total;
                            }

                            Statistic.AddCounter(this.PrinterDevice, counterA4);
                            break;
                        case 898: // A4_LETTER
                            Counter counterA4_Letter = new(CounterType.A4_Letter);

                            counterA4_Letter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + indexPaperSize, this.PrinterDevice);

                            if (!PrinterDevice.IsColor)
                            {
                                counterA4_Letter.Mono = counterA4_Letter.Total;
                            }

                            Statistic.AddCounter(this.PrinterDevice, counterA4_Letter);
                            break;
                        case 27: // A3
                            Counter counterA3 = new(CounterType.A3);

                            counterA3.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + indexPaperSize, this.PrinterDevice);

                            if (!PrinterDevice.IsColor)
                            {
                                counterA3.Mono = counterA3.Total;
                            }

                            Statistic.AddCounter(this.PrinterDevice, counterA3);
                            break;
                        case 25: // A5
                        case 910: // A5 - Short Edge
                            Counter counterA5 = new(CounterType.A5);

                            counterA5.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + indexPaperSize, this.PrinterDevice);

                            if (!PrinterDevice.IsColor)
                            {
                                counterA5.Mono = counterA5.Total;
                            }

                            Statistic.AddCounter(this.PrinterDevice, counterA5);
                            break;
                        case 46: // B4
                            Counter counterB4 = new(CounterType.B4);

                            counterB4.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + indexPaperSize, this.PrinterDevice);

                            if (!PrinterDevice.IsColor)
                            {
                                counterB4.Mono = counterB4.Total;
                            }

                            Statistic.AddCounter(this.PrinterDevice, counterB4);
                            break;
                        case 100: // B5 -195 x 267
                        case 45: // B5
                        case 899: // B5 - Medium Edge
                            Counter counterB5 = new(CounterType.B5);

                            counterB5.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + indexPaperSize, this.PrinterDevice);

                            if (!PrinterDevice.IsColor)
                            {
                                counterB5.Mono = counterB5.Total;
                            }

                            Statistic.AddCounter(this.PrinterDevice, counterB5);
                            break;
                        case 890: // LEDGER

                            // Total is accumulated with += onto a brand-new counter, so the result
                            // is the counter's initial Total plus this one reading.
                            Counter counterLedger = new(CounterType.Ledger);

                            counterLedger.Total += SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + indexPaperSize, this.PrinterDevice);

                            if (!PrinterDevice.IsColor)
                            {
                                counterLedger.Mono = counterLedger.Total;
                            }

                            Statistic.AddCounter(this.PrinterDevice, counterLedger);
                            break;
                        // Code 891 goes to the A3AndBiggerSizes type, and like the case above it
                        // adds to the new counter's initial Total.
                        case 891: // LEDGER
                            Counter counterA3AndBiggerSizes = new(CounterType.A3AndBiggerSizes);

                            counterA3AndBiggerSizes.Total += SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + indexPaperSize, this.PrinterDevice);

                            if (!PrinterDevice.IsColor)
                            {
                                counterA3AndBiggerSizes.Mono = counterA3AndBiggerSizes.Total;
                            }

                            Statistic.AddCounter(this.PrinterDevice, counterA3AndBiggerSizes);
                            break;
                        case 2: // LETTER
                        case 892: // LETTERSMALL
                            Counter counterLetter = new(CounterType.Letter);

                            counterLetter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + indexPaperSize, this.PrinterDevice);

                            if (!PrinterDevice.IsColor)
                            {
                                counterLetter.Mono = counterLetter.Total;
                            }

                            Statistic.AddCounter(this.PrinterDevice, counterLetter);
                            break;
                        case 3: // LEGAL
                        case 909: // LEGAL
                            Counter counterLegal = new(CounterType.Legal);

                            counterLegal.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + indexPaperSize, this.PrinterDevice);

                            if (!PrinterDevice.IsColor)
                            {
                                counterLegal.Mono = counterLegal.Total;
                            }

                            Statistic.AddCounter(this.PrinterDevice, counterLegal);
                            break;
                        case 1: // EXEC
                        case 895: // EXEC
                            Counter counterExec = new(CounterType.Executive);

                            counterExec.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + indexPaperSize, this.PrinterDevice);

                            if (!PrinterDevice.IsColor)
                            {
                                counterExec.Mono = counterExec.Total;
                            }

                            Statistic.AddCounter(this.PrinterDevice, counterExec);
                            break;
                        case 903: //FOLIO

                            Counter counterFolio = new(CounterType.Folio);

                            counterFolio.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + indexPaperSize, this.PrinterDevice);

                            if (!PrinterDevice.IsColor)
                            {
                                counterFolio.Mono = counterFolio.Total;
                            }

                            Statistic.AddCounter(this.PrinterDevice, counterFolio);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Fills SuppliesList through the HL3040CN loader on this same device, prunes it, then
        /// reads belt and drum capacities from this device's own OIDs.
        /// </summary>
        public override void LoadSuppliesList()
        {
            HL3040CN hL3040CN = new(PrinterDevice);
            // The removal and capacity overrides that follow only act on the entries this call has
            // added to the shared list.
            hL3040CN.LoadSuppliesList();
            //Retira os itens "unit" do supriesList, que não tem sentido para este equipamento
            PrinterDevice.SuppliesList.RemoveAll(supply => supply.Description.ToLower().Contains(" unit"));

            // Iterates the live list without changing its membership, which is safe here because
            // RemoveAll has already finished. Any supply type is removed if its lowercased
            // description contains " unit" with a leading space, so a description such as "unitX"
            // does not match.
            foreach (Supply supply in this.PrinterDevice.SuppliesList)
            {
                if (supply.Description.ToLower().Contains("belt"))
                {
                    // Converts the raw SNMP reply with Convert.ToInt32. Every supply whose
                    // description mentions "belt" gets the same value from row 6.
                    supply.MaxCapacity = Convert.ToInt32(SnmpHelper.GetResponse(".1.3.6.1.2.1.43.11.1.1.8.1.6", this.PrinterDevice));
                }
                if (supply.Description.ToLower().Contains("drum"))
                {
                    // Checked after the belt test, so a description containing both "belt" and
                    // "drum" ends up with the row 7 value.
                    supply.MaxCapacity = Convert.ToInt32(SnmpHelper.GetResponse(".1.3.6.1.2.1.43.11.1.1.8.1.7", this.PrinterDevice));
                }
            }
        }
    }
}
