using System.Collections.Generic;

namespace dalvaLin.PrinterDataCollector.Domain.Features.Printers
{
    public interface IPrintersRepository
    {
        /// <summary>
        /// The stored printers that are not marked removed.
        /// </summary>
        List<Printer> GetNotRemoved();
    }
}
