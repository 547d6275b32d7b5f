// Stand-in: part of the replacement for the SNMP client library (see SnmpClient.cs).
namespace NDDigital.Core.Net.Protocols.SNMP.SnmpV3
{
    public enum PrivProtocol
    {
        None,
        DES,
        AES128,
        AES192,
        AES256,
        TripleDES
    }
}
