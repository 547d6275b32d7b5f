// Stand-in: part of the replacement for the SNMP client library (see SnmpClient.cs).
namespace NDDigital.Core.Net.Protocols.SNMP
{
    /// <summary>
    /// An agent that did not answer in time (ErrorStatus -1), or answered with an error status.
    /// </summary>
    public class SnmpException : Exception
    {
        public SnmpException(string message, int errorStatus) : base(message)
        {
            ErrorStatus = errorStatus;
        }

        /// <summary>The PDU error-status (2 noSuchName, ...), or -1 for a timeout.</summary>
        public int ErrorStatus { get; }
    }
}
