/*
 * Supplies fixed capability flags and SNMP-read counters for another Brother color model, deriving
 * the parts the device does not report directly. Print mono is computed as total minus color, and
 * the Copy total is the sum of its mono and color reads. The fax received and scan counters carry
 * totals only. Supply levels are loaded by an HL5340D object built on the same device.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.Commons.Supplies;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.BrotherModels.Engines;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.BrotherModels
{
    public class DCPJ140W : BrotherStatistics
    {
        public DCPJ140W(PrinterDevice printerDevice)
        {
            cj = printerDevice;
        }

        public override void GetIsCopier()
        {
            // Every capability flag here is fixed to true instead of being read from the device.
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
            var counter_general = new Counter(CounterType.General);
            // The General total comes from the inherited OidGeneral; mono and color are not
            // filled.
            counter_general.Total = SnmpHelper.GetResponseInt32(OidGeneral, cj);
            Statistic.AddCounter(cj, counter_general);

            var counter_print = new Counter(CounterType.Print);
            counter_print.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.1", cj);
            counter_print.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.5", cj);

            // Only a positive color count is subtracted: total 1000 and color 300 give mono 700. A
            // color of 0 or below is stored as 0, and mono takes the whole total.
            if (counter_print.Color > 0)
            {
                counter_print.Mono = counter_print.Total - counter_print.Color;
            }
            else
            {
                counter_print.Color = 0;
                counter_print.Mono = counter_print.Total;
            }

            Statistic.AddCounter(cj, counter_print);

            var counter_fax = new Counter(CounterType.FaxReceived);
            // Index 7 is the fax received total, as in the other Brother models; index 2 is the
            // copy color part read below.
            counter_fax.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.7", cj);
            Statistic.AddCounter(cj, counter_fax);

            var counter_copy = new Counter(CounterType.Copy);
            // Copy mono and color come from indexes 3 and 2, the same indexes Print uses on
            // DCP9270CDN.
            counter_copy.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.3", cj);
            counter_copy.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.2", cj);
            // The total is derived, not read: mono 400 and color 50 give 450.
            counter_copy.Total = counter_copy.Mono + counter_copy.Color;

            Statistic.AddCounter(cj, counter_copy);

            var counter_scan = new Counter(CounterType.Scan);
            // The scan total comes from a separate table, index 1, the same OID DCPL2540DW reads
            // for its ADF counter.
            counter_scan.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.54.2.2.1.3.1", cj);
            Statistic.AddCounter(cj, counter_scan);

        }

        public override void LoadSuppliesList()
        {
            // Delegates to a new HL5340D on cj, so whatever supply list that class builds is set
            // on this device.
            new HL5340D(cj).LoadSuppliesList();
        }
    }
}
