/*
 * Describes one monochrome duplex model with no copier, fax or scanner. The capability flags are
 * fixed constants. Firmware text is read with two SNMP queries. Supplies are loaded by the base
 * class, and then the first toner-cartridge entry gets its part number from a description string
 * and is reclassified as toner. Counters are loaded entirely by HPDefaultModel, working on the
 * same PrinterDevice.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.Commons.Supplies;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.HPModels.Engines;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.HPModels
{
    public class HPLaserJetM406 : HPStatistics
    {
        public HPLaserJetM406(PrinterDevice printerDevice)
        {
            PrinterDevice = printerDevice;
        }

        public override void GetIsCopier()
        {
            PrinterDevice.IsCopier = false;
        }

        public override void GetIsDuplex()
        {
            PrinterDevice.IsDuplex = true;
        }

        public override void GetIsColor()
        {
            PrinterDevice.IsColor = false;
        }

        public override void GetIsFax()
        {
            PrinterDevice.IsFax = false;
        }

        public override void GetIsScan()
        {
            PrinterDevice.IsScan = false;
        }

        public override string GetFirmwareVersion()
        {
            try
            {
                // Each response string loses its first two characters, and the two parts are
                // joined with '¬'. Any exception, such as a response shorter than two characters
                // making Remove throw, turns the whole result into an empty string.
                return $"{SnmpHelper.GetResponse(@".1.3.6.1.4.1.11.2.3.9.4.2.1.1.3.5.0", PrinterDevice).ToString().Remove(0, 2)}¬" +
                       $"{SnmpHelper.GetResponse(@".1.3.6.1.4.1.11.2.3.9.4.2.1.1.3.6.0", PrinterDevice).ToString().Remove(0, 2)}";
            }
            catch
            {
                return string.Empty;
            }
        }

        public override void LoadSuppliesList()
        {
            base.LoadSuppliesList();

            foreach (var supply in PrinterDevice.SuppliesList)
            {
                if (supply.Type.Equals(SupplyType.TonerCartidge))
                {
                    // The description comes from one fixed SNMP value, not from the supply entry
                    // being looped over, so the matching entry's own description is not consulted.
                    var supplyDescription = SnmpHelper.GetResponse(@".1.3.6.1.2.1.43.11.1.1.6.1.1", PrinterDevice).ToString();

                    supplyDescription = GetPartNumberFromDescription(supplyDescription);

                    // Keeps the text after the last space and strips parentheses, so "Toner (X1)"
                    // becomes "X1". With no space, LastIndexOf gives -1 and +1 makes 0, so the
                    // whole string is kept.
                    supply.PartNumber = supplyDescription.Substring(supplyDescription.LastIndexOf(" ") + 1)
                        .Replace("(","").Replace(")","");

                    supply.Type = SupplyType.Toner;
                    // Only the first toner-cartridge entry is changed; any later ones keep their
                    // original type.
                    break;
                }
            }
        }

        public override void LoadCountersList()
        {
            HPDefaultModel hPDefaultModel = new HPDefaultModel(PrinterDevice);
            hPDefaultModel.LoadCountersList();
        }
    }
}
