using dalvaLin.PrintersMonitor.Business.Commons.Comunication;

namespace dalvaLin.PrinterDataCollector.Domain.Features.SnmpEntries
{
    public interface ISnmpEntryRepository
    {
        SnmpEntry GetById(int id);
    }
}
