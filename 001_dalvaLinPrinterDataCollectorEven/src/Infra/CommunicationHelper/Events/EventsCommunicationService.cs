using System;
using System.Collections.Generic;
using System.Linq;
using dalvaLin.PrintersMonitor.Business.Commons.Events;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;

namespace dalvaLin.PrinterDataCollector.Infra.CommunicationHelper.Events
{
    /// <summary>
    /// Reads a printer's alerts from the Printer-MIB alert table (RFC 3805 prtAlertTable), one row
    /// per alert, indexed hrDeviceIndex.prtAlertIndex.
    /// </summary>
    public class EventsCommunicationService : IEventsCommunicationService
    {
        private const string AlertTableOid = ".1.3.6.1.2.1.43.18.1.1";

        private readonly PrinterDevice _printerDevice;

        public EventsCommunicationService(PrinterDevice printerDevice)
        {
            _printerDevice = printerDevice;
        }

        /// <summary>
        /// Walks the table with GET-NEXT: the OID after the table is column.hrDeviceIndex.alertIndex,
        /// and each row becomes one event.
        /// </summary>
        public List<Event> GetEvents()
        {
            var alerts = new Dictionary<string, Event>();
            string oid = AlertTableOid;
            object value = SnmpHelper.GetNextResponse(ref oid, _printerDevice);

            while (oid.StartsWith(AlertTableOid + "."))
            {
                string[] columnAndIndex = oid.Substring(AlertTableOid.Length + 1).Split('.', 2);

                if (!alerts.TryGetValue(columnAndIndex[1], out Event alert))
                {
                    alert = new Event();
                    alerts.Add(columnAndIndex[1], alert);
                }

                switch (columnAndIndex[0])
                {
                    case "2": alert.Severity = Convert.ToInt32(value); break;
                    case "3": alert.Training = Convert.ToInt32(value); break;
                    case "4": alert.Unit = Convert.ToInt32(value); break;
                    case "6": alert.Location = Convert.ToInt32(value); break;
                    case "7": alert.DescriptionCode = Convert.ToInt32(value); break;
                    case "8": alert.Description = Convert.ToString(value); break;
                }

                value = SnmpHelper.GetNextResponse(ref oid, _printerDevice);
            }

            return alerts.Values.ToList();
        }
    }
}
