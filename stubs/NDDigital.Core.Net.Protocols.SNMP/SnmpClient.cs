// Stand-in: replacement for the SNMP client library that the business library names
// (NDDigital.Core.Net.Protocols.SNMP); no SNMP package is served here. It speaks real SNMP
// (RFC 1157, RFC 3416) over UDP; v3 in SnmpV3/UserSecurityModel.cs.
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace NDDigital.Core.Net.Protocols.SNMP
{
    /// <summary>
    /// Sends SNMP requests to one agent and returns the variable bindings of its answer.
    /// </summary>
    public class SnmpClient
    {
        internal const byte GetRequestPdu = 0xA0;
        internal const byte GetNextRequestPdu = 0xA1;
        internal const byte ResponsePdu = 0xA2;
        internal const byte GetBulkRequestPdu = 0xA5;

        private static int _lastRequestId = Environment.TickCount & 0x7FFFFFF;
        private SnmpV3.UserSecurityModel _userSecurityModel;

        public SnmpClient(IPEndPoint agent, SnmpVersion version, string community, int timeout, int retries)
        {
            Agent = agent;
            Version = version;
            Community = community;
            Timeout = timeout;
            Retries = retries;
        }

        public IPEndPoint Agent { get; }
        public SnmpVersion Version { get; }
        public string Community { get; }
        /// <summary>Milliseconds to wait for each answer.</summary>
        public int Timeout { get; }
        /// <summary>Requests sent again after the first one times out.</summary>
        public int Retries { get; }
        /// <summary>The v3 user settings, used when Version is V3.</summary>
        public SnmpV3.SnmpV3Security Security { get; set; }

        public IList<SnmpVariable> Get(params string[] oids)
        {
            return Request(Version, GetRequestPdu, oids, 0, 0);
        }

        public IList<SnmpVariable> GetNext(params string[] oids)
        {
            return Request(Version, GetNextRequestPdu, oids, 0, 0);
        }

        /// <summary>
        /// GET-BULK exists from v2c on, so a v1 client asks it in v2c.
        /// </summary>
        public IList<SnmpVariable> GetBulk(string[] oids, int nonRepeaters, int maxRepetitions)
        {
            return Request(Version == SnmpVersion.V1 ? SnmpVersion.V2c : Version, GetBulkRequestPdu, oids, nonRepeaters, maxRepetitions);
        }

        private IList<SnmpVariable> Request(SnmpVersion version, byte pduType, string[] oids, int nonRepeaters, int maxRepetitions)
        {
            if (version == SnmpVersion.V3)
            {
                _userSecurityModel ??= new SnmpV3.UserSecurityModel(this);
                return _userSecurityModel.Request(pduType, oids, nonRepeaters, maxRepetitions);
            }

            int requestId = Interlocked.Increment(ref _lastRequestId);
            byte[] pdu = EncodePdu(pduType, requestId, nonRepeaters, maxRepetitions, oids);
            byte[] message = Ber.Tlv(Ber.Sequence, Ber.Concat(
                Ber.EncodeInteger(version == SnmpVersion.V1 ? 0 : 1),
                Ber.Tlv(Ber.OctetString, Encoding.ASCII.GetBytes(Community ?? string.Empty)),
                pdu));

            return Exchange(message, answer =>
            {
                var reader = new BerReader(new BerReader(answer).Read(Ber.Sequence));
                reader.ReadInteger();
                reader.Read(Ber.OctetString);
                return DecodePdu(reader.Read(ResponsePdu), requestId);
            });
        }

        /// <summary>
        /// Sends the message and hands each datagram that comes back to decode, until decode
        /// returns the answer (null skips a stray datagram); sent again on each timeout.
        /// </summary>
        internal IList<SnmpVariable> Exchange(byte[] message, Func<byte[], IList<SnmpVariable>> decode)
        {
            using var socket = new Socket(Agent.AddressFamily, SocketType.Dgram, ProtocolType.Udp);
            socket.Connect(Agent);
            byte[] buffer = new byte[65535];

            for (int attempt = 0; attempt <= Retries; attempt++)
            {
                socket.Send(message);
                DateTime deadline = DateTime.UtcNow.AddMilliseconds(Timeout);

                while (DateTime.UtcNow < deadline)
                {
                    socket.ReceiveTimeout = Math.Max(1, (int)(deadline - DateTime.UtcNow).TotalMilliseconds);
                    int received;

                    try
                    {
                        received = socket.Receive(buffer);
                    }
                    catch (SocketException)
                    {
                        // A timeout, or the port refused (ICMP unreachable): try again.
                        break;
                    }

                    IList<SnmpVariable> variables = decode(buffer.Take(received).ToArray());

                    if (variables != null)
                    {
                        return variables;
                    }
                }
            }

            throw new SnmpException($"No answer from {Agent} after {Retries + 1} requests.", -1);
        }

        internal static byte[] EncodePdu(byte pduType, int requestId, int nonRepeaters, int maxRepetitions, string[] oids)
        {
            byte[] bindings = Ber.Concat(oids.Select(oid =>
                Ber.Tlv(Ber.Sequence, Ber.Concat(Ber.EncodeOid(oid), Ber.Tlv(Ber.Null, new byte[0])))).ToArray());

            return Ber.Tlv(pduType, Ber.Concat(
                Ber.EncodeInteger(requestId),
                Ber.EncodeInteger(nonRepeaters),
                Ber.EncodeInteger(maxRepetitions),
                Ber.Tlv(Ber.Sequence, bindings)));
        }

        /// <summary>
        /// The bindings of a response PDU to the request requestId; null for another request's
        /// answer. An error status throws.
        /// </summary>
        internal static IList<SnmpVariable> DecodePdu(byte[] pdu, int requestId)
        {
            var reader = new BerReader(pdu);

            if (reader.ReadInteger() != requestId)
            {
                return null;
            }

            int errorStatus = (int)reader.ReadInteger();
            int errorIndex = (int)reader.ReadInteger();

            if (errorStatus != 0)
            {
                throw new SnmpException($"The agent answered with error status {errorStatus} at binding {errorIndex}.", errorStatus);
            }

            var variables = new List<SnmpVariable>();
            var bindings = new BerReader(reader.Read(Ber.Sequence));

            while (bindings.HasMore)
            {
                var binding = new BerReader(bindings.Read(Ber.Sequence));
                string oid = Ber.DecodeOid(binding.Read(Ber.ObjectIdentifier));
                byte[] content = binding.Read(out byte tag);
                variables.Add(new SnmpVariable(oid, (SnmpValueType)tag, Ber.DecodeValue(tag, content)));
            }

            return variables;
        }
    }
}
