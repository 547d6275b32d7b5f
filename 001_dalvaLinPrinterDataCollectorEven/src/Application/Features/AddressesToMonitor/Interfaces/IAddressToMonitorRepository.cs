using System.Collections.Generic;
using dalvaLin.PrinterDataCollector.Domain.Features.AddressesToMonitor;

namespace dalvaLin.PrinterDataCollector.Application.Features.AddressesToMonitor.Interfaces
{
    public interface IAddressToMonitorRepository
    {
        List<AddressToMonitor> GetAll();
    }
}
