namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.RicohModels
{
    using dalvaLin.PrintersMonitor.Business.Commons.Counters;
    using dalvaLin.PrintersMonitor.Business.Commons.Supplies;
    using dalvaLin.PrintersMonitor.Business.Commons.Printer;
    using dalvaLin.PrintersMonitor.Business.SnmpHelpers;

    /// <summary>
    /// RicohMp2004ex device class
    /// </summary>
    public class RicohMPC2004ex : RicohStatistics
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RicohMPC2004ex"/> class.
        /// </summary>
        /// <param name="printerDevice">The printer device.</param>
        public RicohMPC2004ex(PrinterDevice printerDevice)
        {
            this.TargetPrinter = printerDevice;
        }

        /// <summary>
        /// Gets a value indicating whether the device is color.
        /// </summary>
        public override void GetIsColor()
        {
            this.TargetPrinter.IsColor = true;
        }

        /// <summary>
        /// Gets a value indicating whether the device is duplex.
        /// </summary>
        public override void GetIsDuplex()
        {
            this.TargetPrinter.IsDuplex = true;
        }

        /// <summary>
        /// Gets a value indicating whether the device has fax.
        /// </summary>
        public override void GetIsFax()
        {
            this.TargetPrinter.IsFax = true;
        }

        /// <summary>
        /// Gets a value indicating whether the device has scan.
        /// </summary>
        public override void GetIsScan()
        {
            this.TargetPrinter.IsScan = true;
        }

        /// <summary>
        /// Gets a value indicating whether the device has copier.
        /// </summary>
        public override void GetIsCopier()
        {
            this.TargetPrinter.IsCopier = true;
        }

        /// <summary>
        /// Gets the firmware version. (Formated for HBPL when called from a derived class)
        /// </summary>
        /// <returns>String of SystemFirmware, WebFirmware, and NibFirmware separated by HBPL Formats</returns>
        public override string GetFirmwareVersion()
        {
            // Unlike the MP 501 and MP C2003, the parts carry no "System:" or "NIB:" labels, only
            // the ¬ separator. A failed lookup throws.
            return SnmpHelper.GetResponse(".1.3.6.1.4.1.367.3.2.1.1.1.2.0", this.TargetPrinter).ToString()
                + "¬" + SnmpHelper.GetResponse(".1.3.6.1.4.1.367.3.2.1.6.1.1.4.1", this.TargetPrinter).ToString();
        }

        /// <summary>
        /// Loads the counters list.
        /// </summary>
        public override void LoadCountersList()
        {
            // The base counters are loaded first, then A3 full colour is added on top of them.
            // Moving the base call after this addition would change the order of the list.
            base.LoadCountersList();

            Counter newCounter = new Counter(CounterType.A3_Full_Color);
            // Only Total is set on this counter.
            newCounter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.367.3.2.1.2.19.5.1.9.23", TargetPrinter);
            Statistic.AddCounter(this.TargetPrinter, newCounter);
        }

        /// <summary>
        /// Loads the supplies list.
        /// </summary>
        public override void LoadSuppliesList()
        {
            // This override adds nothing to the base supplies logic.
            base.LoadSuppliesList();
        }
    }
}
