namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.RicohModels
{
    using System;

    using dalvaLin.PrintersMonitor.Business.Commons.Counters;
    using dalvaLin.PrintersMonitor.Business.Commons.Printer;
    using dalvaLin.PrintersMonitor.Business.Commons.Supplies;
    using dalvaLin.PrintersMonitor.Business.SnmpHelpers;

    /// <summary>
    /// ricoh p501 Device class
    /// </summary>
    public class RicohMP501 : RicohStatistics
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RicohMP501"/> class.
        /// </summary>
        /// <param name="printerDevice">The printer device.</param>
        public RicohMP501(PrinterDevice printerDevice)
        {
            this.TargetPrinter = printerDevice;
        }

        /// <summary>
        /// Gets the firmware version. (Formated for HBPL when called from a derived class)
        /// </summary>
        /// <returns>String of SystemFirmware, WebFirmware, and NibFirmware separated by HBPL Formats</returns>
        public override string GetFirmwareVersion()
        {
            // Any failure in the three lookups returns an empty string instead of a partial one,
            // so callers never see only some of the parts.
            try
            {
                // The parts are joined with the ¬ character, which callers may split on. The first
                // OID has no leading dot, unlike the other two.
                return "System: " + SnmpHelper.GetResponse("1.3.6.1.4.1.367.3.2.1.1.1.2.0", this.TargetPrinter).ToString()
                    + "¬" + "Web: " + SnmpHelper.GetResponse(".1.3.6.1.4.1.367.3.2.1.2.23.1.2.1.1.3", this.TargetPrinter).ToString()
                    + "¬" + "NIB: " + SnmpHelper.GetResponse(".1.3.6.1.4.1.367.3.2.1.6.1.1.4.1", this.TargetPrinter).ToString();
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the device is color.
        /// </summary>
        public override void GetIsColor()
        {
            // The capability flags are fixed for this model and are not queried from the device.
            this.TargetPrinter.IsColor = false;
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
        /// Loads the supplies list.
        /// </summary>
        public override void LoadSuppliesList()
        {
            base.LoadSuppliesList();

            // Only supplies of type Toner are changed. Every Toner entry gets the same single
            // reading, so a device listing several toners would show one level for all of them.
            foreach (Supply newSupplie in this.TargetPrinter.SuppliesList)
            {
                if (newSupplie.Type.Equals(SupplyType.Toner))
                {
                    // Level and StatusRemain always hold the same value after this line.
                    newSupplie.Level = newSupplie.StatusRemain = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.367.3.2.1.2.24.1.1.5.1", this.TargetPrinter);
                }
            }
        }

        /// <summary>
        /// Loads the counters list.
        /// </summary>
        public override void LoadCountersList()
        {
            // This override adds nothing, so counters come entirely from RicohStatistics.
            base.LoadCountersList();
        }
    }
}
