// Stand-in: part of the replacement for the SNMP client library (see SnmpClient.cs).
namespace NDDigital.Core.Net.Protocols.SNMP.SnmpV3
{
    /// <summary>
    /// User-based security model settings for an SNMP v3 request.
    /// </summary>
    public class SnmpV3Security
    {
        public string UserName { get; set; } = string.Empty;
        public AuthProtocol AuthProtocol { get; set; }
        public string AuthPassword { get; set; } = string.Empty;
        public PrivProtocol PrivProtocol { get; set; }
        public string PrivPassword { get; set; } = string.Empty;
        public string ContextName { get; set; } = string.Empty;
    }
}
