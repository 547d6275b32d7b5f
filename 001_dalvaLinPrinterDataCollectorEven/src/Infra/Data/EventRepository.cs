using System.Collections.Generic;
using System.Linq;
using dalvaLin.PrinterDataCollector.Domain.Features.Events;
using dalvaLin.PrinterDataCollector.Infra.Data.Common;
using dalvaLin.PrinterDataCollector.Infra.Data.Context;
using dalvaLin.PrintersMonitor.Business.Commons.Events;
using LiteDB;

namespace dalvaLin.PrinterDataCollector.Infra.Data
{
    public class EventRepository : IEventRepository
    {
        private readonly ILiteDbContext _context;

        public EventRepository(ILiteDbContext context)
        {
            _context = context;
        }

        public List<Event> GetOpenEvents(int printerId)
        {
            return Events.Find(e => e.PrinterDeviceID == printerId && e.IsSolved == false).ToList();
        }

        public void Insert(Event printerEvent)
        {
            Events.Insert(printerEvent);
        }

        public void Update(Event printerEvent)
        {
            Events.Update(printerEvent);
        }

        private ILiteCollection<Event> Events
        {
            get { return _context.Database.GetCollection<Event>(CollectionNames.Events); }
        }
    }
}
