// Stand-in: part of the replacement for the SNMP client library (see SnmpClient.cs). SNMP v3
// messages (RFC 3412) with the user-based security model (RFC 3414; AES-128 from RFC 3826;
// AES-192/256 and 3DES-EDE with the key extension of draft-reeder-snmpv3-usm-3desede, as
// snmpsim's AES192, AES256 and 3DES users and Cisco have it).
using System.Security.Cryptography;
using System.Text;

namespace NDDigital.Core.Net.Protocols.SNMP.SnmpV3
{
    /// <summary>
    /// Sends a client's requests as SNMP v3 with its Security settings: discovers the agent's
    /// engine first, then authenticates and encrypts as the user's security level says.
    /// </summary>
    internal class UserSecurityModel
    {
        private const byte ReportPdu = 0xA8;
        private const byte AuthFlag = 0x01;
        private const byte PrivFlag = 0x02;
        private const byte ReportableFlag = 0x04;
        private const string NotInTimeWindows = "1.3.6.1.6.3.15.1.1.2.0";

        private static int _lastMessageId = Environment.TickCount & 0x7FFFFFF;
        private static long _lastSalt = Environment.TickCount64;

        private readonly SnmpClient _client;
        private readonly SnmpV3Security _security;
        private byte[] _engineId = new byte[0];
        private int _boots;
        private int _time;
        private byte[] _authKey;
        private byte[] _privKey;

        public UserSecurityModel(SnmpClient client)
        {
            _client = client;
            _security = client.Security ?? new SnmpV3Security();
        }

        public IList<SnmpVariable> Request(byte pduType, string[] oids, int nonRepeaters, int maxRepetitions)
        {
            if (_engineId.Length == 0)
            {
                // Discovery: an empty GET from no user; the agent's report names its engine and clock.
                Send(false, SnmpClient.GetRequestPdu, new string[0], 0, 0, out _);
                _authKey = LocalizedKey(Encoding.UTF8.GetBytes(_security.AuthPassword ?? string.Empty));
                _privKey = LocalizedKey(Encoding.UTF8.GetBytes(_security.PrivPassword ?? string.Empty));

                // A key too short for the cipher grows by the localised key of itself, taken as a password.
                while (_security.PrivProtocol != PrivProtocol.None && _privKey.Length < (IsAes ? AesKeySize : DesKeySize + 8))
                {
                    _privKey = Ber.Concat(_privKey, LocalizedKey(_privKey));
                }
            }

            IList<SnmpVariable> variables = Send(true, pduType, oids, nonRepeaters, maxRepetitions, out bool report);

            if (report && variables.FirstOrDefault()?.Oid == NotInTimeWindows)
            {
                // The report has set the agent's clock: ask again in its time window.
                variables = Send(true, pduType, oids, nonRepeaters, maxRepetitions, out report);
            }

            if (report)
            {
                throw new SnmpException($"The agent refused the request with report {variables.FirstOrDefault()?.Oid}.", -3);
            }

            return variables;
        }

        /// <summary>
        /// One request and its answer (a response, or a report when report is true). Every answer
        /// updates the agent's engine ID, boots and time.
        /// </summary>
        private IList<SnmpVariable> Send(bool asUser, byte pduType, string[] oids, int nonRepeaters, int maxRepetitions, out bool report)
        {
            bool auth = asUser && _security.AuthProtocol != AuthProtocol.None;
            bool priv = auth && _security.PrivProtocol != PrivProtocol.None;
            byte flags = (byte)(ReportableFlag | (auth ? AuthFlag : 0) | (priv ? PrivFlag : 0));
            byte[] userName = Encoding.UTF8.GetBytes(asUser ? _security.UserName ?? string.Empty : string.Empty);
            int requestId = Interlocked.Increment(ref _lastMessageId);

            byte[] scopedPdu = Ber.Tlv(Ber.Sequence, Ber.Concat(
                Ber.Tlv(Ber.OctetString, _engineId),
                Ber.Tlv(Ber.OctetString, Encoding.UTF8.GetBytes(_security.ContextName ?? string.Empty)),
                SnmpClient.EncodePdu(pduType, requestId, nonRepeaters, maxRepetitions, oids)));
            byte[] salt = new byte[0];
            byte[] msgData = priv ? Ber.Tlv(Ber.OctetString, Encrypt(scopedPdu, out salt)) : scopedPdu;

            Func<byte[], byte[]> encode = authParams => Ber.Tlv(Ber.Sequence, Ber.Concat(
                Ber.EncodeInteger(3),
                Ber.Tlv(Ber.Sequence, Ber.Concat(
                    Ber.EncodeInteger(requestId),
                    Ber.EncodeInteger(65507),
                    Ber.Tlv(Ber.OctetString, new[] { flags }),
                    Ber.EncodeInteger(3))),
                Ber.Tlv(Ber.OctetString, Ber.Tlv(Ber.Sequence, Ber.Concat(
                    Ber.Tlv(Ber.OctetString, _engineId),
                    Ber.EncodeInteger(_boots),
                    Ber.EncodeInteger(_time),
                    Ber.Tlv(Ber.OctetString, userName),
                    Ber.Tlv(Ber.OctetString, authParams),
                    Ber.Tlv(Ber.OctetString, salt)))),
                msgData));

            // The digest is the first 12 bytes of the HMAC of the message with 12 zero bytes in its place.
            byte[] message = encode(auth ? new byte[12] : new byte[0]);
            message = auth ? encode(Hmac(message).Take(12).ToArray()) : message;
            bool isReport = false;

            IList<SnmpVariable> variables = _client.Exchange(message, answer =>
            {
                var reader = new BerReader(new BerReader(answer).Read(Ber.Sequence));
                reader.ReadInteger();
                var header = new BerReader(reader.Read(Ber.Sequence));

                if (header.ReadInteger() != requestId)
                {
                    return null;
                }

                header.ReadInteger();
                bool encrypted = (header.Read(Ber.OctetString)[0] & PrivFlag) != 0;
                var usm = new BerReader(new BerReader(reader.Read(Ber.OctetString)).Read(Ber.Sequence));
                _engineId = usm.Read(Ber.OctetString);
                _boots = (int)usm.ReadInteger();
                _time = (int)usm.ReadInteger();
                usm.Read(Ber.OctetString);
                usm.Read(Ber.OctetString);
                byte[] answerSalt = usm.Read(Ber.OctetString);

                byte[] scoped = encrypted ? new BerReader(Decrypt(reader.Read(Ber.OctetString), answerSalt)).Read(Ber.Sequence) : reader.Read(Ber.Sequence);
                var scopedReader = new BerReader(scoped);
                scopedReader.Read(Ber.OctetString);
                scopedReader.Read(Ber.OctetString);
                byte[] pdu = scopedReader.Read(out byte tag);
                isReport = tag == ReportPdu;

                // A report may carry another request ID (or none it could read).
                return SnmpClient.DecodePdu(pdu, isReport ? (int)new BerReader(pdu).ReadInteger() : requestId);
            });

            report = isReport;
            return variables;
        }

