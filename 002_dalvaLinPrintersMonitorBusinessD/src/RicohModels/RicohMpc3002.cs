namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.RicohModels
{
    using System;

    using dalvaLin.PrintersMonitor.Business.Commons.Counters;
    using dalvaLin.PrintersMonitor.Business.Commons.Supplies;
    using dalvaLin.PrintersMonitor.Business.Commons.Printer;
    using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.RicohModels.Engines;
    using dalvaLin.PrintersMonitor.Business.SnmpHelpers;

    /// <summary>
    /// RicohMpc3002 device class
    /// </summary>
    public class RicohMPC3002 : RicohStatistics
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RicohMPC3002"/> class.
        /// </summary>
        /// <param name="printerDevice">The printer device.</param>
        public RicohMPC3002(PrinterDevice printerDevice)
        {
            this.TargetPrinter = printerDevice;
        }

        /// <summary>
        /// Gets the firmware version. (Formated for HBPL when called from a derived class)
        /// </summary>
        /// <returns>String of SystemFirmware, WebFirmware, and NibFirmware separated by HBPL Formats</returns>
        public override string GetFirmwareVersion()
        {
            try
            {
                return SnmpHelper.GetResponse(".1.3.6.1.4.1.367.3.2.1.6.1.1.4.1", this.TargetPrinter).ToString()
                    + "¬" + SnmpHelper.GetResponse(".1.3.6.1.4.1.367.3.2.1.1.1.2.0", this.TargetPrinter).ToString();
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Loads the counters list.
        /// </summary>
        public override void LoadCountersList()
        {
            // The colour-level engine loads first, then the A3 full colour engine adds its
            // counters on top of that list.
            RicohDefaultEngineColorLevel mDefaultEngineColor = new RicohDefaultEngineColorLevel(TargetPrinter);
            mDefaultEngineColor.LoadCountersList();

            RicohA3FullColor mA3 = new RicohA3FullColor(TargetPrinter);
            mA3.LoadCountersList();

            // The first A3 counter in the list is removed so that the OID reading below replaces
            // it. The loop breaks right after the removal because changing the list while it is
            // being enumerated would throw. Only one A3 counter is removed, so a second would
            // remain.
            foreach (Counter newCounter in TargetPrinter.CountersList)
            {
                if (newCounter.Type == CounterType.A3)
                {
                    TargetPrinter.CountersList.Remove(newCounter);
                    break;
                }
            }

            Counter genericCounter = new Counter(CounterType.A3);
            // The replacement A3 counter sets only Total, read from suffix .46.
            genericCounter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.367.3.2.1.2.19.5.1.9.46", this.TargetPrinter);
            Statistic.AddCounter(this.TargetPrinter, genericCounter);
        }
    }
}
