using System.Threading;
using System.Threading.Tasks;

namespace dalvaLin.PrinterDataCollector.Application.Features.Events
{
    public interface IDeviceEventsCollectorService
    {
        /// <summary>
        /// One collection pass over every printer to watch.
        /// </summary>
        Task DoEventCollectorAllPrinters(CancellationToken cancellationToken);
    }
}
