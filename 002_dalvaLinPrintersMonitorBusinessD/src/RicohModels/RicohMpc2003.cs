/*
 * Describes one color multifunction model. Its capability flags are fixed constants rather than
 * values queried from the device, and its firmware string joins two SNMP values. Its counters are
 * read from many SNMP OIDs on the device stored by the constructor. Each counter block builds a
 * new Counter, fills Total, Mono and Color from direct reads or from arithmetic on them, then
 * registers it with Statistic.AddCounter. Some counters derive one field from the others, while
 * Copy reads all three independently, so not every Total equals Mono plus Color.
 */
namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.RicohModels
{
    using dalvaLin.PrintersMonitor.Business.Commons.Counters;
    using dalvaLin.PrintersMonitor.Business.Commons.Supplies;
    using dalvaLin.PrintersMonitor.Business.Commons.Printer;
    using dalvaLin.PrintersMonitor.Business.SnmpHelpers;

    /// <summary>
    /// RicohMp2003 device class
    /// </summary>
    public class RicohMPC2003 : RicohStatistics
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RicohMPC2003"/> class.
        /// </summary>
        /// <param name="printerDevice">The printer device.</param>
        public RicohMPC2003(PrinterDevice printerDevice)
        {
            // Every SNMP read and every capability flag below targets this device.
            this.TargetPrinter = printerDevice;
        }

        /// <summary>
        /// Gets a value indicating whether the device has copier.
        /// </summary>
        public override void GetIsCopier()
        {
            // The capability methods set fixed values without any SNMP query.
            this.TargetPrinter.IsCopier = true;
        }

        /// <summary>
        /// Gets a value indicating whether the device has fax.
        /// </summary>
        public override void GetIsFax()
        {
            this.TargetPrinter.IsFax = true;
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
        /// Gets a value indicating whether the device has scan.
        /// </summary>
        public override void GetIsScan()
        {
            this.TargetPrinter.IsScan = true;
        }

        /// <summary>
        /// Gets the firmware version. (Formated for HBPL when called from a derived class)
        /// </summary>
        /// <returns>String of SystemFirmware, WebFirmware, and NibFirmware separated by HBPL Formats</returns>
        public override string GetFirmwareVersion()
        {
            // Builds "System:" plus one response, then the separator "¬", then "NIB:" plus another
            // response. There is no try/catch, so any exception from SnmpHelper.GetResponse or
            // ToString reaches the caller.
            return "System:" + SnmpHelper.GetResponse(".1.3.6.1.4.1.367.3.2.1.1.1.2.0", this.TargetPrinter).ToString()
                + "¬" + "NIB:" + SnmpHelper.GetResponse(".1.3.6.1.4.1.367.3.2.1.6.1.1.4.1", this.TargetPrinter).ToString();
        }

        /// <summary>
        /// Loads the counters list.
        /// </summary>
        public override void LoadCountersList()
        {
            Counter newCounter = new Counter(CounterType.General);
            // General Total is the inherited OidGeneral read, and its Color part comes from .9.21.
            newCounter.Total = SnmpHelper.GetResponseInt32(OidGeneral, TargetPrinter);
            newCounter.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.367.3.2.1.2.19.5.1.9.21", TargetPrinter);
            // Mono is derived as Total minus Color, so a Total of 1000 with 300 color pages gives
            // Mono 700.
            newCounter.Mono = newCounter.Total - newCounter.Color;
            Statistic.AddCounter(this.TargetPrinter, newCounter);

            newCounter = new Counter(CounterType.Scan);
            newCounter.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.367.3.2.1.2.19.5.1.9.74", TargetPrinter);
            newCounter.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.367.3.2.1.2.19.5.1.9.75", TargetPrinter);
            // Scan Total is the sum of the color read (.9.74) and the mono read (.9.75).
            newCounter.Total = newCounter.Mono + newCounter.Color;
            Statistic.AddCounter(this.TargetPrinter, newCounter);

            newCounter = new Counter(CounterType.Copy);

            newCounter.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.367.3.2.1.2.19.5.1.9.5", TargetPrinter);
            newCounter.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.367.3.2.1.2.19.5.1.9.3", TargetPrinter);
            // Copy Total comes from its own read of .9.2 rather than from Mono plus Color, so it
            // need not match their sum.
            newCounter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.367.3.2.1.2.19.5.1.9.2", TargetPrinter);
            Statistic.AddCounter(this.TargetPrinter, newCounter);

            newCounter = new Counter(CounterType.Print);
            newCounter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.367.3.2.1.2.19.5.1.9.8", TargetPrinter);
            newCounter.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.367.3.2.1.2.19.5.1.9.9", TargetPrinter);
            // Print Color is the sum of .9.11 and .9.10, so 500 and 50 give Color 550, while Total
            // and Mono come from separate reads.
            newCounter.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.367.3.2.1.2.19.5.1.9.11", TargetPrinter);
            newCounter.Color += SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.367.3.2.1.2.19.5.1.9.10", TargetPrinter);
            Statistic.AddCounter(this.TargetPrinter, newCounter);

            newCounter = new Counter(CounterType.Print2Color);
            // .9.10 is read again here, so Print2Color Total and Color match the part already
            // added to Print Color, apart from any change between the two reads.
            newCounter.Total = newCounter.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.367.3.2.1.2.19.5.1.9.10", TargetPrinter);
            Statistic.AddCounter(this.TargetPrinter, newCounter);

            newCounter = new Counter(CounterType.SendTx);
            newCounter.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.367.3.2.1.2.19.5.1.9.71", TargetPrinter);
            newCounter.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.367.3.2.1.2.19.5.1.9.72", TargetPrinter);
            // SendTx Total is Mono plus Color, taken from the .9.72 and .9.71 reads.
            newCounter.Total = newCounter.Mono + newCounter.Color;
            Statistic.AddCounter(this.TargetPrinter, newCounter);

            newCounter = new Counter(CounterType.A3);
            // A3, A3_Full_Color and Duplex each store only Total.
            newCounter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.367.3.2.1.2.19.5.1.9.46", TargetPrinter);
            Statistic.AddCounter(this.TargetPrinter, newCounter);

            newCounter = new Counter(CounterType.A3_Full_Color);
            newCounter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.367.3.2.1.2.19.5.1.9.23", TargetPrinter);
            Statistic.AddCounter(this.TargetPrinter, newCounter);

            newCounter = new Counter(CounterType.Duplex);
            newCounter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.367.3.2.1.2.19.5.1.9.47", TargetPrinter);
            Statistic.AddCounter(this.TargetPrinter, newCounter);

            newCounter = new Counter(CounterType.ColorLevel_01);
            newCounter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.367.3.2.1.2.19.5.1.9.85", TargetPrinter);
            // The ColorLevel counters copy their single read into Color, so Color always equals
            // Total for them.
            newCounter.Color = newCounter.Total;
            Statistic.AddCounter(this.TargetPrinter, newCounter);

            newCounter = new Counter(CounterType.ColorLevel_02);
            newCounter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.367.3.2.1.2.19.5.1.9.86", TargetPrinter);
            // Level 02 uses .9.86 and level 03 below uses .9.87, each with Color mirroring Total.
            newCounter.Color = newCounter.Total;
            Statistic.AddCounter(this.TargetPrinter, newCounter);

            newCounter = new Counter(CounterType.ColorLevel_03);
            newCounter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.367.3.2.1.2.19.5.1.9.87", TargetPrinter);
            newCounter.Color = newCounter.Total;
            Statistic.AddCounter(this.TargetPrinter, newCounter);
        }
    }
}
