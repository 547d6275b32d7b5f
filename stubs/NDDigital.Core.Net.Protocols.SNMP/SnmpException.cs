// Stand-in: part of the replacement for the SNMP client library (see SnmpClient.cs).
namespace NDDigital.Core.Net.Protocols.SNMP
{
    /// <summary>
    /// An agent that did not answer in time (ErrorStatus -1), answered with an error status, or
    /// refused a v3 request with a report (ErrorStatus -3: unknown user, wrong digest, ...).
    /// </summary>
    public class SnmpException : Exception
    {
        public SnmpException(string message, int errorStatus) : base(message)
        {
            ErrorStatus = errorStatus;
        }

        /// <summary>The PDU error-status (2 noSuchName, ...), -1 for a timeout, -3 for a v3 report.</summary>
        public int ErrorStatus { get; }
    }
}
