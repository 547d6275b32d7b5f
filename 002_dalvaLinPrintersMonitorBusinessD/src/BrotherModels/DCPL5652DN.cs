/*
 * Collects statistics for one monochrome Brother model over SNMP by overriding the
 * BrotherStatistics hooks. The capability overrides write fixed flags onto Device, and
 * GetFirmwareVersion reads one value. LoadCountersList reads job, duplex, scan and per-paper-size
 * page counts and passes each Counter to Statistic.AddCounter. LoadSuppliesList turns a raw
 * maintenance byte string into Supply objects through PrivateMibInfoMaintenance. Every query goes
 * through SnmpHelper with the Device assigned in the constructor, so that field must be set before
 * any other member runs.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.BrotherModels.Engines;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.BrotherModels
{
    public class DCPL5652DN : BrotherStatistics
    {
        /// <summary>
        /// Stores the device that every SNMP query and flag assignment in this class targets.
        /// </summary>
        public DCPL5652DN(PrinterDevice printerDevice)
        {
            Device = printerDevice;
        }

        /// <summary>
        /// Esses métodos sobrescrevem os que estão na superclasse
        /// para podermos definir novos valores adequados para impressora
        /// </summary>
        public override void GetIsColor()
        {
            Device.IsColor = false;
        }
        public override void GetIsDuplex()
        {
            Device.IsDuplex = true;
        }
        public override void GetIsFax()
        {
            Device.IsFax = true;
        }
        public override void GetIsCopier()
        {
            Device.IsCopier = true;
        }
        public override void GetIsScan()
        {
            Device.IsScan = true;
        }
        public override string GetFirmwareVersion()
        {
            // Returns the SNMP reply as text. If the query or its ToString throws for any reason,
            // it returns an empty string, so a failed read yields an empty version instead of an
            // exception.
            try
            {
                return SnmpHelper.GetResponse(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.17.0", Device).ToString();
            }
            catch
            {
                return string.Empty;
            }
        }
        /// <summary>
        /// Método onde podemos instanciar e adicionar qualquer novo Contador
        /// que for necessário e que seja exclusivo da impressora
        /// </summary>
        public override void LoadCountersList()
        {
            #region Coletar contadores Brother
            Commons.Counters.Counter geral = new Commons.Counters.Counter(Commons.Counters.CounterType.General);
            // OidGeneral comes from the base class. The scan counters that follow carry only
            // Total, with no Mono or Color figure.
            geral.Total = SnmpHelper.GetResponseInt32(OidGeneral, Device);
            Statistic.AddCounter(Device, geral);

            Commons.Counters.Counter scan = new Commons.Counters.Counter(Commons.Counters.CounterType.Scan);
            scan.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.54.2.2.1.3.4", Device);
            Statistic.AddCounter(Device, scan);

            Commons.Counters.Counter scanADFSimplex = new Commons.Counters.Counter(Commons.Counters.CounterType.ScanToADFSimplex);
            scanADFSimplex.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.54.2.2.1.3.1", Device);
            Statistic.AddCounter(Device, scanADFSimplex);

            Commons.Counters.Counter scanFlatbed = new Commons.Counters.Counter(Commons.Counters.CounterType.ScanToFlatbed);
            scanFlatbed.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.54.2.2.1.3.2", Device);
            Statistic.AddCounter(Device, scanFlatbed);

            Commons.Counters.Counter scanADFDuplex = new Commons.Counters.Counter(Commons.Counters.CounterType.ScanToADFDuplex);
            scanADFDuplex.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.54.2.2.1.3.3", Device);
            Statistic.AddCounter(Device, scanADFDuplex);

            // The print, copy, fax and other counters copy Total into Mono, in line with
            // GetIsColor marking this model as monochrome.
            Commons.Counters.Counter print = new Commons.Counters.Counter(Commons.Counters.CounterType.Print);
            print.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.1", Device);
            print.Mono = print.Total;
            Statistic.AddCounter(Device, print);

            Commons.Counters.Counter copy = new Commons.Counters.Counter(Commons.Counters.CounterType.Copy);
            copy.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.2", Device);
            copy.Mono = copy.Total;
            Statistic.AddCounter(Device, copy);

            Commons.Counters.Counter fax = new Commons.Counters.Counter(Commons.Counters.CounterType.Fax);
            fax.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.3", Device);
            fax.Mono = fax.Total;
            Statistic.AddCounter(Device, fax);

            Commons.Counters.Counter other = new Commons.Counters.Counter(Commons.Counters.CounterType.Other);
            other.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.4", Device);
            other.Mono = other.Total;
            Statistic.AddCounter(Device, other);

            //Counting Printed pages on duplex

            Commons.Counters.Counter duplex = new Commons.Counters.Counter(Commons.Counters.CounterType.Duplex);
            // Uses += so the four duplex readings add onto whatever Total the new Counter starts
            // with; readings of 10, 20, 0 and 5 add 35.
            duplex.Total += SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.5", Device);//D-Copy
            duplex.Total += SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.6", Device);//D-Print
            duplex.Total += SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.7", Device);//D-List
            duplex.Total += SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.8", Device);//D-Other
            duplex.Mono = duplex.Total;
            Statistic.AddCounter(Device, duplex);

            /// Iniciando contagem de folhas impressas por tamanho de papel
            int i = 0;

            // Probes the size column from index 1 upward and stops at the first index whose reply
            // is null or empty, leaving i one past the last answered row. If rows 1 to 3 answer
            // and row 4 is empty, i ends at 4 and the loop below visits j = 1, 2, 3. If row 1 is
            // already empty, i is 1 and no paper counters are added.
            do
            {
                i++;

            } while (!string.IsNullOrEmpty(SnmpHelper.GetResponse(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.2." + i, Device)?.ToString()));

            int nOid;
            for (int j = 1; j < i; j++)
            {
                // Rows whose value doesn't parse as an integer are skipped without adding a
                // counter.
                if (int.TryParse(SnmpHelper.GetResponse(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.2." + j, Device).ToString(), out nOid))
                {
                    Commons.Counters.CounterType paperType;
                    // Maps the device's paper-size code to a CounterType. Several codes share one
                    // type, so more than one row can produce a counter of the same type, and each
                    // is passed separately to AddCounter.
                    switch (nOid)
                    {
                        case 999:
                            paperType = Commons.Counters.CounterType.UnknownPaper;
                            break;
                        case 26: //A4
                        case 893:  ///Todos os A4
                        case 894: // InweBPaper A4
                            paperType = Commons.Counters.CounterType.A4;
                            break;
                        case 898:  // A4-Letter
                            paperType = Commons.Counters.CounterType.A4_Letter;
                            break;
                        case 27: //A3
                            paperType = Commons.Counters.CounterType.A3;
                            break;
                        case 25:
                        case 910: // Todos A5
                            paperType = Commons.Counters.CounterType.A5;
                            break;
                        case 46: //B4
                            paperType = Commons.Counters.CounterType.B4;
                            break;
                        case 45:
                        case 100:
                        case 899: // B5JIS
                            paperType = Commons.Counters.CounterType.B5;
                            break;
                        case 890: //Todos Ledger
                            paperType = Commons.Counters.CounterType.Ledger;
                            break;
                        case 891:   // A3 Tabloid x extra
                            paperType = Commons.Counters.CounterType.A3AndBiggerSizes;
                            break;
                        case 2:
                        case 892: // Todos Letter
                            paperType = Commons.Counters.CounterType.Letter;
                            break;
                        case 3: //Legal
                        case 909: // Todos legal
                            paperType = Commons.Counters.CounterType.Legal;
                            break;
                        case 1:
                        case 895: // Executive
                            paperType = Commons.Counters.CounterType.Executive;
                            break;
                        case 903: // A3Jnobi
                            paperType = Commons.Counters.CounterType.Folio;
                            break;
                        // This continue applies to the enclosing for loop, so a code that isn't
                        // listed produces no counter and the next row is read.
                        default: continue;
                    }
                    Commons.Counters.Counter counter = new Commons.Counters.Counter(paperType);
                    // Reads the page count from the same row index j under the neighbouring
                    // branch, so a size code and its count stay paired by index.
                    counter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + j.ToString(), Device);
                    // Mono is filled only when the device isn't colour; otherwise the counter
                    // keeps just Total.
                    if (!Device.IsColor) counter.Mono = counter.Total;
                    Statistic.AddCounter(Device, counter);
                }
            }
            #endregion

        }
        /// <summary>
        /// Método onde podemos instanciar e adicionar qualquer novo Item
        /// que for necessário e que seja exclusivo da impressora
        /// </summary>
        public override void LoadSuppliesList()
        {
            // Reads the maintenance blob as text first. If it is blank after trimming, the base
            // class's supply logic is used instead and nothing below runs.
            string info = SnmpHelper.GetResponse(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.8.0", Device).ToString();
            if (info.Trim() == string.Empty)
            {
                base.LoadSuppliesList();
                return;
            }
            try
            {
                string[] arrayBytes = null;
                // When the text holds no ' ff' or '-ff' token, it isn't used as is. The raw byte
                // array is fetched instead and rendered by BitConverter.ToString as
                // hyphen-separated upper-case hex pairs such as 01-04-20-20.
                if (!info.ToLower().Contains(" ff") && !info.ToLower().Contains("-ff")) // caso venha em bytes separados por caracteres de escapate com espaço ou hífen
                {
                    //01-04-20-20-20-20 - o certo é 01-04-00-00-00-00
                    info = System.BitConverter.ToString(SnmpHelper.GetResponseArray(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.8.0", Device) as byte[]).Trim();
                    // Rewrites 20 bytes after a 01-04, 01-03 or 01-02 prefix to 00, zeroing up to
                    // three, two and one following bytes respectively. The longer patterns go
                    // first, so 01-03-20-20 becomes 01-03-00-00; if the shorter pattern ran first
                    // it would give 01-03-00-20, which the longer pattern no longer matches.
                    info = info.Replace("01-04-20-20-20", "01-04-00-00-00").Replace("01-04-20-20", "01-04-00-00").Replace("01-04-20", "01-04-00");
                    info = info.Replace("01-03-20-20", "01-03-00-00").Replace("01-03-20", "01-03-00");
                    info = info.Replace("01-02-20", "01-02-00");
                }
                // Splits on hyphens and falls back to spaces when that yields a single token, so
                // both '01-04-00' and '01 04 00' give three tokens.
                arrayBytes = info.Trim().Split('-');
                if (arrayBytes.Length == 1)
                {
                    arrayBytes = info.Trim().Split(' ');
                }
                List<byte> listBytes = new List<byte>();
                foreach (string caracter in arrayBytes)
                {
                    // Each token is parsed as one hex byte. Any token that isn't a one-byte hex
                    // value makes byte.Parse throw, and the catch below passes that exception on
                    // unchanged.
                    listBytes.Add(byte.Parse(caracter, System.Globalization.NumberStyles.HexNumber));
                }

                // SuppliesList is read only after DoParser has run over the byte list.
                PrivateMibInfoMaintenance pMibMaint = new PrivateMibInfoMaintenance(listBytes);
                pMibMaint.DoParser();
                Device.SuppliesList = new List<Commons.Supplies.Supply>(pMibMaint.SuppliesList);

                Device.SuppliesList = pMibMaint.SuppliesList;

                // Iterates a ToList snapshot so that removing entries from Device.SuppliesList
                // inside the loop doesn't disturb the enumeration.
                foreach (Commons.Supplies.Supply supply in Device.SuppliesList.ToList())
                {
                    if (supply.Type == Commons.Supplies.SupplyType.PhotoConductor)
                    {
                        supply.ColorantValue = "Black";
                    }
                    // Supplies whose description contains 'unit' or 'ink', in any letter case, are
                    // dropped from the list. The later checks still run on the same object, but
                    // they no longer affect the listed supplies.
                    if (supply.Description.ToLower().Contains("unit"))
                    {
                        Device.SuppliesList.Remove(supply);
                    }
                    if (supply.Description.ToLower().Contains("ink"))
                    {
                        Device.SuppliesList.Remove(supply);
                    }
                    if (supply.Description.ToLower().Contains("pf kit"))
                    {
                        // Descriptions containing 'pf kit' or 'laser' are given a new type. When
                        // both appear, Laser wins because it is assigned last.
                        supply.Type = Commons.Supplies.SupplyType.PaperFeed;
                    }
                    if (supply.Description.ToLower().Contains("laser"))
                    {
                        supply.Type = Commons.Supplies.SupplyType.Laser;
                    }
                }
            }
            catch
            {
                throw;
            }
        }
    }
}
