/*
 * Reads the firmware version from one SNMP OID, stores it on the device as well as returning it,
 * and hands counter loading to SharpDefaultEngine for the same device.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.SharpModels
{
    public class MXM905 : SharpStatistics
    {

        public MXM905(PrinterDevice printerDevice)
        {
            cj = printerDevice;
        }

        public override string GetFirmwareVersion()
        {
            return cj.FirmwareVersion = SnmpHelper.GetResponse(".1.3.6.1.2.1.43.15.1.1.6.1.1", cj).ToString();
        }

        public override void LoadCountersList()
        {
            new Engines.SharpDefaultEngine(cj).LoadCountersList();
        }
    }
}
