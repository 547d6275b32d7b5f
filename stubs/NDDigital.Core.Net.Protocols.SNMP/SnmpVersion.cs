// Stand-in: part of the replacement for the SNMP client library that the business library names
// (NDDigital.Core.Net.Protocols.SNMP). No package serves it here; see stubs/README in the root README.
namespace NDDigital.Core.Net.Protocols.SNMP
{
    /// <summary>
    /// The SNMP protocol version a device is read with.
    /// </summary>
    public enum SnmpVersion
    {
        V1,
        V2c,
        V3
    }
}
