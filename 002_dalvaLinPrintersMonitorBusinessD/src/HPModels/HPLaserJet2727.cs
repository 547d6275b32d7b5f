/*
 * Collects supply and counter data for one device model by combining one HTTP page with SNMP
 * queries. LoadSuppliesList fetches the supplies-status page without credentials. It parses a
 * single cartridge's part number and serial with one of four marker sets, chosen by which labels
 * appear. It then reads that cartridge's description, colorant, capacity, type and level over SNMP
 * before registering it through Statistic. LoadCountersList reads six counters over SNMP only and
 * adds them in a fixed order.
 */
namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.HPModels
{
    using NDDigital.Core.Net.Protocols.SNMP.SnmpV3;
    using dalvaLin.PrintersMonitor.Business.Commons.Counters;
    using dalvaLin.PrintersMonitor.Business.Commons.Printer;
    using dalvaLin.PrintersMonitor.Business.Commons.Supplies;
    using dalvaLin.PrintersMonitor.Business.DeviceStatistics;
    using dalvaLin.PrintersMonitor.Business.Events.HtmlHelpers;
    using dalvaLin.PrintersMonitor.Business.SnmpHelpers;
    using System;
    using System.Collections.Generic;
    using System.Text;

    /// <summary>
    /// Realiza toda a parte de busca de informações no equipamento, como
    /// marca, modelo, suprimentos, número de série, isDuplex, versao do firmaware e etc.
    /// </summary>
    /// <seealso cref="dalvaLin.PrintersMonitor.Business.Commons.Device.Device" />
    public class HPLaserJet2727 : HPStatistics
    {
        /// <summary>
        /// Nesta versão da impressora não da para pegar a informação de número de série do suprimento via SNMP.
        /// Anotar esta infrmação.
        /// </summary>
        private string _urlSupplySettings;

        /// <summary>
        /// Initializes a new instance of the <see cref="HPLaserJet2727" /> class.
        /// </summary>
        /// <param name="printerDevice">The printer device.</param>
        public HPLaserJet2727(PrinterDevice printerDevice)
        {
            _device = printerDevice;

            // The URL is built once from IpAddressResolved at construction.
            _urlSupplySettings = "http://" + printerDevice.IpAddressResolved + "/hp/device/info_suppliesStatus.html"; ;
        }

        /// <summary>
        /// Busca as informações sobre os suprimentos do equipamento.
        /// </summary>
        public override void LoadSuppliesList()
        {
            string _html = string.Empty;

            // The page is requested without credentials. The catch only rethrows, so a failed
            // request leaves the device's SuppliesList as it was.
            HttpInspector httpInspector = new HttpInspector(_urlSupplySettings);
            try
            {
                _html = httpInspector.RequestHTML();
            }
            catch
            {
                throw;
            }

            // The device's list is reset before parsing. supplyList is a separate local list that
            // drives the SNMP loops below.
            _device.SuppliesList = new List<Supply>();

            Supply suppyItem = new Supply();
            List<Supply> supplyList = new List<Supply>();

            int index = 0;
            int position = 0;
            int stopPosition = 0;

            // Pedido suprimento
            if (_html.IndexOf("Estado consumibles") == -1)
            {
                // The check that selects this branch is case-sensitive, while the searches inside
                // the branches mostly use lower-cased text.
                if (_html.ToLower().IndexOf("pedir pe") > -1)
                {
                    // The part number starts 15 characters after the start of the "pedir pe" match
                    // and runs to the next "</td>".
                    position = _html.ToLower().IndexOf("pedir pe") + 15;
                    stopPosition = _html.ToLower().IndexOf("</td>", position);
                    string data = _html.Substring(position, stopPosition - position);

                    suppyItem.PartNumber = data.Trim();

                    // The offset is the length of "Número de série:</td>", measured from the
                    // accent-free "mero de s" match.
                    position = _html.ToLower().IndexOf("mero de s") + "Número de série:</td>".Length;
                    stopPosition = _html.ToLower().IndexOf("</td>", position);
                    string serialNumber = _html.Substring(position, stopPosition - position);

                    var onlyNumbers = new StringBuilder();

                    // Only digits are kept, so " 12-34 " yields "1234".
                    foreach (char c in serialNumber)
                    {
                        if (char.IsDigit(c))
                        {
                            onlyNumbers.Append(c);
                        }
                    }

                    suppyItem.SerialNumber = onlyNumbers.ToString();
                }
                else if (_html.IndexOf("HP Part Number") == -1)
                {
                    // Taken when the exact-case part-number label is absent. The lower-cased
                    // search can still match the label in a different casing.
                    int position2 = _html.ToLower().IndexOf("order hp part") + 15;
                    int stopPosition2 = _html.ToLower().IndexOf("</td>", position2);
                    string data = _html.Substring(position2, stopPosition2 - position2);

                    suppyItem.PartNumber = data.Trim();

                    // "Serial number:</td>" is 19 characters and is skipped from the "serial
                    // number" match; digits are then filtered as above.
                    position2 = _html.ToLower().IndexOf("serial number") + "Serial number:</td>".Length;
                    stopPosition2 = _html.ToLower().IndexOf("</td>", position2);
                    string serialNumber = _html.Substring(position2, stopPosition2 - position2);

                    var onlyNumbers = new StringBuilder();

                    foreach (char c in serialNumber)
                    {
                        if (char.IsDigit(c))
                        {
                            onlyNumbers.Append(c);
                        }
                    }

                    suppyItem.SerialNumber = onlyNumbers.ToString();
                }
                else
                {
                    // The part number starts 16 characters after the start of the label and ends
                    // at the next "</font>".
                    int position3 = _html.IndexOf("HP Part Number") + 16;
                    int stopPosition3 = _html.IndexOf("</font>", position3);
                    string data = _html.Substring(position3, stopPosition3 - position3);

                    suppyItem.PartNumber = data.Trim();

                    // The serial is cut by fixed position: 7 characters starting 156 after the
                    // "serial number:" match, with "..." removed. A layout change shifts this cut.
                    position3 = _html.ToLower().IndexOf("serial number:") + 156;
                    string serialNumber = _html.Substring(position3, 7);

                    suppyItem.SerialNumber = serialNumber.Replace("...", string.Empty).Trim();
                }
            }
            else
            {
                // This branch is taken when "Estado consumibles" appears. The part number starts
                // 13 characters after its label and is not trimmed. The serial is 8 characters
                // taken from 53 past "de serie", with angle brackets stripped.
                int position3 = _html.IndexOf("pieza HP n") + 13;
                int stopPosition3 = _html.IndexOf("</td>", position3);
                string data = _html.Substring(position3, stopPosition3 - position3);

                suppyItem.PartNumber = data;

                position3 = _html.IndexOf("de serie") + 53;
                string serialNumber = _html.Substring(position3, 8).Replace("<", string.Empty);

                suppyItem.SerialNumber = serialNumber.Replace(">", string.Empty).Trim();
            }

            // index becomes 1, so only the first description entry is queried.
            index++;

            try
            {
                // Any failure here leaves Description unset. The character replacements are
                // applied to both string and OctetString results.
                var description = SnmpHelper.GetResponse(OidDescriptionInitial + index, _device);

                if (description is string)
                {
                    suppyItem.Description = description.ToString();
                    suppyItem.Description = suppyItem.Description.Replace("?", "ç").Replace("‡", "ç").Replace("Æ", "ã");
                }
                else if (description is OctetString)
                {
                    if (description as OctetString != null)
                    {
                        suppyItem.Description = HexToString(description);
                    }
                    suppyItem.Description = suppyItem.Description.Replace("?", "ç").Replace("‡", "ç").Replace("Æ", "ã");
                }
            }
            catch
            {
                //// Não encontrado
            }

            // Only one item is ever added, so each loop below runs once with i = 0 and queries the
            // OID suffix 1.
            supplyList.Add(suppyItem);

            string oidPrinterSupplyColorantIndex = ".1.3.6.1.2.1.43.11.1.1.3.1.";
            for (int i = 0; i < supplyList.Count; i++)
            {
                suppyItem = supplyList[i];
                try
                {
                    // If the query fails, ColorantIndex becomes 0.
                    suppyItem.ColorantIndex = SnmpHelper.GetResponseInt32(oidPrinterSupplyColorantIndex + Convert.ToString(i + 1), _device);
                }
                catch
                {
                    suppyItem.ColorantIndex = 0;
                }
            }

            string oidPrinterSupplyColorantValue = ".1.3.6.1.2.1.43.12.1.1.4.1.";
            for (int i = 0; i < supplyList.Count; i++)
            {
                suppyItem = supplyList[i];
                try
                {
                    // A ColorantIndex of 0, whether returned by the device or set by a failed
                    // query, skips the colorant lookup.
                    if (suppyItem.ColorantIndex == 0)
                    {
                        suppyItem.ColorantValue = "NoApply";
                    }
                    else
                    {
                        suppyItem.ColorantValue = SnmpHelper.GetResponse(oidPrinterSupplyColorantValue + suppyItem.ColorantIndex, _device).ToString();
                    }
                }
                catch
                {
                    suppyItem.ColorantValue = "NoApply";
                }
            }

            string oidPrinterSupplyMaxCapacity = ".1.3.6.1.2.1.43.11.1.1.8.1.";
            string oidPrinterSupplyLevel = ".1.3.6.1.2.1.43.11.1.1.9.1.";
            string oidPrinterSupplyType = ".1.3.6.1.2.1.43.11.1.1.5.1.";
            string oidPrinterSupplyUnit = ".1.3.6.1.2.1.43.11.1.1.7.1.";

            for (int i = 0; i < supplyList.Count; i++)
            {
                suppyItem = supplyList[i];
                try
                {
                    // For unit code 18, the capacity is divided by 2612.464 and rounded. For
                    // example, 261246 gives 99.99985, which Convert.ToInt32 rounds to 100.
                    suppyItem.MaxCapacity = SnmpHelper.GetResponseInt32(oidPrinterSupplyMaxCapacity + Convert.ToString(i + 1), _device);
                    suppyItem.Unit = SnmpHelper.GetResponseInt32(oidPrinterSupplyUnit + Convert.ToString(i + 1), _device);

                    if (suppyItem.Unit == 18)
                    {
                        double calc = Convert.ToDouble(suppyItem.MaxCapacity) / 2612.464;
                        suppyItem.MaxCapacity = Convert.ToInt32(calc);
                    }
                    else if (suppyItem.Unit == 19)
                    {
                        suppyItem.MaxCapacity = -2;
                    }
                }
                catch
                {
                    // A failure in either query sets MaxCapacity to -999, and Unit keeps whatever
                    // was assigned before the failure.
                    suppyItem.MaxCapacity = -999;
                }

                try
                {
                    // The SNMP integer is cast to SupplyType directly, and a failed query gives
                    // Unknown.
                    suppyItem.Type = (SupplyType)SnmpHelper.GetResponseInt32(oidPrinterSupplyType + Convert.ToString(i + 1), _device);
                }
                catch
                {
                    suppyItem.Type = SupplyType.Unknown;
                }

                try
                {
                    suppyItem.Level = SnmpHelper.GetResponseInt32(oidPrinterSupplyLevel + Convert.ToString(i + 1), _device);

                    // The level uses the same division as the capacity, so both stay on the same
                    // scale.
                    if (suppyItem.Unit == 18)
                    {
                        double calc = Convert.ToDouble(suppyItem.Level) / 2612.464;
                        suppyItem.Level = Convert.ToInt32(calc);
                    }
                }
                catch
                {
                    suppyItem.Level = -999;
                }

                // A supply with unit code 19 is parsed but never registered. Any other unit gets
                // CalcStatusSupply before it is added.
                if (suppyItem.Unit != 19)
                {
                    suppyItem.CalcStatusSupply();
                    Statistic.AddSupply(_device, suppyItem);
                }
            }
        }

        /// <summary>
        /// Busca as informações sobre os contadores do equipamentos.
        /// </summary>
        public override void LoadCountersList()
        {
            // Geral
            Counter counter = new Counter(CounterType.General);
            // No query in this method is caught, so a failed SNMP read stops it and the counters
            // after it are not added. General and Total copy their value into Mono.
            counter.Total = SnmpHelper.GetResponseInt32(OidGeneral, _device);
            counter.Mono = counter.Total;
            Statistic.AddCounter(_device, counter);

            // Total
            counter = new Counter(CounterType.Total);
            counter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.4.1.2.5.0", _device);
            counter.Mono = counter.Total;
            Statistic.AddCounter(_device, counter);

            // Duplex
            counter = new Counter(CounterType.Duplex);
            // The Duplex counter sets only Total.
            counter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.4.1.2.22.0", _device);
            Statistic.AddCounter(_device, counter);

            // Scan
            counter = new Counter(CounterType.Scan);
            // Scan is the sum of two separate OIDs, and a failure on either one aborts the method.
            counter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.2.2.1.44.0", _device);
            counter.Total += SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.2.2.1.74.0", _device);
            Statistic.AddCounter(_device, counter);

            // ScanToStorage
            counter = new Counter(CounterType.ScanToStorage);
            // ScanToStorage likewise sums two OIDs.
            counter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.2.2.1.45.0", _device);
            counter.Total += SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.2.2.1.73.0", _device);
            Statistic.AddCounter(_device, counter);

            // FaxSent
            counter = new Counter(CounterType.FaxSent);
            // FaxSent is added last, so it is the first counter lost when an earlier query fails.
            counter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.3.7.1.31.0", _device);
            Statistic.AddCounter(_device, counter);
        }
    }
}
