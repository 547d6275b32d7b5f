using dalvaLin.PrinterDataCollector.Domain.Features.SnmpEntries;
using dalvaLin.PrinterDataCollector.Infra.Data.Common;
using dalvaLin.PrinterDataCollector.Infra.Data.Context;
using dalvaLin.PrintersMonitor.Business.Commons.Comunication;

namespace dalvaLin.PrinterDataCollector.Infra.Data
{
    public class SnmpEntryRepository : ISnmpEntryRepository
    {
        private readonly ILiteDbContext _context;

        public SnmpEntryRepository(ILiteDbContext context)
        {
            _context = context;
        }

        public SnmpEntry GetById(int id)
        {
            return _context.Database.GetCollection<SnmpEntry>(CollectionNames.SnmpEntries).FindById(id);
        }
    }
}
