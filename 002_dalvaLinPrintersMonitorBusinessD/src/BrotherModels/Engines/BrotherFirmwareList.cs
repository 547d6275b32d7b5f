/*
 * Queries four fixed SNMP OIDs on the wrapped printer and returns each response as text keyed by
 * its OID. The constructor stores the device that every query in LoadFirmWareVersions passes to
 * SnmpHelper.GetResponse.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.BrotherModels.Engines
{
    public class BrotherFirmwareList : BrotherStatistics
    {
        public BrotherFirmwareList(PrinterDevice printerDevice) : base()
        {
            Device = printerDevice;
        }
        public Dictionary<string, string> LoadFirmWareVersions()
        {
            // The queries run one after another while the dictionary is built, so if any response
            // is null, ToString throws and no partial dictionary is returned.
            return new Dictionary<string, string>()
            {
                { ".1.3.6.1.2.1.1.1.0", SnmpHelper.GetResponse(".1.3.6.1.2.1.1.1.0", Device).ToString() },
                { ".1.3.6.1.4.1.1240.2.3.4.1.4.0", SnmpHelper.GetResponse(".1.3.6.1.4.1.1240.2.3.4.1.4.0", Device).ToString() },
                { ".1.3.6.1.4.1.1240.2.3.4.6.5.0", SnmpHelper.GetResponse(".1.3.6.1.4.1.1240.2.3.4.6.5.0", Device).ToString() },
                { ".1.3.6.1.4.1.2435.2.4.3.1240.1.4.0", SnmpHelper.GetResponse(".1.3.6.1.4.1.2435.2.4.3.1240.1.4.0", Device).ToString() }
            };
        }
    }
}
