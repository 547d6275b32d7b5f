/*
 * Represents a color inkjet model whose counters are built directly from SNMP reads and whose ink
 * levels come from a private maintenance byte string. LoadCountersList creates General, Print,
 * Copy and Fax counters itself, without a base call, and registers each through
 * Statistic.AddCounter on cj. LoadSuppliesList handles the reply the same way as the other Brother
 * models here. It then keeps only the non-Ink entries the parser returns and relabels them as ink.
 * The capability overrides report fixed values instead of querying the device.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.Commons.Supplies;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.BrotherModels.Engines;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.BrotherModels
{
    public class DCPJ105 : BrotherStatistics
    {
        /// <summary>
        /// Stores the device in the inherited cj field, which every SNMP read below targets.
        /// </summary>
        public DCPJ105(PrinterDevice printerDevice)
        {
            cj = printerDevice;
        }

        /// <summary>
        /// This model is recorded as copier, fax, color, duplex and scan capable, whatever the
        /// device reports.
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
            // The General total comes from the inherited OidGeneral; its mono and color parts are
            // not set here.
            var counter_general = new Counter(CounterType.General);
            counter_general.Total = SnmpHelper.GetResponseInt32(OidGeneral, cj);
            Statistic.AddCounter(cj, counter_general);

            // Print, Copy and Fax read the same table as the other models, with Total, Color, Mono
            // at indexes 1, 2, 3; 4, 5, 6; and 7, 8, 9.
            var counter_print = new Counter(CounterType.Print);
            counter_print.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.1", cj);
            counter_print.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.3", cj);
            counter_print.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.2", cj);
            Statistic.AddCounter(cj, counter_print);

            var counter_copy = new Counter(CounterType.Copy);
            counter_copy.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.4", cj);
            counter_copy.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.6", cj);
            counter_copy.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.5", cj);
            Statistic.AddCounter(cj, counter_copy);

            // This counter is typed Fax rather than FaxReceived, although it reads the same
            // indexes 7 to 9 that other models store as FaxReceived.
            var counter_fax = new Counter(CounterType.Fax);
            counter_fax.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.7", cj);
            counter_fax.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.8", cj);
            counter_fax.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.9", cj);
            Statistic.AddCounter(cj, counter_fax);
        }

        public override void LoadSuppliesList()
        {

            // The text reply decides the path: blank goes to the base implementation, text with an
            // ff byte is parsed directly, and anything else is re-read as raw bytes.
            var response = SnmpHelper.GetResponse(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.8.0", cj).ToString();
            // Ao ler pelo .1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.8.0, a impressora 9270 retorna uma string vazia. Necessário ler os demais dados por meio do próximo MIB
            // Após refeitas as leituras, se a leitura seguinte continuar vazia, lançar exceção DeviceNotReady
            if (response.Trim() == string.Empty)
            {
                // Return keeps the byte parser below from running on a blank reply.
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
                    // The OID is re-read as bytes and rendered by BitConverter.ToString as
                    // hyphen-joined uppercase hex, so bytes 01 03 20 give "01-03-20".
                    response = BitConverter.ToString(SnmpHelper.GetResponseArray(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.8.0", cj) as byte[]).Trim();
                    // Longer patterns go first. Replacing "01-04-20" first would turn
                    // "01-04-20-20-20" into "01-04-00-20-20", leaving the trailing pairs unzeroed.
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
                    // Every piece must parse as a hex byte 00 to FF; an empty or non-hex piece
                    // throws and ends the method before any supply list is replaced.
                    listState.Add(Byte.Parse(s,
                                     System.Globalization.NumberStyles.HexNumber));
                }
                // DoParser is called before its SuppliesList is read in the loop below.
                PrivateMibInfoMaintenance privateMibInfoMaintenance = new PrivateMibInfoMaintenance(listState);
                privateMibInfoMaintenance.DoParser();
                // The list is reset on PrinterDevice, the same device as cj, and the supplies are
                // collected there.
                PrinterDevice.SuppliesList = new List<Supply>();

                // A impressora DCPJ-105 apresenta a informação de todas as cores no último registro. As três primeiras informações são com dados inválidos.
                // Desta forma, selecionamos para anotação apenas as informações corretas.
                foreach (Supply supply in privateMibInfoMaintenance.SuppliesList)
                {
                    // Entries the parser already typed as Ink are dropped. Every other entry is
                    // renamed "Ink " plus its ColorantValue and retyped to Ink, so a ColorantValue
                    // of "Black" yields "Ink Black". The same Supply objects are changed in place,
                    // not copied.
                    if (supply.Type != SupplyType.Ink)
                    {
                        supply.Description = "Ink " + supply.ColorantValue;
                        supply.Type = SupplyType.Ink;
                        PrinterDevice.SuppliesList.Add(supply);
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
