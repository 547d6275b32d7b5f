/*
 * Reads usage counters over SNMP for a ColorQube 8870, using the same counter layout and OIDs as
 * the 8570DN except for how the duplex counter is stored. Supply loading, firmware and capability
 * data come from the base class. Counters are stored on the device one by one through
 * Statistic.AddCounter, General first and the billing counters last.
 */
using System.Collections.Generic;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.Commons.Supplies;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.XeroxModels.Interfaces;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.XeroxModels
{
    public class XeroxColorqube8870 : XeroxStatistics, IColorLevelBehavior
    {

        /// <summary>
        /// This sets the device that this instance reads.
        /// </summary>
        public XeroxColorqube8870(PrinterDevice printerDevice)
        {
            this.printerDevice = printerDevice;
        }        

        /// <summary>
        /// Builds General from OidGeneral and Print from three separate reads; the Print Total is
        /// not derived from Mono and Color.
        /// </summary>
        public override void LoadCountersList()
        {
        
            Counter c1Statistics = new Counter(CounterType.General) { Total = SnmpHelper.GetResponseInt32(OidGeneral, printerDevice) };
            Statistic.AddCounter(printerDevice, c1Statistics);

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
            // Total must be summed before the next line zeroes Mono and Color, or it would be 0.
            // With Mono 800 and Color 200, the stored Duplex counter ends as Total 1000, Mono 0,
            // Color 0.
            c4Statistics.Total = c4Statistics.Mono + c4Statistics.Color;

            // TIP: alterado para ZERO TODOS os faxtores para coloracao aqui por motivos de baixa do contador total
            c4Statistics.Color = c4Statistics.Mono = 0;
            Statistic.AddCounter(printerDevice, c4Statistics);
            // The color-level and billing counters are read after Duplex has been added.
            PrinterDevice.CountersList.AddRange(GetColorLevelListCounters());

        }

        /// <summary>
        /// Reads five single-value counters: color levels from .90, .91 and .92, and billing
        /// counters from the raw .80 and .81 readings, with no subtraction or sum.
        /// </summary>
        public List<Counter> GetColorLevelListCounters()
        {
            List<Counter> CountersList = new List<Counter>();

            Counter counterO1 = new Counter();
            

            counterO1 = new Counter(CounterType.ColorLevel_01) { Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.253.8.53.13.2.1.6.1.20.90", printerDevice) };
            Statistic.AddCounter(printerDevice, counterO1);

            Counter c2Statistics = new Counter(CounterType.ColorLevel_02) { Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.253.8.53.13.2.1.6.1.20.91", printerDevice) };
            Statistic.AddCounter(printerDevice, c2Statistics);

            Counter c3Statistics = new Counter(CounterType.ColorLevel_03) { Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.253.8.53.13.2.1.6.1.20.92", printerDevice) };
            Statistic.AddCounter(printerDevice, c3Statistics);

            Counter c8Statistics = new Counter(CounterType.BillMono_plus_ColorLevel_01) { Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.253.8.53.13.2.1.6.1.20.80", printerDevice) };
            Statistic.AddCounter(printerDevice, c8Statistics);

            Counter c9Statistics = new Counter(CounterType.BillColor_plus_ColorLevel_02) { Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.253.8.53.13.2.1.6.1.20.81", printerDevice) };
            Statistic.AddCounter(printerDevice, c9Statistics);

            return CountersList;

        }
    }
}
