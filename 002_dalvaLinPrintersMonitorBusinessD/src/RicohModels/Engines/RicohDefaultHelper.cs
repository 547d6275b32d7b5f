using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.RicohModels.Engines
{
    /// <summary>
    /// Reads Ricoh counters by counter ID: the engine counter table holds the ID of each row in
    /// column 2 and its value in column 9, so ID 10 found in row 1 is read from
    /// .1.3.6.1.4.1.367.3.2.1.2.19.5.1.9.1.
    /// </summary>
    public class RicohDefaultHelper
    {
        private const string OidCounterType = Internal.OIDBase + ".2.19.5.1.2";
        private const string OidCounterValue = Internal.OIDBase + ".2.19.5.1.9.";

        private readonly PrinterDevice _printerDevice;

        public RicohDefaultHelper(PrinterDevice printerDevice)
        {
            _printerDevice = printerDevice;
        }

        /// <summary>
        /// The value of the row whose counter ID is counterId; 0 when the table has no such row.
        /// </summary>
        public int GetCounter(int counterId)
        {
            string oid = OidCounterType;
            object type = SnmpHelper.GetNextResponse(ref oid, _printerDevice);

            while (type != null && oid.StartsWith(OidCounterType + "."))
            {
                if (type.ToString() == counterId.ToString())
                {
                    return SnmpHelper.GetResponseInt32(OidCounterValue + oid.Substring(OidCounterType.Length + 1), _printerDevice);
                }

                type = SnmpHelper.GetNextResponse(ref oid, _printerDevice);
            }

            return 0;
        }
    }
}
