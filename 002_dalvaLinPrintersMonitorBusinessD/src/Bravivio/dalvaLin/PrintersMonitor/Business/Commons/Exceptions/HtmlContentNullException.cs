using System;

namespace Bravivio.dalvaLin.PrintersMonitor.Business.Commons.Exceptions
{
    /// <summary>
    /// Thrown when a page the printer sends holds nothing to read.
    /// </summary>
    public class HtmlContentNullException : Exception
    {
        public HtmlContentNullException(string message) : base(message)
        {
        }
    }
}
