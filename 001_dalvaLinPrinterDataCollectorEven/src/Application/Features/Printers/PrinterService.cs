using System.Collections.Generic;
using System.Linq;
using dalvaLin.PrinterDataCollector.Application.Features.AddressesToMonitor.Interfaces;
using dalvaLin.PrinterDataCollector.Domain.Features.Printers;
using dalvaLin.PrinterDataCollector.Domain.Features.SnmpEntries;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrinterDataCollector.Application.Features.Printers
{
    public class PrinterService : IPrinterService
    {
        private readonly IPrintersRepository _printersRepository;
        private readonly IAddressToMonitorRepository _addressToMonitorRepository;
        private readonly ISnmpEntryRepository _snmpEntryRepository;

        public PrinterService(IPrintersRepository printersRepository,
            IAddressToMonitorRepository addressToMonitorRepository,
            ISnmpEntryRepository snmpEntryRepository)
        {
            _printersRepository = printersRepository;
            _addressToMonitorRepository = addressToMonitorRepository;
            _snmpEntryRepository = snmpEntryRepository;
        }

        /// <summary>
        /// The stored printers not removed whose address is monitored, each as a business device
        /// read at that address with its SNMP entry.
        /// </summary>
        public Dictionary<int, PrinterDevice> GetPrintersToMonitor()
        {
            var addresses = _addressToMonitorRepository.GetAll().Select(a => a.Address).ToList();

            return _printersRepository.GetNotRemoved()
                .Where(p => addresses.Contains(p.Address))
                .ToDictionary(p => p.Id, p => new PrinterDevice
                {
                    IpAddressResolved = p.Address,
                    SnmpEntry = _snmpEntryRepository.GetById(p.SnmpEntryId)
                });
        }
    }
}
