/*
 * Reads supply part numbers and page counters for HP FutureSmart devices, building on the shared
 * HPStatistics behaviour. LoadSuppliesList lets the base class fill the device's supply list
 * first. It then takes each PartNumber from the last word of that supply's description.
 * LoadCountersList reads a general count and per-function print, copy and fax units over SNMP,
 * sums those into a total counter, and adds engine-cycle and duplex counters. Each counter goes to
 * Statistic.AddCounter as soon as it is built.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.Commons.Supplies;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.HPModels.Engines
{
    public class HPFutureSmartDefault : HPStatistics
    {
        public HPFutureSmartDefault(PrinterDevice printerDevice)
        {
            // The base-class field set here is the device that every SNMP query and AddCounter
            // call in this class targets.
            _printerDevice = printerDevice;
        }

        public override void LoadSuppliesList()
        {
            // The base call has to run first because the loop below only rewrites supplies that
            // are already in the list.
            base.LoadSuppliesList();

            // PartNumber
            foreach (Supply supply in _printerDevice.SuppliesList)
            {
                try
                {
                    // Takes the text from the last space to the end, for example "Toner AB123X"
                    // gives " AB123X" and then "AB123X" after Trim. With no space, LastIndexOf
                    // returns -1, Substring throws, and the catch clears the part number.
                    int firstIndex = supply.Description.LastIndexOf(" ");
                    int lenght = supply.Description.Length - firstIndex;
                    string partNumber = supply.Description.Substring(firstIndex, lenght);
                    partNumber = partNumber.Trim();

                    // A token of up to nine characters is kept unless it contains "none" in any
                    // case; in that case whatever the base class set stays. A longer token clears
                    // the field.
                    if (partNumber.Length <= 9)
                    {
                        if (!partNumber.ToLower().Contains("none"))
                            supply.PartNumber = partNumber;
                    }
                    else supply.PartNumber = string.Empty;
                }
                catch
                {
                    supply.PartNumber = string.Empty;
                }
            }
        }

        public override void LoadCountersList()
        {
            // The general counter is read outside any try, unlike the unit counters that follow.
            var counterGeneral = new Counter(CounterType.General);
            counterGeneral.Total = SnmpHelper.GetResponseInt32(OidGeneral, _printerDevice);
            Statistic.AddCounter(_printerDevice, counterGeneral);

            // Running totals that feed the Total_A4_Units counter; only reads that complete add to
            // them.
            int monoTotal = 0;
            int colorTotal = 0;

            try
            {
                var counterPf = new Counter(CounterType.Print_A4_Units);
                counterPf.Mono = GetValueFromByteArray(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.44.1.1.0");
                // Each total grows right after its own read. If the color read then throws, the
                // mono value still counts toward the total even though this print counter is never
                // added.
                monoTotal += counterPf.Mono;
                counterPf.Color = GetValueFromByteArray(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.44.2.1.0");
                colorTotal += counterPf.Color;
                counterPf.Total = counterPf.Mono + counterPf.Color;
                Statistic.AddCounter(_printerDevice, counterPf);
            }
            catch (System.Exception e)
            {
                // A failure is only reported, and the method goes on to the next block.
                Statistic.ShowErrorMessage("Failed to get print A4 units' values for " + _printerDevice.Identify(), "Exception: " + e);
            }

            try
            {
                var counterCopy = new Counter(CounterType.Copy_A4_Units);
                counterCopy.Mono = GetValueFromByteArray(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.44.1.2.0");
                monoTotal += counterCopy.Mono;
                counterCopy.Color = GetValueFromByteArray(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.44.2.2.0");
                colorTotal += counterCopy.Color;
                counterCopy.Total = counterCopy.Mono + counterCopy.Color;
                Statistic.AddCounter(_printerDevice, counterCopy);
            }
            catch (System.Exception e)
            {
                Statistic.ShowErrorMessage("Failed to get copy A4 units' values for " + _printerDevice.Identify(), "Exception: " + e);
            }

            try
            {
                // Fax has only a mono reading, so colorTotal is left unchanged here.
                var counterFax = new Counter(CounterType.Fax_A4_Units);
                counterFax.Mono = GetValueFromByteArray(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.44.1.3.0");
                counterFax.Total = counterFax.Mono;
                monoTotal += counterFax.Mono;
                Statistic.AddCounter(_printerDevice, counterFax);
            }
            catch (System.Exception e)
            {
                Statistic.ShowErrorMessage("Failed to get fax A4 units' values for " + _printerDevice.Identify(), "Exception: " + e);
            }

            // Example: print 100 mono and 50 color, copy 20 mono and 10 color, fax 5 gives mono
            // 125, color 60 and total 185.
            var counterTotal = new Counter(CounterType.Total_A4_Units);
            counterTotal.Mono = monoTotal;
            counterTotal.Color = colorTotal;
            counterTotal.Total = counterTotal.Mono + counterTotal.Color;
            Statistic.AddCounter(_printerDevice, counterTotal);

            // The engine-cycle and duplex reads have no try of their own.
            var counterEngine = new Counter(CounterType.Engine_Cycles);
            counterEngine.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.4.1.2.6.0", _printerDevice);
            counterEngine.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.4.1.2.7.0", _printerDevice);
            counterEngine.Total = counterEngine.Mono + counterEngine.Color;
            Statistic.AddCounter(_printerDevice, counterEngine);

            var counterDuplex = new Counter(CounterType.Duplex);
            counterDuplex.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.4.1.2.22.0", _printerDevice);
            Statistic.AddCounter(_printerDevice, counterDuplex);
        }
    }
}
