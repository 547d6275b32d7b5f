/*
 * Adapts the Brother statistics base to one model: it sets fixed capability flags on the device
 * and reads supplies and counters from Brother private SNMP OIDs through SnmpHelper. Supplies come
 * from a maintenance byte block that is turned into hex tokens, parsed into bytes and handed to
 * PrivateMibInfoMaintenance. When that block comes back empty, it falls back to the base
 * public-MIB reader. Counters are built as Counter objects for general, copy, scan, fax and print
 * totals, plus one per recognized paper-size entry, and each is registered through
 * Statistic.AddCounter. All methods read and write the device passed to the constructor.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Supplies;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.BrotherModels.Engines;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;
using System.Collections.Generic;
using System.Globalization;


namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.BrotherModels
{
    /// <summary>
    /// Implementação OIDs para este módelo
    /// </summary>
    public class MFC9970CDW : BrotherStatistics
    {

        /// <summary>
        /// Construtor
        /// </summary>
        /// <param name="printerDevice"></param>
        public MFC9970CDW(Commons.Printer.PrinterDevice printerDevice)
        {
            // Stores the device on the base class, so every override below and the base fallbacks
            // query and fill this same object.
            base.PrinterDevice = printerDevice;
        }




        /// <summary>
        /// Implementa este método para identificar se o dispositivo tem copiadora
        /// </summary>
        public override void GetIsCopier()
        {
            // Each capability flag for this model is set directly, without any SNMP query to the
            // device.
            PrinterDevice.IsCopier = true;
        }

        /// <summary>
        /// Implementa este método para identificar se o dispositivo tem fax
        /// </summary>
        public override void GetIsFax()
        {
            PrinterDevice.IsFax = true;
        }

        /// <summary>
        /// Implementa este método para identificar se o dispositivo tem impressora em cores
        /// </summary>
        public override void GetIsColor()
        {
            PrinterDevice.IsColor = true;
        }

        /// <summary>
        /// Implementa este método para identificar se o dispositivo tem função de impressão/cópia frente/verso
        /// </summary>
        public override void GetIsDuplex()
        {
            PrinterDevice.IsDuplex = true;
        }

        /// <summary>
        /// Implementa este método para identificar se o dispositivo tem scanner
        /// </summary>
        public override void GetIsScan()
        {
            PrinterDevice.IsScan = true;
        }

        /// <summary>
        /// Implementa para efetuar a leitura da lista de suprimentos (peças, Toner, Fusor, fotocondutores e etc),
        /// caso este modelo não utilize a MIB pública "Printer-MIB"
        /// </summary>
        public override void LoadSuppliesList()
        {
            // Reads the maintenance block as text first, only to decide whether it is available
            // and what format it came in.
            string hexString = SnmpHelper.GetResponse(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.8.0", PrinterDevice).ToString();

            // An empty or whitespace-only reply means the private block is not available, so
            // supplies are read by the base public-MIB logic instead and nothing below runs.
            if (hexString.Trim() == string.Empty)
            {
                /*MIB privada de manutenção informa que esta indisponível, chamar baseado na MIB pública*/
                base.LoadSuppliesList();
                return;
            }

            // converte para string (hex/dump) e remove os zeros da informacao
            try
            {
                string[] words = null;
                // When the text already contains an "ff" token after a space or dash, it is used
                // as is. Otherwise the raw bytes are fetched again and formatted with
                // BitConverter.ToString as dash-separated hex pairs such as "01-04-20".
                if (hexString.ToLower().Contains(" ff") == false && hexString.ToLower().Contains("-ff") == false)
                {
                    hexString = System.BitConverter.ToString(SnmpHelper.GetResponseArray(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.8.0", PrinterDevice) as byte[]).Trim();
                    // Within these replacements, the longer pattern goes first. Run on
                    // "01-04-20-20-20", the short "01-04-20" rule alone would give
                    // "01-04-00-20-20", and the longer rule would then no longer match. In the
                    // order used, the result is "01-04-00-00-00".
                    hexString = hexString.Replace("01-04-20-20-20", "01-04-00-00-00").Replace("01-04-20-20", "01-04-00-00").Replace("01-04-20", "01-04-00");
                    hexString = hexString.Replace("01-03-20-20", "01-03-00-00").Replace("01-03-20", "01-03-00");
                    hexString = hexString.Replace("01-02-20", "01-02-00");
                }
                // Splitting on dashes handles the BitConverter form. If that yields a single
                // token, the text is taken as space-separated, so "0A 1B" becomes two tokens.
                words = hexString.Trim().Split('-');
                if (words.Length == 1) { words = hexString.Trim().Split(' '); }
                List<byte> lstBytesRplBrotherMIBConsumable = new List<byte>();
                foreach (var str in words)
                    lstBytesRplBrotherMIBConsumable.Add(byte.Parse(str, NumberStyles.HexNumber));

                // DoParser is called before SuppliesList is read, so the list comes from the
                // parsed bytes.
                PrivateMibInfoMaintenance pmbMaintenance = new PrivateMibInfoMaintenance(lstBytesRplBrotherMIBConsumable);
                pmbMaintenance.DoParser();
                // The parser's list becomes the device's list, so the removals below act on the
                // list the device now holds.
                PrinterDevice.SuppliesList = pmbMaintenance.SuppliesList;

                /*removendo da lista itens que não são reconhecidos por eles*/
                foreach (Supply sup in PrinterDevice.SuppliesList)
                {
                    // The match ignores case and looks for a substring, so any description
                    // containing "fuser unit" qualifies.
                    if (sup.Description.ToLower().IndexOf("fuser unit") > -1)
                    {
                        // Only the first matching entry is removed. The break leaves the foreach
                        // at once, because continuing to enumerate a list after changing it would
                        // throw.
                        PrinterDevice.SuppliesList.Remove(sup);
                        break;
                    }
                }
                // A second, separate pass removes the first entry whose description contains
                // "laser unit", with the same break for the same reason.
                foreach (Supply sup in PrinterDevice.SuppliesList)
                {
                    if (sup.Description.ToLower().IndexOf("laser unit") > -1)
                    {
                        PrinterDevice.SuppliesList.Remove(sup);
                        break;
                    }
                }


            }
            catch { throw; }
        }

        /// <summary>
        /// Implementa para efetuar a leitura da lista de contadores/medidores,
        /// caso este modelo não utilize a MIB pública "Printer-MIB"
        /// </summary>
        public override void LoadCountersList()
        {
            Counter coutersGeneral = new Counter(CounterType.General);
            // OidGeneral is a base-class OID, and its value becomes the general total.
            coutersGeneral.Total = SnmpHelper.GetResponseInt32(OidGeneral, PrinterDevice);
            Statistic.AddCounter(PrinterDevice, coutersGeneral);

            Counter countersCopy = new Counter(CounterType.Copy);
            // Copy, fax and print counters read one OID table, with index triplets for total,
            // color and mono: prints 1/2/3, copies 4/5/6, faxes 7/8/9.
            countersCopy.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.4", PrinterDevice);
            countersCopy.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.5", PrinterDevice);
            countersCopy.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.6", PrinterDevice);
            Statistic.AddCounter(PrinterDevice, countersCopy);

            Counter counterScans = new Counter(CounterType.Scan);
            // The scan total is the sum of three separate OIDs (indexes 1, 2 and 3), and no color
            // or mono split is set.
            counterScans.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.54.2.2.1.3.1", PrinterDevice);
            counterScans.Total += SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.54.2.2.1.3.2", PrinterDevice);
            counterScans.Total += SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.54.2.2.1.3.3", PrinterDevice);
            Statistic.AddCounter(PrinterDevice, counterScans);

            // The fax counter is registered as FaxReceived.
            Counter countersFaxes = new Counter(CounterType.FaxReceived);
            countersFaxes.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.7", PrinterDevice);
            countersFaxes.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.8", PrinterDevice);
            countersFaxes.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.9", PrinterDevice);
            Statistic.AddCounter(PrinterDevice, countersFaxes);

            Counter countersPrints = new Counter(CounterType.Print);
            countersPrints.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.1", PrinterDevice);
            countersPrints.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.2", PrinterDevice);
            countersPrints.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.3", PrinterDevice);
            Statistic.AddCounter(PrinterDevice, countersPrints);


            /*contadores por tamanho de páginas*/
            int nCountSizeTypes = 0;
            // Holds the paper-size code read for each table index in the loop below.
            int localDeepCode = 0;
            // Probes the paper-size code column from index 1 upward and stops at the first null or
            // empty reply. nCountSizeTypes ends one past the last filled index: if indexes 1 to 3
            // answer and index 4 is empty, it ends at 4.
            do
            {
                nCountSizeTypes++;
            } while (string.IsNullOrEmpty(SnmpHelper.GetResponse(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.2." + nCountSizeTypes, PrinterDevice)?.ToString()) == false);

            // Visits indexes 1 to nCountSizeTypes - 1. If index 1 was already empty,
            // nCountSizeTypes is 1 and no paper-size counter is added.
            for (int ndeep = 1; ndeep < nCountSizeTypes; ndeep++)
            {
                // Each code is read again for its index. A reply that is not an integer skips that
                // index, and the count is read from column 3 at the same index.
                if (int.TryParse(SnmpHelper.GetResponse(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.2." + ndeep, PrinterDevice).ToString(), out localDeepCode))
                {

                    // Codes with no case here add no counter. Several codes map to one counter
                    // type, and each matching index adds its own Counter.
                    switch (localDeepCode)
                    {
                        /*desconhecido*/
                        case 999:
                            var counterUnknownPapper = new Counter(CounterType.UnknownPaper);
                            counterUnknownPapper.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + ndeep, PrinterDevice);
                            // When the device is not marked as color, the whole count is also
                            // recorded as mono. The same rule repeats in every case below.
                            if (!PrinterDevice.IsColor) { counterUnknownPapper.Mono = counterUnknownPapper.Total; }
                            Statistic.AddCounter(PrinterDevice, counterUnknownPapper);
                            break;
                        /*a4*/
                        case 26:
                        // Codes 26, 893 and 894 all count as A4.
                        case 893:
                        case 894:
                            Counter counterA4 = new Counter(CounterType.A4);
                            counterA4.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + ndeep, PrinterDevice);
                            if (!PrinterDevice.IsColor) { counterA4.Mono = counterA4.Total; }
                            Statistic.AddCounter(PrinterDevice, counterA4);
                            break;
                        /*A4- Letter*/
                        case 898:
                            Counter counterA4_Letter = new Counter(CounterType.A4_Letter);
                            counterA4_Letter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + ndeep, PrinterDevice);
                            if (!PrinterDevice.IsColor) { counterA4_Letter.Mono = counterA4_Letter.Total; }
                            Statistic.AddCounter(PrinterDevice, counterA4_Letter);
                            break;
                        /*A3*/
                        case 27:
                            Counter counterA3 = new Counter(CounterType.A3);
                            counterA3.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + ndeep, PrinterDevice);
                            if (!PrinterDevice.IsColor) { counterA3.Mono = counterA3.Total; }
                            Statistic.AddCounter(PrinterDevice, counterA3);
                            break;
                        /*A5*/
                        case 25:
                        // Codes 25 and 910 both count as A5.
                        case 910:
                            Counter counterA5 = new Counter(CounterType.A5);
                            counterA5.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + ndeep, PrinterDevice);
                            if (!PrinterDevice.IsColor) { counterA5.Mono = counterA5.Total; }
                            Statistic.AddCounter(PrinterDevice, counterA5);
                            break;
                        /*B4*/
                        case 46:
                            Counter counterB4 = new Counter(CounterType.B4);
                            counterB4.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + ndeep, PrinterDevice);
                            if (!PrinterDevice.IsColor) { counterB4.Mono = counterB4.Total; }
                            Statistic.AddCounter(PrinterDevice, counterB4);
                            break;
                        /*B5*/
                        case 45:
                        // Codes 45, 100 and 899 all count as B5.
                        case 100:
                        case 899:
                            Counter counterB5 = new Counter(CounterType.B5);
                            counterB5.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + ndeep, PrinterDevice);
                            if (!PrinterDevice.IsColor) { counterB5.Mono = counterB5.Total; }
                            Statistic.AddCounter(PrinterDevice, counterB5);
                            break;
                        /*Ledger*/
                        case 890:
                            Counter counterLedger = new Counter(CounterType.Ledger);
                            // Unlike most cases, Ledger uses += on the newly created counter
                            // rather than a plain assignment.
                            counterLedger.Total += SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + ndeep, PrinterDevice);
                            if (!PrinterDevice.IsColor) { counterLedger.Mono = counterLedger.Total; }
                            Statistic.AddCounter(PrinterDevice, counterLedger);
                            break;
                        /*A3 e maiores*/
                        case 891:
                            Counter counterA3AndBiggerSizes = new Counter(CounterType.A3AndBiggerSizes);
                            counterA3AndBiggerSizes.Total += SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + ndeep, PrinterDevice);
                            if (!PrinterDevice.IsColor) { counterA3AndBiggerSizes.Mono = counterA3AndBiggerSizes.Total; }
                            Statistic.AddCounter(PrinterDevice, counterA3AndBiggerSizes);
                            break;
                        /*Carta*/
                        case 2:
                        // Codes 2 and 892 both count as Letter.
                        case 892:
                            Counter counterLetter = new Counter(CounterType.Letter);
                            counterLetter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + ndeep, PrinterDevice);
                            if (!PrinterDevice.IsColor) { counterLetter.Mono = counterLetter.Total; }
                            Statistic.AddCounter(PrinterDevice, counterLetter);
                            break;
                        /*Ofício*/
                        case 3:
                        // Codes 3 and 909 both count as Legal.
                        case 909:
                            Counter counterLegal = new Counter(CounterType.Legal);
                            counterLegal.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + ndeep, PrinterDevice);
                            if (!PrinterDevice.IsColor) { counterLegal.Mono = counterLegal.Total; }
                            Statistic.AddCounter(PrinterDevice, counterLegal);
                            break;
                        /*Executivo*/
                        case 1:
                        // Codes 1 and 895 both count as Executive.
                        case 895:
                            Counter counterExecutive = new Counter(CounterType.Executive);
                            counterExecutive.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + ndeep, PrinterDevice);
                            if (!PrinterDevice.IsColor) { counterExecutive.Mono = counterExecutive.Total; }
                            Statistic.AddCounter(PrinterDevice, counterExecutive);
                            break;
                        /*Fólio*/
                        case 903:
                            Counter counterFolio = new Counter(CounterType.Folio);
                            counterFolio.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + ndeep, PrinterDevice);
                            if (!PrinterDevice.IsColor) { counterFolio.Mono = counterFolio.Total; }
                            Statistic.AddCounter(PrinterDevice, counterFolio);
                            break;
                    }

                }
            }
        }
    }
}
