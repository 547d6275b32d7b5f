using System.Collections.Generic;
using System.Linq;
using dalvaLin.PrinterDataCollector.Application.Features.AddressesToMonitor.Interfaces;
using dalvaLin.PrinterDataCollector.Domain.Features.AddressesToMonitor;
using dalvaLin.PrinterDataCollector.Infra.Data.Common;
using dalvaLin.PrinterDataCollector.Infra.Data.Context;

namespace dalvaLin.PrinterDataCollector.Application.Features.AddressesToMonitor
{
    public class AddressToMonitorRepository : IAddressToMonitorRepository
    {
        private readonly ILiteDbContext _context;

        public AddressToMonitorRepository(ILiteDbContext context)
        {
            _context = context;
        }

        public List<AddressToMonitor> GetAll()
        {
            return _context.Database.GetCollection<AddressToMonitor>(CollectionNames.AddressesToMonitor).FindAll().ToList();
        }
    }
}
