/*
 * Adapts a monochrome Brother laser model. Counters from the base are corrected and extended from
 * one OID table, and toner data comes from a private maintenance byte string. LoadCountersList
 * overwrites Print and Copy with single totals that count entirely as mono. It then adds Other,
 * FaxReceived and Duplex counters, where Duplex is the sum of four reads. LoadSuppliesList parses
 * the maintenance reply like the other Brother models here and removes ink and unit entries from
 * the parsed list. Only after that does it hand the list to cj. Capability flags are not
 * overridden here, so they come from BrotherStatistics.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.Commons.Supplies;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.BrotherModels.Engines;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;
using System;
using System.Collections.Generic;
using System.Globalization;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.BrotherModels
{
    public class DCPL5502DN : BrotherStatistics
    {
        public DCPL5502DN(PrinterDevice printerDevice)
        {
            // Stores the device in the inherited cj field used by every read below.
            cj = printerDevice;
        }
        public override void LoadCountersList()
        {
            // The base call must run first, since the loop only corrects counters it created.
            base.LoadCountersList();

            foreach (Counter counter in cj.CountersList)
            {
                if (counter.Type == CounterType.General)
                {
                    // The chained assignment zeroes both parts and keeps the base total.
                    counter.Mono = counter.Color = 0;
                }
                if (counter.Type == CounterType.Print)
                {
                    // Print reads index 1 and Copy index 2, unlike the color models that use 1 and
                    // 4. Each total is copied to Mono, and Color is forced to 0.
                    counter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.1", cj);
                    counter.Mono = counter.Total;
                    counter.Color = 0;
                }
                if (counter.Type == CounterType.Copy)
                {
                    counter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.2", cj);
                    counter.Mono = counter.Total;
                    counter.Color = 0;
                }
            }

            // These counters are added after the loop, so the corrections above never touch them.
            Counter counter_other = new Counter(CounterType.Other);
            // Other takes index 4 and is monochrome, so Mono equals Total.
            counter_other.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.4", cj);
            counter_other.Mono = counter_other.Total;
            Statistic.AddCounter(cj, counter_other);

            Counter counter_fax = new Counter(CounterType.FaxReceived);
            // Fax received takes index 3 here, not 7 as on the color models.
            counter_fax.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.3", cj);
            counter_fax.Mono = counter_fax.Total;
            Statistic.AddCounter(cj, counter_fax);

            Counter counter_duplex = new Counter(CounterType.Duplex);
            // Duplex adds indexes 5 to 8: reads of 10, 20, 0 and 5 give a total of 35, which is
            // mirrored into Mono.
            counter_duplex.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.5", cj);
            counter_duplex.Total += SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.6", cj);
            counter_duplex.Total += SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.7", cj);
            counter_duplex.Total += SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.8", cj);
            counter_duplex.Mono = counter_duplex.Total;
            Statistic.AddCounter(cj, counter_duplex);

        }

        public override void LoadSuppliesList()
        {
            var response = SnmpHelper.GetResponse(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.8.0", cj).ToString(); //a resposta do Mib pode estar vazia apesar de a impressora ter nivel de toner
            // Ao ler pelo .1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.8.0, a impressora 5502 retorna uma string vazia. Necessário ler os demais dados por meio do próximo MIB
            // Após refeitas as leituras, se a leitura seguinte continuar vazia, lançar exceção DeviceNotReady
            if (response.Trim() == string.Empty)
            {
                // A blank reply goes to the base implementation, and return skips the byte parser.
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
                    // The OID is re-read as bytes, which BitConverter.ToString turns into
                    // hyphen-joined uppercase hex such as "01-02-20".
                    response = BitConverter.ToString(SnmpHelper.GetResponseArray(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.8.0", cj) as byte[]).Trim();
                    // Longer patterns go first; otherwise "01-04-20" would match inside
                    // "01-04-20-20-20" and leave "01-04-00-20-20".
                    response = response.Replace("01-04-20-20-20", "01-04-00-00-00").Replace("01-04-20-20", "01-04-00-00").Replace("01-04-20", "01-04-00");
                    response = response.Replace("01-03-20-20", "01-03-00-00").Replace("01-03-20", "01-03-00");
                    response = response.Replace("01-02-20", "01-02-00");

                }

                // Hyphens are tried first; a single piece means the text is space-separated, so it
                // is split again on spaces.
                responseAsString = response.Trim().Split('-');

                if (responseAsString.Length == 1)
                {
                    responseAsString = response.Trim().Split(' ');
                }

                List<Byte> listState = new List<Byte>();

                foreach (string s in responseAsString)
                {

                    // Every piece must parse as a hex byte 00 to FF; any empty or non-hex piece
                    // throws, and cj.SuppliesList stays unchanged.
                    listState.Add(Byte.Parse(s,
                                     System.Globalization.NumberStyles.HexNumber));
                }
                PrivateMibInfoMaintenance privateMibInfoMaintenance = new PrivateMibInfoMaintenance(listState);
                // DoParser runs before its SuppliesList is filtered below.
                privateMibInfoMaintenance.DoParser();

                // A impressora DCPL5502 retorna informação de ink.
                // Como o print para impressora laser usa apenas o toner, a informação de ink deve ser removida.
                foreach (Supply supply in new List<Supply>(privateMibInfoMaintenance.SuppliesList))
                {
                    // The loop runs over a copy so entries can be removed from the parser's own
                    // list. ToLower makes the match ignore case, so any description containing
                    // "ink" or "unit" in any case is removed.
                    if (supply.Description.ToLower().Contains("ink")
                        || supply.Description.ToLower().Contains("unit"))
                    {
                        privateMibInfoMaintenance.SuppliesList.Remove(supply);
                    }
                }

                // The list is assigned after filtering, so cj never holds the removed entries.
                // DCP9270CDN does the reverse: it assigns first and then removes from
                // cj.SuppliesList.
                cj.SuppliesList = privateMibInfoMaintenance.SuppliesList;

            }
            catch
            {
                throw;
            }
        }
    }
}
