/*
 * Collects firmware, supply and page-counter data over SNMP for one HP color printer model,
 * refining what the shared HP logic produces. The constructor stores the PrinterDevice that every
 * later call reads and writes. LoadSuppliesList lets the base class fill
 * DevicePrinter.SuppliesList. It then reclassifies entries by matching their lowercased
 * descriptions against phrases in several languages, and takes part numbers from the text after
 * "HP". LoadCountersList runs the base, default-model and duplex-engine loaders in turn on the
 * same device. It then appends per-paper-size counters whose mono and color values come from
 * separate OID branches.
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
    /// <summary>
    /// Subclass of HPStatistics that overrides only the firmware, supply and counter loaders, so
    /// every other statistic comes from the base class.
    /// </summary>
    public class HPColorLaserJetE85055 : HPStatistics
    {
        #region Constructors

        /// <summary>
        /// DevicePrinter must be set here, because every override uses it both as the SNMP target
        /// and as the place where results are stored.
        /// </summary>
        public HPColorLaserJetE85055(PrinterDevice printerDevice)
        {
            this.DevicePrinter = printerDevice;
        }

        #endregion Constructors

        #region Public Methods

        public override string GetFirmwareVersion()
        {
            try
            {
                // Reads two OIDs and decodes each hex response with HexToString. It drops the
                // first two characters of each decoded string and joins the two parts with '¬'.
                // For example, decoded values "xxABC" and "xxDEF" give "ABC¬DEF".
                return (HexToString(SnmpHelper.GetResponse(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.3.5.0", this.DevicePrinter).ToString()).Remove(0, 2) + '¬' + HexToString(SnmpHelper.GetResponse(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.3.6.0", this.DevicePrinter).ToString()).Remove(0, 2));
            }
            catch
            {
                // A failure in either query, in the decode, or in Remove (for example a decoded
                // string shorter than two characters) returns an empty string instead of throwing.
                return string.Empty;
            }
        }
        public override void LoadSuppliesList()
        {
            // The base call must run first: it populates SuppliesList, and the loop below only
            // changes properties of the entries already there, without adding or removing any.
            base.LoadSuppliesList();

            // Each if below is independent, so one supply can match several groups and the last
            // assignment wins. For example, a description containing both "transfer roll" and
            // "transfer kit" ends as ImageTransferKit.
            foreach (Supply supply in this.DevicePrinter.SuppliesList.ToList())
            {
                // Toner cartridges keep the type the base assigned and only gain a part number.
                if (supply.Type == SupplyType.TonerCartidge)
                {
                    supply.PartNumber = this.GetPartNumberOnSupply(supply.Description);
                }

                // Fuser kits are retyped but keep whatever PartNumber the base gave them.
                if (supply.Description.ToLower().Contains("kit de fusion") ||
                    supply.Description.ToLower().Contains("fusion kit") ||
                    supply.Description.ToLower().Contains("kit do fusor") ||
                    supply.Description.ToLower().Contains("fusiekit") ||
                    supply.Description.ToLower().Contains("kit de fusio") ||
                    supply.Description.ToLower().Contains("kit di fusione") ||
                    supply.Description.ToLower().Contains("trealamh comhleá"))
                {
                    supply.Type = SupplyType.ImageFuserKit;
                }

                // Toner collection units become WasterToner. Matching is on lowercased substrings,
                // so any longer phrase containing "ration de toner" also matches.
                if (supply.Description.ToLower().Contains("ration de toner") ||
                    supply.Description.ToLower().Contains("toner collection unit") ||
                    supply.Description.ToLower().Contains("unidade de coleta de toner") ||
                    supply.Description.ToLower().Contains("unidad de recogida de tóner") ||
                    supply.Description.ToLower().Contains("tonerafvaleenheid") ||
                    supply.Description.ToLower().Contains("unitat de recollida de tòner") ||
                    supply.Description.ToLower().Contains("unità di raccolta del toner") ||
                    supply.Description.ToLower().Contains("aonad bailiúcháin tonóra"))
                {
                    supply.Type = SupplyType.WasterToner;
                    supply.PartNumber = this.GetPartNumberOnSupply(supply.Description);
                }

                // Transfer rollers are retyped to TransferRoller, and their part number is taken
                // from the text after "HP".
                if (supply.Description.ToLower().Contains("rouleaux de transfert") ||
                    supply.Description.ToLower().Contains("transfer roll") ||
                    supply.Description.ToLower().Contains("transferir roletes") ||
                    supply.Description.ToLower().Contains("cinta de transferencia") ||
                    supply.Description.ToLower().Contains("overdrachtbroodje") ||
                    supply.Description.ToLower().Contains("rotllo de transferència") ||
                    supply.Description.ToLower().Contains("rullo di trasferimento") ||
                    supply.Description.ToLower().Contains("rolla aistrithe"))
                {
                    supply.Type = SupplyType.TransferRoller;
                    supply.PartNumber = this.GetPartNumberOnSupply(supply.Description);
                }

                // The short phrase "kit de transf" already covers "kit de transferencia", "kit de
                // transfert" and "kit de transferència". Each is still checked separately, with
                // the same outcome.
                if (supply.Description.ToLower().Contains("kit de transf") ||
                    supply.Description.ToLower().Contains("kit de transferencia") ||
                    supply.Description.ToLower().Contains("kit de transfert") ||
                    supply.Description.ToLower().Contains("transfer kit") ||
                    supply.Description.ToLower().Contains("zestaw transferowy") ||
                    supply.Description.ToLower().Contains("overdrachtskit") ||
                    supply.Description.ToLower().Contains("kit de transferència") ||
                    supply.Description.ToLower().Contains("kit di trasferimento"))
                {
                    supply.Type = SupplyType.ImageTransferKit;
                    supply.PartNumber = this.GetPartNumberOnSupply(supply.Description);
                }

                // Cleaning units get a part number, but their Type is left as the base set it.
                if (supply.Description.ToLower().Contains("unité de nettoyage") ||
                    supply.Description.ToLower().Contains("cleaning unit") ||
                    supply.Description.ToLower().Contains("reinigingseenheid") ||
                    supply.Description.ToLower().Contains("unidade de limpeza") ||
                    supply.Description.ToLower().Contains("jednostka czyszcząca") ||
                    supply.Description.ToLower().Contains("unitat de neteja") ||
                    supply.Description.ToLower().Contains("unità di pulizia") ||
                    supply.Description.ToLower().Contains("unidad de limpieza"))
                {
                    supply.PartNumber = this.GetPartNumberOnSupply(supply.Description);
                }

                // Drum (OPC) entries are mapped to a colorant by drum number: tambor 4 is Black, 3
                // Cyan, 2 Magenta and 1 Yellow. Each check also requires the type to be OPC, so
                // other supplies mentioning "tambor" are untouched.
                if (supply.Type == SupplyType.OPC && supply.Description.ToLower().Contains("tambor 4"))
                {
                    supply.ColorantValue = "Black";
                }
                if (supply.Type == SupplyType.OPC && supply.Description.ToLower().Contains("tambor 3"))
                {
                    supply.ColorantValue = "Cyan";
                }
                if (supply.Type == SupplyType.OPC && supply.Description.ToLower().Contains("tambor 2"))
                {
                    supply.ColorantValue = "Magenta";
                }
                if (supply.Type == SupplyType.OPC && supply.Description.ToLower().Contains("tambor 1"))
                {
                    supply.ColorantValue = "Yellow";
                }
            }
        }
        /// <summary>
        /// Finds the first "hp" case-insensitively and returns the trimmed text after it. For
        /// example, "Black Toner HP ABC1" gives "ABC1". Without "hp" it returns an empty string, so
        /// the supply ends with no part number.
        /// </summary>
        private string GetPartNumberOnSupply(string description)
        {
            if (description.ToLower().Contains("hp"))
            {
                return description.Substring(description.ToLower().IndexOf("hp") + 2).Trim();
            }
            else
            {
                return string.Empty;
            }
        }
        public override void LoadCountersList()
        {
            base.LoadCountersList();

            // Chamando o LoadCountersList do ENGINE DEFAULT que é o que faz ter os contadores Default e do ENGINE DUPLEX que faz com que
            // ela seja capaz de calcular os contadores duplex como single.
            HPDefaultModel HPDefaultModel = new HPDefaultModel(this.DevicePrinter);
            // These loaders run on the same DevicePrinter after the base loader, so their counters
            // build up on one device before the size counters below are appended.
            HPDefaultModel.LoadCountersList();

            HPDuplexEngine HPDuplexEngine = new HPDuplexEngine(this.DevicePrinter);
            HPDuplexEngine.LoadCountersList();

            // Adicionando counters específicos da impressora que só existem nela, como o custom. Counters que já existem para todos os outros manufacturers não entram aqui, eles já são adicionados no DEFAULT ENGINE.
            Counter profolio = new Counter(CounterType.Letter);
            // profolio holds the Letter counter. Mono sums indexes 2 and 258 under the .38.1
            // branch, and Color sums the same indexes under .38.2. For example, mono 100 + 20 and
            // color 30 + 5 give Mono 120 and Color 35.
            profolio.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.1.2.0", this.DevicePrinter);
            profolio.Mono += SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.1.258.0", this.DevicePrinter);
            profolio.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.2.2.0", DevicePrinter);
            profolio.Color += SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.2.258.0", DevicePrinter);
            // Total is computed from the two parts rather than read from the device; with the
            // numbers above it is 155.
            profolio.Total = profolio.Mono + profolio.Color;
            Statistic.AddCounter(this.DevicePrinter, profolio);

            Counter legal = new Counter(CounterType.Legal);
            // Legal reads a single index (3) in each of the mono and color branches.
            legal.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.1.3.0", this.DevicePrinter);
            legal.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.2.3.0", this.DevicePrinter);
            legal.Total = legal.Mono + legal.Color;
            Statistic.AddCounter(this.DevicePrinter, legal);

            Counter oficio = new Counter(CounterType.Oficio);
            // Oficio uses index 10 in both branches.
            oficio.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.1.10.0", this.DevicePrinter);
            oficio.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.2.10.0", DevicePrinter);
            oficio.Total = oficio.Mono + oficio.Color;
            Statistic.AddCounter(this.DevicePrinter, oficio);

            Counter a3 = new Counter(CounterType.A3);
            // A3 uses index 27 in both branches.
            a3.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.1.27.0", this.DevicePrinter);
            a3.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.2.27.0", DevicePrinter);
            a3.Total = a3.Mono + a3.Color;
            Statistic.AddCounter(this.DevicePrinter, a3);

            Counter a4 = new Counter(CounterType.A4);
            // A4 adds a second index, so each part is the sum of indexes 26 and 282.
            a4.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.1.26.0", this.DevicePrinter);
            a4.Mono += SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.1.282.0", this.DevicePrinter);
            a4.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.2.26.0", DevicePrinter);
            a4.Color += SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.2.282.0", DevicePrinter);
            a4.Total = a4.Mono + a4.Color;
            Statistic.AddCounter(this.DevicePrinter, a4);

            Counter a5 = new Counter(CounterType.A5);
            // A5 likewise sums indexes 25 and 281 for mono and for color.
            a5.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.1.25.0", this.DevicePrinter);
            a5.Mono += SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.1.281.0", this.DevicePrinter);
            a5.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.2.25.0", DevicePrinter);
            a5.Color += SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.2.281.0", DevicePrinter);
            a5.Total = a5.Mono + a5.Color;
            Statistic.AddCounter(this.DevicePrinter, a5);

            Counter custom = new Counter(CounterType.Custom);
            // Custom uses index 101 in both branches and is the last counter appended.
            custom.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.1.101.0", this.DevicePrinter);
            custom.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.2.101.0", DevicePrinter);
            custom.Total = custom.Mono + custom.Color;
            Statistic.AddCounter(this.DevicePrinter, custom);
        }


        #endregion Public Methods
    }
}
