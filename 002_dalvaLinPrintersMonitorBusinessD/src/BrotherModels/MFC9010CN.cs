/*
 * Collects job counters and supply data over SNMP for one multifunction model and writes the
 * results into the PrinterDevice given to the constructor. The capability overrides mark the
 * device as copier, fax, color, duplex and scan capable without querying it. LoadCountersList
 * first reads fixed job counters, then walks a paper-size table row by row. It maps each row's
 * size code to a paper counter and hands every counter to Statistic.AddCounter. LoadSuppliesList
 * runs another model's supply loader against the same device and then prunes entries from the
 * shared SuppliesList.
 */
using System.Collections.Generic;
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Supplies;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.BrotherModels
{
    public class MFC9010CN : BrotherStatistics
    {
        /// <summary>
        /// Every SNMP query in this class targets the device stored here, and every counter and
        /// supply lands on it, so it must be set before any Load or GetIs method runs.
        /// </summary>
        public MFC9010CN(PrinterDevice printerDevice) => this.PrinterDevice = printerDevice;

        /// <summary>
        /// This and the four overrides below it set their flag to true unconditionally; the device
        /// is not asked whether it really has the feature.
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
        /// Reads the fixed job counters first and then the per-paper-size table. Each counter is
        /// built locally and passed to Statistic.AddCounter as soon as it is filled, so a failure
        /// partway through leaves the earlier counters already added.
        /// </summary>
        public override void LoadCountersList()
        {
            // Total
            var counterTotal = new Counter(CounterType.General);
            // OidGeneral comes from the base class, so the overall total is read from whatever OID
            // BrotherStatistics supplies rather than from a model-specific one.
            counterTotal.Total = SnmpHelper.GetResponseInt32(this.OidGeneral, this.PrinterDevice);
            Statistic.AddCounter(this.PrinterDevice, counterTotal);

            // Number of copies
            var counterCopy = new Counter(CounterType.Copy);
            // The copy counter takes three neighbouring leaves of the same table: index 4 for
            // Total, 5 for Color and 6 for Mono.
            counterCopy.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.4", this.PrinterDevice);
            counterCopy.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.5", this.PrinterDevice);
            counterCopy.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.6", this.PrinterDevice);
            Statistic.AddCounter(this.PrinterDevice, counterCopy);

            // Number of scans
            var counterScan = new Counter(CounterType.Scan);
            // The scan total is the sum of three separate readings at indexes 1, 2 and 3; for
            // example 100, 20 and 5 give a Total of 125.
            counterScan.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.54.2.2.1.3.1", this.PrinterDevice);
            counterScan.Total += SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.54.2.2.1.3.2", PrinterDevice);
            counterScan.Total += SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.54.2.2.1.3.3", PrinterDevice);
            Statistic.AddCounter(this.PrinterDevice, counterScan);

            // Number of faxes
            var counterFax = new Counter(CounterType.Fax);
            // Fax uses indexes 7 to 9 of the same table, with Mono read from 9 and Color from 8.
            // Because the three assignments are independent, their order does not matter.
            counterFax.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.7", this.PrinterDevice);
            counterFax.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.9", this.PrinterDevice);
            counterFax.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.8", this.PrinterDevice);
            Statistic.AddCounter(this.PrinterDevice, counterFax);

            // Printed
            var counterPrinted = new Counter(CounterType.Print);
            // The print counter takes index 1 as Total, 3 as Mono and 2 as Color. Mono and Color
            // are read as reported and not checked against Total.
            counterPrinted.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.1", this.PrinterDevice);
            counterPrinted.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.3", this.PrinterDevice);
            counterPrinted.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.2", this.PrinterDevice);
            Statistic.AddCounter(this.PrinterDevice, counterPrinted);

            // Ends up one past the last row that answered, which is why the loop below uses a
            // strict less-than bound.
            int paperSizeTablePosition = 0;
            int tryParseOut = 0;

            // Probes rows 1, 2, 3 and so on until a row is missing or empty. If rows 1 to 4
            // answer and row 5 is empty, the position ends at 5 and the loop below visits rows 1
            // to 4. A gap in the table stops the scan early, so any rows after the gap are never
            // read.
            do
            {
                paperSizeTablePosition += 1;

            } while (!string.IsNullOrEmpty(SnmpHelper.GetResponse(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.2." + paperSizeTablePosition, this.PrinterDevice)?.ToString()));

            //la tabela inicia no indice 1
            for (int indexPaperSize = 1; indexPaperSize < paperSizeTablePosition; indexPaperSize++)
            {
                // The size code of each row is fetched a second time here. Rows whose reply is not
                // an integer, and codes with no case below, are skipped without creating a
                // counter.
                if (int.TryParse(SnmpHelper.GetResponse(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.2." + indexPaperSize, this.PrinterDevice).ToString(), out tryParseOut))
                {
                    switch (tryParseOut)
                    {
                        // Every case follows the same pattern: the page count comes from column 3
                        // at the same row index as the size code, and a new counter is built for
                        // that row alone.
                        case 999: // Unknown
                            Counter counterUnknowPaperSize = new(CounterType.UnknownPaper);

                            counterUnknowPaperSize.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + indexPaperSize, this.PrinterDevice);

                            // Mono copies Total only when the device is not flagged color. If
                            // GetIsColor has already run on this device, IsColor is true, this
                            // branch is skipped and Mono is not assigned.
                            if (!PrinterDevice.IsColor)
                            {
                                counterUnknowPaperSize.Mono = counterUnknowPaperSize.Total;
                            }

                            Statistic.AddCounter(this.PrinterDevice, counterUnknowPaperSize);
                            break;
                        // Several size codes fall into one counter type, but each matching row
                        // still makes its own counter. Rows coded 26 and 893 therefore give two
                        // AddCounter calls, both of type A4.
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
                            Counter counterLedger = new(CounterType.Ledger);

                            // Uses += on a freshly created counter, so Total is the counter's
                            // starting value plus this single reading.
                            counterLedger.Total += SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + indexPaperSize, this.PrinterDevice);

                            if (!PrinterDevice.IsColor)
                            {
                                counterLedger.Mono = counterLedger.Total;
                            }

                            Statistic.AddCounter(this.PrinterDevice, counterLedger);
                            break;
                        // Code 891 is counted under A3AndBiggerSizes, not Ledger. Like the case
                        // above, it adds the reading to the new counter's starting Total.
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
        /// Loads supplies by delegating to the HL5340D loader, which fills this same
        /// PrinterDevice's SuppliesList. This method then removes entries from that list.
        /// </summary>
        public override void LoadSuppliesList()
        {
            HL5340D hl5340d = new(PrinterDevice);
            // Must run before the filter below, since the filter only sees what this call has put
            // into SuppliesList.
            hl5340d.LoadSuppliesList();

            // Retira os itens "unit" do supriesList, que não tem sentido para este equipamento
            foreach (var item in new List<Supply>(PrinterDevice.SuppliesList))
            {
                // The loop walks a copy of SuppliesList, so removing from the live list here does
                // not disturb the enumeration. The match ignores case through ToLower, so "Drum
                // Unit" qualifies.
                if (item.Type == SupplyType.PhotoConductor && item.Description.ToLower().Contains("unit"))
                {
                    PrinterDevice.SuppliesList.Remove(item);

                }
                // Only photoconductor and fuser entries are dropped; other supply types whose
                // description contains "unit" stay in the list.
                if (item.Type == SupplyType.Fuser && item.Description.ToLower().Contains("unit"))
                {
                    PrinterDevice.SuppliesList.Remove(item);
                }
            }
        }
    }
}
