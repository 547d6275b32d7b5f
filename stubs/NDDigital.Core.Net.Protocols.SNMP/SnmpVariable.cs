// Stand-in: part of the replacement for the SNMP client library (see SnmpClient.cs).
namespace NDDigital.Core.Net.Protocols.SNMP
{
    /// <summary>
    /// One variable binding of an answer.
    /// </summary>
    public class SnmpVariable
    {
        public SnmpVariable(string oid, SnmpValueType type, object value)
        {
            Oid = oid;
            Type = type;
            Value = value;
        }

        /// <summary>Dotted form without a leading dot, e.g. "1.3.6.1.2.1.1.1.0".</summary>
        public string Oid { get; }

        public SnmpValueType Type { get; }

        /// <summary>
        /// INTEGER as int, OCTET STRING and Opaque as byte[], OBJECT IDENTIFIER as its dotted string,
        /// IpAddress as IPAddress, Counter32/Gauge32/TimeTicks as uint, Counter64 as ulong; null for
        /// NULL, noSuchObject, noSuchInstance and endOfMibView.
        /// </summary>
        public object Value { get; }
    }
}
