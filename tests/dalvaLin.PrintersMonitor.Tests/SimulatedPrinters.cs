using dalvaLin.PrintersMonitor.Business.Commons.Comunication;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Tests
{
    /// <summary>
    /// The printers that snmpsimd serves from stubs/printers (started by .ci/run), each picked by
    /// its SNMP community. PRINTER_SIM_ADDRESS points the tests at another address.
    /// </summary>
    public static class SimulatedPrinters
    {
        public static string Address
        {
            get { return Environment.GetEnvironmentVariable("PRINTER_SIM_ADDRESS") ?? "127.0.0.1"; }
        }

        public static PrinterDevice Device(string community)
        {
            return new PrinterDevice
            {
                IpAddressResolved = Address,
                SnmpEntry = new SnmpEntry { CommunityRead = community, Timeout = 2000, Retries = 1 }
            };
        }
    }
}
