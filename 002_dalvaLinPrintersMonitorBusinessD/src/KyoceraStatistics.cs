using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.KyoceraModels;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.KyoceraModels.Engines;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers
{
    /// <summary>
    /// Base reader for Kyocera devices: the general counter and the per-size counters of the
    /// Kyocera paper-size table, which the models then adjust or replace.
    /// </summary>
    public abstract class KyoceraStatistics : Statistic
    {
        private const string OidPaperSizeTable = ".1.3.6.1.4.1.1347.42.2.1.1.1.";
        private const string OidColorModeTable = ".1.3.6.1.4.1.1347.42.3.1.2.1.1.";

        /// <summary>
        /// Picks the model reader from the reported model name; names not listed get
        /// KyoceraDefaultModel, so this never returns null.
        /// </summary>
        internal static KyoceraStatistics GetKyoceraInstance(PrinterDevice printerDevice)
        {
            LoadModelName(ref printerDevice);

            KyoceraStatistics statistic = null;
            // The key is lower-cased, so every label must be lower case.
            switch (printerDevice.Model.ToLower())
            {
                case "ecosys pa4000cx":
                    statistic = new KyoceraEcosysPA4000cx(printerDevice);
                    break;
                case "ecosys pa4500x":
                    statistic = new KyoceraEcosysPA4500x(printerDevice);
                    break;
                case "fs-4020dn":
                    statistic = new KyoceraFS4020DN(printerDevice);
                    break;
                case "fs-4300dn":
                    statistic = new KyoceraFS4300dn(printerDevice);
                    break;
                case "fs-5030n":
                    statistic = new KyoceraFS5030N(printerDevice);
                    break;
                case "fs-5100dn":
                    statistic = new KyoceraFS5100DN(printerDevice);
                    break;
                case "fs-c5250dn":
                    statistic = new KyoceraFSC5250DN(printerDevice);
                    break;
                case "fs-c5350dn":
                    statistic = new KyoceraFSC5350DN(printerDevice);
                    break;
                case "fs-c5400dn":
                    statistic = new KyoceraFSC5400DN(printerDevice);
                    break;
                case "fs-c8025mfp":
                    statistic = new KyoceraFSC8025MFP(printerDevice);
                    break;
                case "taskalfa 5551ci":
                    statistic = new KyoceraTaskAlfa5551ci(printerDevice);
                    break;
                default:
                    statistic = new KyoceraDefaultModel(printerDevice);
                    break;
            }

            return statistic;
        }

        /// <summary>
        /// General from the standard counter, then one counter per paper size from the Kyocera
        /// table (column 6 total, 7 mono, 8 colour; index 1 A4 to 7 Statement, 8 and 9 summed into
        /// unknown paper).
        /// </summary>
        public override void LoadCountersList()
        {
            base.LoadCountersList();

            CounterType[] sizes = { CounterType.A4, CounterType.B5, CounterType.A5, CounterType.Folio, CounterType.Legal, CounterType.Letter, CounterType.Statement, CounterType.UnknownPaper, CounterType.UnknownPaper };

            for (int index = 1; index <= sizes.Length; index++)
            {
                Counter counter = new Counter(sizes[index - 1]);
                counter.Total = SnmpHelper.GetResponseInt32(OidPaperSizeTable + "6.1." + index, cj);
                counter.Mono = SnmpHelper.GetResponseInt32(OidPaperSizeTable + "7.1." + index, cj);
                counter.Color = SnmpHelper.GetResponseInt32(OidPaperSizeTable + "8.1." + index, cj);
                AddCounter(cj, counter);
            }
        }

        /// <summary>
        /// Adds the colour-level counters: level 1 to 3 are the colour modes 1 to 3 of the Kyocera
        /// function table, each the sum of its print (function 1) and copy (function 2) pages.
        /// </summary>
        protected void GetSpecificColorLevel()
        {
            CounterType[] levels = { CounterType.ColorLevel_01, CounterType.ColorLevel_02, CounterType.ColorLevel_03 };

            for (int mode = 1; mode <= levels.Length; mode++)
            {
                Counter counter = new Counter(levels[mode - 1]);
                counter.Total = SnmpHelper.GetResponseInt32(OidColorModeTable + "1." + mode, cj)
                    + SnmpHelper.GetResponseInt32(OidColorModeTable + "2." + mode, cj);
                AddCounter(cj, counter);
            }
        }
    }
}
