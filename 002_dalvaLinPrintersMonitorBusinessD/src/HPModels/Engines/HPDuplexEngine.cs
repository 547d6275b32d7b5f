using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.HPModels.Engines
{
    /// <summary>
    /// Adds a Duplex counter summed from the duplex rows of the HP per-paper usage walk: mono rows
    /// into Mono, colour rows into Color. Callers that already hold a Duplex counter remove it first,
    /// since AddCounter sums counters of one type.
    /// </summary>
    public class HPDuplexEngine : HPStatistics
    {
        public HPDuplexEngine(PrinterDevice printerDevice)
        {
            cj = printerDevice;
        }

        public override void LoadCountersList()
        {
            Counter duplex = new Counter(CounterType.Duplex);

            foreach (HpPaper paper in new HpPapersList().GetPaperList(cj))
            {
                if (paper.MediaType == "Duplex" && paper.PaperType != "Scan")
                {
                    int.TryParse(paper.Value, out int value);

                    if (paper.Color == "Color")
                    {
                        duplex.Color += value;
                    }
                    else
                    {
                        duplex.Mono += value;
                    }
                }
            }

            duplex.Total = duplex.Mono + duplex.Color;
            Statistic.AddCounter(cj, duplex);
        }
    }
}
