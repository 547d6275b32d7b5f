/*
 * Provides statistics for a color, duplex printer model that has no copy, fax or scan capability,
 * reading its values over SNMP from the device it wraps. The constructor keeps the PrinterDevice
 * that every method both queries and updates, so it must be set before any other call. Capability
 * flags are fixed constants, and the firmware text is fourteen SNMP reads joined into one string.
 * Supply and counter loading each run the base version first and then correct what sits on the
 * device. Counter loading replaces the per-paper, duplex and print counters with values read from
 * model-specific OIDs, and keeps only the Total of the general counter.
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
    public class KyoceraEcosysPA4000cx : KyoceraStatistics
    {
        /// <summary>
        /// Only stores the device in the inherited field; no SNMP request is made until a Get or
        /// Load method runs.
        /// </summary>
        public KyoceraEcosysPA4000cx(PrinterDevice printerDevice)
        {
            this._printerDevice = printerDevice;
        }

        /// <summary>
        /// The capability overrides set fixed values instead of querying the device: this model
        /// reports as color and duplex, and not as copier, fax or scanner.
        /// </summary>
        public override void GetIsCopier()
        {
            this._printerDevice.IsCopier = false;
        }

        public override void GetIsFax()
        {
            this._printerDevice.IsFax = false;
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
                // The separator goes between values and never after the last one. Splitting the
                // result on '¬' therefore gives one field per read, empty reads included, as long
                // as no value itself contains '¬'.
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
                // If any of the reads throws, for instance when a response is null and ToString is
                // called on it, the partial text is discarded and an empty string is returned
                // rather than a truncated list.
                return string.Empty;
            }
        }

        /// <summary>
        /// Lets the base class load the supplies first, then gives a part number to each toner
        /// whose colorant is cyan, magenta, yellow or black. Each part number is read from a fixed
        /// index under the same OID prefix: 1 for cyan, 2 magenta, 3 yellow and 4 black. Supplies
        /// of other types, and toners with any other colorant name, keep whatever PartNumber they
        /// already had.
        /// </summary>
        public override void LoadSuppliesList()
        {
            base.LoadSuppliesList();

            foreach (Supply itemSupply in this._printerDevice.SuppliesList)
            {
                if (itemSupply.Type.Equals(SupplyType.Toner))
                {
                    // Lowercasing makes the match ignore case, so a colorant reported as "Cyan" or
                    // "CYAN" still maps to index 1.
                    string colorantValue = itemSupply.ColorantValue.ToLower();

                    if (colorantValue.Equals("cyan"))
                    {
                        itemSupply.PartNumber = SnmpHelpers.SnmpHelper.GetResponse(".1.3.6.1.2.1.43.11.1.1.6.1.1", this._printerDevice)
                            .ToString();
                    }
                    else if (colorantValue.Equals("magenta"))
                    {
                        itemSupply.PartNumber = SnmpHelpers.SnmpHelper.GetResponse(".1.3.6.1.2.1.43.11.1.1.6.1.2", this._printerDevice)
                            .ToString();
                    }
                    else if (colorantValue.Equals("yellow"))
                    {
                        itemSupply.PartNumber = SnmpHelpers.SnmpHelper.GetResponse(".1.3.6.1.2.1.43.11.1.1.6.1.3", this._printerDevice)
                            .ToString();
                    }
                    else if (colorantValue.Equals("black"))
                    {
                        itemSupply.PartNumber = SnmpHelpers.SnmpHelper.GetResponse(".1.3.6.1.2.1.43.11.1.1.6.1.4", this._printerDevice)
                            .ToString();
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the device counters after the base load. It first walks the list, keeping the
        /// General counter with its Mono and Color zeroed, and deleting every counter of a type
        /// this method adds back afterwards, plus A3, which is not added back. It then reads each
        /// paper size from three parallel OID columns that share the trailing index: 6 for Total, 7
        /// for Mono and 8 for Color, with index 1 for A4, 2 for B5 and so on up to 7 for Statement.
        /// </summary>
        public override void LoadCountersList()
        {
            base.LoadCountersList();

            Counter counterA4 = new Counter(CounterType.A4);
            // ToList iterates over a copy, so Remove can delete from CountersList during the loop
            // without disturbing the enumeration being walked.
            foreach (Counter itemCounter in this._printerDevice.CountersList.ToList())
            {
                if (itemCounter.Type.Equals(CounterType.General))
                {
                    // Only Total survives on the General counter; Mono and Color are both cleared
                    // to 0 by the chained assignment.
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
                    // Removing these first means the AddCounter calls below start with no existing
                    // counter of the same type left on the device's list.
                    this._printerDevice.CountersList.Remove(itemCounter);
                }
            }

            // Total, Mono and Color are three independent reads; nothing here checks that Mono
            // plus Color equals Total.
            counterA4.Total = SnmpHelpers.SnmpHelper
                .GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.6.1.1", this._printerDevice);
            counterA4.Mono = SnmpHelpers.SnmpHelper
                .GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.7.1.1", this._printerDevice);
            counterA4.Color = SnmpHelpers.SnmpHelper
                .GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.8.1.1", this._printerDevice);

            // Each counter is added as soon as its reads finish, so if a later read throws, the
            // earlier counters are already on the device.
            Statistic.AddCounter(this._printerDevice, counterA4);

            Counter counterB5 = new Counter(CounterType.B5);
            counterB5.Total = SnmpHelpers.SnmpHelper
                .GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.6.1.2", this._printerDevice);
            counterB5.Mono = SnmpHelpers.SnmpHelper
                .GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.7.1.2", this._printerDevice);
            counterB5.Color = SnmpHelpers.SnmpHelper
                .GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.8.1.2", this._printerDevice);

            Statistic.AddCounter(this._printerDevice, counterB5);

            Counter counterA5 = new Counter(CounterType.A5);
            counterA5.Total = SnmpHelpers.SnmpHelper
                .GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.6.1.3", this._printerDevice);
            counterA5.Mono = SnmpHelpers.SnmpHelper
                .GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.7.1.3", this._printerDevice);
            counterA5.Color = SnmpHelpers.SnmpHelper
                .GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.8.1.3", this._printerDevice);

            Statistic.AddCounter(this._printerDevice, counterA5);

            Counter counterFolio = new Counter(CounterType.Folio);
            counterFolio.Total = SnmpHelpers.SnmpHelper
                .GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.6.1.4", this._printerDevice);
            counterFolio.Mono = SnmpHelpers.SnmpHelper
                .GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.7.1.4", this._printerDevice);
            counterFolio.Color = SnmpHelpers.SnmpHelper
                .GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.8.1.4", this._printerDevice);

            Statistic.AddCounter(this._printerDevice, counterFolio);

            Counter counterLegal = new Counter(CounterType.Legal);
            counterLegal.Total = SnmpHelpers.SnmpHelper
                .GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.6.1.5", this._printerDevice);
            counterLegal.Mono = SnmpHelpers.SnmpHelper
                .GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.7.1.5", this._printerDevice);
            counterLegal.Color = SnmpHelpers.SnmpHelper
                .GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.8.1.5", this._printerDevice);

            Statistic.AddCounter(this._printerDevice, counterLegal);

            Counter counterLetter = new Counter(CounterType.Letter);
            counterLetter.Total = SnmpHelpers.SnmpHelper
                .GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.6.1.6", this._printerDevice);
            counterLetter.Mono = SnmpHelpers.SnmpHelper
                .GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.7.1.6", this._printerDevice);
            counterLetter.Color = SnmpHelpers.SnmpHelper
                .GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.8.1.6", this._printerDevice);

            Statistic.AddCounter(this._printerDevice, counterLetter);

            Counter counterStatement = new Counter(CounterType.Statement);
            counterStatement.Total = SnmpHelpers.SnmpHelper
                .GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.6.1.7", this._printerDevice);
            counterStatement.Mono = SnmpHelpers.SnmpHelper
                .GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.7.1.7", this._printerDevice);
            counterStatement.Color = SnmpHelpers.SnmpHelper
                .GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.8.1.7", this._printerDevice);

            Statistic.AddCounter(this._printerDevice, counterStatement);

            Counter counterUnknownPaper = new Counter(CounterType.UnknownPaper);
            // Unknown paper combines indexes 8 and 9 in each column. With Total reads of 120 at
            // index 8 and 30 at index 9, the counter gets 150; Mono and Color are summed the same
            // way.
            counterUnknownPaper.Total = SnmpHelpers.SnmpHelper
                .GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.6.1.8", this._printerDevice);
            counterUnknownPaper.Total += SnmpHelpers.SnmpHelper
                .GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.6.1.9", this._printerDevice);
            counterUnknownPaper.Mono = SnmpHelpers.SnmpHelper
                .GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.7.1.8", this._printerDevice);
            counterUnknownPaper.Mono += SnmpHelpers.SnmpHelper
                .GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.7.1.9", this._printerDevice);
            counterUnknownPaper.Color = SnmpHelpers.SnmpHelper
                .GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.8.1.8", this._printerDevice);
            counterUnknownPaper.Color += SnmpHelpers.SnmpHelper
                .GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.8.1.9", this._printerDevice);

            Statistic.AddCounter(this._printerDevice, counterUnknownPaper);

            // Indexes 10 and 11 are summed into one Banner counter.
            Counter counterBanner = new Counter(CounterType.Banner);
            counterBanner.Total = SnmpHelpers.SnmpHelper
                .GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.6.1.10", this._printerDevice);
            counterBanner.Total += SnmpHelpers.SnmpHelper
                .GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.6.1.11", this._printerDevice);
            counterBanner.Mono = SnmpHelpers.SnmpHelper
                .GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.7.1.10", this._printerDevice);
            counterBanner.Mono += SnmpHelpers.SnmpHelper
                .GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.7.1.11", this._printerDevice);
            counterBanner.Color = SnmpHelpers.SnmpHelper
                .GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.8.1.10", this._printerDevice);
            counterBanner.Color += SnmpHelpers.SnmpHelper
                .GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.8.1.11", this._printerDevice);

            Statistic.AddCounter(this._printerDevice, counterBanner);

            // Duplex takes only a Total, from a separate OID branch. Mono and Color are not
            // assigned here, so they keep whatever the Counter constructor gave them.
            Counter counterDuplex = new Counter(CounterType.Duplex);
            counterDuplex.Total = SnmpHelpers.SnmpHelper
                .GetResponseInt32(".1.3.6.1.4.1.1347.42.2.5.1.1.2.1", this._printerDevice);

            Statistic.AddCounter(this._printerDevice, counterDuplex);

            Counter counterPrint = new Counter(CounterType.Print);
            // Print takes its Total from the same branch as Duplex, but its Mono and Color from a
            // different branch at indexes 1 and 2. The three values therefore come from separate
            // reads and need not add up.
            counterPrint.Total = SnmpHelpers.SnmpHelper
                .GetResponseInt32(".1.3.6.1.4.1.1347.42.2.5.1.1.3.1", this._printerDevice);
            counterPrint.Mono = SnmpHelpers.SnmpHelper
                .GetResponseInt32(".1.3.6.1.4.1.1347.42.2.2.1.1.3.1.1", this._printerDevice);
            counterPrint.Color = SnmpHelpers.SnmpHelper
                .GetResponseInt32(".1.3.6.1.4.1.1347.42.2.2.1.1.3.1.2", this._printerDevice);

            Statistic.AddCounter(this._printerDevice, counterPrint);
        }
    }
}
