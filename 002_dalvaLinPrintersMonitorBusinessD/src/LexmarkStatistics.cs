using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.LexmarkModels;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.LexmarkModels.Engines;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers
{
    /// <summary>
    /// Base reader for Lexmark devices: the standard readings, and a helper that takes counters
    /// out of the tables of the device statistics page.
    /// </summary>
    public abstract class LexmarkStatistics : Statistic
    {
        /// <summary>
        /// Picks the model reader from the reported model name ("X642e" for "Lexmark X642e"); names
        /// not listed are read by LexmarkDefaultModel.
        /// </summary>
        internal static LexmarkStatistics GetLexmarkInstance(PrinterDevice printerDevice)
        {
            LoadModelName(ref printerDevice);
            LexmarkStatistics statistic = null;

            switch (printerDevice.Model.ToLower())
            {
                case "c734":
                    statistic = new LexmarkC734(printerDevice);
                    break;
                case "c736":
                    statistic = new LexmarkC736(printerDevice);
                    break;
                case "cx944adtse":
                    statistic = new LexmarkCX944adtse(printerDevice);
                    break;
                case "mx632adwe":
                    statistic = new LexmarkMX632adwe(printerDevice);
                    break;
                case "mx931dse":
                    statistic = new LexmarkMX931dse(printerDevice);
                    break;
                case "x543":
                    statistic = new LexmarkX543(printerDevice);
                    break;
                case "x560n":
                    statistic = new LexmarkX560n(printerDevice);
                    break;
                case "x642e":
                    statistic = new LexmarkX642e(printerDevice);
                    break;
                case "x644e":
                    statistic = new LexmarkX644e(printerDevice);
                    break;
                case "x656de":
                    statistic = new LexmarkX656de(printerDevice);
                    break;
                case "xm7355":
                    statistic = new LexmarkXM7355(printerDevice);
                    break;
                case "xm9145":
                    statistic = new LexmarkXM9145(printerDevice);
                    break;
                case "xm9165":
                    statistic = new LexmarkXM9165(printerDevice);
                    break;
                default:
                    statistic = new LexmarkDefaultModel(printerDevice);
                    break;
            }

            return statistic;
        }

        /// <summary>
        /// Reads the value cell of the row labelled label in the first table after section (both
        /// lower case, as LexmarkDefaultModel.GetWhere finds them). A positive value is added to
        /// the counter of that type already in countersList when addToCountersList is set, and
        /// otherwise becomes a counter of its own; it counts as colour when isColorCounter is set.
        /// A missing or unreadable cell changes nothing.
        /// </summary>
        public static void GetCounterInHtmlWhere(string html, string section, string label, CounterType type, bool addToCountersList, bool isColorCounter, List<Counter> countersList)
        {
            if (!int.TryParse(LexmarkDefaultModel.GetWhere(html, section, label), out int value) || value <= 0)
            {
                return;
            }

            Counter counter = addToCountersList ? countersList.FirstOrDefault(c => c.Type == type) : null;

            if (counter == null)
            {
                counter = new Counter(type);
                countersList.Add(counter);
            }

            counter.Total += value;

            if (isColorCounter)
            {
                counter.Color += value;
            }
        }
    }
}
