using System;

namespace Bravivio.dalvaLin.PrintersMonitor.Business.Commons.Exceptions
{
    /// <summary>
    /// Thrown when a printer's XML page cannot be loaded.
    /// </summary>
    public class LoadXmlException : Exception
    {
        public LoadXmlException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
