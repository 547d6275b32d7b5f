/*
 * Chooses the reader class for a Brother device from its model name, and gives those readers a
 * shared Brother counter reading. The factory first loads the model name onto the device, then
 * matches it, lower-cased, against a fixed list and falls back to BrotherDefaultModel. The counter
 * reading queries the device over SNMP: one general total, nine cells of the private page table
 * that become print, copy and fax-received rows, and three scan cells summed into one scan
 * counter. The general counter's colour and mono are built from the three rows, so it is stored
 * only after the loop over them.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.BrotherModels;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.BrotherModels.Engines;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers
{
    /// <summary>
    /// Base reader for Brother devices. Besides the standard readings it builds the counters of
    /// Brother's private page table, which the models then adjust or replace.
    /// </summary>
    public abstract class BrotherStatistics : Statistic
    {
        /// <summary>
        /// Brother page table: print at indexes 1 to 3, copy at 4 to 6 and fax received at 7 to 9,
        /// each ordered total, colour, mono.
        /// </summary>
        private const string OidPagesTable = ".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.";

        /// <summary>
        /// Brother scan table: ADF simplex, flatbed and ADF duplex at indexes 1 to 3.
        /// </summary>
        private const string OidScanTable = ".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.54.2.2.1.3.";

        /// <summary>
        /// Picks the model reader from the reported model name ("MFC-L8850CDW" for "Brother
        /// MFC-L8850CDW series"); names not listed are read by BrotherDefaultModel.
        /// </summary>
        internal static BrotherStatistics GetBrotherInstance(PrinterDevice printerDevice)
        {
            // The model name has to be loaded onto the device before the switch, because the
            // switch reads printerDevice.Model.
            LoadModelName(ref printerDevice);
            BrotherStatistics statistic = null;

            // The key is lower-cased, so only lower-case labels can match. A name such as
            // "MFC-L8850CDW" becomes "mfc-l8850cdw" and selects MFCL8850CDW.
            switch (printerDevice.Model.ToLower())
            {
                case "ads-2800w":
                    statistic = new ADS2800W(printerDevice);
                    break;
                case "ads-3600w":
                    statistic = new ADS3600W(printerDevice);
                    break;
                case "dcp-9270cdn":
                    statistic = new DCP9270CDN(printerDevice);
                    break;
                case "dcp-j105":
                    statistic = new DCPJ105(printerDevice);
                    break;
                case "dcp-j140w":
                    statistic = new DCPJ140W(printerDevice);
                    break;
                case "dcp-l2540dw":
                    statistic = new DCPL2540DW(printerDevice);
                    break;
                case "dcp-l5502dn":
                    statistic = new DCPL5502DN(printerDevice);
                    break;
                case "dcp-l5652dn":
                    statistic = new DCPL5652DN(printerDevice);
                    break;
                case "dcp-l5660dn":
                    statistic = new DCPL5660DN(printerDevice);
                    break;
                case "dcp-l5662dn":
                    statistic = new DCPL5662DN(printerDevice);
                    break;
                case "dcp-l6600dw":
                    statistic = new DCPL6600DW(printerDevice);
                    break;
                case "dcp-t820dw":
                    statistic = new DCPT820DW(printerDevice);
                    break;
                case "hl-3040cn":
                    statistic = new HL3040CN(printerDevice);
                    break;
                case "hl-5340d":
                    statistic = new HL5340D(printerDevice);
                    break;
                case "hl-l5212dn":
                    statistic = new HLL5212DN(printerDevice);
                    break;
                case "hl-l5212dw":
                    statistic = new HLL5212DW(printerDevice);
                    break;
                case "hl-l6202dw":
                    statistic = new HLL6202DW(printerDevice);
                    break;
                case "hl-l6250dn":
                    statistic = new HLL6250DN(printerDevice);
                    break;
                case "hl-l6300dw":
                    statistic = new HLL6300DW(printerDevice);
                    break;
                case "hl-l6400dw":
                    statistic = new HLL6400DW(printerDevice);
                    break;
                case "mfc-9010cn":
                    statistic = new MFC9010CN(printerDevice);
                    break;
                case "mfc-9320":
                    statistic = new MFC9320(printerDevice);
                    break;
                case "mfc-9330cdw":
                    statistic = new MFC9330CDW(printerDevice);
                    break;
                case "mfc-9340cdw":
                    statistic = new MFC9340CDW(printerDevice);
                    break;
                case "mfc-9970cdw":
                    statistic = new MFC9970CDW(printerDevice);
                    break;
                case "mfc-j430w":
                    statistic = new MFCJ430W(printerDevice);
                    break;
                case "mfc-j4310dw":
                    statistic = new MFCJ4310DW(printerDevice);
                    break;
                case "mfc-j5930dw":
                    statistic = new MFCJ5930DW(printerDevice);
                    break;
                case "mfc-j6520dw":
                    statistic = new MFCJ6520DW(printerDevice);
                    break;
                case "mfc-j6710dw":
                    statistic = new MFCJ6710DW(printerDevice);
                    break;
                case "mfc-j6720dw":
                    statistic = new MFCJ6720DW(printerDevice);
                    break;
                case "mfc-j6920dw":
                    statistic = new MFCJ6920DW(printerDevice);
                    break;
                case "mfc-j6935dw":
                    statistic = new MFCJ6935DW(printerDevice);
                    break;
                case "mfc-j6945dw":
                    statistic = new MFCJ6945DW(printerDevice);
                    break;
                case "mfc-l5902dw":
                    statistic = new MFCL5902DW(printerDevice);
                    break;
                case "mfc-l5912dw":
                    statistic = new MFCL5912DW(printerDevice);
                    break;
                case "mfc-l6800dw":
                    statistic = new MFCL6800DW(printerDevice);
                    break;
                case "mfc-l8690cdw":
                    statistic = new MFCL8690CDW(printerDevice);
                    break;
                case "mfc-l8850cdw":
                    statistic = new MFCL8850CDW(printerDevice);
                    break;
                case "mfc-l9570cdw":
                    statistic = new MFCL9570CDW(printerDevice);
                    break;
                case "mfc-l9630cdn":
                    statistic = new MFCL9630CDN(printerDevice);
                    break;
                case "mfc-t4500dw":
                    statistic = new MFCT4500DW(printerDevice);
                    break;
                case "mfc-8860dn":
                    statistic = new MFC_8860DN(printerDevice);
                    break;
                case "mfc-9460cdn":
                    statistic = new MFC_9460cdn(printerDevice);
                    break;
                case "mfc-j6510dw":
                    statistic = new MFC_J6510DW(printerDevice);
                    break;
                case "td-4550dnwb":
                    statistic = new TD4550DNWB(printerDevice);
                    break;
                // Any unlisted name lands here, and every branch assigns a new instance, so the
                // method never returns null.
                default:
                    statistic = new BrotherDefaultModel(printerDevice);
                    break;
            }

            return statistic;
        }

        /// <summary>
        /// General from OidGeneral, split into the mono and colour sums of print, copy and fax
        /// received; then those three from the page table, and scan as the sum of its three
        /// sources.
        /// </summary>
        public override void LoadCountersList()
        {
            Counter general = new Counter(CounterType.General);
            // The general total is a value of its own on the device. It is not the sum of the
            // rows, so Total can differ from Color plus Mono.
            general.Total = SnmpHelper.GetResponseInt32(OidGeneral, cj);

            // The array order matches the page table's row order: print, then copy, then fax
            // received. The loop's index arithmetic depends on this order.
            CounterType[] types = { CounterType.Print, CounterType.Copy, CounterType.FaxReceived };
            List<Counter> rows = new List<Counter>();

            // Each type owns three consecutive table indexes from i*3+1 to i*3+3, ordered total,
            // colour, mono. For i = 1 (copy), that gives indexes 4, 5 and 6, so the OIDs end in
            // ...3.4, ...3.5 and ...3.6.
            for (int i = 0; i < types.Length; i++)
            {
                Counter counter = new Counter(types[i]);
                // The row's Total is also read from the table, not computed as Color plus Mono.
                counter.Total = SnmpHelper.GetResponseInt32(OidPagesTable + (i * 3 + 1), cj);
                counter.Color = SnmpHelper.GetResponseInt32(OidPagesTable + (i * 3 + 2), cj);
                counter.Mono = SnmpHelper.GetResponseInt32(OidPagesTable + (i * 3 + 3), cj);
                // The row's colour and mono are added to the general counter. For example, print
                // colour 100 and mono 400, copy colour 20 and mono 80, and fax colour 0 and mono
                // 30 add 120 to general.Color and 510 to general.Mono.
                general.Color += counter.Color;
                general.Mono += counter.Mono;
                rows.Add(counter);
            }

            // The general counter is added only now, after all three rows have contributed, so its
            // colour and mono include every row. It goes in ahead of the rows.
            AddCounter(cj, general);
            // The rows are added in the same order as the types array.
            rows.ForEach(counter => AddCounter(cj, counter));

            Counter scan = new Counter(CounterType.Scan);
            // The scan counter's total is the sum of table indexes 1 to 3: ADF simplex, flatbed
            // and ADF duplex. For example, 50 + 12 + 8 gives 70. Its colour and mono are not read.
            scan.Total = SnmpHelper.GetResponseInt32(OidScanTable + "1", cj)
                + SnmpHelper.GetResponseInt32(OidScanTable + "2", cj)
                + SnmpHelper.GetResponseInt32(OidScanTable + "3", cj);
            // The scan counter is added last, after general and the three page rows.
            AddCounter(cj, scan);
        }
    }
}
