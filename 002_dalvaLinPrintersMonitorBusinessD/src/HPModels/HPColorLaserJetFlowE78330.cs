/*
 * Reads one printer model's capabilities, firmware, supplies and page counters over SNMP through
 * SnmpHelper, and writes them onto a PrinterDevice. The constructor stores that PrinterDevice in
 * the inherited device field, and every override reads from or writes into that same object.
 * Capability flags are set to fixed values and not queried. LoadSuppliesList and LoadCountersList
 * each call the base implementation first. They then reclassify, remove, replace or append entries
 * in whatever device.SuppliesList and device.CountersList hold at that point.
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
    /// No override keeps state of its own. Calling a method again repeats its SNMP reads and writes
    /// its results onto the shared device again.
    /// </summary>
    internal class HPColorLaserJetFlowE78330 : HPStatistics
    {
        /// <summary>
        /// Every later SNMP call passes this stored device, so it must not be null before any other
        /// method runs.
        /// </summary>
        public HPColorLaserJetFlowE78330(PrinterDevice printerDevice)
        {
            device = printerDevice;
        }

        /// <summary>
        /// Each of the five capability methods assigns true directly. The result never depends on
        /// what the printer reports, and no network traffic is made.
        /// </summary>
        public override void GetIsCopier()
        {
            device.IsCopier = true;
        }

        public override void GetIsDuplex()
        {
            device.IsDuplex = true;
        }

        public override void GetIsColor()
        {
            device.IsColor = true;
        }

        public override void GetIsFax()
        {
            device.IsFax = true;
        }

        public override void GetIsScan()
        {
            device.IsScan = true;
        }

        /// <summary>
        /// Builds the firmware string from two separate SNMP values. Any exception raised while
        /// reading or trimming them is swallowed, and the method then returns an empty string
        /// instead.
        /// </summary>
        public override string GetFirmwareVersion()
        {
            try
            {
                // Remove(0, 2) drops the first two characters of each response's text, so a reply
                // rendered as "ab1234" becomes "1234". A reply shorter than two characters throws
                // here, and the method then ends in the empty-string return.
                string bytesResult1 = SnmpHelper.GetResponse(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.3.5.0", device).ToString().Remove(0, 2);
                string bytesResult2 = SnmpHelper.GetResponse(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.3.6.0", device).ToString().Remove(0, 2);
                // The two trimmed parts are joined with a "¬" separator, so the caller receives
                // both values in one string and can split them apart again.
                return bytesResult1 + "¬" + bytesResult2;
            }
            catch
            {
            }

            // This line is reached only when an exception was caught. An empty result therefore
            // marks a failed read, not an empty firmware value.
            return string.Empty;
        }

        public override void LoadSuppliesList()
        {
            // The base call runs first, so the loop below only adjusts entries already present in
            // device.SuppliesList.
            base.LoadSuppliesList();

            // Every check in this loop is a separate if, not an else-if. One supply can match
            // several checks, and when it does, the one that runs last decides Type and
            // PartNumber.
            foreach (Supply supply in device.SuppliesList)
            {
                // Generic toner cartridges are renamed to Toner, and their part number is taken
                // from the description text.
                if (supply.Type == SupplyType.TonerCartidge)
                {
                    supply.Type = SupplyType.Toner;
                    supply.PartNumber = GetPartNumberFromDescription(supply.Description);
                }
                // Colour matching lower-cases the description with the current culture and looks
                // for each word as a substring. It runs for every supply, not only toner. Because
                // the cyan, magenta and yellow checks run after this one, a description containing
                // both "black" and "cyan" ends as "cyan".
                if (supply.Description.ToLower().Contains("preto") || supply.Description.ToLower().Contains("black") || supply.Description.ToLower().Contains("negro") || supply.Description.ToLower().Contains("zwart") || supply.Description.ToLower().Contains("czarny") || supply.Description.ToLower().Contains("negre") || supply.Description.ToLower().Contains("nero") || supply.Description.ToLower().Contains("noir") || supply.Description.ToLower().Contains("dubh")) supply.ColorantValue = "black";
                if (supply.Description.ToLower().Contains("ciano") || supply.Description.ToLower().Contains("cyan") || supply.Description.ToLower().Contains("cian") || supply.Description.ToLower().Contains("cyaan") || supply.Description.ToLower().Contains("cyjan") || supply.Description.ToLower().Contains("ciano")) supply.ColorantValue = "cyan";
                if (supply.Description.ToLower().Contains("magenta")) supply.ColorantValue = "magenta";
                if (supply.Description.ToLower().Contains("amarelo") || supply.Description.ToLower().Contains("yellow") || supply.Description.ToLower().Contains("amarillo") || supply.Description.ToLower().Contains("geel") || supply.Description.ToLower().Contains("żółty") || supply.Description.ToLower().Contains("groc") || supply.Description.ToLower().Contains("giallo") || supply.Description.ToLower().Contains("jaune") || supply.Description.ToLower().Contains("bui")) supply.ColorantValue = "yellow";

                // A description naming the transfer belt, in any of the listed languages, turns
                // the supply into a Belt and sets its part number from the description.
                if (supply.Description.ToLower().Contains("correia transf.") || supply.Description.ToLower().Contains("transf belt") || supply.Description.ToLower().Contains("cinta de transferencia") || supply.Description.ToLower().Contains("overdrachtband") || supply.Description.ToLower().Contains("pasek transferu") || supply.Description.ToLower().Contains("cinturó de transferència") || supply.Description.ToLower().Contains("cinghia di trasferimento") || supply.Description.ToLower().Contains("courroie de transfert") || supply.Description.ToLower().Contains("crios aistrithe"))
                {
                    supply.Type = SupplyType.Belt;
                    supply.PartNumber = GetPartNumberFromDescription(supply.Description);
                }
                // Transfer rollers become TransferUnit, whatever type the base or the earlier
                // checks gave them.
                if (supply.Description.ToLower().Contains("transferir roletes") || supply.Description.ToLower().Contains("transfer roller") || supply.Description.ToLower().Contains("rodillo de transferencia") || supply.Description.ToLower().Contains("overdrachtrol") || supply.Description.ToLower().Contains("wałek transferowy") || supply.Description.ToLower().Contains("corró de transferència") || supply.Description.ToLower().Contains("rullo di trasferimento") || supply.Description.ToLower().Contains("rouleau de transfert") || supply.Description.ToLower().Contains("sorcóir aistrithe"))
                {
                    supply.Type = SupplyType.TransferUnit;
                    supply.PartNumber = GetPartNumberFromDescription(supply.Description);
                }
                // The fuser kit check changes only the type. PartNumber keeps whatever value it
                // had before this loop.
                if (supply.Description.ToLower().Contains("kit do fusor") || supply.Description.ToLower().Contains("fuser kit") || supply.Description.ToLower().Contains("kid de fusor") || supply.Description.ToLower().Contains("fuserkit") || supply.Description.ToLower().Contains("zestaw utrwalacza") || supply.Description.ToLower().Contains("kit de fusió") || supply.Description.ToLower().Contains("kit fusore") || supply.Description.ToLower().Contains("kit de fusion") || supply.Description.ToLower().Contains("trealamh fuser"))
                {
                    supply.Type = SupplyType.ImageFuserKit;
                }
                // The toner collection unit becomes WasteToner and gets its part number from the
                // description.
                if (supply.Description.ToLower().Contains("unidade de coleta de toner") || supply.Description.ToLower().Contains("toner collection unit") || supply.Description.ToLower().Contains("unidad de recogida de tóner") || supply.Description.ToLower().Contains("tonerafvaleenheid") || supply.Description.ToLower().Contains("moduł zbiorczy tonera") || supply.Description.ToLower().Contains("unitat de recollida de tòner") || supply.Description.ToLower().Contains("unità di raccolta del toner") || supply.Description.ToLower().Contains("unité de collecte de toner") || supply.Description.ToLower().Contains("aonad bailiúcháin tonóra"))
                {
                    supply.Type = SupplyType.WasteToner;
                    supply.PartNumber = GetPartNumberFromDescription(supply.Description);
                }
                // Pickup rollers and separator rollers both end as PaperFeed. After this loop,
                // only their Description tells them apart.
                if (supply.Description.ToLower().Contains("rolete coletor") || supply.Description.ToLower().Contains("pickup roller") || supply.Description.ToLower().Contains("rodillo de recogida") || supply.Description.ToLower().Contains("oppakrol") || supply.Description.ToLower().Contains("rolka pobierająca") || supply.Description.ToLower().Contains("corró de recollida") || supply.Description.ToLower().Contains("rullo di prelievo") || supply.Description.ToLower().Contains("rouleau d'entraînement") || supply.Description.ToLower().Contains("sorcóir pickup"))
                {
                    supply.Type = SupplyType.PaperFeed;
                    supply.PartNumber = GetPartNumberFromDescription(supply.Description);
                }
                if (supply.Description.ToLower().Contains("rolete separador") || supply.Description.ToLower().Contains("separator roller") || supply.Description.ToLower().Contains("rodillo separador") || supply.Description.ToLower().Contains("scheidingsrol") || supply.Description.ToLower().Contains("rolka separatora") || supply.Description.ToLower().Contains("corró separador") || supply.Description.ToLower().Contains("rullo separatore") || supply.Description.ToLower().Contains("rouleau séparateur") || supply.Description.ToLower().Contains("sorcóir deighilteora"))
                {
                    supply.Type = SupplyType.PaperFeed;
                    supply.PartNumber = GetPartNumberFromDescription(supply.Description);
                }

                // This check tests the Type as it stands after all the reclassifications above, so
                // a supply renamed earlier in this same pass can qualify here.
                if (supply.Type == SupplyType.WasterToner || supply.Type == SupplyType.Developer)
                {
                    supply.PartNumber = GetPartNumberFromDescription(supply.Description);
                }

                // The transfer cleaning unit keeps its existing Type. Only its part number is
                // filled in from the description.
                if (supply.Description.ToLower().Contains("transferir unidade de limpeza") || supply.Description.ToLower().Contains("transfer cleaning unit") || supply.Description.ToLower().Contains("unidad de limpieza de transferencia") || supply.Description.ToLower().Contains("transfer reinigingseenheid") || supply.Description.ToLower().Contains("przenieś jednostkę czyszczącą") || supply.Description.ToLower().Contains("unitat de neteja de transferència") || supply.Description.ToLower().Contains("trasferimento unità di pulizia") || supply.Description.ToLower().Contains("unité de nettoyage de transfert") || supply.Description.ToLower().Contains("aonad glantacháin aistrithe"))
                {
                    supply.PartNumber = GetPartNumberFromDescription(supply.Description);
                }
            }
            
            // The three rollers below are built after the loop, so none of the loop's renaming
            // touches them. They read their description and remaining level from the standard
            // Printer MIB supplies table, at rows 23, 24 and 25.
            var PickupRoller = new Supply(SupplyType.PaperFeed);
            PickupRoller.Description = SnmpHelper.GetResponse(".1.3.6.1.2.1.43.11.1.1.6.1.23", device).ToString();
            PickupRoller.StatusRemain = SnmpHelper.GetResponseInt32(".1.3.6.1.2.1.43.11.1.1.9.1.23", device);
            // MaxCapacity and Level are given fixed values here rather than read from the device.
            // The same pair is used for all three added rollers.
            PickupRoller.MaxCapacity = -2;
            PickupRoller.Level = -3;
            // Of the three added rollers, only this one has a part number derived in this method.
            PickupRoller.PartNumber = GetPartNumberFromDescription(PickupRoller.Description);
            Statistic.AddSupply(device, PickupRoller);

            // Same pattern as PickupRoller at row 24, without a part number being set here.
            var Roller3 = new Supply(SupplyType.PaperFeed);
            Roller3.Description = SnmpHelper.GetResponse(".1.3.6.1.2.1.43.11.1.1.6.1.24", device).ToString();
            Roller3.StatusRemain = SnmpHelper.GetResponseInt32(".1.3.6.1.2.1.43.11.1.1.9.1.24", device);
            Roller3.MaxCapacity = -2;
            Roller3.Level = -3;
            Statistic.AddSupply(device, Roller3);

            // Same pattern again at row 25.
            var Roller4 = new Supply(SupplyType.PaperFeed);
            Roller4.Description = SnmpHelper.GetResponse(".1.3.6.1.2.1.43.11.1.1.6.1.25", device).ToString();
            Roller4.StatusRemain = SnmpHelper.GetResponseInt32(".1.3.6.1.2.1.43.11.1.1.9.1.25", device);
            Roller4.MaxCapacity = -2;
            Roller4.Level = -3;
            Statistic.AddSupply(device, Roller4);
        }

        public override void LoadCountersList()
        {
            // After the base call, the default-model and duplex-engine loaders run on the same
            // device. Whatever counters they add to device.CountersList is what the removal step
            // below filters.
            base.LoadCountersList();

            var HPDefaultModel = new HPDefaultModel(device);
            HPDefaultModel.LoadCountersList();

            var HPDuplexEngine = new HPDuplexEngine(device);
            HPDuplexEngine.LoadCountersList();

            // Letter, A4 and A3 counters are gathered first and removed afterwards. The loop runs
            // over a ToList snapshot, so the list is never changed while it is being enumerated.
            // These three types are then added again below, from the per-size values.
            List<Counter> removeList = new List<Counter>();
            foreach (Counter counter in device.CountersList.ToList())
            {
                if (counter.Type == CounterType.Letter || counter.Type == CounterType.A4 || counter.Type == CounterType.A3) removeList.Add(counter);
            }
            foreach (Counter counter in removeList) device.CountersList.Remove(counter);

            // Each paper-size counter follows one pattern. Mono, colour and total are read from
            // the same size table, where a middle segment of 1, 2 or 13 picks the value and the
            // segment before the final 0 is the size code (2 for Letter).
            var Letter = new Counter(CounterType.Letter);
            Letter.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.1.2.0", device);
            Letter.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.2.2.0", device);
            Letter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.13.2.0", device);
            // A zero total triggers a read from a second table with the same size code. Mono and
            // Color are then zeroed, so only the total is reported. For example, a first-table
            // total of 0 and a fallback reading of 500 give Total 500, Mono 0 and Color 0. If the
            // fallback also reads 0, the counter is still added, with all values zero.
            if (Letter.Total == 0)
            {
                Letter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.4.1.8.5.1.2.0", device);
                Letter.Mono = Letter.Color = 0;
            }

            Statistic.AddCounter(device, Letter);

            // Legal uses size code 3. Legal counters that the engines added earlier are not
            // removed, so this one is added alongside them.
            var Legal = new Counter(CounterType.Legal);
            Legal.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.1.3.0", device);
            Legal.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.2.3.0", device);
            Legal.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.13.3.0", device);
            if (Legal.Total == 0)
            {
                Legal.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.4.1.8.5.1.3.0", device);
                Legal.Mono = Legal.Color = 0;
            }
            Statistic.AddCounter(device, Legal);

            // Oficio reads its mono, colour and total values from code 10 in both the size table
            // and the fallback table.
            var Oficio = new Counter(CounterType.Oficio);
            Oficio.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.1.10.0", device);
            Oficio.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.2.10.0", device);
            Oficio.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.13.10.0", device);
            if (Oficio.Total == 0)
            {
                Oficio.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.4.1.8.5.1.10.0", device);
                Oficio.Mono = Oficio.Color = 0;
            }
            Statistic.AddCounter(device, Oficio);

            // Ledger reads its mono, colour and total values from code 11 in both tables.
            var Ledger = new Counter(CounterType.Ledger);
            Ledger.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.1.11.0", device);
            Ledger.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.2.11.0", device);
            Ledger.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.13.11.0", device);
            if (Ledger.Total == 0)
            {
                Ledger.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.4.1.8.5.1.11.0", device);
                Ledger.Mono = Ledger.Color = 0;
            }
            Statistic.AddCounter(device, Ledger);


            // A5, A4 and A3 use size codes 25, 26 and 27 in both tables.
            var A5 = new Counter(CounterType.A5);
            A5.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.1.25.0", device);
            A5.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.2.25.0", device);
            A5.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.13.25.0", device);
            if (A5.Total == 0)
            {
                A5.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.4.1.8.5.1.25.0", device);
                A5.Mono = A5.Color = 0;
            }
            Statistic.AddCounter(device, A5);

            // A4 and this method's A3 counter replace the entries removed above.
            var A4 = new Counter(CounterType.A4);
            A4.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.1.26.0", device);
            A4.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.2.26.0", device);
            A4.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.13.26.0", device);
            if (A4.Total == 0)
            {
                A4.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.4.1.8.5.1.26.0", device);
                A4.Mono = A4.Color = 0;
            }
            Statistic.AddCounter(device, A4);

            var A3 = new Counter(CounterType.A3);
            A3.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.1.27.0", device);
            A3.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.2.27.0", device);
            A3.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.13.27.0", device);
            if (A3.Total == 0)
            {
                A3.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.4.1.8.5.1.27.0", device);
                A3.Mono = A3.Color = 0;
            }
            Statistic.AddCounter(device, A3);

            // Size code 101 is recorded as a Custom counter.
            var Unknow = new Counter(CounterType.Custom);
            Unknow.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.1.101.0", device);
            Unknow.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.2.101.0", device);
            Unknow.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.13.101.0", device);
            if (Unknow.Total == 0)
            {
                Unknow.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.4.1.8.5.1.101.0", device);
                Unknow.Mono = Unknow.Color = 0;
            }
            Statistic.AddCounter(device, Unknow);

            // Landscape Letter uses size code 258, and landscape A5 uses 281.
            var LetterLandscape = new Counter(CounterType.LetterLandScape);
            LetterLandscape.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.1.258.0", device);
            LetterLandscape.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.2.258.0", device);
            LetterLandscape.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.13.258.0", device);
            if (LetterLandscape.Total == 0)
            {
                LetterLandscape.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.4.1.8.5.1.258.0", device);
                LetterLandscape.Mono = LetterLandscape.Color = 0;
            }
            Statistic.AddCounter(device, LetterLandscape);

            var A5Landscape = new Counter(CounterType.A5LandScape);
            A5Landscape.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.1.281.0", device);
            A5Landscape.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.2.281.0", device);
            A5Landscape.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.13.281.0", device);
            if (A5Landscape.Total == 0)
            {
                A5Landscape.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.4.1.8.5.1.281.0", device);
                A5Landscape.Mono = A5Landscape.Color = 0;
            }
            Statistic.AddCounter(device, A5Landscape);

            // Landscape A4 uses size code 282, but it builds its total differently from the other
            // sizes.
            var A4Landscape = new Counter(CounterType.A4LandScape);
            A4Landscape.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.1.282.0", device);
            A4Landscape.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.2.282.0", device);
            // Here the total is the sum of the mono and colour readings, not a read of segment 13.
            A4Landscape.Total = A4Landscape.Mono + A4Landscape.Color;
            // With non-negative readings, a zero sum means Mono and Color are both already zero.
            // So unlike the other sizes, no reset is done before the fallback total is read.
            if (A4Landscape.Total == 0)
            {
                A4Landscape.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.4.1.8.5.1.282.0", device);
            }
            Statistic.AddCounter(device, A4Landscape);
        }
    }
}
