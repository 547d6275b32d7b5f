using System.Collections.Generic;
using dalvaLin.PrintersMonitor.Business.Commons.Events;

namespace dalvaLin.PrinterDataCollector.Infra.CommunicationHelper.Events
{
    public interface IEventsCommunicationService
    {
        /// <summary>
        /// The alerts the printer reports now; throws when the printer does not answer.
        /// </summary>
        List<Event> GetEvents();
    }
}
