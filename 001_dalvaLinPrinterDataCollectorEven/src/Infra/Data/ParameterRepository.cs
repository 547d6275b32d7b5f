using dalvaLin.PrinterDataCollector.Domain.Features.Parameters;
using dalvaLin.PrinterDataCollector.Infra.Data.Common;
using dalvaLin.PrinterDataCollector.Infra.Data.Context;

namespace dalvaLin.PrinterDataCollector.Infra.Data
{
    public class ParameterRepository : IParameterRepository
    {
        private readonly ILiteDbContext _context;

        public ParameterRepository(ILiteDbContext context)
        {
            _context = context;
        }

        public string GetValue(string name)
        {
            return _context.Database.GetCollection<Parameter>(CollectionNames.Parameters).FindOne(p => p.Name == name)?.Value;
        }
    }
}
