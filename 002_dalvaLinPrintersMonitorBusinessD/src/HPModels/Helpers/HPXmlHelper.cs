/*
 * Loads XML documents over HTTP from paths built on the printer's resolved IP address. Four of the
 * getters share GetXMl, which sets a process-wide certificate validation callback and loads with
 * external resolution turned off. The ePrint getter instead uses an XmlReader carrying the
 * device's HTTP credentials. Loaders such as HPDefaultXMLModel read counters from the returned
 * documents.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;
using System;
using System.Net;
using System.Xml;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.HPModels.Helpers
{
    /// <summary>
    /// Manipula XML do HP para a leitura de contadores alternativos aos contadores do SNMP
    /// </summary>
    public class HPXmlHelper
    {
        PrinterDevice _printerDevice;
        /// <summary>
        /// Replaced by each GetXMl call; documents already handed out keep their own contents.
        /// </summary>
        XmlDocument _xmlDoc;


        public HPXmlHelper(PrinterDevice printerDevice)
        {
            _printerDevice = printerDevice;
        }


        internal XmlDocument GetEPrintConfigDyn()
        {
            XmlDocument xmlDoc = new XmlDocument();

            if (_printerDevice.HttpCredential != null)
            {
                // A fetch is made only when a credential object exists and the user name or the
                // password is non-empty. Otherwise an empty XmlDocument is returned, with no
                // DocumentElement.
                if (_printerDevice.HttpCredential.UserName != string.Empty || _printerDevice.HttpCredential.Password != string.Empty)
                {
                    NetworkCredential myCred = new NetworkCredential(_printerDevice.HttpCredential.UserName, _printerDevice.HttpCredential.Password);

                    // The resolver forwards unchanged to XmlUrlResolver and serves here only to
                    // carry the credentials.
                    XmlResolver myResolver = new SafeXmlResolver { Credentials = myCred };

                    string path = string.Format("http://" + _printerDevice.IpAddressResolved + "/ePrint/ePrintConfigDyn.xml", Array.Empty<object>());

                    XmlReaderSettings settings = new XmlReaderSettings();
                    settings.XmlResolver = myResolver;
                    // The reader is disposed once Load has read the whole document.
                    using (var reader = XmlReader.Create(path, settings))
                    {
                        xmlDoc.Load(reader);
                    }
                }
            }

            return xmlDoc;
        }


        internal XmlDocument GetProductUsageDyn()
        {
            // The address is joined into the path as is; this is the document HPDefaultXMLModel
            // reads.
            string path = string.Format("http://" + _printerDevice.IpAddressResolved + "/DevMgmt/ProductUsageDyn.xml", Array.Empty<object>());

            return GetXMl(path);
        }

        internal XmlDocument GetOpenUsage()
        {
            string path = string.Format("http://" + _printerDevice.IpAddressResolved + "/hp/device/webAccess/open_usage.xml", Array.Empty<object>());

            return GetXMl(path);
        }


        internal XmlDocument GetProductConfigDyn()
        {
            string path = string.Format("http://" + _printerDevice.IpAddressResolved + "/DevMgmt/ProductConfigDyn.xml", Array.Empty<object>());

            return GetXMl(path);
        }


        internal XmlDocument GetConsumableConfigDyn()
        {
            string path = string.Format("http://" + _printerDevice.IpAddressResolved + "/DevMgmt/ConsumableConfigDyn.xml", Array.Empty<object>());

            return GetXMl(path);
        }


        private XmlDocument GetXMl(string xmlPath)
        {
            _xmlDoc = new XmlDocument { XmlResolver = null };
            // ServicePointManager is static, so this callback applies to every later HTTPS request
            // in the process, not only this load.
            ServicePointManager.ServerCertificateValidationCallback = OnValidationCallback;
            // No catch here: network and parse errors reach the caller.
            _xmlDoc.Load(xmlPath);
            return _xmlDoc;
        }


        private static bool OnValidationCallback(
              object sender,
              System.Security.Cryptography.X509Certificates.X509Certificate certificate,
              System.Security.Cryptography.X509Certificates.X509Chain chain,
              System.Net.Security.SslPolicyErrors sslPolicyErrors)
        {
            // Accepts a certificate only when validation reported no policy errors.
            return sslPolicyErrors == System.Net.Security.SslPolicyErrors.None;
        }
    }



    /// <summary>
    /// Overrides GetEntity only to call the base, so it resolves exactly as XmlUrlResolver does.
    /// </summary>
    public class SafeXmlResolver : XmlUrlResolver
    {
        public override object GetEntity(Uri absoluteUri, string role, Type ofObjectToReturn)
        {
            return base.GetEntity(absoluteUri, role, ofObjectToReturn);
        }
    }
}
