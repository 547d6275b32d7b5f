using System;

namespace Bravivio.dalvaLin.PrintersMonitor.Business.Commons.Exceptions
{
    /// <summary>
    /// Thrown when a socket exchange with the printer fails.
    /// </summary>
    public class SocketErrorException : Exception
    {
        public SocketErrorException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
