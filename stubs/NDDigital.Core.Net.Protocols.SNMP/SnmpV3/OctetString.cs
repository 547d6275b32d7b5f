// Stand-in: part of the replacement for the SNMP client library that the business library names
// (NDDigital.Core.Net.Protocols.SNMP). An OCTET STRING value that is not printable text.
namespace NDDigital.Core.Net.Protocols.SNMP.SnmpV3
{
    public class OctetString
    {
        public OctetString(byte[] value)
        {
            Value = value ?? new byte[0];
        }

        public byte[] Value { get; }

        /// <summary>
        /// The bytes as hexadecimal with a "0x" prefix, the form the model files strip with Remove(0, 2).
        /// </summary>
        public override string ToString()
        {
            return "0x" + Convert.ToHexString(Value);
        }
    }
}
