// Stand-in: part of the replacement for the SNMP client library (see SnmpClient.cs).
namespace NDDigital.Core.Net.Protocols.SNMP.SnmpV3
{
    public enum AuthProtocol
    {
        None,
        MD5,
        SHA1
    }
}
