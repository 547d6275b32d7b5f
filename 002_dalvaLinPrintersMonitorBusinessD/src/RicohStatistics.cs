using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.RicohModels;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.RicohModels.Engines;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers
{
    /// <summary>
    /// Base reader for Ricoh devices. Its counters come from the Ricoh engine counter table, read
    /// by counter ID, with the three colour levels; supplies come from the standard Printer MIB.
    /// </summary>
    public abstract class RicohStatistics : Statistic
    {
        /// <summary>
        /// Picks the model-specific reader from the reported model name; names not listed fall
        /// back to RicohDefaultEngine, so this never returns null.
        /// </summary>
        internal static RicohStatistics GetRicohInstance(PrinterDevice printerDevice)
        {
            LoadModelName(ref printerDevice);
            RicohStatistics statistic = null;

            // The key is lower-cased, so only lower-case case labels can match.
            switch (printerDevice.Model.ToLower())
            {
                case "mp 5001":
                    statistic = new RicohMP5001(printerDevice);
                    break;
                case "mp 5002":
                    statistic = new RicohMP5002(printerDevice);
                    break;
                case "mp 501":
                    statistic = new RicohMP501(printerDevice);
                    break;
                case "mp 5200dn":
                    statistic = new RicohMP5200DN(printerDevice);
                    break;
                case "mp 9002":
                    statistic = new RicohMP9002(printerDevice);
                    break;
                case "mp c2003":
                    statistic = new RicohMPC2003(printerDevice);
                    break;
                case "mp c2004ex":
                    statistic = new RicohMPC2004ex(printerDevice);
                    break;
                case "mp c3001":
                    statistic = new RicohMPC3001(printerDevice);
                    break;
                case "mp c3002":
                    statistic = new RicohMPC3002(printerDevice);
                    break;
                case "mp c3003":
                    statistic = new RicohMPC3003(printerDevice);
                    break;
                case "mp c305":
                    statistic = new RicohMPC305(printerDevice);
                    break;
                case "mp c306z":
                    statistic = new RicohMPC306Z(printerDevice);
                    break;
                case "mp c307":
                    statistic = new RicohMPC307(printerDevice);
                    break;
                case "mp c3300":
                    statistic = new RicohMPC3300(printerDevice);
                    break;
                case "mp c6003":
                    statistic = new RicohMPC6003(printerDevice);
                    break;
                case "mp w6700":
                    statistic = new RicohMPW6700(printerDevice);
                    break;
                case "sp c252sf":
                    statistic = new RicohSPC252SF(printerDevice);
                    break;
                case "sp c262dnw":
                    statistic = new RicohSPC262DNw(printerDevice);
                    break;
                case "sp c262sfnw":
                    statistic = new RicohSPC262SFNw(printerDevice);
                    break;
                case "sp c352dn":
                    statistic = new RicohSPC352DN(printerDevice);
                    break;
                case "sp c361sfnw":
                    statistic = new RicohSPC361SFNw(printerDevice);
                    break;
                case "sp c420dn":
                    statistic = new RicohSPC420dn(printerDevice);
                    break;
                default:
                    statistic = new RicohDefaultEngine(printerDevice);
                    break;
            }

            return statistic;
        }

        /// <summary>
        /// The Ricoh counters of RicohDefaultEngineColorLevel: general, print, copy, fax, send,
        /// scan, A3 and duplex by counter ID, then colour levels 1 to 3 with Total only.
        /// </summary>
        public override void LoadCountersList()
        {
            new RicohDefaultEngineColorLevel(cj).LoadCountersList();
        }
    }
}
