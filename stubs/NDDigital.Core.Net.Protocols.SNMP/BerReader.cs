// Stand-in: part of the replacement for the SNMP client library (see SnmpClient.cs).
namespace NDDigital.Core.Net.Protocols.SNMP
{
    /// <summary>
    /// Reads BER values one after another from a buffer.
    /// </summary>
    internal class BerReader
    {
        private readonly byte[] _data;
        private int _position;

        public BerReader(byte[] data)
        {
            _data = data;
        }

        public bool HasMore
        {
            get { return _position < _data.Length; }
        }

        /// <summary>
        /// The next value's content; tag is set to its tag.
        /// </summary>
        public byte[] Read(out byte tag)
        {
            tag = _data[_position++];
            int length = _data[_position++];

            if ((length & 0x80) != 0)
            {
                int count = length & 0x7F;
                length = 0;

                for (int i = 0; i < count; i++)
                {
                    length = (length << 8) | _data[_position++];
                }
            }

            byte[] content = new byte[length];
            Array.Copy(_data, _position, content, 0, length);
            _position += length;
            return content;
        }

        public byte[] Read(byte expectedTag)
        {
            byte[] content = Read(out byte tag);

            if (tag != expectedTag)
            {
                throw new SnmpException($"Expected BER tag 0x{expectedTag:X2}, got 0x{tag:X2}.", -2);
            }

            return content;
        }

        public long ReadInteger()
        {
            return Ber.DecodeInteger(Read(Ber.Integer));
        }
    }
}
