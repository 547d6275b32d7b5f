/*
 * Reads one device model's page counters over SNMP and sets its capability flags. The constructor
 * stores the device in cj, and every override reads from and writes to it. The Get* overrides set
 * all five capability flags to true without querying the device. LoadCountersList builds one
 * Counter per category from fixed OIDs. It fills in whichever of Total, Mono and Color the device
 * does not report, by sum or difference, then passes each counter to Statistic.AddCounter in a
 * fixed order. Supplies come unchanged from RicohStatistics.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;
using System;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.RicohModels
{
    public class RicohMPC3003 : RicohStatistics
    {
        public RicohMPC3003(PrinterDevice printerDevice) { cj = printerDevice; }

        public override void GetIsColor()
        {
            cj.IsColor = true;
        }

        public override void GetIsCopier()
        {
            cj.IsCopier = true;
        }

        public override void GetIsDuplex()
        {
            cj.IsDuplex = true;
        }

        public override void GetIsFax()
        {
            cj.IsFax = true;
        }

        public override void GetIsScan()
        {
            cj.IsScan = true;
        }

        /// <summary>
        /// Derives Color as the gap between Total and Mono, then zeroes Mono and Color when the
        /// parts do not add back up. Because of Math.Abs, this happens exactly when Mono exceeds
        /// Total. For example, Total 1000 and Mono 600 give Color 400, and the values are kept.
        /// Total 1000 and Mono 1200 give Color 200 and a sum of 1400, so Mono and Color both become
        /// 0. Total itself is never changed.
        /// </summary>
        private void SetDiference(Counter c)
        {
            c.Color = Math.Abs(c.Total - c.Mono);
            if (c.Mono + c.Color != c.Total)
            {
                c.Mono = 0;
                c.Color = 0;
            }
        }

        public override void LoadCountersList()
        {
            Counter cCounter = new(CounterType.General);
            // Total comes from the inherited OidGeneral. Both Total and Mono must be read before
            // SetDiference, which derives Color from them.
            cCounter.Total = SnmpHelper.GetResponseInt32(OidGeneral, cj);
            cCounter.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.367.3.2.1.2.19.5.1.9.22", cj);
            SetDiference(cCounter);
            Statistic.AddCounter(cj, cCounter);

            cCounter = new(CounterType.Print);
            // Print, Copy and Scan read color and mono separately, so Total is their sum.
            cCounter.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.367.3.2.1.2.19.5.1.9.19", cj);
            cCounter.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.367.3.2.1.2.19.5.1.9.20", cj);
            cCounter.Total = cCounter.Mono + cCounter.Color;
            Statistic.AddCounter(cj, cCounter);

            cCounter = new(CounterType.Copy);
            cCounter.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.367.3.2.1.2.19.5.1.9.17", cj);
            cCounter.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.367.3.2.1.2.19.5.1.9.18", cj);
            cCounter.Total = cCounter.Mono + cCounter.Color;
            Statistic.AddCounter(cj, cCounter);

            cCounter = new(CounterType.FaxReceived);
            cCounter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.367.3.2.1.2.19.5.1.9.6", cj);
            cCounter.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.367.3.2.1.2.19.5.1.9.7", cj);
            // Color here is the plain difference, without the zeroing that SetDiference applies to
            // the general counter.
            cCounter.Color = cCounter.Total - cCounter.Mono;
            Statistic.AddCounter(cj, cCounter);

            cCounter = new(CounterType.Duplex);
            cCounter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.367.3.2.1.2.19.5.1.9.47", cj);
            Statistic.AddCounter(cj, cCounter);

            cCounter = new(CounterType.Scan);
            cCounter.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.367.3.2.1.2.19.5.1.9.74", cj);
            cCounter.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.367.3.2.1.2.19.5.1.9.75", cj);
            cCounter.Total = cCounter.Mono + cCounter.Color;
            Statistic.AddCounter(cj, cCounter);

            // A3, A3_Full_Color and Duplex carry only a Total.
            cCounter = new(CounterType.A3);
            cCounter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.367.3.2.1.2.19.5.1.9.69", cj);
            Statistic.AddCounter(cj, cCounter);

            Counter cc4 = new(CounterType.A3_Full_Color);
            cc4.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.367.3.2.1.2.19.5.1.9.23", cj);
            Statistic.AddCounter(cj, cc4);

            // For each of the three color-level counters, Color mirrors Total and Mono is not
            // assigned.
            cCounter = new(CounterType.ColorLevel_01);
            cCounter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.367.3.2.1.2.19.5.1.9.85", cj);
            cCounter.Color = cCounter.Total;
            Statistic.AddCounter(cj, cCounter);

            cCounter = new(CounterType.ColorLevel_02);
            cCounter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.367.3.2.1.2.19.5.1.9.86", cj);
            cCounter.Color = cCounter.Total;
            Statistic.AddCounter(cj, cCounter);

            cCounter = new(CounterType.ColorLevel_03);
            cCounter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.367.3.2.1.2.19.5.1.9.87", cj);
            cCounter.Color = cCounter.Total;
            Statistic.AddCounter(cj, cCounter);
        }

        public override void LoadSuppliesList()
        {
            base.LoadSuppliesList();
        }
    }
}
