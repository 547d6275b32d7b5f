/*
 * Collects statistics for one color multifunction model by overriding the HP base routines. The
 * constructor binds a PrinterDevice, and every other method reads from or writes into that same
 * object. Capability flags are hard-set, firmware text is read over SNMP, and the supply list
 * loaded by the base class is remapped and extended. Page counters are built from the device's web
 * usage page plus SNMP reads. New supplies and counters go through Statistic.AddSupply and
 * Statistic.AddCounter rather than being added to the lists directly. A PrinterDevice must be
 * given before any override runs, since each one dereferences it.
 */
namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.HPModels
{
    /// <summary>
    /// LoadSuppliesList calls the base version first, while LoadCountersList runs two engine
    /// classes instead of its base.
    /// </summary>
    public class HPColorLaserJetFlowE78635 : HPStatistics
    {
        /// <summary>
        /// Keeps the given device in the inherited PrinterDevice property; nothing is queried until
        /// one of the overrides is called.
        /// </summary>
        public HPColorLaserJetFlowE78635(Commons.Printer.PrinterDevice printerDevice)
        {
            PrinterDevice = printerDevice;
        }

        /// <summary>
        /// Capability flags are fixed for this model: each of these five overrides sets its flag to
        /// true without querying the device.
        /// </summary>
        public override void GetIsCopier()
        {
            PrinterDevice.IsCopier = true;
        }

        public override void GetIsDuplex()
        {
            PrinterDevice.IsDuplex = true;
        }

        public override void GetIsColor()
        {
            PrinterDevice.IsColor = true;
        }

        public override void GetIsFax()
        {
            PrinterDevice.IsFax = true;
        }

        public override void GetIsScan()
        {
            PrinterDevice.IsScan = true;
        }

        public override string GetFirmwareVersion()
        {
            // Builds the result from two SNMP values whose OIDs differ only in the next-to-last
            // index (5 and 6). It drops the first two characters of each response and joins the
            // two with '¬'. Any exception from either read, ToString or Remove, such as a response
            // shorter than two characters, is swallowed and yields an empty string, so a caller
            // cannot tell a failed read from an empty value.
            try
            {
                return $"{SnmpHelpers.SnmpHelper.GetResponse(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.3.5.0", PrinterDevice).ToString().Remove(0, 2)}¬{SnmpHelpers.SnmpHelper.GetResponse(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.3.6.0", PrinterDevice).ToString().Remove(0, 2)}";

            }
            catch
            {
                return string.Empty;
            }
        }

        public override void LoadSuppliesList()
        {
            // The base implementation must run first, because the loop below only rewrites entries
            // already in PrinterDevice.SuppliesList. If that list is empty, only the three entries
            // added after the loop end up supplied.
            base.LoadSuppliesList();

            foreach (var supply in PrinterDevice.SuppliesList)
            {
                // The else-if chain means each supply is remapped at most once per call. An Other
                // entry turned into TransferUnit is not then turned into Belt, even though a
                // TransferUnit read from the device is.
                if (supply.Type == Commons.Supplies.SupplyType.TonerCartidge)
                {
                    supply.Type = Commons.Supplies.SupplyType.Toner;
                }
                else if (supply.Type == Commons.Supplies.SupplyType.TransferUnit)
                {
                    supply.Type = Commons.Supplies.SupplyType.Belt;
                }
                else if (supply.Type == Commons.Supplies.SupplyType.Other)
                {
                    // Other entries split on the description: one containing 'roletes'
                    // (case-insensitive) becomes TransferUnit, and anything else becomes
                    // PaperFeed.
                    if (supply.Description.ToLower().Contains("roletes"))
                    {
                        supply.Type = Commons.Supplies.SupplyType.TransferUnit;
                    }
                    else
                    {
                        supply.Type = Commons.Supplies.SupplyType.PaperFeed;
                    }
                }
                else if (supply.Type == Commons.Supplies.SupplyType.Fuser)
                {
                    supply.Type = Commons.Supplies.SupplyType.ImageFuserKit;
                }
                else if (supply.Type == Commons.Supplies.SupplyType.OPC)
                {
                    // OPC entries keep their type and only get a colorant from the first matching
                    // word, checked in the order preto, ciano, magenta, amarelo. If no word
                    // matches, ColorantValue stays as it was.
                    if (supply.Description.ToLower().Contains("preto"))
                    {
                        supply.ColorantValue = "Black";
                    }
                    else if (supply.Description.ToLower().Contains("ciano"))
                    {
                        supply.ColorantValue = "Cyan";
                    }
                    else if (supply.Description.ToLower().Contains("magenta"))
                    {
                        supply.ColorantValue = "Magenta";
                    }
                    else if (supply.Description.ToLower().Contains("amarelo"))
                    {
                        supply.ColorantValue = "Yellow";
                    }
                }

                // Part numbers are parsed from the description unless the type is now
                // ImageFuserKit or the description contains 'none'. ImageFuserKit includes entries
                // just remapped from Fuser. The inner test also skips OPC entries whose
                // description has 'tambor' plus ciano, magenta or amarelo, so an OPC description
                // with 'tambor' and 'preto' still gets a part number.
                if (supply.Type != Commons.Supplies.SupplyType.ImageFuserKit && !supply.Description.ToLower().Contains("none"))
                {
                    if (!(supply.Type == Commons.Supplies.SupplyType.OPC && supply.Description.ToLower().Contains("tambor") && (supply.Description.ToLower().Contains("ciano") || supply.Description.ToLower().Contains("magenta") || supply.Description.ToLower().Contains("amarelo"))))
                        supply.PartNumber = GetPartNumberFromDescription(supply.Description);
                }
            }

            // These three entries are added after the loop, so the remapping above never applies
            // to them. Each reads a description and a level from OIDs that share a trailing index
            // (23, 24 and 25). The level is written into both Level and StatusRemain, with
            // MaxCapacity -2 and ColorantValue 'NoApply'.
            var TransferId = new Commons.Supplies.Supply(Commons.Supplies.SupplyType.PaperFeed);
            TransferId.Description = SnmpHelpers.SnmpHelper.GetResponse(".1.3.6.1.2.1.43.11.1.1.6.1.23", PrinterDevice).ToString();
            TransferId.PartNumber = GetPartNumberFromDescription(TransferId.Description);
            TransferId.Level = TransferId.StatusRemain = SnmpHelpers.SnmpHelper.GetResponseInt32(".1.3.6.1.2.1.43.11.1.1.9.1.23", PrinterDevice);
            TransferId.MaxCapacity = -2;
            TransferId.ColorantValue = "NoApply";
            Statistic.AddSupply(PrinterDevice, TransferId);

            // Unlike the entry above, Feeder1 and Feeder2 get no PartNumber.
            var Feeder1 = new Commons.Supplies.Supply(Commons.Supplies.SupplyType.PaperFeed);
            Feeder1.Description = SnmpHelpers.SnmpHelper.GetResponse(".1.3.6.1.2.1.43.11.1.1.6.1.24", PrinterDevice).ToString();
            Feeder1.Level = Feeder1.StatusRemain = SnmpHelpers.SnmpHelper.GetResponseInt32(".1.3.6.1.2.1.43.11.1.1.9.1.24", PrinterDevice);
            Feeder1.MaxCapacity = -2;
            Feeder1.ColorantValue = "NoApply";
            Statistic.AddSupply(PrinterDevice, Feeder1);

            var Feeder2 = new Commons.Supplies.Supply(Commons.Supplies.SupplyType.PaperFeed);
            Feeder2.Description = SnmpHelpers.SnmpHelper.GetResponse(".1.3.6.1.2.1.43.11.1.1.6.1.25", PrinterDevice).ToString();
            Feeder2.Level = Feeder2.StatusRemain = SnmpHelpers.SnmpHelper.GetResponseInt32(".1.3.6.1.2.1.43.11.1.1.9.1.25", PrinterDevice);
            Feeder2.MaxCapacity = -2;
            Feeder2.ColorantValue = "NoApply";
            Statistic.AddSupply(PrinterDevice, Feeder2);
        }

        public override void LoadCountersList()
        {
            // Both engine loaders run first on the same device, before any counter built in this
            // method is passed to Statistic.AddCounter.
            new Engines.HPDefaultModel(PrinterDevice).LoadCountersList();
            new Engines.HPDuplexEngine(PrinterDevice).LoadCountersList();

            var countersWeb = new HPWebParser.HPCountersWebHelper(PrinterDevice);

            // The language index picks the label segment of the usage-page keys:
            // 'Imprimir'/'Copiar' for pt_BR and 'Print'/'Copy' for en. Any other value matches no
            // case, so all eight variables stay 0 and A4 and A3 are still added with zero counts.
            var languageId = countersWeb.LanguageIndex();
            int a3Mono = 0;
            int a3Color = 0;
            int a3CopyMono = 0;
            int a3CopyColor = 0;

            int a4Mono = 0;
            int a4Color = 0;
            int a4CopyMono = 0;
            int a4CopyColor = 0;

            switch (languageId)
            {
                case (int)Enums.HPSupportedLanguage.pt_BR:
                    a3Mono = countersWeb.GetCounterValue($"UsagePage.ImpressionsByMediaSizeTable.Imprimir.{Enums.HPWebCounterType.A3}.Monochrome");
                    a3Color = countersWeb.GetCounterValue($"UsagePage.ImpressionsByMediaSizeTable.Imprimir.{Enums.HPWebCounterType.A3}.Color");
                    a3CopyMono = countersWeb.GetCounterValue($"UsagePage.ImpressionsByMediaSizeTable.Copiar.{Enums.HPWebCounterType.A3}.Monochrome");
                    a3CopyColor = countersWeb.GetCounterValue($"UsagePage.ImpressionsByMediaSizeTable.Copiar.{Enums.HPWebCounterType.A3}.Color");

                    a4Mono = countersWeb.GetCounterValue($"UsagePage.ImpressionsByMediaSizeTable.Imprimir.{Enums.HPWebCounterType.A4}.Monochrome");
                    a4Color = countersWeb.GetCounterValue($"UsagePage.ImpressionsByMediaSizeTable.Imprimir.{Enums.HPWebCounterType.A4}.Color");
                    a4CopyMono = countersWeb.GetCounterValue($"UsagePage.ImpressionsByMediaSizeTable.Copiar.{Enums.HPWebCounterType.A4}.Monochrome");
                    a4CopyColor = countersWeb.GetCounterValue($"UsagePage.ImpressionsByMediaSizeTable.Copiar.{Enums.HPWebCounterType.A4}.Color");
                    break;
                case (int)Enums.HPSupportedLanguage.en:
                    a3Mono = countersWeb.GetCounterValue($"UsagePage.ImpressionsByMediaSizeTable.Print.{Enums.HPWebCounterType.A3}.Monochrome");
                    a3Color = countersWeb.GetCounterValue($"UsagePage.ImpressionsByMediaSizeTable.Print.{Enums.HPWebCounterType.A3}.Color");
                    a3CopyMono = countersWeb.GetCounterValue($"UsagePage.ImpressionsByMediaSizeTable.Copy.{Enums.HPWebCounterType.A3}.Monochrome");
                    a3CopyColor = countersWeb.GetCounterValue($"UsagePage.ImpressionsByMediaSizeTable.Copy.{Enums.HPWebCounterType.A3}.Color");

                    a4Mono = countersWeb.GetCounterValue($"UsagePage.ImpressionsByMediaSizeTable.Print.{Enums.HPWebCounterType.A4}.Monochrome");
                    a4Color = countersWeb.GetCounterValue($"UsagePage.ImpressionsByMediaSizeTable.Print.{Enums.HPWebCounterType.A4}.Color");
                    a4CopyMono = countersWeb.GetCounterValue($"UsagePage.ImpressionsByMediaSizeTable.Copy.{Enums.HPWebCounterType.A4}.Monochrome");
                    a4CopyColor = countersWeb.GetCounterValue($"UsagePage.ImpressionsByMediaSizeTable.Copy.{Enums.HPWebCounterType.A4}.Color");
                    break;
            }

            var counterA4 = new Commons.Counters.Counter(Commons.Counters.CounterType.A4);
            // A4 and A3 combine print and copy impressions per color mode, and Total is derived
            // from the two sums rather than read. Example: print mono 100, copy mono 20, print
            // color 50 and copy color 5 give Mono 120, Color 55 and Total 175.
            counterA4.Mono = a4Mono + a4CopyMono;
            counterA4.Color = a4Color + a4CopyColor;
            counterA4.Total = counterA4.Mono + counterA4.Color;
            Statistic.AddCounter(PrinterDevice, counterA4);

            var counterA3 = new Commons.Counters.Counter(Commons.Counters.CounterType.A3);
            counterA3.Mono = a3Mono + a3CopyMono;
            counterA3.Color = a3Color + a3CopyColor;
            counterA3.Total = counterA3.Mono + counterA3.Color;
            Statistic.AddCounter(PrinterDevice, counterA3);

            var counterLetter = new Commons.Counters.Counter(Commons.Counters.CounterType.Letter);
            // In these SNMP OIDs the segment before the size index is 13 for Total, 1 for Mono and
            // 2 for Color. Letter adds the values at size indexes 2 and 258 for each of the three
            // fields. Total is read, not computed, so it need not equal Mono plus Color.
            counterLetter.Total = SnmpHelpers.SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.13.2.0", PrinterDevice) + SnmpHelpers.SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.13.258.0", PrinterDevice);
            counterLetter.Mono = SnmpHelpers.SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.1.2.0", PrinterDevice) + SnmpHelpers.SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.1.258.0", PrinterDevice);
            counterLetter.Color = SnmpHelpers.SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.2.2.0", PrinterDevice) + SnmpHelpers.SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.2.258.0", PrinterDevice);
            // Only Total has a fallback. When both reads give 0, it is replaced by a single read
            // from a different OID with the same size index, while Mono and Color stay as read.
            if (counterLetter.Total == 0)
            {
                counterLetter.Total = SnmpHelpers.SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.4.1.8.5.1.2.0", PrinterDevice);
            }
            Statistic.AddCounter(PrinterDevice, counterLetter);

            var counterLegal = new Commons.Counters.Counter(Commons.Counters.CounterType.Legal);
            // Legal, Oficio and Custom use one read per field, at size indexes 3, 10 and 101, with
            // the same zero-Total fallback.
            counterLegal.Total = SnmpHelpers.SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.13.3.0", PrinterDevice);
            counterLegal.Mono = SnmpHelpers.SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.1.3.0", PrinterDevice);
            counterLegal.Color = SnmpHelpers.SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.2.3.0", PrinterDevice);
            if (counterLegal.Total == 0)
            {
                counterLegal.Total = SnmpHelpers.SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.4.1.8.5.1.3.0", PrinterDevice);
            }
            Statistic.AddCounter(PrinterDevice, counterLegal);

            var counterOficio = new Commons.Counters.Counter(Commons.Counters.CounterType.Oficio);
            counterOficio.Total = SnmpHelpers.SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.13.10.0", PrinterDevice);
            counterOficio.Mono = SnmpHelpers.SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.1.10.0", PrinterDevice);
            counterOficio.Color = SnmpHelpers.SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.2.10.0", PrinterDevice);
            if (counterOficio.Total == 0)
            {
                counterOficio.Total = SnmpHelpers.SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.4.1.8.5.1.10.0", PrinterDevice);
            }
            Statistic.AddCounter(PrinterDevice, counterOficio);

            var counterA5 = new Commons.Counters.Counter(Commons.Counters.CounterType.A5);
            // Like Letter, A5 sums two size indexes, 25 and 281, for each field before the
            // fallback check.
            counterA5.Total = SnmpHelpers.SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.13.25.0", PrinterDevice) + SnmpHelpers.SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.13.281.0", PrinterDevice);
            counterA5.Mono = SnmpHelpers.SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.1.25.0", PrinterDevice) + SnmpHelpers.SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.1.281.0", PrinterDevice);
            counterA5.Color = SnmpHelpers.SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.2.25.0", PrinterDevice) + SnmpHelpers.SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.2.281.0", PrinterDevice);
            if (counterA5.Total == 0)
            {
                counterA5.Total = SnmpHelpers.SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.4.1.8.5.1.25.0", PrinterDevice);
            }
            Statistic.AddCounter(PrinterDevice, counterA5);

            // Custom is added last, so counters reach Statistic.AddCounter in the order A4, A3,
            // Letter, Legal, Oficio, A5, Custom.
            var counterCustom = new Commons.Counters.Counter(Commons.Counters.CounterType.Custom);
            counterCustom.Total = SnmpHelpers.SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.13.101.0", PrinterDevice);
            counterCustom.Mono = SnmpHelpers.SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.1.101.0", PrinterDevice);
            counterCustom.Color = SnmpHelpers.SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.2.101.0", PrinterDevice);
            if (counterCustom.Total == 0)
            {
                counterCustom.Total = SnmpHelpers.SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.4.1.8.5.1.101.0", PrinterDevice);
            }
            Statistic.AddCounter(PrinterDevice, counterCustom);
        }
    }
}