        private byte[] Hash(byte[] data)
        {
            return _security.AuthProtocol == AuthProtocol.MD5 ? MD5.HashData(data) : SHA1.HashData(data);
        }

        private byte[] Hmac(byte[] data)
        {
            return _security.AuthProtocol == AuthProtocol.MD5 ? HMACMD5.HashData(_authKey, data) : HMACSHA1.HashData(_authKey, data);
        }

        /// <summary>
        /// RFC 3414 A.2: the password repeated over 1 MB and hashed, then localised to the agent's engine.
        /// </summary>
        private byte[] LocalizedKey(byte[] password)
        {
            byte[] expanded = new byte[1048576];

            for (int i = 0; i < expanded.Length && password.Length > 0; i++)
            {
                expanded[i] = password[i % password.Length];
            }

            byte[] key = Hash(expanded);
            return Hash(Ber.Concat(key, _engineId, key));
        }

        /// <summary>
        /// DES and 3DES: CBC with IV = salt XOR the pre-IV after the key, salt = boots and a counter.
        /// AES: CFB128 with IV = boots, time and the salt, a 64-bit counter.
        /// </summary>
        private byte[] Encrypt(byte[] scopedPdu, out byte[] salt)
        {
            long counter = Interlocked.Increment(ref _lastSalt);

            if (IsAes)
            {
                salt = BigEndian(counter);
                using Aes aes = Aes.Create();
                aes.Key = _privKey.Take(AesKeySize).ToArray();
                byte[] iv = Ber.Concat(BigEndian(_boots), BigEndian(_time), salt);
                return aes.EncryptCfb(Padded(scopedPdu, 16), iv, PaddingMode.None, 128).Take(scopedPdu.Length).ToArray();
            }

            salt = Ber.Concat(BigEndian(_boots), BigEndian((int)counter));
            using SymmetricAlgorithm des = CreateDes();
            return des.EncryptCbc(Padded(scopedPdu, 8), DesIv(salt), PaddingMode.None);
        }

        private byte[] Decrypt(byte[] encrypted, byte[] salt)
        {
            if (IsAes)
            {
                using Aes aes = Aes.Create();
                aes.Key = _privKey.Take(AesKeySize).ToArray();
                byte[] iv = Ber.Concat(BigEndian(_boots), BigEndian(_time), salt);
                return aes.DecryptCfb(Padded(encrypted, 16), iv, PaddingMode.None, 128).Take(encrypted.Length).ToArray();
            }

            using SymmetricAlgorithm des = CreateDes();
            return des.DecryptCbc(encrypted, DesIv(salt), PaddingMode.None);
        }

        private bool IsAes
        {
            get { return _security.PrivProtocol >= PrivProtocol.AES128 && _security.PrivProtocol <= PrivProtocol.AES256; }
        }

        private int AesKeySize
        {
            get { return _security.PrivProtocol == PrivProtocol.AES128 ? 16 : _security.PrivProtocol == PrivProtocol.AES192 ? 24 : 32; }
        }

        /// <summary>
        /// DES takes key bytes 0-7 and pre-IV 8-15; 3DES key bytes 0-23 and pre-IV 24-31.
        /// </summary>
        private int DesKeySize
        {
            get { return _security.PrivProtocol == PrivProtocol.DES ? 8 : 24; }
        }

        private SymmetricAlgorithm CreateDes()
        {
            SymmetricAlgorithm des = _security.PrivProtocol == PrivProtocol.DES ? DES.Create() : TripleDES.Create();
            des.Key = _privKey.Take(DesKeySize).ToArray();
            return des;
        }

        private byte[] DesIv(byte[] salt)
        {
            return salt.Select((b, i) => (byte)(b ^ _privKey[DesKeySize + i])).ToArray();
        }

        private static byte[] Padded(byte[] data, int block)
        {
            return data.Concat(new byte[(block - data.Length % block) % block]).ToArray();
        }

        private static byte[] BigEndian(int value)
        {
            return BitConverter.GetBytes(value).Reverse().ToArray();
        }

        private static byte[] BigEndian(long value)
        {
            return BitConverter.GetBytes(value).Reverse().ToArray();
        }
    }
}
