using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Supplies;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.BrotherModels.Engines;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;
using System.Collections.Generic;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.BrotherModels
{
    /// <summary>
    /// Implementação OIDs para este módelo
    /// </summary>
    public class MFCJ430W : BrotherStatistics
    {
          /// <summary>
        /// Construtor
        /// </summary>
        /// <param name="printerDevice"></param>
        public MFCJ430W(Commons.Printer.PrinterDevice printerDevice)
        {
            // The constructor only stores the device. Every Get/Load method reads from and writes
            // to this device.
            base.PrinterDevice = printerDevice;
        }




        /// <summary>
        /// Implementa este método para identificar se o dispositivo tem copiadora
        /// </summary>
        public override void GetIsCopier()
        {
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
        /// Implementa para efetuar a leitura da lista de contadores/medidores,
        /// caso este modelo não utilize a MIB pública "Printer-MIB"
        /// </summary>
        public override void LoadCountersList()
        {
            #region Contadores gerais

            Counter coutersGeneral = new Counter(CounterType.General);
            // The total page count comes from the base class OID.
            coutersGeneral.Total = SnmpHelper.GetResponseInt32(OidGeneral, PrinterDevice);
            Statistic.AddCounter(PrinterDevice, coutersGeneral);

            #endregion

            #region Impressoes
            Counter countersPrints = new Counter(CounterType.Print);
            // Indices 1–3 are print, 4–6 copy and 7–9 fax, each as total, color, mono. Total is
            // read, not computed from Mono and Color.
            countersPrints.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.1", PrinterDevice);
            countersPrints.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.3", PrinterDevice);
            countersPrints.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.2", PrinterDevice);
            Statistic.AddCounter(PrinterDevice, countersPrints);
            #endregion

            #region Copias
            Counter countersCopy = new Counter(CounterType.Copy);
            countersCopy.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.4", PrinterDevice);
            countersCopy.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.6", PrinterDevice);
            countersCopy.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.5", PrinterDevice);

            Statistic.AddCounter(PrinterDevice, countersCopy);
            #endregion

            #region Fax
            Counter countersFaxes = new Counter(CounterType.FaxReceived);
            countersFaxes.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.7", PrinterDevice);
            countersFaxes.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.9", PrinterDevice);
            countersFaxes.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.8", PrinterDevice);

            Statistic.AddCounter(PrinterDevice, countersFaxes);
            #endregion


            #region Carta / A4 Totais apenas
            Counter counterA4_Letter = new Counter(CounterType.A4_Letter);
            // Paper size is not probed here. Index 1 of the size column is taken as mono and index
            // 2 as color, and Total is their sum, e.g. 120 + 30 = 150.
            counterA4_Letter.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3.1", PrinterDevice);
            counterA4_Letter.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3.2", PrinterDevice);
            counterA4_Letter.Total = counterA4_Letter.Mono + counterA4_Letter.Color;
            Statistic.AddCounter(PrinterDevice, counterA4_Letter);
            #endregion

            #region Varredura
            Counter counterScans = new Counter(CounterType.Scan);
            // The scan total sums three entries with no color split, e.g. 40 + 12 + 3 = 55.
            counterScans.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.54.2.2.1.3.1", PrinterDevice);
            counterScans.Total += SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.54.2.2.1.3.2", PrinterDevice);
            counterScans.Total += SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.54.2.2.1.3.3", PrinterDevice);
            Statistic.AddCounter(PrinterDevice, counterScans);
            #endregion
        }

        /// <summary>
        /// Implementa para efetuar a leitura da lista de suprimentos (peças, Toner, Fusor, fotocondutores e etc),
        /// caso este modelo não utilize a MIB pública "Printer-MIB"
        /// </summary>
        public override void LoadSuppliesList()
        {
            {
                // The list is emptied first, so a failure below leaves no entries from an earlier
                // read. The parser result is appended to this empty list.
                PrinterDevice.SuppliesList = new List<Supply>();
                string hexString = SnmpHelper.GetResponse(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.8.0", PrinterDevice).ToString();

                // A blank answer switches to the standard Printer-MIB path. Returning here also
                // skips the filtering at the end, so those entries are kept as given.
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
                    // A text without " ff" or "-ff" is read again as bytes. Then 20 bytes after
                    // 01-04, 01-03 and 01-02 become 00, longest pattern first, so 01-04-20-20-20
                    // becomes 01-04-00-00-00.
                    if (hexString.ToLower().Contains(" ff") == false && hexString.ToLower().Contains("-ff") == false)
                    {
                        hexString = System.BitConverter.ToString(SnmpHelper.GetResponseArray(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.8.0", PrinterDevice) as byte[]).Trim();
                        hexString = hexString.Replace("01-04-20-20-20", "01-04-00-00-00").Replace("01-04-20-20", "01-04-00-00").Replace("01-04-20", "01-04-00");
                        hexString = hexString.Replace("01-03-20-20", "01-03-00-00").Replace("01-03-20", "01-03-00");
                        hexString = hexString.Replace("01-02-20", "01-02-00");
                    }
                    // Dash pairs are tried first, spaces if there is no dash. Any piece that is
                    // not hex 00–FF makes byte.Parse throw, and the exception reaches the caller.
                    words = hexString.Trim().Split('-');
                    if (words.Length == 1) { words = hexString.Trim().Split(' '); }
                    List<byte> lstBytesRplBrotherMIBConsumable = new List<byte>();
                    foreach (var str in words)
                        lstBytesRplBrotherMIBConsumable.Add(byte.Parse(str, System.Globalization.NumberStyles.HexNumber));

                    PrivateMibInfoMaintenance pmbMaintenance = new PrivateMibInfoMaintenance(lstBytesRplBrotherMIBConsumable);
                    pmbMaintenance.DoParser();
                    PrinterDevice.SuppliesList.AddRange(pmbMaintenance.SuppliesList);
                }
                catch { throw; }


                /*regra para desconsiderar alguns valores*/
                List<Supply> suppliesList = new List<Supply>(PrinterDevice.SuppliesList);
                // Removal is done on a copy, because changing the list being walked by foreach
                // would throw InvalidOperationException.
                foreach (Supply sup in PrinterDevice.SuppliesList)
                {

                    // Every entry whose description contains "unit", in any case, is dropped, not
                    // only the first. An entry matching both checks is removed once, and the
                    // second Remove finds nothing.
                    if (sup.Description.ToLower().IndexOf("unit") > -1)
                    {
                        suppliesList.Remove(sup);
                    }

                    if (sup.Description.ToLower().IndexOf("toner/ink") > -1)
                    {
                        suppliesList.Remove(sup);
                    }
                }

                // The filtered copy replaces the list, so only entries that pass both checks
                // remain.
                PrinterDevice.SuppliesList = suppliesList;

            }
        }
    }
}
