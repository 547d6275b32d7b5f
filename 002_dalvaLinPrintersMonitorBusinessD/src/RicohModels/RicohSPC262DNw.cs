using device = dalvaLin.PrintersMonitor.Business.Commons.Printer;
using snmp = dalvaLin.PrintersMonitor.Business.SnmpHelpers;
using supply = dalvaLin.PrintersMonitor.Business.Commons.Supplies;
using Bravivio.dalvaLin.PrintersMonitor.Business.Commons.Exceptions;
using System;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.RicohModels
{
    /// <summary>
    /// Colour duplex printer without copy, fax or scan; capabilities are fixed per model rather
    /// than queried.
    /// </summary>
    public class RicohSPC262DNw : RicohStatistics
    {
        /// <summary>
        /// Initialize a new ricoh printer.
        /// </summary>
        /// <param name="printerDevice">printer instance</param>
        public RicohSPC262DNw(device.PrinterDevice printerDevice)
        {
            this._printerDevice = printerDevice;
        }

        /// <summary>
        /// Get firmware version.
        /// </summary>
        /// <returns>Version number.</returns>
        public override string GetFirmwareVersion()
        {
            // An SNMP failure yields an empty version string so capability detection does not
            // abort.
            try
            {
                return snmp.SnmpHelper.GetResponse(".1.3.6.1.4.1.367.3.2.1.1.1.2.0", this._printerDevice).ToString();
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Return true if is a Color printer.
        /// </summary>
        public override void GetIsColor()
        {
            this._printerDevice.IsColor = true;
        }

        /// <summary>
        /// Return true if is a Copier machine.
        /// </summary>
        public override void GetIsCopier()
        {
            this._printerDevice.IsCopier = false;
        }

        /// <summary>
        /// Return true if printer comes with Duplex function.
        /// </summary>
        public override void GetIsDuplex()
        {
            this._printerDevice.IsDuplex = true;
        }

        /// <summary>
        /// Return true if printer is Fax model.
        /// </summary>
        public override void GetIsFax()
        {
            this._printerDevice.IsFax = false;
        }

        /// <summary>
        /// Return true if printer is support Scanner.
        /// </summary>
        public override void GetIsScan()
        {
            this._printerDevice.IsScan = false;
        }

        /// <summary>
        /// Load page count list items.
        /// </summary>
        public override void LoadCountersList()
        {
            // Base counters are loaded first and only the Print entry is then overwritten with
            // this model's counter rows.
            base.LoadCountersList();

            // If the base list holds no Print counter nothing is overwritten and no new counter is
            // added.
            foreach (var ctItem in this._printerDevice.CountersList)
            {
                if (ctItem.Type == Commons.Counters.CounterType.Print)
                {
                    ctItem.Mono = snmp.SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.367.3.2.1.2.19.5.1.9.6", this._printerDevice);
                    ctItem.Color = snmp.SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.367.3.2.1.2.19.5.1.9.5", this._printerDevice);
                    ctItem.Total = snmp.SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.367.3.2.1.2.19.5.1.9.4", this._printerDevice);
                }
            }
        }

        /// <summary>
        /// Load supplieslist items.
        /// </summary>
        public override void LoadSuppliesList()
        {
            //  devices
            base.LoadSuppliesList();

            // Each supply is matched by a substring of its colorant name, so a name containing two
            // colour words gets the later match.
            foreach (var item in this._printerDevice.SuppliesList)
            {
                //  "Cyan"
                if (item.ColorantValue.ToLower().Contains("cyan"))
                {
                    // Cyan, magenta, yellow and black map to vendor rows 1 to 4 regardless of
                    // their position in the supplies list.
                    item.StatusRemain = snmp.SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.367.3.2.1.2.24.1.1.5.1", this._printerDevice);
                }
                //  "Magenta"
                if (item.ColorantValue.ToLower().Contains("magenta"))
                {
                    item.StatusRemain = snmp.SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.367.3.2.1.2.24.1.1.5.2", this._printerDevice);
                }
                //  "Yellow"
                if (item.ColorantValue.ToLower().Contains("yellow"))
                {
                    item.StatusRemain = snmp.SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.367.3.2.1.2.24.1.1.5.3", this._printerDevice);
                }
                //  "Black"
                if (item.ColorantValue.ToLower().Contains("black"))
                {
                    item.StatusRemain = snmp.SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.367.3.2.1.2.24.1.1.5.4", this._printerDevice);
                }
            }
        }
    }
}
