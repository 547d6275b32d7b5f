/*
 * Builds the statistics for one HP color multifunction model, acting on the PrinterDevice handed
 * to the constructor. Each capability override sets a fixed flag on that device without querying
 * it. GetFirmwareVersion joins two SNMP strings read from HP's private OID branch.
 * LoadSuppliesList runs the base load, then sorts each supply by matching its lower-cased
 * description against keywords in several languages, setting colorant, type and part number. It
 * then appends three paper-feed supplies read from the standard Printer MIB supplies table.
 * LoadCountersList lets the base class and two helper loaders fill the counters, drops the Letter,
 * A4 and A3 entries, and re-reads per-size counters.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.Commons.Supplies;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.HPModels.Engines;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;
using System.Collections.Generic;
using System.Linq;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.HPModels
{

    /// <summary>
    /// Representa o modelo HP Color LaserJet Flow E87650.
    /// </summary>
    public class HPColorLaserJetFlowE87650 : HPStatistics
    {
        #region Constructors

        /// <summary>
        /// Inicializa uma nova instância da classe <see cref="HPColorLaserJetFlowE87650"/>.
        /// </summary>
        /// <param name="printerDevice">Dispositivo da impressora.</param>
        public HPColorLaserJetFlowE87650(PrinterDevice printerDevice)
        {
            // Every method below reads this device through SnmpHelper and writes its flags,
            // supplies and counters into it, so the instance only ever works on the device given
            // here.
            cj = printerDevice;
        }

        #endregion Constructors

        #region Methods
        /// <summary>
        /// Obtém se é uma copiadora.
        /// </summary>
        public override void GetIsCopier()
        {
            // Like the other capability overrides below, this is fixed for the model rather than
            // read over SNMP; calling it always writes true onto the device.
            cj.IsCopier = true;
        }

        /// <summary>
        /// Obtém se é um fax.
        /// </summary>
        public override void GetIsFax()
        {
            // Fax support is likewise set to true for every device of this model.
            cj.IsFax = true;
        }

        /// <summary>
        /// Obtém se é uma impressora colorida.
        /// </summary>
        public override void GetIsColor()
        {
            // Color is set unconditionally, which fits the mono, color and total columns read for
            // each counter in LoadCountersList.
            cj.IsColor = true;
        }

        /// <summary>
        /// Obtém se é uma impressora duplex.
        /// </summary>
        public override void GetIsDuplex()
        {
            // Duplex is set without a query, matching the HPDuplexEngine counters loaded in
            // LoadCountersList.
            cj.IsDuplex = true;
        }

        /// <summary>
        /// Obtém se é uma scanner.
        /// </summary>
        public override void GetIsScan()
        {
            // Scan support is set to true unconditionally, like the flags above.
            cj.IsScan = true;
        }

        /// <summary>
        ///  Obtém a versão do firmware.
        /// </summary>
        /// <returns>Versão formatada do firmware</returns>
        public override string GetFirmwareVersion()
        {
            // Any exception from either SNMP read, the hex conversion or Remove ends in the catch,
            // so callers get an empty string instead of an error.
            try
            {
                // Each of the two values is converted from hex and loses its first two characters,
                // then both are joined with "¬". For example, converted texts "01FW1" and "02FW2"
                // give "FW1¬FW2". String.Remove(0, 2) throws if a converted text has fewer than
                // two characters, which also lands in the catch.
                return HexToString(SnmpHelper.GetResponse(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.3.5.0", cj).ToString()).Remove(0, 2) + "¬" + HexToString(SnmpHelper.GetResponse(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.3.6.0", cj).ToString()).Remove(0, 2);
            }
            catch
            {
                // An empty result means neither part could be read; no partial version is
                // returned.
                return string.Empty;
            }
        }

        /// <summary>
        /// Carrega a lista de suprimentos.
        /// </summary>
        public override void LoadSuppliesList()
        {
            // The loop below works on whatever the base load left in SuppliesList. If that list is
            // empty, only the three supplies read at the end are handed to Statistic.AddSupply.
            base.LoadSuppliesList();

            // All checks in this loop are separate ifs rather than else-ifs. A description that
            // matches several groups receives every assignment, and the last matching group wins
            // for ColorantValue and Type.
            foreach (Supply supply in cj.SuppliesList)
            {
                #region ColorantValue (Leia apenas em Ingles americano, insira em Portugues, Espanhol, Holandes, Polonês, Catalão, Irlandês, Italiano e Frances)

                // Matching is by substring on the lower-cased description, so a keyword counts
                // anywhere in the text. "tambor preto", for instance, contains "preto" and gets
                // ColorantValue black here, and its part number is also set by the drum check
                // further down.
                if (supply.Description.ToLower().Contains("preto") || supply.Description.ToLower().Contains("black") ||
                    supply.Description.ToLower().Contains("negro") || supply.Description.ToLower().Contains("zwart") ||
                    supply.Description.ToLower().Contains("czarny") || supply.Description.ToLower().Contains("negre") ||
                    supply.Description.ToLower().Contains("nero") || supply.Description.ToLower().Contains("noir") || supply.Description.ToLower().Contains("dubh"))
                {
                    supply.ColorantValue = "black";
                }

                // "ciano" also contains "cian", so the shorter keyword already covers it.
                if (supply.Description.ToLower().Contains("ciano") || supply.Description.ToLower().Contains("cyan") ||
                    supply.Description.ToLower().Contains("cian") || supply.Description.ToLower().Contains("cyaan") ||
                    supply.Description.ToLower().Contains("cyjan") || supply.Description.ToLower().Contains("ciano"))
                {
                    supply.ColorantValue = "cyan";
                }

                // The single keyword "magenta" is shared by every language listed in the region
                // title.
                if (supply.Description.ToLower().Contains("magenta"))
                {
                    supply.ColorantValue = "magenta";
                }

                // Being checked after black and cyan, yellow wins if a description contains
                // keywords from more than one of these groups.
                if (supply.Description.ToLower().Contains("amarelo") || supply.Description.ToLower().Contains("yellow") ||
                    supply.Description.ToLower().Contains("amarillo") || supply.Description.ToLower().Contains("geel") ||
                    supply.Description.ToLower().Contains("żółty") || supply.Description.ToLower().Contains("groc") ||
                    supply.Description.ToLower().Contains("giallo") || supply.Description.ToLower().Contains("jaune") || supply.Description.ToLower().Contains("bui"))
                {
                    supply.ColorantValue = "yellow";
                }

                #endregion ColorantValue (Leia apenas em Ingles americano, insira em Portugues, Espanhol, Holandes, Polonês, Catalão, Irlandês, Italiano e Frances)

                // From here on, the matches change the supply Type and, in most groups, also take
                // the part number out of the description text.
                if (supply.Description.ToLower().Contains("correia transf.") || supply.Description.ToLower().Contains("transf belt") ||
                    supply.Description.ToLower().Contains("cinta de transferencia") || supply.Description.ToLower().Contains("overdrachtband") ||
                    supply.Description.ToLower().Contains("pasek transferu") || supply.Description.ToLower().Contains("cinturó de transferència") ||
                    supply.Description.ToLower().Contains("cinghia di trasferimento") || supply.Description.ToLower().Contains("courroie de transfert") ||
                    supply.Description.ToLower().Contains("crios aistrithe"))
                {
                    supply.Type = SupplyType.Belt;

                    supply.PartNumber = GetPartNumberFromDescription(supply.Description);
                }

                // Transfer rollers get their own type, set apart from the belt above.
                if (supply.Description.ToLower().Contains("transferir roletes") || supply.Description.ToLower().Contains("transfer roller") ||
                    supply.Description.ToLower().Contains("rodillo de transferencia") || supply.Description.ToLower().Contains("overdrachtrol") ||
                    supply.Description.ToLower().Contains("wałek transferowy") || supply.Description.ToLower().Contains("corró de transferència") ||
                    supply.Description.ToLower().Contains("rullo di trasferimento") || supply.Description.ToLower().Contains("rouleau de transfert") ||
                    supply.Description.ToLower().Contains("sorcóir aistrithe"))
                {
                    supply.Type = SupplyType.TransferRoller;

                    supply.PartNumber = GetPartNumberFromDescription(supply.Description);
                }

                // Unlike the neighbouring groups, a fuser kit match changes only Type and leaves
                // PartNumber as it was.
                if (supply.Description.ToLower().Contains("kit do fusor") || supply.Description.ToLower().Contains("fuser kit") ||
                    supply.Description.ToLower().Contains("kid de fusor") || supply.Description.ToLower().Contains("fuserkit") ||
                    supply.Description.ToLower().Contains("zestaw utrwalacza") || supply.Description.ToLower().Contains("kit de fusió") ||
                    supply.Description.ToLower().Contains("kit fusore") || supply.Description.ToLower().Contains("kit de fusion") || supply.Description.ToLower().Contains("trealamh fuser"))
                {
                    supply.Type = SupplyType.ImageFuserKit;
                }

                // Toner collection units are typed as WasteToner and get a part number taken from
                // the description.
                if (supply.Description.ToLower().Contains("unidade de coleta de toner") || supply.Description.ToLower().Contains("toner collection unit") ||
                    supply.Description.ToLower().Contains("unidad de recogida de tóner") || supply.Description.ToLower().Contains("tonerafvaleenheid") ||
                    supply.Description.ToLower().Contains("moduł zbiorczy tonera") || supply.Description.ToLower().Contains("unitat de recollida de tòner") ||
                    supply.Description.ToLower().Contains("unità di raccolta del toner") || supply.Description.ToLower().Contains("unité de collecte de toner") ||
                    supply.Description.ToLower().Contains("aonad bailiúcháin tonóra"))
                {
                    supply.Type = SupplyType.WasteToner;

                    supply.PartNumber = GetPartNumberFromDescription(supply.Description);
                }

                // Pickup rollers and separator rollers, in the next group, both map to PaperFeed.
                // A description that matches either ends up with the same type.
                if (supply.Description.ToLower().Contains("rolete coletor") || supply.Description.ToLower().Contains("pickup roller") ||
                    supply.Description.ToLower().Contains("rodillo de recogida") || supply.Description.ToLower().Contains("oppakrol") ||
                    supply.Description.ToLower().Contains("rolka pobierająca") || supply.Description.ToLower().Contains("corró de recollida") ||
                    supply.Description.ToLower().Contains("rullo di prelievo") || supply.Description.ToLower().Contains("rouleau d'entraînement") ||
                    supply.Description.ToLower().Contains("sorcóir pickup"))
                {
                    supply.Type = SupplyType.PaperFeed;

                    supply.PartNumber = GetPartNumberFromDescription(supply.Description);
                }

                if (supply.Description.ToLower().Contains("rolete separador") || supply.Description.ToLower().Contains("separator roller") ||
                    supply.Description.ToLower().Contains("rodillo separador") || supply.Description.ToLower().Contains("scheidingsrol") ||
                    supply.Description.ToLower().Contains("rolka separatora") || supply.Description.ToLower().Contains("corró separador") ||
                    supply.Description.ToLower().Contains("rullo separatore") || supply.Description.ToLower().Contains("rouleau séparateur") ||
                    supply.Description.ToLower().Contains("sorcóir deighilteora"))
                {
                    supply.Type = SupplyType.PaperFeed;

                    supply.PartNumber = GetPartNumberFromDescription(supply.Description);
                }

                // This tests the Type as it stands after the checks above. A supply that one of
                // them retyped no longer matches here.
                if (supply.Type == SupplyType.TonerCartidge || supply.Type == SupplyType.Developer)
                {
                    supply.PartNumber = GetPartNumberFromDescription(supply.Description);
                }

                // Black drum units keep their existing Type; only the part number is filled in
                // from the description.
                if (supply.Description.ToLower().Contains("tambor preto") || supply.Description.ToLower().Contains("black drum") ||
                    supply.Description.ToLower().Contains("tambor negro") || supply.Description.ToLower().Contains("zwarte trommel") ||
                    supply.Description.ToLower().Contains("czarny bęben") || supply.Description.ToLower().Contains("tambor negre") ||
                    supply.Description.ToLower().Contains("tamburo nero") || supply.Description.ToLower().Contains("tambour noir") || supply.Description.ToLower().Contains("druma dubh"))
                {
                    supply.PartNumber = GetPartNumberFromDescription(supply.Description);
                }

                // Transfer cleaning units, like the drum above, only get a part number and keep
                // their type.
                if (supply.Description.ToLower().Contains("transferir unidade de limpeza") || supply.Description.ToLower().Contains("transfer cleaning unit") ||
                    supply.Description.ToLower().Contains("unidad de limpieza de transferencia") || supply.Description.ToLower().Contains("transfer reinigingseenheid") ||
                    supply.Description.ToLower().Contains("przenieś jednostkę czyszczącą") || supply.Description.ToLower().Contains("unitat de neteja de transferència") ||
                    supply.Description.ToLower().Contains("trasferimento unità di pulizia") || supply.Description.ToLower().Contains("unité de nettoyage de transfert") ||
                    supply.Description.ToLower().Contains("aonad glantacháin aistrithe"))
                {
                    supply.PartNumber = GetPartNumberFromDescription(supply.Description);
                }
            }

            // The three supplies below are created after the loop, so none of them goes through
            // the keyword classification in this call. Each reads column 6 (description) and
            // column 9 (level) of the standard Printer MIB supplies table, at indices 23, 24 and
            // 25.
            Supply psm = new Supply();
            psm.Description = SnmpHelper.GetResponse(".1.3.6.1.2.1.43.11.1.1.6.1.23", cj).ToString();
            // The level value read from the printer goes into StatusRemain, not Level. MaxCapacity
            // and Level are set to fixed values just below.
            psm.StatusRemain = SnmpHelper.GetResponseInt32(".1.3.6.1.2.1.43.11.1.1.9.1.23", cj);
            psm.MaxCapacity = -2;
            psm.Level = -3;
            // Of the three appended supplies, only this first one gets a part number from its
            // description.
            psm.PartNumber = GetPartNumberFromDescription(psm.Description);
            psm.Type = SupplyType.PaperFeed;
            Statistic.AddSupply(cj, psm);

            // Same pattern as above for index 24, without a part number.
            Supply ppm = new Supply();
            ppm.Description = SnmpHelper.GetResponse(".1.3.6.1.2.1.43.11.1.1.6.1.24", cj).ToString();
            ppm.StatusRemain = SnmpHelper.GetResponseInt32(".1.3.6.1.2.1.43.11.1.1.9.1.24", cj);
            ppm.MaxCapacity = -2;
            ppm.Level = -3;
            ppm.Type = SupplyType.PaperFeed;
            Statistic.AddSupply(cj, ppm);

            // Same pattern for index 25, also without a part number.
            Supply spm = new Supply();
            spm.Description = SnmpHelper.GetResponse(".1.3.6.1.2.1.43.11.1.1.6.1.25", cj).ToString();
            spm.StatusRemain = SnmpHelper.GetResponseInt32(".1.3.6.1.2.1.43.11.1.1.9.1.25", cj);
            spm.MaxCapacity = -2;
            spm.Level = -3;
            spm.Type = SupplyType.PaperFeed;
            Statistic.AddSupply(cj, spm);
        }

        /// <summary>
        /// Carrega a lista de atributos OIDs do modelo.
        /// </summary>
        public override void LoadCountersList()
        {
            // The base load and the two helper loaders run first, all against the same device. Any
            // Letter, A4 or A3 counters they put on it are stripped by the loop below and replaced
            // with this model's own readings.
            base.LoadCountersList();

            new HPDefaultModel(cj).LoadCountersList();
            new HPDuplexEngine(cj).LoadCountersList();


            // The loop iterates over a ToList copy, so removing entries from the live CountersList
            // does not disturb it. Only Letter, A4 and A3 entries are dropped here.
            foreach (Counter c in cj.CountersList.ToList())
            {
                if (c.Type == CounterType.Letter)
                {
                    cj.CountersList.Remove(c);
                }

                if (c.Type == CounterType.A4)
                {
                    cj.CountersList.Remove(c);
                }

                if (c.Type == CounterType.A3)
                {
                    cj.CountersList.Remove(c);
                }
            }
            // Each per-size counter below reads the same OID pattern. The component after 38
            // selects the column (1 for Mono, 2 for Color, 13 for Total), and the component before
            // the trailing .0 selects the size. Letter uses size 2.
            Counter pt_StandardLetterMono = new Counter(CounterType.Letter);
            pt_StandardLetterMono.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.1.2.0", cj);
            pt_StandardLetterMono.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.2.2.0", cj);
            pt_StandardLetterMono.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.13.2.0", cj);
            Statistic.AddCounter(cj, pt_StandardLetterMono);

            // Legal uses size 3 in the same pattern.
            Counter pt_OfficeLegalMono = new Counter(CounterType.Legal);
            pt_OfficeLegalMono.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.1.3.0", cj);
            pt_OfficeLegalMono.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.2.3.0", cj);
            pt_OfficeLegalMono.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.13.3.0", cj);
            Statistic.AddCounter(cj, pt_OfficeLegalMono);

            // Oficio uses size 10.
            Counter pt_OficioMono = new Counter(CounterType.Oficio);
            pt_OficioMono.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.1.10.0", cj);
            pt_OficioMono.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.2.10.0", cj);
            pt_OficioMono.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.13.10.0", cj);
            Statistic.AddCounter(cj, pt_OficioMono);

            // A5 uses size 25; on the next line the A4 counter starts on the same source line as
            // this one's AddCounter.
            Counter pt_A5Mono = new Counter(CounterType.A5);
            pt_A5Mono.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.1.25.0", cj);
            pt_A5Mono.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.2.25.0", cj);
            pt_A5Mono.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.13.25.0", cj);
            Statistic.AddCounter(cj, pt_A5Mono); Counter pt_A4Mono = new Counter(CounterType.A4);
            // A4 adds two size indices, 26 and 282, for each column. For example, Mono readings of
            // 1000 and 250 give 1250. Color and Total are summed the same way.
            pt_A4Mono.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.1.26.0", cj) + SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.1.282.0", cj);
            pt_A4Mono.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.2.26.0", cj) + SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.2.282.0", cj);
            pt_A4Mono.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.13.26.0", cj) + SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.13.282.0", cj);
            Statistic.AddCounter(cj, pt_A4Mono);

            // A3 uses size 27 and is re-added after the removal above.
            Counter pt_A3Mono = new Counter(CounterType.A3);
            pt_A3Mono.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.1.27.0", cj);
            pt_A3Mono.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.2.27.0", cj);
            pt_A3Mono.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.13.27.0", cj);
            Statistic.AddCounter(cj, pt_A3Mono);

            // Custom sizes use index 101.
            Counter pt_CustomMono = new Counter(CounterType.Custom);
            pt_CustomMono.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.1.101.0", cj);
            pt_CustomMono.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.2.101.0", cj);
            pt_CustomMono.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.13.101.0", cj);
            Statistic.AddCounter(cj, pt_CustomMono);

            // Letter landscape uses index 258 and is kept as its own counter type, separate from
            // Letter.
            Counter pt_StandardLetterLandScapeMono = new Counter(CounterType.LetterLandScape);
            pt_StandardLetterLandScapeMono.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.1.258.0", cj);
            pt_StandardLetterLandScapeMono.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.2.258.0", cj);
            pt_StandardLetterLandScapeMono.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.13.258.0", cj);
            Statistic.AddCounter(cj, pt_StandardLetterLandScapeMono);

            // A5 landscape uses index 281. It is a separate counter and is not added into the A5
            // reading above.
            Counter pt_StatementTabA5LandScapeMono = new Counter(CounterType.A5LandScape);
            pt_StatementTabA5LandScapeMono.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.1.281.0", cj);
            pt_StatementTabA5LandScapeMono.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.2.281.0", cj);
            pt_StatementTabA5LandScapeMono.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.13.281.0", cj);
            Statistic.AddCounter(cj, pt_StatementTabA5LandScapeMono);
        }

        #endregion Methods
    }
}
