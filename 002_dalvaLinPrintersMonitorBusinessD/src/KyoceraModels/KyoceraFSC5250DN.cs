/*
 * Reads a printer's page counters over SNMP and fills in missing supply part numbers for the
 * device it wraps. LoadCountersList sends one GetResponseInt32 query per value, fills a Counter
 * for each counter type and passes it to Statistic.AddCounter with the stored printerDevice, in a
 * fixed order from General to UnknownPaper. LoadSuppliesList runs the base LoadSuppliesList first,
 * then derives a PartNumber for supplies whose description contains "tk" and that have none yet.
 * Both methods read the printerDevice field set by the constructor, so the instance must be built
 * with the device before either is called.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.Commons.Supplies;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;
using System;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.KyoceraModels
{
    /// <summary>
    /// Model-specific statistics: the counter OIDs are written out here, while OidGeneral, the
    /// printerDevice field and the base supply loading come from KyoceraStatistics.
    /// </summary>
    public class KyoceraFSC5250DN : KyoceraStatistics
    {
        /// <summary>
        /// Only stores the device; no SNMP query is sent until a Load method is called.
        /// </summary>
        public KyoceraFSC5250DN(PrinterDevice printerDevice)
        {
            this.printerDevice = printerDevice;
        }

        /// <summary>
        /// Each counter is built, filled and registered before the next one starts, so if a query
        /// throws, the counters already added stay registered.
        /// </summary>
        public override void LoadCountersList()
        {
            Counter general = new Counter(CounterType.General);
            // The General counter gets only a Total, read from the inherited OidGeneral rather
            // than a literal OID.
            general.Total = SnmpHelper.GetResponseInt32(OidGeneral, printerDevice);

            Statistic.AddCounter(this.printerDevice, general);

            Counter print = new Counter(CounterType.Print);
            // The print total and its mono/colour split come from different OID branches, so
            // nothing here makes Mono + Color equal Total.
            print.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.43.10.1.1.12.1.1", printerDevice);
            print.Mono =  SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.2.1.1.3.1.1", printerDevice);
            print.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.2.1.1.3.1.2", printerDevice);

            Statistic.AddCounter(this.printerDevice, print);

            Counter a4 = new Counter(CounterType.A4);
            // Each paper-size counter reads the same three table columns (.6 for Total, .7 for
            // Mono, .8 for Color) and differs only in the final index, which is 1 for A4.
            a4.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.6.1.1", printerDevice);
            a4.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.7.1.1", printerDevice);
            a4.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.8.1.1", printerDevice);
            // When the device is not flagged as colour and reports no split at all, the whole A4
            // total counts as mono; e.g. Total 1200, Mono 0, Color 0 becomes Mono 1200. A colour
            // device, or any nonzero split, keeps the values as read, and only A4 gets this
            // fallback.
            if (!PrinterDevice.IsColor && a4.Mono == 0 && a4.Color == 0)
            {
                a4.Mono = a4.Total;
            }

            Statistic.AddCounter(this.printerDevice, a4);

            Counter b5 = new Counter(CounterType.B5);
            // Index 2 of the same columns; no mono fallback applies, so a zero split stays zero.
            b5.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.6.1.2", printerDevice);
            b5.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.7.1.2", printerDevice);
            b5.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.8.1.2", printerDevice);

            Statistic.AddCounter(this.printerDevice, b5);

            Counter a5 = new Counter(CounterType.A5);
            // Indices 3 to 7 follow the same pattern for A5, Folio, Legal, Letter and Statement.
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
            // UnknownPaper has no single index: indices 8 and 9 are read for each column and
            // added, e.g. totals of 30 and 12 give Total 42.
            unknownPaper.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.6.1.8", printerDevice);
            unknownPaper.Total += SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.6.1.9", printerDevice);
            
            unknownPaper.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.7.1.8", printerDevice);
            unknownPaper.Mono += SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.7.1.9", printerDevice);

            unknownPaper.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.8.1.8", printerDevice);
            unknownPaper.Color += SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.8.1.9", printerDevice);

            Statistic.AddCounter(this.printerDevice, unknownPaper);
        }

        /// <summary>
        /// PartNumber is filled only where it is empty, so values that are already set are never
        /// overwritten.
        /// </summary>
        public override void LoadSuppliesList()
        {
            base.LoadSuppliesList();

            // preencher o partnumber
            foreach (Supply supply in printerDevice.SuppliesList)
            {
                // The "tk" match ignores case because the description is lowercased, but the
                // stored part number keeps the original casing.
                if ((supply.Description.ToLower().Contains("tk"))
                    && (String.IsNullOrEmpty(supply.PartNumber)))
                {
                    // A trailing "s" in either case is dropped: "TK-100S" gives "TK-100". "TK-100"
                    // (no s, index -1) and "TKs-100" (last s not at the end) are copied whole.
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
