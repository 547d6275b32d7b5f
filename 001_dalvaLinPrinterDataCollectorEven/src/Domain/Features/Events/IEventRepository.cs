using System.Collections.Generic;
using dalvaLin.PrintersMonitor.Business.Commons.Events;

namespace dalvaLin.PrinterDataCollector.Domain.Features.Events
{
    public interface IEventRepository
    {
        /// <summary>
        /// The stored events of one printer that are not solved yet.
        /// </summary>
        List<Event> GetOpenEvents(int printerId);

        void Insert(Event printerEvent);

        void Update(Event printerEvent);
    }
}
