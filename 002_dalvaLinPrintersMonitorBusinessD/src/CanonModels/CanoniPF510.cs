/*
 * Canon model adapter that reads the serial number from a fixed OID and builds a single General
 * counter from the inherited OidGeneral. It reworks the base supplies list by classifying entries
 * from their description text, naming ink colorants and numbering matte black entries.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Supplies;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Interfaces;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.CanonModels.Engines;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;
using System;
using System.Linq;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.CanonModels
{
    public class CanoniPF510 : CanonStatistics, IPrinterDevice
    {
        public CanoniPF510(dalvaLin.PrintersMonitor.Business.Commons.Printer.PrinterDevice printerDevice)
        {
            this.printerDevice = printerDevice;
        }

        public override string GetSerialNumber()
        {
            // There is no try block here, so an exception from the SNMP read propagates instead of
            // becoming an empty string.
            return SnmpHelper.GetResponse(".1.3.6.1.4.1.1602.1.2.1.8.1.3.1.1", this.printerDevice).ToString();
        }

        public override void LoadCountersList()
        {
            Counter counterGeneral = new(CounterType.General)
            {
                Total = SnmpHelper.GetResponseInt32(OidGeneral, printerDevice)
            };
            AddCounter(printerDevice, counterGeneral);
        }

        public override void LoadSuppliesList()
        {
            base.LoadSuppliesList();
            int Blacks = 1;
            foreach (var item in printerDevice.SuppliesList)
            {
                // Matching uses the lower-cased description. A description containing both words
                // ends as WasteInk, because that check runs second.
                if (item.Description.ToLower().Contains("cartridge"))
                {
                    item.Type = SupplyType.Ink;
                }
                if (item.Description.ToLower().Contains("waste"))
                {
                    item.Type = SupplyType.WasteInk;
                }
                // This tests Type after the relabelling, so supplies the base already typed as Ink
                // get colorant handling too.
                if (item.Type == SupplyType.Ink)
                {
                    if (item.Description.ToLower().Contains("mattblack"))
                    {
                        item.ColorantValue = "MatteBlack";
                        // The counter starts at 1, so the first matte black entry gets " 01"
                        // appended and the second " 02". Past nine it gives " 010".
                        item.Description = item.Description + " 0" + Blacks.ToString();
                        Blacks++;
                    }
                    else
                    {
                        // Replace is case-sensitive, so "BlackInkCartridge" gives "Black" while
                        // other casings stay whole.
                        item.ColorantValue = item.Description.Replace("InkCartridge", "");
                    }
                }

                // This applies to every supply, ink or not, after the type handling above.
                item.MaxCapacity = -2;
            }
        }
    }
}
