// Stand-in: part of the replacement for the SNMP client library (see SnmpClient.cs).
using System.Net;

namespace NDDigital.Core.Net.Protocols.SNMP
{
    /// <summary>
    /// The BER encoding of the ASN.1 values SNMP messages are made of.
    /// </summary>
    internal static class Ber
    {
        public const byte Integer = 0x02;
        public const byte OctetString = 0x04;
        public const byte Null = 0x05;
        public const byte ObjectIdentifier = 0x06;
        public const byte Sequence = 0x30;

        public static byte[] Tlv(byte tag, byte[] content)
        {
            var bytes = new List<byte> { tag };

            if (content.Length < 0x80)
            {
                bytes.Add((byte)content.Length);
            }
            else
            {
                byte[] length = BitConverter.GetBytes(content.Length).Reverse().SkipWhile(b => b == 0).ToArray();
                bytes.Add((byte)(0x80 | length.Length));
                bytes.AddRange(length);
            }

            bytes.AddRange(content);
            return bytes.ToArray();
        }

        public static byte[] Concat(params byte[][] items)
        {
            return items.SelectMany(item => item).ToArray();
        }

        public static byte[] EncodeInteger(long value)
        {
            byte[] bytes = BitConverter.GetBytes(value).Reverse().ToArray();
            int skip = 0;

            // Leading bytes that only repeat the sign are dropped.
            while (skip < bytes.Length - 1 &&
                   ((bytes[skip] == 0x00 && (bytes[skip + 1] & 0x80) == 0) ||
                    (bytes[skip] == 0xFF && (bytes[skip + 1] & 0x80) != 0)))
            {
                skip++;
            }

            return Tlv(Integer, bytes.Skip(skip).ToArray());
        }

        public static byte[] EncodeOid(string oid)
        {
            uint[] parts = oid.Trim('.').Split('.').Select(uint.Parse).ToArray();
            var bytes = new List<byte> { (byte)(parts[0] * 40 + parts[1]) };

            foreach (uint part in parts.Skip(2))
            {
                var chunk = new Stack<byte>();
                uint rest = part;
                chunk.Push((byte)(rest & 0x7F));

                while ((rest >>= 7) > 0)
                {
                    chunk.Push((byte)(0x80 | (rest & 0x7F)));
                }

                bytes.AddRange(chunk);
            }

            return Tlv(ObjectIdentifier, bytes.ToArray());
        }

        public static string DecodeOid(byte[] content)
        {
            var parts = new List<ulong> { (ulong)(content[0] / 40), (ulong)(content[0] % 40) };
            ulong value = 0;

            foreach (byte b in content.Skip(1))
            {
                value = (value << 7) | (byte)(b & 0x7F);

                if ((b & 0x80) == 0)
                {
                    parts.Add(value);
                    value = 0;
                }
            }

            return string.Join(".", parts);
        }

        public static long DecodeInteger(byte[] content)
        {
            long value = (content.Length > 0 && (content[0] & 0x80) != 0) ? -1 : 0;

            foreach (byte b in content)
            {
                value = (value << 8) | b;
            }

            return value;
        }

        /// <summary>
        /// The value of one variable binding, as SnmpVariable.Value describes.
        /// </summary>
        public static object DecodeValue(byte tag, byte[] content)
        {
            switch ((SnmpValueType)tag)
            {
                case SnmpValueType.Integer:
                    return (int)DecodeInteger(content);
                case SnmpValueType.OctetString:
                case SnmpValueType.Opaque:
                    return content;
                case SnmpValueType.ObjectIdentifier:
                    return DecodeOid(content);
                case SnmpValueType.IpAddress:
                    return new IPAddress(content);
                case SnmpValueType.Counter32:
                case SnmpValueType.Gauge32:
                case SnmpValueType.TimeTicks:
                    return (uint)(ulong)DecodeInteger(new byte[] { 0 }.Concat(content).ToArray());
                case SnmpValueType.Counter64:
                    return (ulong)DecodeInteger(new byte[] { 0 }.Concat(content).ToArray());
                default:
                    return null;
            }
        }
    }
}
