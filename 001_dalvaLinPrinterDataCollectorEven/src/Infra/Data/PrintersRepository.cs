using System.Collections.Generic;
using System.Linq;
using dalvaLin.PrinterDataCollector.Domain.Features.Printers;
using dalvaLin.PrinterDataCollector.Infra.Data.Common;
using dalvaLin.PrinterDataCollector.Infra.Data.Context;

namespace dalvaLin.PrinterDataCollector.Infra.Data
{
    public class PrintersRepository : IPrintersRepository
    {
        private readonly ILiteDbContext _context;

        public PrintersRepository(ILiteDbContext context)
        {
            _context = context;
        }

        public List<Printer> GetNotRemoved()
        {
            return _context.Database.GetCollection<Printer>(CollectionNames.Printers).Find(p => p.IsRemoved == false).ToList();
        }
    }
}
