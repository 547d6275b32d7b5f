using System;

namespace Bravivio.dalvaLin.PrintersMonitor.Business.Commons.Exceptions
{
    /// <summary>
    /// Thrown when a printer's web pages are in a language no parser reads.
    /// </summary>
    public class LanguagueException : Exception
    {
        public LanguagueException(string message) : base(message)
        {
        }
    }
}
