/*
 * Reads a ColorQube 8900S over SNMP: it cleans the supply data the base class loads and derives
 * color-level counters from raw device counters. The constructor stores the device that every
 * method reads. LoadCountersList leaves all counter loading to the base class.
 * GetColorLevelListCounters computes five counters from four distinct SNMP values and stores each
 * through Statistic.AddCounter.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.Commons.Supplies;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.XeroxModels.Interfaces;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;
using System.Collections.Generic;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.XeroxModels
{
    public class XeroxColorQube8900S : XeroxStatistics, IColorLevelBehavior
    {

        /// <summary>
        /// This sets the device that this instance reads.
        /// </summary>
        public XeroxColorQube8900S(PrinterDevice printerDevice)
        {
            this.printerDevice = printerDevice;
        }

        public override void LoadSuppliesList()
        {
            base.LoadSuppliesList();
            foreach (Supply supply in printerDevice.SuppliesList)
            {
                // verifica se tem () para retirar o texto do par
                if (supply.Description.Contains("(") && supply.Description.Contains(")") && supply.Description.IndexOf("(") < supply.Description.IndexOf(")"))
                {
                    supply.Description = supply.Description.Substring(0, supply.Description.IndexOf("(")).Trim();
                }
                // verifica se o pn retorna unknow, caso seja verdadeiro, retorna vazio
                if (supply.PartNumber.ToLower().Contains("unknow")) { supply.PartNumber = string.Empty; }
            }
        }

        public List<Counter> GetColorLevelListCounters()
        {
            List<Counter> CountersList = new List<Counter>();
            int mono = 0, color = 0, doublecolor = 0;

            Counter cK = new Counter(CounterType.ColorLevel_01);
            mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.253.8.53.13.2.1.6.1.20.34", printerDevice);
            // ColorLevel_01 is the .80 reading minus the mono print count, so 5000 and 3000 give
            // 2000. A mono count above the .80 reading gives a negative total.
            cK.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.253.8.53.13.2.1.6.1.20.80", printerDevice) - mono;
            Statistic.AddCounter(printerDevice, cK);

            Counter cCMY = new Counter(CounterType.ColorLevel_02);
            // The chained assignment keeps this reading in doublecolor for the combined counter
            // below.
            cCMY.Total = doublecolor = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.253.8.53.13.2.1.6.1.20.81", printerDevice);
            Statistic.AddCounter(printerDevice, cCMY);

            Counter cFrontside = new Counter(CounterType.ColorLevel_03);
            cFrontside.Total = color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.253.8.53.13.2.1.6.1.20.82", printerDevice);
            Statistic.AddCounter(printerDevice, cFrontside);

            // Reads .80 again and stores it unreduced. When both reads return the same value, this
            // equals ColorLevel_01 plus the mono count read above.
            Counter c8Statistics = new Counter(CounterType.BillMono_plus_ColorLevel_01) { Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.253.8.53.13.2.1.6.1.20.80", printerDevice) };
            Statistic.AddCounter(printerDevice, c8Statistics);

            Counter c9Statistics = new Counter(CounterType.BillColor_plus_ColorLevel_02);
            // Combines the two readings kept above: 400 and 600 give 1000.
            c9Statistics.Total = doublecolor + color;
            Statistic.AddCounter(printerDevice, c9Statistics);

            return CountersList;

        }

        /// <summary>
        /// Adds nothing to the base class behavior.
        /// </summary>
        public override void LoadCountersList()
        {
            base.LoadCountersList();
        }
    }
}
