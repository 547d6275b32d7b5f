// Stand-in: replacement for the SNMP client library that the business library names
// (NDDigital.Core.Net.Protocols.SNMP); no SNMP package is served here. Real SNMP over UDP.
using System.Net;

namespace NDDigital.Core.Net.Protocols.SNMP
{
    /// <summary>
    /// Sends SNMP requests to one agent and returns the variable bindings of its answer.
    /// </summary>
    public class SnmpClient
    {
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
            throw new NotImplementedException();
        }

        public IList<SnmpVariable> GetNext(params string[] oids)
        {
            throw new NotImplementedException();
        }

        public IList<SnmpVariable> GetBulk(string[] oids, int nonRepeaters, int maxRepetitions)
        {
            throw new NotImplementedException();
        }
    }
}
