using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using dalvaLin.PrinterDataCollector.Application.Features.Printers;
using dalvaLin.PrinterDataCollector.Domain.Features.Events;
using dalvaLin.PrinterDataCollector.Infra.CommunicationHelper;
using dalvaLin.PrinterDataCollector.Infra.Helper;
using dalvaLin.PrinterDataCollector.Infra.Settings;
using dalvaLin.PrintersMonitor.Business.Commons.Events;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrinterDataCollector.Application.Features.Events
{
    /// <summary>
    /// Compares each printer's current alerts with its stored open events: new alerts are stored,
    /// open events the printer no longer reports are marked solved.
    /// </summary>
    public class DeviceEventsCollectorService : IDeviceEventsCollectorService
    {
        private readonly IPrinterService _printerService;
        private readonly IPrinterCommunicationServiceFactory _communicationServiceFactory;
        private readonly IEventRepository _eventRepository;
        private readonly IRemoteLogger _remoteLogger;
        private readonly EventSettings _eventSettings;

        public DeviceEventsCollectorService(IPrinterService printerService,
            IPrinterCommunicationServiceFactory communicationServiceFactory,
            IEventRepository eventRepository,
            IRemoteLogger remoteLogger,
            EventSettings eventSettings)
        {
            _printerService = printerService;
            _communicationServiceFactory = communicationServiceFactory;
            _eventRepository = eventRepository;
            _remoteLogger = remoteLogger;
            _eventSettings = eventSettings;
        }

        /// <summary>
        /// A printer that does not answer is logged and skipped; the pass stops between printers
        /// when cancelled.
        /// </summary>
        public Task DoEventCollectorAllPrinters(CancellationToken cancellationToken)
        {
            foreach (KeyValuePair<int, PrinterDevice> printer in _printerService.GetPrintersToMonitor())
            {
                if (cancellationToken.IsCancellationRequested)
                {
                    break;
                }

                string name = $"Printer {printer.Key} ({printer.Value.IpAddressResolved})";
                List<Event> alerts;

                try
                {
                    alerts = _communicationServiceFactory.CreateEventsCommunicationService(printer.Value).GetEvents();
                }
                catch (Exception e)
                {
                    _remoteLogger.Log($"{name}: no answer: {e.Message}");
                    continue;
                }

                CollectPrinterEvents(printer.Key, name, alerts);
            }

            return Task.CompletedTask;
        }

        private void CollectPrinterEvents(int printerId, string name, List<Event> alerts)
        {
            alerts = alerts.Where(a => !_eventSettings.EventsRulesManager.DiscardEventRulesTest(a.Description, a.DescriptionCode)).ToList();
            List<Event> openEvents = _eventRepository.GetOpenEvents(printerId);

            foreach (Event alert in alerts.Where(a => !openEvents.Any(o => IsSameAlert(o, a))))
            {
                alert.PrinterDeviceID = printerId;
                _eventRepository.Insert(alert);
                _remoteLogger.Log($"{name}: new event {alert.DescriptionCode} {alert.Description}");
            }

            foreach (Event openEvent in openEvents.Where(o => !alerts.Any(a => IsSameAlert(o, a))))
            {
                openEvent.IsSolved = true;
                openEvent.DateSolved = TimeFormat.GetDateTimeNowToString();
                _eventRepository.Update(openEvent);
                _remoteLogger.Log($"{name}: solved event {openEvent.DescriptionCode} {openEvent.Description}");
            }
        }

        private static bool IsSameAlert(Event stored, Event alert)
        {
            return stored.DescriptionCode == alert.DescriptionCode && stored.Description == alert.Description;
        }
    }
}
