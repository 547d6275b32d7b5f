/*
 * Reads usage counters over SNMP for a ColorQube 8570DN and keeps the base class supply loading.
 * LoadCountersList builds the general, print and duplex counters, then calls
 * GetColorLevelListCounters for three color-level counters and two billing counters. Each counter
 * is stored on the device through Statistic.AddCounter right after it is built, using the
 * printerDevice field set in the constructor.
 */
using System.Collections.Generic;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.Commons.Supplies;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.XeroxModels.Interfaces;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.XeroxModels
{
    public class XeroxColorqube8570dn : XeroxStatistics, IColorLevelBehavior
    {
        
        /// <summary>
        /// This sets the device that this instance reads.
        /// </summary>
        public XeroxColorqube8570dn(PrinterDevice printerDevice)
        {
            this.printerDevice = printerDevice;
        }
        

        /// <summary>
        /// Counters are added in a fixed order: General, Print, Duplex, then the color-level and
        /// billing ones.
        /// </summary>
        public override void LoadCountersList()
        {
            Counter c1Statistics = new Counter(CounterType.General) { Total = SnmpHelper.GetResponseInt32(OidGeneral, printerDevice) };
            Statistic.AddCounter(printerDevice, c1Statistics);

            // Unlike the Duplex counter below, the Print Total is read from its own OID (.20.1)
            // instead of summed, so it need not equal Mono plus Color.
            Counter c2Statistics = new Counter(CounterType.Print)
            {
                Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.253.8.53.13.2.1.6.1.20.1", printerDevice),
                Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.253.8.53.13.2.1.6.1.20.34", printerDevice),
                Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.253.8.53.13.2.1.6.1.20.33", printerDevice)
            };
            Statistic.AddCounter(printerDevice, c2Statistics);

            Counter c4Statistics = new Counter(CounterType.Duplex)
            {
                Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.253.8.53.13.2.1.6.1.20.9", printerDevice),
                Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.253.8.53.13.2.1.6.1.20.31", printerDevice)
            };
            // Duplex has no total reading of its own here, so Mono 700 and Color 250 give Total
            // 950.
            c4Statistics.Total = c4Statistics.Mono + c4Statistics.Color;
            Statistic.AddCounter(printerDevice, c4Statistics);
            
            PrinterDevice.CountersList.AddRange(GetColorLevelListCounters());

        }
        
        /// <summary>
        /// Each of the five counters carries only a Total read straight from one OID, with no
        /// arithmetic between them. The color levels come from .90, .91 and .92, and the billing
        /// counters from .80 and .81.
        /// </summary>
        public List<Counter> GetColorLevelListCounters()
        {
            List<Counter> CountersList = new List<Counter>();
            
            Counter c5Statistics = new Counter(CounterType.ColorLevel_01) { 
                Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.253.8.53.13.2.1.6.1.20.90", printerDevice) 
            };
            Statistic.AddCounter(printerDevice, c5Statistics);

            Counter c6Statistics = new Counter(CounterType.ColorLevel_02)
            {
                Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.253.8.53.13.2.1.6.1.20.91", printerDevice)
            };
            Statistic.AddCounter(printerDevice, c6Statistics);

            Counter c7Statistics = new Counter(CounterType.ColorLevel_03)
            {
                Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.253.8.53.13.2.1.6.1.20.92", printerDevice)
            };
            Statistic.AddCounter(printerDevice, c7Statistics);

            // These two billing counters use raw readings, whereas the 8900S derives the second
            // one from a sum.
            Counter c8Statistics = new Counter(CounterType.BillMono_plus_ColorLevel_01) { 
                Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.253.8.53.13.2.1.6.1.20.80", printerDevice) 
            };
            Statistic.AddCounter(printerDevice, c8Statistics);

            Counter c9Statistics = new Counter(CounterType.BillColor_plus_ColorLevel_02) { 
                Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.253.8.53.13.2.1.6.1.20.81", printerDevice) 
            };
            Statistic.AddCounter(printerDevice, c9Statistics);
            
            return CountersList;
        }


        /// <summary>
        /// Delegates entirely to the base class, so no supply is altered for this model.
        /// </summary>
        public override void LoadSuppliesList()
        {
            base.LoadSuppliesList();
        }
    }
}
