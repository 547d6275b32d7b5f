/*
 * Queries a printer's page counters over SNMP and sets missing supply part numbers for the wrapped
 * device. LoadCountersList reads every value with its own GetResponseInt32 call, fills one Counter
 * per counter type and registers each through Statistic.AddCounter with the stored printerDevice,
 * from General through UnknownPaper. LoadSuppliesList calls the base LoadSuppliesList and then
 * gives each supply whose description contains "tk" and has no PartNumber one derived from that
 * description. The constructor's printerDevice is the only state both methods use, so it must be
 * set before either runs.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.Commons.Supplies;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;
using System;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.KyoceraModels
{
    /// <summary>
    /// The OIDs for each counter are literals here; OidGeneral, printerDevice and the base supply
    /// loading are inherited from KyoceraStatistics.
    /// </summary>
    public class KyoceraFSC5350DN : KyoceraStatistics
    {
        /// <summary>
        /// Stores the device only; querying starts when a Load method is called.
        /// </summary>
        public KyoceraFSC5350DN(PrinterDevice printerDevice)
        {
            this.printerDevice = printerDevice;
        }

        /// <summary>
        /// Counters are registered one at a time as soon as each is filled, so a failing query
        /// leaves earlier counters already added.
        /// </summary>
        public override void LoadCountersList()
        {
            Counter general = new Counter(CounterType.General);
            // General carries only a Total, taken from the inherited OidGeneral.
            general.Total = SnmpHelper.GetResponseInt32(OidGeneral, printerDevice);

            Statistic.AddCounter(this.printerDevice, general);

            Counter print = new Counter(CounterType.Print);
            // Total and the mono/colour split are read from separate OID branches, so their sum
            // can differ from Total.
            print.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.43.10.1.1.12.1.1", printerDevice);
            print.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.2.1.1.3.1.1", printerDevice);
            print.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.2.1.1.3.1.2", printerDevice);

            Statistic.AddCounter(this.printerDevice, print);

            Counter a4 = new Counter(CounterType.A4);
            // Paper-size counters share three columns (.6 Total, .7 Mono, .8 Color); only the last
            // index changes, here 1 for A4.
            a4.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.6.1.1", printerDevice);
            a4.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.7.1.1", printerDevice);
            a4.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.8.1.1", printerDevice);
            // A device not flagged as colour that reports Mono 0 and Color 0 has its A4 total
            // moved to mono, e.g. Total 800 gives Mono 800. Any nonzero split, or a colour device,
            // leaves the read values; no other counter has this fallback.
            if (!PrinterDevice.IsColor && a4.Mono == 0 && a4.Color == 0)
            {
                a4.Mono = a4.Total;
            }

            Statistic.AddCounter(this.printerDevice, a4);

            Counter b5 = new Counter(CounterType.B5);
            // Index 2 of the same columns, with no mono fallback.
            b5.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.6.1.2", printerDevice);
            b5.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.7.1.2", printerDevice);
            b5.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.8.1.2", printerDevice);

            Statistic.AddCounter(this.printerDevice, b5);

            Counter a5 = new Counter(CounterType.A5);
            // Indices 3 to 7 repeat the pattern for A5, Folio, Legal, Letter and Statement.
            a5.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.6.1.3", printerDevice);
            a5.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.7.1.3", printerDevice);
            a5.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.8.1.3", printerDevice);

            Statistic.AddCounter(this.printerDevice, a5);

            Counter folio = new Counter(CounterType.Folio);
            folio.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.6.1.4", printerDevice);
            folio.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.7.1.4", printerDevice);
            folio.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.8.1.4", printerDevice);

            Statistic.AddCounter(this.printerDevice, folio);

            Counter legal = new Counter(CounterType.Legal);
            legal.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.6.1.5", printerDevice);
            legal.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.7.1.5", printerDevice);
            legal.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.8.1.5", printerDevice);

            Statistic.AddCounter(this.printerDevice, legal);

            Counter letter = new Counter(CounterType.Letter);
            letter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.6.1.6", printerDevice);
            letter.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.7.1.6", printerDevice);
            letter.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.8.1.6", printerDevice);

            Statistic.AddCounter(this.printerDevice, letter);

            Counter statement = new Counter(CounterType.Statement);
            statement.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.6.1.7", printerDevice);
            statement.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.7.1.7", printerDevice);
            statement.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.8.1.7", printerDevice);

            Statistic.AddCounter(this.printerDevice, statement);

            Counter unknownPaper = new Counter(CounterType.UnknownPaper);
            // UnknownPaper adds indices 8 and 9 in each column, e.g. Mono 5 and 7 give Mono 12.
            unknownPaper.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.6.1.8", printerDevice);
            unknownPaper.Total += SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.6.1.9", printerDevice);

            unknownPaper.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.7.1.8", printerDevice);
            unknownPaper.Mono += SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.7.1.9", printerDevice);

            unknownPaper.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.8.1.8", printerDevice);
            unknownPaper.Color += SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.8.1.9", printerDevice);

            Statistic.AddCounter(this.printerDevice, unknownPaper);
        }

        /// <summary>
        /// Only supplies with an empty PartNumber are touched, so values set before are kept.
        /// </summary>
        public override void LoadSuppliesList()
        {
            base.LoadSuppliesList();

            // preencher o partnumber
            foreach (Supply supply in printerDevice.SuppliesList)
            {
                // Matching is case-insensitive through ToLower, while the part number is cut from
                // the original description.
                if ((supply.Description.ToLower().Contains("tk"))
                    && (String.IsNullOrEmpty(supply.PartNumber)))
                {
                    // Only an "s" in the final position is removed: "TK-200s" becomes "TK-200". A
                    // description with no s (index -1) or with its last s elsewhere is copied
                    // unchanged.
                    int i = supply.Description.ToLower().LastIndexOf('s');
                    if (i == supply.Description.Length - 1)
                        supply.PartNumber = supply.Description.Substring(0, i);
                    else
                        supply.PartNumber = supply.Description;
                }
            }
        }
    }
}
