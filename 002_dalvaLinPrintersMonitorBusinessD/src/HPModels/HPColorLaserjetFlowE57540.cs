/*
 * Supplies SNMP-based firmware, capability, supply and counter data for another HP color model.
 * The constructor stores the PrinterDevice that every method reads and writes. The capability
 * overrides set flags to true without querying the device. LoadSuppliesList retypes base-loaded
 * supplies by matching descriptions in several languages, and extracts part numbers with two
 * different parsers. LoadCountersList runs the default-model and duplex-engine loaders, drops the
 * first Accent counter, then adds per-size counters that carry only a Total.
 */
using Newtonsoft.Json;

using NDDigital.Core.Net.Protocols.SNMP;

using dalvaLin.PrintersMonitor.Business.Commons;
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Supplies;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.HPModels.Engines;

using APS_SNMP = NDDigital.Core.Net.Protocols.SNMP;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.Timers;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.HPModels
{
    public class HPColorLaserjetFlowE57540 : HPStatistics
    {
        #region Constructors

        public HPColorLaserjetFlowE57540(PrinterDevice printerDevice)
        {
            #region Public Properties
            // Every method reads from and writes to this device, so it must be set before any
            // loader is called.
            this.DevicePrinter = printerDevice;
            #endregion
        }
        #endregion Constructors

        #region Public Methods
        /// <summary>
        /// Each capability getter here is fixed: it marks DevicePrinter as supporting the feature
        /// with no SNMP query, so the result never depends on what the device reports.
        /// </summary>
        public override void GetIsCopier()
        {
            this.DevicePrinter.IsCopier = true;
        }
        public override void GetIsFax()
        {
            this.DevicePrinter.IsFax = true;
        }
        public override void GetIsColor()
        {
            this.DevicePrinter.IsColor = true;
        }
        public override void GetIsDuplex()
        {
            this.DevicePrinter.IsDuplex = true;
        }
        public override void GetIsScan()
        {
            this.DevicePrinter.IsScan = true;
        }
        public override string GetFirmwareVersion()
        {
            // Uses the same two-OID decode as the other color model, but without a try/catch, so
            // any SNMP or parsing exception reaches the caller.
            return (HexToString(SnmpHelper.GetResponse(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.3.5.0", this.DevicePrinter).ToString()).Remove(0, 2) + '¬' + HexToString(SnmpHelper.GetResponse(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.3.6.0", this.DevicePrinter).ToString()).Remove(0, 2));
        }
        public override void LoadSuppliesList()
        {
            // The base loader fills SuppliesList first; everything below only adjusts entries it
            // created.
            base.LoadSuppliesList();

            // The live list is enumerated directly; the loop only changes properties of entries
            // and never adds or removes any.
            foreach (Supply supply in this.DevicePrinter.SuppliesList)
            {
                if (supply.Type == SupplyType.TonerCartidge)
                {
                    // Toner part numbers use the parenthesised form (GetPartNumberOnSupply). The
                    // other groups below use the text after "HP" (GetPartNumberOnSupply2).
                    supply.PartNumber = this.GetPartNumberOnSupply(supply.Description);
                }

                // Collection units are typed WateInk here, with the part number taken from the
                // text after "HP".
                if (supply.Description.ToLower().Contains("unidad de recogida") ||
                    supply.Description.ToLower().Contains("unidade de coleta") ||
                    supply.Description.ToLower().Contains("unité de collecte") ||
                    supply.Description.ToLower().Contains("collection unit") ||
                    supply.Description.ToLower().Contains("verzameleenheid") ||
                    supply.Description.ToLower().Contains("jednostka zbiorcza") ||
                    supply.Description.ToLower().Contains("unitat de recollida") ||
                    supply.Description.ToLower().Contains("unità di raccolta") ||
                    supply.Description.ToLower().Contains("aonad bailiúcháin"))
                {
                    supply.PartNumber = this.GetPartNumberOnSupply2(supply.Description);
                    supply.Type = SupplyType.WateInk;
                }

                // Document feeder kits become PaperFeed and also get a part number.
                if (supply.Description.ToLower().Contains("kit alimentador documentos") ||
                    supply.Description.ToLower().Contains("kit alimentador de documentos") ||
                    supply.Description.ToLower().Contains("kit chargeur de documents") ||
                    supply.Description.ToLower().Contains("document feeder kit") ||
                    supply.Description.ToLower().Contains("documentinvoerkit") ||
                    supply.Description.ToLower().Contains("zestaw podajnika dokumentów") ||
                    supply.Description.ToLower().Contains("kit d'alimentador de documents") ||
                    supply.Description.ToLower().Contains("kit alimentatore documenti") ||
                    supply.Description.ToLower().Contains("trealamh friothálacha doiciméad"))
                {
                    supply.PartNumber = this.GetPartNumberOnSupply2(supply.Description);
                    supply.Type = SupplyType.PaperFeed;
                }
                // Roller-cleaning entries also become PaperFeed but keep their existing
                // PartNumber. "kit alimentatore documenti" appears in this group and the previous
                // one, so such an entry matches both with the same Type.
                if (supply.Description.ToLower().Contains("limpiar rodillos") ||
                    supply.Description.ToLower().Contains("rolos limpos") ||
                    supply.Description.ToLower().Contains("clean rollers") ||
                    supply.Description.ToLower().Contains("schone rollen") ||
                    supply.Description.ToLower().Contains("czyste rolki") ||
                    supply.Description.ToLower().Contains("netejar rodets") ||
                    supply.Description.ToLower().Contains("rulli puliti") ||
                    supply.Description.ToLower().Contains("kit alimentatore documenti") ||
                    supply.Description.ToLower().Contains("rouleaux propres"))
                {
                    supply.Type = SupplyType.PaperFeed;
                }

                // Fuser kits are retyped to ImageFuserKit and keep any part number already set.
                if (supply.Description.ToLower().Contains("kit de fusor") ||
                    supply.Description.ToLower().Contains("kit de fusion") ||
                    supply.Description.ToLower().Contains("fuser kit") ||
                    supply.Description.ToLower().Contains("fuserkit") ||
                    supply.Description.ToLower().Contains("zestaw utrwalacza") ||
                    supply.Description.ToLower().Contains("kit fusore") ||
                    supply.Description.ToLower().Contains("trealamh fuser"))
                {
                    supply.Type = SupplyType.ImageFuserKit;
                }
            }
        }

        /// <summary>
        /// base.LoadCountersList is not called here, so the counters come only from the default
        /// model, the duplex engine and the size counters added below.
        /// </summary>
        public override void LoadCountersList()
        {
            // Chamando o LoadCountersList do ENGINE DEFAULT que é o que faz ter os contadores Default e do ENGINE DUPLEX que faz com que
            // ela seja capaz de calcular os contadores duplex como single
            HPDefaultModel HPDefaultModel = new HPDefaultModel(this.DevicePrinter);
            HPDefaultModel.LoadCountersList();

            HPDuplexEngine HPDuplexEngine = new HPDuplexEngine(DevicePrinter);
            HPDuplexEngine.LoadCountersList();

            // Only the first Accent counter found is removed. The break ends enumeration right
            // after Remove, so the enumerator is never advanced over the changed list.
            foreach (Counter counter in DevicePrinter.CountersList)
            {
                if (counter.Type == CounterType.Accent)
                {
                    DevicePrinter.CountersList.Remove(counter);
                    break;
                }
            }


            Counter letter = new Counter(CounterType.Letter);
            // Each size counter sets only Total, from one OID under the .4.1.8.5.1 branch with the
            // size index last: Letter 2, Legal 3, Oficio 10, A4 26, A5 25 and Custom 101. Mono and
            // Color are not set here, and no A3 counter is added.
            letter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.4.1.8.5.1.2.0", DevicePrinter);
            Statistic.AddCounter(this.DevicePrinter, letter);

            Counter legal = new Counter(CounterType.Legal);
            legal.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.4.1.8.5.1.3.0", DevicePrinter);
            Statistic.AddCounter(this.DevicePrinter, legal);

            Counter oficio = new Counter(CounterType.Oficio);
            oficio.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.4.1.8.5.1.10.0", DevicePrinter);
            Statistic.AddCounter(this.DevicePrinter, oficio);

            Counter a4 = new Counter(CounterType.A4);
            a4.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.4.1.8.5.1.26.0", DevicePrinter);
            Statistic.AddCounter(this.DevicePrinter, a4);

            Counter a5 = new Counter(CounterType.A5);
            a5.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.4.1.8.5.1.25.0", DevicePrinter);
            Statistic.AddCounter(this.DevicePrinter, a5);

            // Declared nullable but assigned a new Counter, so it is not null when its Total is
            // set.
            Counter? custom = new Counter(CounterType.Custom);
            custom.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.4.1.8.5.1.101.0", DevicePrinter);
            Statistic.AddCounter(this.DevicePrinter, custom);
        }
        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Returns the trimmed text after "HP". For example, "Collection Unit HP ABC1" gives
        /// "ABC1". A description with no "hp" in any case gives an empty string.
        /// </summary>
        private string GetPartNumberOnSupply2(string description)
        {
            if (description.ToLower().Contains("hp"))
            {
                return description.Substring(description.IndexOf("HP") + 2).Trim();
            }
            else
            {
                return string.Empty;
            }
        }
        /// <summary>
        /// Returns the text after the first "(", with every ")" removed and the result trimmed. For
        /// example, "Black Toner HP (ABC1)" gives "ABC1". With no "(" present, IndexOf returns -1,
        /// so the whole description minus its ")" characters is returned.
        /// </summary>
        private string GetPartNumberOnSupply(string description)
        {
            if (description.ToLower().Contains("hp"))
            {
                return description.Substring(description.IndexOf("(") + 1).Replace(")", "").Trim();
            }
            else
            {
                return string.Empty;
            }
        }
        #endregion
    }
}
