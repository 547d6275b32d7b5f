using System.Linq;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.Events.HtmlHelpers;
using HtmlAgilityPack;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.HPModels.HPWebParser
{
    /// <summary>
    /// Reads the usage page of a FutureSmart printer, fetched once with the device's web login. Each
    /// value sits in an element whose id names it, "UsagePage.ImpressionsByMediaSizeTable.Print.A4.Total";
    /// the section part of the id is written in the page's language.
    /// </summary>
    public class HPCountersWebHelper
    {
        /// <summary>
        /// The print section as each language writes it, in the order of LanguageIndex.
        /// </summary>
        private static readonly string[] PrintSections = { "Imprimir", "Print", "Drucken", "Imprimer", "Stampa" };

        private readonly HtmlDocument _page = new HtmlDocument();

        public HPCountersWebHelper(PrinterDevice printerDevice)
        {
            string url = "http://" + printerDevice.IpAddressResolved + "/hp/device/InternalPages/Index?id=UsagePage";
            _page.LoadHtml(new HttpInspector(url, printerDevice.HttpCredential.UserName, printerDevice.HttpCredential.Password).RequestHTML());
        }

        /// <summary>
        /// The page's language: 1 Portuguese, 2 English, 3 German, 4 French, 5 Italian (see
        /// HPSupportedLanguage), found by the print section its ids use; 0 when none is there.
        /// </summary>
        public int LanguageIndex()
        {
            for (int i = 0; i < PrintSections.Length; i++)
            {
                if (_page.Text.Contains("\"UsagePage.ImpressionsByMediaSizeTable." + PrintSections[i] + "."))
                {
                    return i + 1;
                }
            }

            return 0;
        }

        /// <summary>
        /// The number in the element with this id, its digits only ("1,234" gives 1234); 0 when the
        /// page has no such element or it holds no digit.
        /// </summary>
        public int GetCounterValue(string key)
        {
            string digits = new string((_page.GetElementbyId(key)?.InnerText ?? string.Empty).Where(char.IsDigit).ToArray());
            return digits.Length > 0 ? int.Parse(digits) : 0;
        }
    }
}
