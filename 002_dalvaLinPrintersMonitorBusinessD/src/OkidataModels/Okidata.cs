/*
 * Two Okidata printer models build their supply and counter lists by reading SNMP values from the
 * device held in cj through SnmpHelper, wrapping each value in a Supply or Counter, and
 * registering it through Statistic.AddSupply or Statistic.AddCounter. MC780 lets the base class
 * load supplies first, rewrites the sentinel values of those entries, and then appends drum, belt,
 * fuser and waste toner entries read from vendor tables. Its counters come from per-function
 * tables split into color, mono and total columns. MPS5501b reads counters per paper size and sums
 * duplex counts across sizes. After the base supply load, it drops one OPC entry whose capacity
 * isn't 90000.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Supplies;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.OkidataModels {
    #region MC780---------------------------

    public class MC780 : OkidataStatistics {
        /// <summary>
        /// The constructor makes no SNMP call; it only stores the device in cj, which every Load
        /// method below queries and passes to Statistic.
        /// </summary>
        public MC780(dalvaLin.PrintersMonitor.Business.Commons.Printer.PrinterDevice printerDevice) {
            cj = printerDevice;
        }

        #region Overrides of Okidata
        /// <summary>
        /// The order matters here: the base load fills cj.SuppliesList, the loop then rewrites only
        /// the entries present at that point, and only afterwards are the seven model-specific
        /// supplies added, so those new entries keep their own values.
        /// </summary>
        public override void LoadSuppliesList() {
            base.LoadSuppliesList();

            foreach (var supply in cj.SuppliesList)
            {
                // Every entry from the base load ends with MaxCapacity -2, whatever capacity the
                // base class read.
                supply.MaxCapacity = -2;
                // A remain of -100 is turned into -3 in both StatusRemain and Level. For example,
                // an entry with StatusRemain -100 leaves the loop with StatusRemain -3 and Level
                // -3. This is the opposite of the mapping applied to the new supplies below.
                if (supply.StatusRemain == -100) {
                    supply.StatusRemain = -3;
                    supply.Level = -3;
                }
                
            }
            


            // The four drums share one pattern: the last index of the vendor OIDs, 1 to 4, selects
            // black, cyan, magenta or yellow. Column .4 gives MaxCapacity and column .3 gives
            // Level. The ClientControlID suffix runs from .5 to .8 in the same order.
            Supply suprimento = new Supply(SupplyType.PhotoConductor);
            suprimento.Description = "Image Drum Unit OKI DATA CORP";
            suprimento.ClientControlID = ".1.3.6.1.2.1.43.11.1.1.6.1.5";
            suprimento.ColorantValue = "black";
            suprimento.MaxCapacity = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2001.1.1.1.1.100.4.1.1.4.1", cj);
            suprimento.Unit = 7;
            suprimento.Level = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2001.1.1.1.1.100.4.1.1.3.1", cj);

            // Here a level of -3 becomes -100 before the status is computed, so CalcStatusSupply
            // sees -100. Any other value, including an ordinary reading, is passed on unchanged.
            if (suprimento.Level == -3)
                suprimento.Level = -100;

            suprimento.CalcStatusSupply(suprimento.MaxCapacity, suprimento.Level, false);

            Statistic.AddSupply(cj, suprimento);

            suprimento = new Supply(SupplyType.PhotoConductor);
            suprimento.Description = "Image Drum Unit OKI DATA CORP";
            suprimento.ClientControlID = ".1.3.6.1.2.1.43.11.1.1.6.1.6";
            suprimento.ColorantValue = "cyan";
            suprimento.MaxCapacity = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2001.1.1.1.1.100.4.1.1.4.2", cj);
            suprimento.Unit = 7;
            suprimento.Level = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2001.1.1.1.1.100.4.1.1.3.2", cj);

            if (suprimento.Level == -3)
                suprimento.Level = -100;

            suprimento.CalcStatusSupply(suprimento.MaxCapacity, suprimento.Level, false);

            Statistic.AddSupply(cj, suprimento);

            suprimento = new Supply(SupplyType.PhotoConductor);
            suprimento.Description = "Image Drum Unit OKI DATA CORP";
            suprimento.ClientControlID = ".1.3.6.1.2.1.43.11.1.1.6.1.7";
            suprimento.ColorantValue = "magenta";
            suprimento.MaxCapacity = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2001.1.1.1.1.100.4.1.1.4.3", cj);
            suprimento.Unit = 7;
            suprimento.Level = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2001.1.1.1.1.100.4.1.1.3.3", cj);

            if (suprimento.Level == -3)
                suprimento.Level = -100;

            suprimento.CalcStatusSupply(suprimento.MaxCapacity, suprimento.Level, false);

            Statistic.AddSupply(cj, suprimento);

            suprimento = new Supply(SupplyType.PhotoConductor);
            suprimento.Description = "Image Drum Unit OKI DATA CORP";
            suprimento.ClientControlID = ".1.3.6.1.2.1.43.11.1.1.6.1.8";
            suprimento.ColorantValue = "yellow";
            suprimento.MaxCapacity = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2001.1.1.1.1.100.4.1.1.4.4", cj);
            suprimento.Unit = 7;
            suprimento.Level = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2001.1.1.1.1.100.4.1.1.3.4", cj);

            if (suprimento.Level == -3)
                suprimento.Level = -100;

            suprimento.CalcStatusSupply(suprimento.MaxCapacity, suprimento.Level, false);

            Statistic.AddSupply(cj, suprimento);

            // The belt follows the drum pattern but reads table .5 with index 1 instead of the
            // drum table .4.
            suprimento = new Supply(SupplyType.TransferUnit);
            suprimento.Description = "Belt Unit OKI DATA CORP";
            suprimento.ClientControlID = ".1.3.6.1.2.1.43.11.1.1.6.1.9";
            suprimento.ColorantValue = "NoApply";
            suprimento.MaxCapacity = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2001.1.1.1.1.100.5.1.1.4.1", cj);
            suprimento.Unit = 7;
            suprimento.Level = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2001.1.1.1.1.100.5.1.1.3.1", cj);

            if (suprimento.Level == -3)
                suprimento.Level = -100;

            suprimento.CalcStatusSupply(suprimento.MaxCapacity, suprimento.Level, false);

            Statistic.AddSupply(cj, suprimento);

            // The fuser reads table .6 with index 1. It is added before the waste toner box even
            // though its ID suffix .11 comes after the box's .10.
            suprimento = new Supply(SupplyType.Fuser);
            suprimento.Description = "Fuser Unit OKI DATA CORP";
            // The belt holds .9 and the waste toner box .10, so the fuser takes .11.
            suprimento.ClientControlID = ".1.3.6.1.2.1.43.11.1.1.6.1.11";
            suprimento.ColorantValue = "NoApply";
            suprimento.MaxCapacity = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2001.1.1.1.1.100.6.1.1.4.1", cj);
            suprimento.Unit = 7;
            suprimento.Level = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2001.1.1.1.1.100.6.1.1.3.1", cj);

            if (suprimento.Level == -3)
                suprimento.Level = -100;

            suprimento.CalcStatusSupply(suprimento.MaxCapacity, suprimento.Level, false);

            Statistic.AddSupply(cj, suprimento);

            // The waste toner box makes no SNMP read. MaxCapacity, Level and StatusRemain are all
            // set to -2 directly, and CalcStatusSupply is not called, so StatusRemain keeps -2.
            suprimento = new Supply(SupplyType.WasteToner);
            suprimento.Description = "Waste Toner box OKI DATA CORP";
            suprimento.ClientControlID = ".1.3.6.1.2.1.43.11.1.1.6.1.10";
            suprimento.ColorantValue = "NoApply";
            suprimento.MaxCapacity = -2;
            suprimento.Unit = 7;
            suprimento.Level = -2;
            suprimento.StatusRemain = -2;

            Statistic.AddSupply(cj, suprimento);

        }

        /// <summary>
        /// The base method is not called. The general total comes from the inherited OidGeneral.
        /// Each function then has its own column under the same vendor table: .3 print, .4 copy, .7
        /// fax, .11 list, .9 scan to copy, .8 scan to storage and .10 scan to fax. Within a column,
        /// indexes 1 and 2 are summed into Color, 3 is Mono and 4 is Total.
        /// </summary>
        public override void LoadCountersList() {
            Counter c = new Counter(CounterType.General);
            c.Total = SnmpHelper.GetResponseInt32(OidGeneral, cj);
            Statistic.AddCounter(cj, c);

            c = new Counter(CounterType.Print);
            c.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1129.2.3.50.1.3.21.6.1.3.1.3", cj);
            // Color is the sum of two readings. For example, if index 1 returns 100 and index 2
            // returns 50, Color is 150.
            c.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1129.2.3.50.1.3.21.6.1.3.1.1", cj);
            c.Color += SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1129.2.3.50.1.3.21.6.1.3.1.2", cj);
            // Total is read from the device rather than computed, so it need not equal Mono plus
            // Color.
            c.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1129.2.3.50.1.3.21.6.1.3.1.4", cj);
            Statistic.AddCounter(cj, c);

            c = new Counter(CounterType.Copy);
            c.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1129.2.3.50.1.3.21.6.1.4.1.3", cj);
            c.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1129.2.3.50.1.3.21.6.1.4.1.1", cj);
            c.Color += SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1129.2.3.50.1.3.21.6.1.4.1.2", cj);
            c.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1129.2.3.50.1.3.21.6.1.4.1.4", cj);
            Statistic.AddCounter(cj, c);

            c = new Counter(CounterType.Fax);
            c.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1129.2.3.50.1.3.21.6.1.7.1.3 ", cj);
            c.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1129.2.3.50.1.3.21.6.1.7.1.1", cj);
            c.Color += SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1129.2.3.50.1.3.21.6.1.7.1.2", cj);
            c.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1129.2.3.50.1.3.21.6.1.7.1.4", cj);
            Statistic.AddCounter(cj, c);

            c = new Counter(CounterType.List);
            c.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1129.2.3.50.1.3.21.6.1.11.1.3", cj);
            c.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1129.2.3.50.1.3.21.6.1.11.1.1", cj);
            c.Color += SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1129.2.3.50.1.3.21.6.1.11.1.2", cj);
            c.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1129.2.3.50.1.3.21.6.1.11.1.4", cj);
            Statistic.AddCounter(cj, c);

            // For the scan counters, reading Color before Mono has no effect on the result,
            // because each field is assigned or accumulated on its own.
            c = new Counter(CounterType.ScanToCopy);
            c.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1129.2.3.50.1.3.21.6.1.9.1.1", cj);
            c.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1129.2.3.50.1.3.21.6.1.9.1.3", cj);
            c.Color += SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1129.2.3.50.1.3.21.6.1.9.1.2", cj);
            c.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1129.2.3.50.1.3.21.6.1.9.1.4", cj);
            Statistic.AddCounter(cj, c);

            c = new Counter(CounterType.ScanToStorage);
            c.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1129.2.3.50.1.3.21.6.1.8.1.1", cj);
            c.Color += SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1129.2.3.50.1.3.21.6.1.8.1.2", cj);
            c.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1129.2.3.50.1.3.21.6.1.8.1.3", cj);
            c.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1129.2.3.50.1.3.21.6.1.8.1.4", cj);
            Statistic.AddCounter(cj, c);

            c = new Counter(CounterType.ScanToFax);
            c.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1129.2.3.50.1.3.21.6.1.10.1.1", cj);
            c.Color += SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1129.2.3.50.1.3.21.6.1.10.1.2", cj);
            c.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1129.2.3.50.1.3.21.6.1.10.1.3", cj);
            c.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1129.2.3.50.1.3.21.6.1.10.1.4", cj);
            Statistic.AddCounter(cj, c);
        }

        #endregion

    }

    #endregion

    #region MPS5501b---------------------------

    public class MPS5501b : OkidataStatistics {
        /// <summary>
        /// As with MC780, the constructor only stores the device; no reading happens until a Load
        /// method runs.
        /// </summary>
        public MPS5501b(dalvaLin.PrintersMonitor.Business.Commons.Printer.PrinterDevice printerDevice) {
            cj = printerDevice;
        }

        #region Overrides of Okidata

        /// <summary>
        /// Counters come from the vendor table .150.1. Column .3 holds color and column .4 holds
        /// mono, and the last index picks the paper size: 4 A4, 3 A3, 2 A3AndBiggerSizes, 5 A5, 9
        /// Legal, 14 Letter.
        /// </summary>
        public override void LoadCountersList() {
            Counter c = new Counter(CounterType.General);
            c.Total = SnmpHelper.GetResponseInt32(OidGeneral, cj);
            Statistic.AddCounter(cj, c);

            c = new Counter(CounterType.Total_A4_Units);
            // The chained assignment stores the single reading in both Total and Mono, and Color
            // is not set here.
            c.Total = c.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2001.1.1.1.1.11.1.10.170.1.8.3", cj);
            Statistic.AddCounter(cj, c);

            c = new Counter(CounterType.Total);
            c.Total = c.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2001.1.1.1.1.11.1.10.137.0", cj);
            Statistic.AddCounter(cj, c);

            c = new Counter(CounterType.A4);
            c.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2001.1.1.1.1.11.1.10.150.1.3.4", cj);
            c.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2001.1.1.1.1.11.1.10.150.1.4.4", cj);
            // Unlike on MC780, the total is computed rather than read. For example, color 200 and
            // mono 800 give a total of 1000.
            c.Total = c.Mono + c.Color;
            Statistic.AddCounter(cj, c);

            c = new Counter(CounterType.A3);
            c.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2001.1.1.1.1.11.1.10.150.1.3.3", cj);
            c.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2001.1.1.1.1.11.1.10.150.1.4.3", cj);
            c.Total = c.Mono + c.Color;
            Statistic.AddCounter(cj, c);

            c = new Counter(CounterType.A3AndBiggerSizes);
            c.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2001.1.1.1.1.11.1.10.150.1.3.2", cj);
            c.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2001.1.1.1.1.11.1.10.150.1.4.2", cj);
            c.Total = c.Mono + c.Color;
            Statistic.AddCounter(cj, c);

            c = new Counter(CounterType.A5);
            c.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2001.1.1.1.1.11.1.10.150.1.3.5", cj);
            c.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2001.1.1.1.1.11.1.10.150.1.4.5", cj);
            c.Total = c.Mono + c.Color;
            Statistic.AddCounter(cj, c);

            c = new Counter(CounterType.Legal);
            c.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2001.1.1.1.1.11.1.10.150.1.3.9", cj);
            c.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2001.1.1.1.1.11.1.10.150.1.4.9", cj);
            c.Total = c.Mono + c.Color;
            Statistic.AddCounter(cj, c);

            c = new Counter(CounterType.Letter);
            c.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2001.1.1.1.1.11.1.10.150.1.3.14", cj);
            c.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2001.1.1.1.1.11.1.10.150.1.4.14", cj);
            c.Total = c.Mono + c.Color;


            Statistic.AddCounter(cj, c);

            // The duplex color count is the sum of column .8, and the mono count is the sum of
            // column .10, each over the same six size indexes used above (2, 3, 4, 5, 9, 14).
            // Total is their sum.
            c = new Counter(CounterType.Duplex);

            c.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2001.1.1.1.1.11.1.10.150.1.8.2", cj);
            c.Color += SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2001.1.1.1.1.11.1.10.150.1.8.3", cj);
            c.Color += SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2001.1.1.1.1.11.1.10.150.1.8.4", cj);
            c.Color += SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2001.1.1.1.1.11.1.10.150.1.8.5", cj);
            c.Color += SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2001.1.1.1.1.11.1.10.150.1.8.9", cj);
            c.Color += SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2001.1.1.1.1.11.1.10.150.1.8.14", cj);

            c.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2001.1.1.1.1.11.1.10.150.1.10.2", cj);
            c.Mono += SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2001.1.1.1.1.11.1.10.150.1.10.3", cj);
            c.Mono += SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2001.1.1.1.1.11.1.10.150.1.10.4", cj);
            c.Mono += SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2001.1.1.1.1.11.1.10.150.1.10.5", cj);
            c.Mono += SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2001.1.1.1.1.11.1.10.150.1.10.9", cj);
            c.Mono += SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2001.1.1.1.1.11.1.10.150.1.10.14", cj);

            c.Total = c.Mono + c.Color;

            Statistic.AddCounter(cj, c);
        }

        /// <summary>
        /// Only the base load runs here, followed by a filter on the OPC entries it produced.
        /// </summary>
        public override void LoadSuppliesList() {

            base.LoadSuppliesList();

            // At most one supply is removed: the first entry of type OPC whose MaxCapacity isn't
            // exactly 90000. The break leaves the foreach right after Remove, so enumeration never
            // continues over the changed list. Other matching entries, if any, are kept.
            foreach (var supply in cj.SuppliesList) {
                if (supply.Type == SupplyType.OPC && supply.MaxCapacity != 90000) {
                    cj.SuppliesList.Remove(supply);
                    break;
                }

            }
            
        }
        #endregion
    }

    #endregion
}
