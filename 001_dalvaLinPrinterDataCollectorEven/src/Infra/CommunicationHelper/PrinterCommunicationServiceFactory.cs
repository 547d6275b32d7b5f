using dalvaLin.PrinterDataCollector.Infra.CommunicationHelper.Events;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrinterDataCollector.Infra.CommunicationHelper
{
    /// <summary>
    /// Gives the service that reads one printer; events are read over SNMP.
    /// </summary>
    public class PrinterCommunicationServiceFactory : IPrinterCommunicationServiceFactory
    {
        public IEventsCommunicationService CreateEventsCommunicationService(PrinterDevice printerDevice)
        {
            return new EventsCommunicationService(printerDevice);
        }
    }
}
