/*
 * Extends the base counter set for a device model with an A3 full-color counter, adjusts some
 * existing entries, and builds a two-part firmware string. All capability flags are set true
 * without querying the device. Supplies come unchanged from RicohStatistics.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;
using System;
using System.Linq;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.RicohModels
{
  public class RicohMPC6003:RicohStatistics
    {

        public RicohMPC6003(PrinterDevice printerDevice) { cj = printerDevice; }

        public override void GetIsCopier()
        {
            cj.IsCopier = true;
        }

        public override void GetIsFax()
        {
            cj.IsFax = true;
        }

        public override void GetIsColor()
        {
            cj.IsColor = true;
        }

        public override void GetIsDuplex()
        {
            cj.IsDuplex = true;
        }

        public override void GetIsScan()
        {
            cj.IsScan = true;
        }

        public override void LoadCountersList()
        {
            // The base list must be loaded first, because the loop below edits counters it
            // produced.
            base.LoadCountersList();
            Counter c3 = new Counter(CounterType.A3_Full_Color);
            c3.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.367.3.2.1.2.19.5.1.9.23", cj);
            Statistic.AddCounter(cj, c3);

            // Walks a ToList copy of cj.CountersList. Any ColorLevel_01, _02 or _03 counter gets
            // Color equal to its Total. Any A3 counter has Mono and Color zeroed, leaving only its
            // Total.
            foreach (var item in cj.CountersList.ToList())
            {
                if (item.Type.Equals(CounterType.ColorLevel_01) || item.Type.Equals(CounterType.ColorLevel_02) || item.Type.Equals(CounterType.ColorLevel_03))
                {
                    item.Color = item.Total;
                }
                if (item.Type == CounterType.A3)
                {
                    item.Mono = 0;
                    item.Color = 0;
                }
            }
        }

        public override string GetFirmwareVersion()
        {
            // Joins the two SNMP responses with the ¬ character. An exception from either query is
            // not caught here.
            return (SnmpHelper.GetResponse(".1.3.6.1.4.1.367.3.2.1.1.1.2.0", cj).ToString() + '¬' + SnmpHelper.GetResponse(".1.3.6.1.4.1.367.3.2.1.6.1.1.4.1", cj).ToString());            
        }
    }
}
