using System.Collections.Generic;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrinterDataCollector.Application.Features.Printers
{
    public interface IPrinterService
    {
        /// <summary>
        /// The printers to watch, by their stored id.
        /// </summary>
        Dictionary<int, PrinterDevice> GetPrintersToMonitor();
    }
}
