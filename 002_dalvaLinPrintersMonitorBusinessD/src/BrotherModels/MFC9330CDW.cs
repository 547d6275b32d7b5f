/*
 * Describes a colour multifunction model with fixed capabilities, reading its supplies and
 * counters over SNMP into the shared PrinterDevice passed to the constructor. Every method writes
 * into that one device object: the capability overrides set flags, LoadSuppliesList borrows the
 * HL5340D engine's supply loading and then prunes entries, and LoadCountersList adds one counter
 * per job type plus one per paper size the device reports. The paper-size counters come from a
 * two-pass walk over an indexed table: the first pass finds how many rows answer, and the second
 * reads and maps each row. Because those counters are only mono-filled when IsColor is false, the
 * flag overrides affect them if they run first.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.Commons.Supplies;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.BrotherModels.Engines;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using System.Security.Cryptography.X509Certificates;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.BrotherModels
{
    /// <summary>
    /// Each override below writes straight into _printerDevice rather than returning a value, so
    /// callers read the results from the device object.
    /// </summary>
    public class MFC9330CDW : BrotherStatistics
    {
        /// <summary>
        /// The row index (1, 2, 3, ...) is appended directly to these prefixes, which is why they
        /// end with a dot; the code table and the amount table share the same row numbering.
        /// </summary>
        private const string OidPaperSizeCode = ".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.2.";
        private const string OidPaperSizeAmount = ".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3.";

        public MFC9330CDW(PrinterDevice printerDevice)
        {
            this._printerDevice = printerDevice;
        }

        /// <summary>
        /// The capability overrides never query the device; they set each flag to true
        /// unconditionally for this model.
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
        /// The HL5340D engine fills this same device's SuppliesList, since it is built on
        /// _printerDevice, and the loop then strips the entries this model should not report.
        /// </summary>
        public override void LoadSuppliesList()
        {
            new HL5340D(this._printerDevice).LoadSuppliesList();

            // Iterates over a copy because removing from SuppliesList while enumerating it
            // directly would throw InvalidOperationException.
            foreach (var item in new List<Supply>(this._printerDevice.SuppliesList))
            {
                if (item.Description.ToLower().Contains("toner/ink"))
                {
                    this._printerDevice.SuppliesList.Remove(item);
                }

                // An item matching both texts is removed once above; this second Remove just
                // returns false and leaves the list unchanged.
                if (item.Description.ToLower().Contains("unit"))
                {
                    this._printerDevice.SuppliesList.Remove(item);
                }
            }
        }

        public override void LoadCountersList()
        {
            Counter counterGeneral = new Counter(CounterType.General);
            counterGeneral.Total = SnmpHelper.GetResponseInt32(OidGeneral, this._printerDevice);
            Statistic.AddCounter(this._printerDevice, counterGeneral);

            Counter counterCopy = new Counter(CounterType.Copy);
            counterCopy.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.4", this._printerDevice);
            counterCopy.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.6", this._printerDevice);
            counterCopy.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.5", this._printerDevice);
            Statistic.AddCounter(this._printerDevice, counterCopy);

            Counter counterPrint = new Counter(CounterType.Print);
            counterPrint.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.1", this._printerDevice);
            counterPrint.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.3", this._printerDevice);
            counterPrint.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.2", this._printerDevice);
            Statistic.AddCounter(this._printerDevice, counterPrint);

            // Only Total and Mono are read for received faxes; Color keeps whatever default
            // Counter assigns.
            Counter counterFaxReceived = new Counter(CounterType.FaxReceived);
            counterFaxReceived.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.7", this._printerDevice);
            counterFaxReceived.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.9", this._printerDevice);
            Statistic.AddCounter(this._printerDevice, counterFaxReceived);

            Counter counterScan = new Counter(CounterType.Scan);
            counterScan.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.54.2.2.1.3.1", this._printerDevice);
            // The three readings are summed into one scan total, so a device that reports scans
            // under three separate indices shows a single combined count.
            counterScan.Total += SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.54.2.2.1.3.2", this._printerDevice);
            counterScan.Total += SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.54.2.2.1.3.3", this._printerDevice);
            Statistic.AddCounter(this._printerDevice, counterScan);

            // Contador personalizado por tamanho de papel.
            int contPaper = 0;
            int codeSize = 0;

            // Probes indices 1, 2, 3, ... until a row returns null or empty text; contPaper ends
            // on the first index with no answer.
            do
            {
                contPaper++;
            }
            while (!string.IsNullOrEmpty(SnmpHelper.GetResponse(OidPaperSizeCode + contPaper.ToString(), this._printerDevice)?.ToString()));

            // Example: if rows 1 to 3 answer and row 4 is empty, contPaper ends at 4 and this loop
            // reads rows 1 to 3; if row 1 is already empty, contPaper is 1 and no paper counter is
            // added.
            for (int i = 1; i < contPaper; i++)
            {
                // Each row code is queried a second time here; text that is not an integer skips
                // the row instead of failing the whole load.
                if (!int.TryParse(SnmpHelper.GetResponse(OidPaperSizeCode + i.ToString(), this._printerDevice).ToString(), out codeSize))
                {
                    continue;
                }

                CounterType? paperType = GetPaperSizeCounterType(codeSize);

                // Codes without a mapping produce no counter, so unrecognised sizes are dropped
                // silently rather than grouped together.
                if (paperType == null)
                {
                    continue;
                }

                Counter counterPaperSize = new Counter(paperType.Value);
                counterPaperSize.Total = SnmpHelper.GetResponseInt32(OidPaperSizeAmount + i.ToString(), this._printerDevice);

                // For a device not flagged as colour, the whole paper-size total is also recorded
                // as mono.
                if (!this._printerDevice.IsColor)
                {
                    counterPaperSize.Mono = counterPaperSize.Total;
                }

                Statistic.AddCounter(this._printerDevice, counterPaperSize);
            }
        }

        /// <summary>
        /// Several device codes can map to one counter type, for example 26, 893 and 894 all become
        /// A4, so two rows with such codes each add their own A4 counter.
        /// </summary>
        private static CounterType? GetPaperSizeCounterType(int codeSize)
        {
            switch (codeSize)
            {
                case 999:
                    return CounterType.UnknownPaper;
                case 26:
                case 893:
                case 894:
                    return CounterType.A4;
                case 898:
                    return CounterType.A4_Letter;
                case 27:
                    return CounterType.A3;
                case 25:
                case 910:
                    return CounterType.A5;
                case 46:
                    return CounterType.B4;
                case 45:
                case 100:
                case 899:
                    return CounterType.B5;
                case 890:
                    return CounterType.Ledger;
                case 891:
                    return CounterType.A3AndBiggerSizes;
                case 2:
                case 892:
                    return CounterType.Letter;
                case 3:
                case 909:
                    return CounterType.Legal;
                case 1:
                case 895:
                    return CounterType.Executive;
                case 903:
                    return CounterType.Folio;
                // Any code not listed, for example 5, returns null, and LoadCountersList then
                // skips that row.
                default:
                    return null;
            }
        }
    }
}
