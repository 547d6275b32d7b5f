/*
 * Provides statistics for a monochrome duplex printer model with no copy, fax or scan capability,
 * reading values over SNMP from the PrinterDevice stored by the constructor, which every method
 * queries and updates. Capability flags are constants, the firmware text is fourteen SNMP reads
 * joined with '¬', and supply and counter loading run the base version first and then adjust the
 * device lists. Because the model has no color, each counter built here stores one reading in both
 * Total and Mono and leaves Color unassigned.
 */
#region

using System.Linq;
using System.Text;
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.Commons.Supplies;

#endregion

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.KyoceraModels
{
    public class KyoceraEcosysPA4500x : KyoceraStatistics
    {
        /// <summary>
        /// Only stores the device in the inherited field; no SNMP request is made until a Get or
        /// Load method runs.
        /// </summary>
        public KyoceraEcosysPA4500x(PrinterDevice printerDevice)
        {
            this._printerDevice = printerDevice;
        }

        public override void GetIsCopier()
        {
            this._printerDevice.IsCopier = false;
        }

        public override void GetIsFax()
        {
            this._printerDevice.IsFax = false;
        }

        /// <summary>
        /// The flags are fixed rather than read from the device. IsColor is false, which matches
        /// LoadCountersList, since that method reads no color column.
        /// </summary>
        public override void GetIsColor()
        {
            this._printerDevice.IsColor = false;
        }

        public override void GetIsDuplex()
        {
            this._printerDevice.IsDuplex = true;
        }

        public override void GetIsScan()
        {
            this._printerDevice.IsScan = false;
        }

        public override string GetFirmwareVersion()
        {
            try
            {
                StringBuilder fwItemConcat = new StringBuilder();


                fwItemConcat.Append(SnmpHelpers.SnmpHelper
                    .GetResponse(".1.3.6.1.4.1.1347.42.5.4.1.5.1", this._printerDevice)
                    .ToString());
                fwItemConcat.Append('¬');
                fwItemConcat.Append(SnmpHelpers.SnmpHelper
                    .GetResponse(".1.3.6.1.4.1.1347.42.5.4.1.5.2", this._printerDevice)
                    .ToString());
                fwItemConcat.Append('¬');
                fwItemConcat.Append(SnmpHelpers.SnmpHelper
                    .GetResponse(".1.3.6.1.4.1.1347.42.5.11.1.3.1", this._printerDevice)
                    .ToString());
                fwItemConcat.Append('¬');
                fwItemConcat.Append(SnmpHelpers.SnmpHelper
                    .GetResponse(".1.3.6.1.4.1.1347.42.5.11.1.3.2", this._printerDevice)
                    .ToString());
                fwItemConcat.Append('¬');
                fwItemConcat.Append(SnmpHelpers.SnmpHelper
                    .GetResponse(".1.3.6.1.4.1.1347.42.5.11.1.3.3", this._printerDevice)
                    .ToString());
                fwItemConcat.Append('¬');
                fwItemConcat.Append(SnmpHelpers.SnmpHelper
                    .GetResponse(".1.3.6.1.4.1.1347.42.5.11.1.3.4", this._printerDevice)
                    .ToString());
                fwItemConcat.Append('¬');
                fwItemConcat.Append(SnmpHelpers.SnmpHelper
                    .GetResponse(".1.3.6.1.4.1.1347.42.5.11.1.3.5", this._printerDevice)
                    .ToString());
                fwItemConcat.Append('¬');
                fwItemConcat.Append(SnmpHelpers.SnmpHelper
                    .GetResponse(".1.3.6.1.4.1.1347.42.5.11.1.3.6", this._printerDevice)
                    .ToString());
                fwItemConcat.Append('¬');
                fwItemConcat.Append(SnmpHelpers.SnmpHelper
                    .GetResponse(".1.3.6.1.4.1.1347.42.5.11.1.3.7", this._printerDevice)
                    .ToString());
                fwItemConcat.Append('¬');
                fwItemConcat.Append(SnmpHelpers.SnmpHelper
                    .GetResponse(".1.3.6.1.4.1.1347.42.5.11.1.3.8", this._printerDevice)
                    .ToString());
                fwItemConcat.Append('¬');
                fwItemConcat.Append(SnmpHelpers.SnmpHelper
                    .GetResponse(".1.3.6.1.4.1.1347.42.5.11.1.3.9", this._printerDevice)
                    .ToString());
                fwItemConcat.Append('¬');
                fwItemConcat.Append(SnmpHelpers.SnmpHelper
                    .GetResponse(".1.3.6.1.4.1.1347.42.5.11.1.3.10", this._printerDevice)
                    .ToString());
                fwItemConcat.Append('¬');
                fwItemConcat.Append(SnmpHelpers.SnmpHelper
                    .GetResponse(".1.3.6.1.4.1.1347.42.5.11.1.3.11", this._printerDevice)
                    .ToString());
                fwItemConcat.Append('¬');
                fwItemConcat.Append(SnmpHelpers.SnmpHelper
                    .GetResponse(".1.3.6.1.4.1.1347.42.5.11.1.3.12", this._printerDevice)
                    .ToString());

                return fwItemConcat.ToString();
            }
            catch
            {
                // If any read throws, for instance when a response is null and ToString is called
                // on it, the partial text is discarded and an empty string is returned.
                return string.Empty;
            }
        }

        /// <summary>
        /// After the base load, only the first toner found in the list receives a part number, read
        /// from index 1 of the supply OID prefix. The return ends the whole method, so any later
        /// toner and all other supplies keep their existing PartNumber. With no toner in the list,
        /// the loop finishes without any SNMP read.
        /// </summary>
        public override void LoadSuppliesList()
        {
            base.LoadSuppliesList();

            foreach (Supply itemSupply in this._printerDevice.SuppliesList)
            {
                if (itemSupply.Type.Equals(SupplyType.Toner))
                {
                    itemSupply.PartNumber = SnmpHelpers.SnmpHelper.GetResponse(".1.3.6.1.2.1.43.11.1.1.6.1.1", this._printerDevice)
                        .ToString();
                    return;
                }
            }
        }

        /// <summary>
        /// Uses the same cleanup as the color model: the General counter keeps Total with Mono and
        /// Color zeroed, and A3 plus every type re-added below is removed from the list. The
        /// per-paper reads then use only column 6, indexes 1 to 7 for A4 through Statement. Each
        /// chained assignment stores that one value as both Total and Mono.
        /// </summary>
        public override void LoadCountersList()
        {
            base.LoadCountersList();

            Counter counterA4 = new Counter(CounterType.A4);
            // ToList walks a copy, so counters can be removed from CountersList inside the loop.
            foreach (Counter itemCounter in this._printerDevice.CountersList.ToList())
            {
                if (itemCounter.Type.Equals(CounterType.General))
                {
                    itemCounter.Mono = itemCounter.Color = 0;
                }
                else if (itemCounter.Type.Equals(CounterType.A3) ||
                         itemCounter.Type.Equals(CounterType.A4) ||
                         itemCounter.Type.Equals(CounterType.B5) ||
                         itemCounter.Type.Equals(CounterType.A5) ||
                         itemCounter.Type.Equals(CounterType.Folio) ||
                         itemCounter.Type.Equals(CounterType.Legal) ||
                         itemCounter.Type.Equals(CounterType.Letter) ||
                         itemCounter.Type.Equals(CounterType.Statement) ||
                         itemCounter.Type.Equals(CounterType.UnknownPaper) ||
                         itemCounter.Type.Equals(CounterType.Banner) ||
                         itemCounter.Type.Equals(CounterType.Duplex) ||
                         itemCounter.Type.Equals(CounterType.Print))
                {
                    this._printerDevice.CountersList.Remove(itemCounter);
                }
            }

            // The chained assignment reads only once: a reading of 500 sets Mono to 500 and then
            // Total to 500, with no second SNMP request.
            counterA4.Total = counterA4.Mono = SnmpHelpers.SnmpHelper
                .GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.6.1.1", this._printerDevice);

            // Each counter is handed to Statistic.AddCounter as soon as its read finishes, so if a
            // later read throws, the earlier counters are already on the device.
            Statistic.AddCounter(this._printerDevice, counterA4);

            Counter counterB5 = new Counter(CounterType.B5);
            counterB5.Total = counterB5.Mono = SnmpHelpers.SnmpHelper
                .GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.6.1.2", this._printerDevice);

            Statistic.AddCounter(this._printerDevice, counterB5);

            Counter counterA5 = new Counter(CounterType.A5);
            counterA5.Total = counterA5.Mono = SnmpHelpers.SnmpHelper
                .GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.6.1.3", this._printerDevice);

            Statistic.AddCounter(this._printerDevice, counterA5);

            Counter counterFolio = new Counter(CounterType.Folio);
            counterFolio.Total = counterFolio.Mono = SnmpHelpers.SnmpHelper
                .GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.6.1.4", this._printerDevice);

            Statistic.AddCounter(this._printerDevice, counterFolio);

            Counter counterLegal = new Counter(CounterType.Legal);
            counterLegal.Total = counterLegal.Mono = SnmpHelpers.SnmpHelper
                .GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.6.1.5", this._printerDevice);

            Statistic.AddCounter(this._printerDevice, counterLegal);

            Counter counterLetter = new Counter(CounterType.Letter);
            counterLetter.Total = counterLetter.Mono = SnmpHelpers.SnmpHelper
                .GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.6.1.6", this._printerDevice);

            Statistic.AddCounter(this._printerDevice, counterLetter);

            Counter counterStatement = new Counter(CounterType.Statement);
            counterStatement.Total = counterStatement.Mono = SnmpHelpers.SnmpHelper
                .GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.6.1.7", this._printerDevice);

            Statistic.AddCounter(this._printerDevice, counterStatement);

            Counter counterUnknownPaper = new Counter(CounterType.UnknownPaper);
            // Unknown paper sums indexes 8 and 9 of column 6 before Mono is copied from the total,
            // so reads of 40 and 2 give Total 42 and Mono 42.
            counterUnknownPaper.Total = SnmpHelpers.SnmpHelper
                .GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.6.1.8", this._printerDevice);
            counterUnknownPaper.Total += SnmpHelpers.SnmpHelper
                .GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.6.1.9", this._printerDevice);
            counterUnknownPaper.Mono = counterUnknownPaper.Total;

            Statistic.AddCounter(this._printerDevice, counterUnknownPaper);

            // Banner takes index 10 alone, whereas the color model sums indexes 10 and 11.
            Counter counterBanner = new Counter(CounterType.Banner);
            counterBanner.Total = counterBanner.Mono = SnmpHelpers.SnmpHelper
                .GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.6.1.10", this._printerDevice);

            Statistic.AddCounter(this._printerDevice, counterBanner);

            // Duplex and Print come from a separate OID branch, at indexes 2 and 3 of the same
            // prefix, and each value is again copied into both Total and Mono.
            Counter counterDuplex = new Counter(CounterType.Duplex);
            counterDuplex.Total = counterDuplex.Mono = SnmpHelpers.SnmpHelper
                .GetResponseInt32(".1.3.6.1.4.1.1347.42.2.5.1.1.2.1", this._printerDevice);

            Statistic.AddCounter(this._printerDevice, counterDuplex);

            Counter counterPrint = new Counter(CounterType.Print);
            counterPrint.Total = counterPrint.Mono = SnmpHelpers.SnmpHelper
                .GetResponseInt32(".1.3.6.1.4.1.1347.42.2.5.1.1.3.1", this._printerDevice);

            Statistic.AddCounter(this._printerDevice, counterPrint);
        }
    }
}
