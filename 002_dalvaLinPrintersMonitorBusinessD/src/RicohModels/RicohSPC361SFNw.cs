using device = dalvaLin.PrintersMonitor.Business.Commons.Printer;
using snmp = dalvaLin.PrintersMonitor.Business.SnmpHelpers;
using supply = dalvaLin.PrintersMonitor.Business.Commons.Supplies;
using counter = dalvaLin.PrintersMonitor.Business.Commons.Counters;
using inspector = dalvaLin.PrintersMonitor.Business.Events.HtmlHelpers;

using Bravivio.dalvaLin.PrintersMonitor.Business.Commons.Exceptions;
using System;
using dalvaLin.PrintersMonitor.Business.Events.HtmlHelpers;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.RicohModels
{
    /// <summary>
    /// Colour multifunction model whose standard counters come from the default engine plus three
    /// colour level counters.
    /// </summary>
    public class RicohSPC361SFNw : RicohStatistics
    {
        /// <summary>
        /// Initialize a new ricoh printer.
        /// </summary>
        /// <param name="printerDevice">Printer device.</param>
        public RicohSPC361SFNw(device.PrinterDevice printerDevice)
        {
            this._printerDevice = printerDevice;
        }

        /// <summary>
        /// Return true if is a Copier machine.
        /// </summary>
        public override void GetIsCopier()
        {
            this._printerDevice.IsCopier = true;
        }

        /// <summary>
        /// Return true if printer is Fax model.
        /// </summary>
        public override void GetIsFax()
        {
            this._printerDevice.IsFax = true;
        }

        /// <summary>
        /// Return true if is a Color printer.
        /// </summary>
        public override void GetIsColor()
        {
            this._printerDevice.IsColor = true;
        }

        /// <summary>
        /// Return true if printer comes with Duplex function.
        /// </summary>
        public override void GetIsDuplex()
        {
            this._printerDevice.IsDuplex = true;
        }

        /// <summary>
        /// Return true if printer is support Scanner.
        /// </summary>
        public override void GetIsScan()
        {
            this._printerDevice.IsScan = true;
        }

        /// <summary>
        /// Get firmware version.
        /// </summary>
        /// <returns>Version number.</returns>
        public override string GetFirmwareVersion()
        {
            return snmp.SnmpHelper.GetResponse(".1.3.6.1.4.1.367.3.2.1.1.1.2.0", this._printerDevice).ToString();
        }

        /// <summary>
        /// Load supplieslist items.
        /// </summary>
        public override void LoadSuppliesList()
        {
            base.LoadSuppliesList();
        }

        /// <summary>
        /// Load page count list items.
        /// </summary>
        public override void LoadCountersList()
        {
            //  Counters colorLevel01, 02 and 03
            Engines.RicohDefaultEngine engine = new Engines.RicohDefaultEngine(this._printerDevice);
            // The default engine loads the standard counters before the colour level counters are
            // added.
            engine.LoadCountersList();

            Engines.RicohDefaultHelper objHelper = new Engines.RicohDefaultHelper(this._printerDevice);

            counter.Counter c;

            //  #68 Nivel de contagem para impressoes coloridas
            c = new counter.Counter(counter.CounterType.ColorLevel_01);
            // 854, 855 and 856 are the counter identifiers the helper reads for colour levels 1 to
            // 3.
            c.Total = objHelper.GetCounter(854);
            // Colour levels are colour-only pages, so the colour split equals the total.
            c.Color = c.Total;
            Statistic.AddCounter(this._printerDevice, c);

            c = new counter.Counter(counter.CounterType.ColorLevel_02);
            c.Total = objHelper.GetCounter(855);
            c.Color = c.Total;
            Statistic.AddCounter(this._printerDevice, c);

            c = new counter.Counter(counter.CounterType.ColorLevel_03);
            c.Total = objHelper.GetCounter(856);
            c.Color = c.Total;
            Statistic.AddCounter(this._printerDevice, c);
        }
    }
}
