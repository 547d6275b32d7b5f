/*
 * Reads a Brother colour multifunction device's capabilities, supplies and page counters over SNMP
 * and writes them onto the PrinterDevice given to the constructor. The five capability methods set
 * fixed flags without querying the device. LoadSuppliesList reads one maintenance value from the
 * Brother private MIB, turns it into a byte list, and hands it to PrivateMibInfoMaintenance, whose
 * parsed supplies are filtered, retyped and then replace the device's list. If that value comes
 * back blank, it uses the inherited loader instead. LoadCountersList never calls the inherited
 * counter loader: it builds every counter from private OIDs and registers each one through
 * Statistic.AddCounter.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.Commons.Supplies;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.BrotherModels.Engines;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.BrotherModels
{
    public class MFCL9570CDW : BrotherStatistics
    {
        /// <summary>
        /// Every other member reads and writes through this PrinterDevice, so a null device makes
        /// each of them fail with a null reference.
        /// </summary>
        public MFCL9570CDW(PrinterDevice printerDevice)
        {
            this.PrinterDevice = printerDevice;
        }

        /// <summary>
        /// The capability flags are fixed true for this model and are set without any SNMP request.
        /// </summary>
        public override void GetIsCopier()
        {
            this.PrinterDevice.IsCopier = true;
        }

        public override void GetIsFax()
        {
            this.PrinterDevice.IsFax = true;
        }
        public override void GetIsColor()
        {
            this.PrinterDevice.IsColor = true;
        }
        public override void GetIsDuplex()
        {
            this.PrinterDevice.IsDuplex = true;
        }

        public override void GetIsScan()
        {
            this.PrinterDevice.IsScan = true;
        }

        public override void LoadSuppliesList()
        {
           // The maintenance value is first read as text; when that text is blank after trimming,
           // the inherited supplies loader runs instead and this method returns with whatever list
           // it built.
           String brInfoMaintenance = SnmpHelper.GetResponse(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.8.0", this.PrinterDevice).ToString();

            if (brInfoMaintenance.Trim() == string.Empty)
            {
                base.LoadSuppliesList();
                return;
            }

            try
            {

                string[] values_brMaintenance = null;

                // When the text has no " ff" or "-ff" pair, the same OID is read again as raw
                // bytes and BitConverter.ToString renders them as dash-separated hex such as
                // "01-04-20-20".
                if (!brInfoMaintenance.ToLower().Contains(" ff") && !brInfoMaintenance.ToLower().Contains("-ff"))
                {
                    brInfoMaintenance = BitConverter.ToString(SnmpHelper.GetResponseArray(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.8.0", this.PrinterDevice) as Byte[]).Trim();

                    // Each rewrite turns 0x20 bytes that follow a 01-04, 01-03 or 01-02 pair into
                    // 0x00. The longest pattern goes first: "01-04-20-20-20" becomes
                    // "01-04-00-00-00", whereas running the shortest replace first would turn only
                    // the first 20 into 00 and leave "-20-20".
                    brInfoMaintenance = brInfoMaintenance.Replace("01-04-20-20-20", "01-04-00-00-00").Replace("01-04-20-20", "01-04-00-00").Replace("01-04-20", "01-04-00");
                    brInfoMaintenance = brInfoMaintenance.Replace("01-03-20-20", "01-03-00-00").Replace("01-03-20", "01-03-00");
                    brInfoMaintenance = brInfoMaintenance.Replace("01-02-20", "01-02-00");
                }

                // Dash-separated text splits into one token per byte; a single token means there
                // were no dashes, so the text is split on spaces instead.
                values_brMaintenance = brInfoMaintenance.Trim().Split('-');

                if (values_brMaintenance.Length == 1)
                {
                    values_brMaintenance = brInfoMaintenance.Trim().Split(' ');
                }

                List<byte> infoMaintenance = new List<byte>();

                // Each token is parsed as a two-digit hex byte. An empty or non-hex token, for
                // example from a doubled space, raises a FormatException that leaves the method.
                foreach (string value_brMaintenance in values_brMaintenance)
                    infoMaintenance.Add(byte.Parse(value_brMaintenance, NumberStyles.HexNumber));

                PrivateMibInfoMaintenance privateMibPrivateInfoMaintenance = new PrivateMibInfoMaintenance(infoMaintenance);
                privateMibPrivateInfoMaintenance.DoParser();

                #region Remove Ink and CWC

                // Iterating a copy lets supplies be removed from the parser's list inside the loop
                // without invalidating the enumerator.
                List<Supply> removeCWC = new List<Supply>(privateMibPrivateInfoMaintenance.SuppliesList);

                foreach (Supply supply in removeCWC)
                {
                    // Supplies whose description contains "ink" or "unit", in any case, are
                    // dropped. They still pass through the type checks below, but those changes no
                    // longer reach the device.
                    if (supply.Description.ToLower().Contains("ink") || supply.Description.ToLower().Contains("unit"))
                        privateMibPrivateInfoMaintenance.SuppliesList.Remove(supply);

                    // The checks run in order and a later match overwrites an earlier one, so a
                    // description holding both "belt" and "laser" ends up as Laser.
                    if (supply.Description.ToLower().Contains("belt"))
                        supply.Type = SupplyType.Belt;
                    if (supply.Description.ToLower().Contains("laser"))
                        supply.Type = SupplyType.Laser;
                    if (supply.Description.ToLower().Contains("pf kit"))
                        supply.Type = SupplyType.PaperFeed;
                }
                #endregion

                // The parsed list replaces the device's supplies outright; on this path nothing
                // from the inherited loader is merged in.
                this.PrinterDevice.SuppliesList = privateMibPrivateInfoMaintenance.SuppliesList;
            }
            catch
            { throw; }
        }


        /// <summary>
        /// The inherited counter loader is not called, so the device's counters come only from the
        /// values added here.
        /// </summary>
        public override void LoadCountersList()
        {
            Counter counter = new Counter(CounterType.General)
            {
                Total = SnmpHelper.GetResponseInt32(OidGeneral, PrinterDevice)
            };

            Statistic.AddCounter(PrinterDevice, counter);

            Counter counterPrint = new Counter(CounterType.Print)
            {
                Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.1", PrinterDevice)
                , Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.2", PrinterDevice)
                , Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.3", PrinterDevice)
            };
            Statistic.AddCounter(PrinterDevice, counterPrint);

            Counter counterCopy = new Counter(CounterType.Copy)
            {
                Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.7", PrinterDevice)
                , Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.8", PrinterDevice)
                , Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.9", PrinterDevice)
            };
            Statistic.AddCounter(PrinterDevice, counterCopy);

            Counter counterScan = new Counter(CounterType.Scan)
            {
                Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.54.2.2.1.3.1", PrinterDevice)
            };
            // The scan total is the sum of three OIDs, the .1, .2 and .3 entries of the 54.2.2.1.3
            // table.
            counterScan.Total += SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.54.2.2.1.3.2", PrinterDevice);
            counterScan.Total += SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.54.2.2.1.3.3", PrinterDevice);
            Statistic.AddCounter(PrinterDevice, counterScan);

            Counter counterDuplex = new Counter(CounterType.Duplex)
            {
                Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.5", PrinterDevice) + SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.11", PrinterDevice)
                , Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.6", PrinterDevice) + SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.12", PrinterDevice)
            };
            // Total is derived rather than read from the device: 100 colour plus 40 mono gives
            // 140.
            counterDuplex.Total = counterDuplex.Color + counterDuplex.Mono;
            Statistic.AddCounter(PrinterDevice, counterDuplex);

            Counter counterOther = new Counter(CounterType.Others)
            {
                Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.17", PrinterDevice)
                , Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.18", PrinterDevice)
                , Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.19", PrinterDevice)
            };

            Statistic.AddCounter(PrinterDevice, counterOther);

            Counter counterA4 = new Counter(CounterType.A4_Letter)
            {
                Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3.1", PrinterDevice)
            };

            Statistic.AddCounter(PrinterDevice, counterA4);

        }

    }
}
