using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.Events.HtmlHelpers;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.CanonModels.Helpers
{
    /// <summary>
    /// Fetches the counter XML that a Maxify printer serves on its web interface.
    /// </summary>
    public class CanonMaxifyWebHelper
    {
        private readonly PrinterDevice _printerDevice;

        public CanonMaxifyWebHelper(PrinterDevice printerDevice)
        {
            _printerDevice = printerDevice;
        }

        /// <summary>
        /// The text of http://address/counters.xml; a failed request throws.
        /// </summary>
        public string GetMaxifyCountersXml()
        {
            return new HttpInspector("http://" + _printerDevice.IpAddressResolved + "/counters.xml").RequestHTML();
        }
    }
}
