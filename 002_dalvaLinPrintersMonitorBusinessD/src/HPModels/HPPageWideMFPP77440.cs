/*
 * Collects statistics for another HP multifunction model, with fixed capability flags. Supplies
 * come from the base class loader and are then adjusted from their descriptions. Part numbers are
 * taken either from a trailing six-character word or from the text after "hp", and certain Spanish
 * descriptions reclassify a supply as paper feed. Counters combine shared HP engines with
 * per-paper-size totals read from HP private OIDs, and all results are written to the shared
 * PrinterDevice.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.Commons.Supplies;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.HPModels.Engines;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.HPModels
{
    public class HPPageWideMFPP77440 : HPStatistics
    {
        public HPPageWideMFPP77440(PrinterDevice printerDevice)
        {
            PrinterDevice = printerDevice;
        }

        public override string GetFirmwareVersion()
        {
            // Each of two HP OIDs is decoded with HexToString and loses its first two characters,
            // and the two parts are joined with "¬". There is no exception handling, so any
            // exception raised while reading or decoding reaches the caller.
            return HexToString(SnmpHelper.GetResponse(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.3.6.0", PrinterDevice).ToString()).Remove(0, 2)
                + "¬" + HexToString(SnmpHelper.GetResponse(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.3.5.0", PrinterDevice).ToString()).Remove(0, 2);    

        }

        /// <summary>
        /// The capability flags are set to true for this model rather than queried.
        /// </summary>
        public override void GetIsCopier()
        {
            PrinterDevice.IsCopier = true;
        }

        public override void GetIsFax()
        {
            PrinterDevice.IsFax = true;
        }

        public override void GetIsColor()
        {
            PrinterDevice.IsColor = true;
        }

        public override void GetIsDuplex()
        {
            PrinterDevice.IsDuplex = true;
        }

        public override void GetIsScan()
        {
            PrinterDevice.IsScan = true;
        }

        public override void LoadSuppliesList()
        {
            // The base loader fills SuppliesList first; this loop only refines the supplies it
            // produced.
            base.LoadSuppliesList();

            foreach (Supply supply in PrinterDevice.SuppliesList)
            {
                // For descriptions containing "1 hp", the last word, with NUL characters removed,
                // becomes the part number only if it has exactly six characters. A description
                // with no space makes Substring throw, and the part number becomes empty.
                if (supply.Description.ToLower().Contains("1 hp"))
                {
                    try
                    {
                        int pos = supply.Description.LastIndexOf(" ");
                        int length = supply.Description.Length - pos;
                        string partNumber = supply.Description.Substring(pos, length).Trim().Replace("\0", "");
                        if (partNumber.Length == 6)
                        {
                            supply.PartNumber = partNumber;
                        }
                        else
                        {
                            supply.PartNumber = "";
                        }
                    }
                    catch
                    {
                        supply.PartNumber = string.Empty;
                    }

                }

                // This check runs after the one above, so for these Spanish descriptions the
                // result of GetPartNumber replaces any part number set there.
                if (supply.Description.ToLower().Contains("cartucho") ||
                    supply.Description.ToLower().Contains("contenedor") ||
                    supply.Description.ToLower().Contains("kit alimentador documentos") ||
                    supply.Description.ToLower().Contains("limpiador cabezal"))
                {
                    supply.PartNumber = GetPartNumber(supply.Description);
                }

                if (supply.Description.ToLower().Contains("kit alimentador") ||
                    supply.Description.ToLower().Contains("kit de rodillos") ||
                    supply.Description.ToLower().Contains("kit rodillo") ||
                    supply.Description.ToLower().Contains("limpiar rodillos"))
                {
                    // Matching supplies become paper feed supplies, whatever type the base loader
                    // assigned.
                    supply.Type = SupplyType.PaperFeed;
                }

            }

        }

        public override void LoadCountersList()
        {
            // The shared engines run first; then each paper-size counter below is read and added
            // in order.
            new HPFutureSmartDefault(PrinterDevice).LoadCountersList();

            new HPScan(PrinterDevice).LoadCountersList();

            new HPDuplexEngine(PrinterDevice).LoadCountersList();

            // Carta
            Counter Letter = new Counter(CounterType.Letter);
            Letter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.4.1.8.5.1.2.0", PrinterDevice);
            Statistic.AddCounter(PrinterDevice, Letter);

            // Oficio
            Counter Legal = new Counter(CounterType.Legal);
            Legal.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.4.1.8.5.1.3.0", PrinterDevice);
            Statistic.AddCounter(PrinterDevice, Legal);

            // Folio
            Counter Folio = new Counter(CounterType.Folio);
            Folio.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.4.1.8.5.1.10.0", PrinterDevice);
            Statistic.AddCounter(PrinterDevice, Folio);

            // A5
            Counter A5 = new Counter(CounterType.A5);
            A5.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.4.1.8.5.1.25.0", PrinterDevice);
            Statistic.AddCounter(PrinterDevice, A5);

            // A4
            Counter A4 = new Counter(CounterType.A4);
            // The A4 total is the sum of two separate OIDs.
            A4.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.4.1.8.5.1.282.0", PrinterDevice)
                     + SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.4.1.8.5.1.26.0", PrinterDevice);
            Statistic.AddCounter(PrinterDevice, A4);

            // A3
            Counter A3 = new Counter(CounterType.A3);
            A3.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.4.1.8.5.1.27.0", PrinterDevice);
            Statistic.AddCounter(PrinterDevice, A3);

            // Personalizado / Outro formato (Ex: Legal_Long)
            Counter Custom = new Counter(CounterType.Custom);
            Custom.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.4.1.8.5.1.101.0", PrinterDevice);
            Statistic.AddCounter(PrinterDevice, Custom);

        }

        private string GetPartNumber(string description)
        {
            try
            {
                // The text is kept from the first "hp" onward, and the next three characters are
                // skipped, so "Cartucho negro HP X123A" gives "X123A". With no "hp", IndexOf
                // returns -1, Substring throws, and the result is empty. A remainder containing
                // "none" also gives an empty result.
                int pos = description.ToLower().IndexOf("hp");
                description = description.Substring(pos, description.Length - pos);
                if (description.ToLower().Contains("hp"))
                {
                    description = description.Substring(3);
                }

                if (description.ToLower().Contains("none"))
                {
                    return string.Empty;
                }
                
                return description;
            }
            catch
            {
                return string.Empty;
            }
        }

    }
}
