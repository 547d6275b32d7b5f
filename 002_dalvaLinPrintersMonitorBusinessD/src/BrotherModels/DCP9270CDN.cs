/*
 * Describes one Brother color model to the monitoring code: fixed capability flags, counter values
 * corrected from SNMP reads, and a supply list decoded from a private maintenance string.
 * LoadCountersList lets the base class build the counter list. It then overwrites the Print, Copy
 * and FaxReceived entries with values from one OID table, indexes 1 to 9. LoadSuppliesList reads a
 * maintenance OID and falls back to the base reading when that reply is blank. Otherwise it turns
 * the reply into bytes for PrivateMibInfoMaintenance to parse. Every read goes through SnmpHelper
 * against the device held in cj, which the constructor sets.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.Commons.Supplies;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.BrotherModels.Engines;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;
using System;
using System.Collections.Generic;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.BrotherModels
{
    public class DCP9270CDN : BrotherStatistics
    {
        /// <summary>
        /// Stores the device in the inherited cj field; every override below reads and writes that
        /// same object.
        /// </summary>
        public DCP9270CDN(PrinterDevice printerDevice)
        {
            cj = printerDevice;
        }

        /// <summary>
        /// The capability overrides set fixed values instead of probing the device: this model is
        /// recorded as copier, fax, color, duplex and scan capable.
        /// </summary>
        public override void GetIsCopier()
        {
            cj.IsCopier = true;
        }

        public override void GetIsFax()
        {
            cj.IsFax = true;
        }

        public override void GetIsColor()
        {
            cj.IsColor = true;
        }

        public override void GetIsDuplex()
        {
            cj.IsDuplex = true;
        }

        public override void GetIsScan()
        {
            cj.IsScan = true;
        }

        public override void LoadCountersList()
        {
            // The base call must run first: the loop only adjusts counters already in
            // cj.CountersList, and a type the base did not create gets no value here.
            base.LoadCountersList();

            foreach (Counter counter in cj.CountersList)
            {
                // General keeps the total the base read, but its mono and color parts are zeroed.
                if (counter.Type == CounterType.General)
                {
                    counter.Mono = 0;
                    counter.Color = 0;
                }
                if (counter.Type == CounterType.Print)
                {
                    // In each group the table indexes run Total, Color, Mono in ascending order:
                    // Print uses 1, 2, 3, Copy 4, 5, 6 and FaxReceived 7, 8, 9.
                    counter.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.3", cj);
                    counter.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.2", cj);
                    counter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.1", cj);
                }
                if (counter.Type == CounterType.Copy)
                {
                    counter.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.6", cj);
                    counter.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.5", cj);
                    counter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.4", cj);
                }
                if (counter.Type == CounterType.FaxReceived)
                {
                    counter.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.9", cj);
                    counter.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.8", cj);
                    counter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.7", cj);
                }
            }
        }

        public override void LoadSuppliesList()
        {
            // The reply is read once as text, and its form decides the path below: blank goes to
            // the base, text already holding an ff byte is parsed as it is, anything else is
            // re-read as raw bytes.
            var response = SnmpHelper.GetResponse(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.8.0", cj).ToString();
            // Ao ler pelo .1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.8.0, a impressora 9270 retorna uma string vazia. Necessário ler os demais dados por meio do próximo MIB
            // Após refeitas as leituras, se a leitura seguinte continuar vazia, lançar exceção DeviceNotReady
            if (response.Trim() == string.Empty)
            {
                // A blank reply is left to the base implementation, and return keeps the byte
                // parser from running on an empty string.
                base.LoadSuppliesList();
                return;
            }

            try
            {
                string[] responseAsString = null;
                // Algumas impressoras trazem valores do tipo: 01-03-20-FF-FF
                // Para esse cenário, é necessário estornar a string, trocando valores não aceitos
                if (!response.ToLower().Contains(" ff") && !response.ToLower().Contains("-ff"))
                {
                    // Reached only when the text has no " ff" or "-ff" token. The OID is read
                    // again as a byte array, and BitConverter.ToString renders it as uppercase hex
                    // pairs joined by hyphens, so bytes 01 04 20 become "01-04-20".
                    response = BitConverter.ToString(SnmpHelper.GetResponseArray(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.8.0", cj) as byte[]).Trim();
                    // Replacements run longest pattern first. If "01-04-20" were replaced first,
                    // "01-04-20-20-20" would become "01-04-00-20-20" and the longer patterns could
                    // no longer zero the rest. Replace acts on every occurrence, so
                    // "01-03-20-20-05" becomes "01-03-00-00-05".
                    response = response.Replace("01-04-20-20-20", "01-04-00-00-00").Replace("01-04-20-20", "01-04-00-00").Replace("01-04-20", "01-04-00");
                    response = response.Replace("01-03-20-20", "01-03-00-00").Replace("01-03-20", "01-03-00");
                    response = response.Replace("01-02-20", "01-02-00");

                }

                // Hyphens are tried first; a result of one piece means the text used spaces, so it
                // is split again on spaces.
                responseAsString = response.Trim().Split('-');

                if (responseAsString.Length == 1)
                {
                    responseAsString = response.Trim().Split(' ');
                }

                List<Byte> listState = new List<Byte>();

                foreach (string s in responseAsString)
                {
                    // Each piece must be a hex byte from 00 to FF. Any other token, including an
                    // empty one left by doubled separators, makes Byte.Parse throw, and the method
                    // exits before cj.SuppliesList changes.
                    listState.Add(Byte.Parse(s,
                                     System.Globalization.NumberStyles.HexNumber));
                }
                PrivateMibInfoMaintenance privateMibInfoMaintenance = new PrivateMibInfoMaintenance(listState);
                privateMibInfoMaintenance.DoParser();
                // cj takes the parser's list first, and the removal below then works on
                // cj.SuppliesList.
                cj.SuppliesList = privateMibInfoMaintenance.SuppliesList;

                // Remove os registros cuja descrição indica uma unidade
                foreach (Supply supply in new List<Supply>(privateMibInfoMaintenance.SuppliesList))
                {
                    // The loop runs over a copy, so removing from cj.SuppliesList cannot disturb
                    // the enumeration. ToLower makes the match ignore case, so any description
                    // containing "Unit" or "UNIT" is removed.
                    if (supply.Description.ToLower().Contains("unit"))
                    {
                        cj.SuppliesList.Remove(supply);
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
