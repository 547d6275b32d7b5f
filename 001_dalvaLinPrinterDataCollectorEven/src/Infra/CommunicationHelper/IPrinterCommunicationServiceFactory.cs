using dalvaLin.PrinterDataCollector.Infra.CommunicationHelper.Events;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrinterDataCollector.Infra.CommunicationHelper
{
    public interface IPrinterCommunicationServiceFactory
    {
        IEventsCommunicationService CreateEventsCommunicationService(PrinterDevice printerDevice);
    }
}
