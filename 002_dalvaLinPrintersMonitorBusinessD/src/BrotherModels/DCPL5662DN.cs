/*
 * Builds the monitoring view of one Brother monochrome copier model from SNMP reads. It stores the
 * device's fixed capability flags on the shared `_printerDevice`. It turns the private maintenance
 * reply into a filtered supplies list, or falls back to the base class when that reply is blank.
 * It also takes the base counters and reshapes them, adding print, duplex and scan counters read
 * directly from the device.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.Commons.Supplies;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.BrotherModels.Engines;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.BrotherModels
{

    public class DCPL5662DN : BrotherStatistics
    {
        public DCPL5662DN(PrinterDevice printerDevice)
        {
            _printerDevice = printerDevice;
        }
        #region GetIs...
        public override void GetIsCopier()
        {
            _printerDevice.IsCopier = true;
        }
        public override void GetIsDuplex()
        {
            _printerDevice.IsDuplex = true;
        }
        public override void GetIsColor()
        {
            _printerDevice.IsColor = false;
        }
        public override void GetIsFax()
        {
            _printerDevice.IsFax = true;
        }
        public override void GetIsScan()
        {
            _printerDevice.IsScan = true;
        }

        #endregion

        public override void LoadSuppliesList()
        {
            // The maintenance value is first read as text, and only its blankness and format are
            // checked. A blank reply hands supplies loading entirely to `BrotherStatistics`.
            string brInfoMaintenance = SnmpHelper.GetResponse(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.8.0",
                _printerDevice).ToString();
            if (brInfoMaintenance.Trim() == "")
            {
                base.LoadSuppliesList();
                return;
            }

            try
            {
                string[] rawInfoMaintenance = null;

                // If the text already holds "ff" bytes separated by spaces or dashes, it is parsed
                // as is. Otherwise the same OID is read again as raw bytes and formatted by
                // `BitConverter.ToString` into uppercase "XX-XX" pairs.
                if (!brInfoMaintenance.ToLower().Contains(" ff") && !brInfoMaintenance.ToLower().Contains("-ff"))
                {
                    brInfoMaintenance = BitConverter.ToString(SnmpHelper.GetResponseArray(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.8.0", _printerDevice) as byte[]).Trim();
                    // Longer patterns must be replaced first. Replacing "01-04-20" first would
                    // turn "01-04-20-20-20" into "01-04-00-20-20", and the trailing 20 bytes would
                    // stay.
                    brInfoMaintenance = brInfoMaintenance.Replace("01-04-20-20-20", "01-04-00-00-00").Replace("01-04-20-20", "01-04-00-00").Replace("01-04-20", "01-04-00");
                    brInfoMaintenance = brInfoMaintenance.Replace("01-03-20-20", "01-03-00-00").Replace("01-03-20", "01-03-00");
                    brInfoMaintenance = brInfoMaintenance.Replace("01-02-20", "01-02-00");
                }
               
                // Dash splitting handles the `BitConverter` form. A single piece means the reply
                // was space separated; for example, "63 01 04" gives three tokens.
                rawInfoMaintenance = brInfoMaintenance.Trim().Split('-');

                if(rawInfoMaintenance.Length == 1)
                {
                    rawInfoMaintenance = brInfoMaintenance.Trim().Split(' ');
                }

                List<byte> tempRawInfoMaintenance = new List<byte>();

                foreach (string item in rawInfoMaintenance)
                {
                    // Any token that is not hex, including an empty one from doubled separators,
                    // throws and ends up in the catch below.
                    tempRawInfoMaintenance.Add(byte.Parse(item, System.Globalization.NumberStyles.HexNumber));
                }

                PrivateMibInfoMaintenance parser =
                    new PrivateMibInfoMaintenance(tempRawInfoMaintenance);

                parser.DoParser();

                _printerDevice.SuppliesList =
                     new List<Supply>(parser.SuppliesList);

                // The loop runs over a copy, so removing entries from
                // `_printerDevice.SuppliesList` does not break enumeration.
                List<Supply> localSuppliesList = _printerDevice.SuppliesList.ToList();

                foreach (Supply supply in localSuppliesList)
                {
                    string supDesc = supply.Description.ToLower();

                    // The photoconductor test comes first, so a drum whose description contains
                    // "unit" is kept and marked Black. A description such as "laser unit" is
                    // removed before the laser check is reached.
                    if (supply.Type == SupplyType.PhotoConductor)
                        supply.ColorantValue = "Black";
                    else if (supDesc.Contains("unit") || supDesc.Contains("ink"))
                        _printerDevice.SuppliesList.Remove(supply);
                    else if(supDesc.Contains("pf kit"))
                        supply.Type = SupplyType.PaperFeed;
                    else if (supDesc.Contains("laser"))
                        supply.Type = SupplyType.Laser;

                }
            }
            catch (Exception ex)
            {
                // Wraps any parse failure with the raw maintenance string so the bad reply can be
                // seen.
                throw new Exception($"brInfoMaintenance = {brInfoMaintenance}\r\nFalha ao realizar parser do info maintenance: {ex.ToString()}");
            }
        }

        public override void LoadCountersList()
        {
            // Base counters are loaded first and then adjusted in place, iterating a copy so the
            // Print counter can be removed.
            base.LoadCountersList();

            foreach (Counter counter in _printerDevice.CountersList.ToList())
            {
                if (counter.Type == CounterType.General)
                {
                    // The General counter keeps only its total on this monochrome model.
                    counter.Mono = counter.Color = 0;
                }
                else if (counter.Type == CounterType.Copy)
                {
                    counter.Color = 0;
                    counter.Mono = counter.Total;
                }
                else if (counter.Type == CounterType.Print)
                {
                    // The base Print counter is dropped and rebuilt below from the device's own
                    // print value.
                    _printerDevice.CountersList.Remove(counter);
                }
            }

            var p = new Counter(CounterType.Print);
            p.Mono = p.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.1", _printerDevice);
            Statistic.AddCounter(_printerDevice, p);

            var d = new Counter(CounterType.Duplex);
            int d1 = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.5", _printerDevice);
            int d2 = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.6", _printerDevice);
            // Duplex is the sum of two device values; for example, 10 and 5 give Mono = Total =
            // 15.
            d.Mono = d.Total = d1 + d2;
            Statistic.AddCounter(_printerDevice, d);

            var scanToADFSimplex = new Counter(CounterType.ScanToADFSimplex);
            // Scan counters carry only a total, with no mono split.
            scanToADFSimplex.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.54.2.2.1.3.1", _printerDevice);
            Statistic.AddCounter(_printerDevice, scanToADFSimplex);

            var scanToFlatbed = new Counter(CounterType.ScanToFlatbed);
            scanToFlatbed.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.54.2.2.1.3.2", _printerDevice);
            Statistic.AddCounter(_printerDevice, scanToFlatbed);

            var scanToADFDuplex = new Counter(CounterType.ScanToADFDuplex);
            scanToADFDuplex.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.54.2.2.1.3.3", _printerDevice);
            Statistic.AddCounter(_printerDevice, scanToADFDuplex);
        }
    }
}
