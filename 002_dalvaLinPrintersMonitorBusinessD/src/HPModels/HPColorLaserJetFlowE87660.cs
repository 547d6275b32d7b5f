/*
 * Adjusts HP statistics collection for one colour multifunction model, writing everything onto the
 * PrinterDevice given to the constructor. Capability flags are fixed values. The firmware string
 * and the supply part numbers come from SNMP reads. LoadSuppliesList first lets the base class
 * fill device.SuppliesList, then retypes each entry from keywords in its description, in
 * Portuguese, Spanish, French or English. It then fetches and trims a part number by the new type,
 * and finally appends three paper-feed entries. LoadCountersList runs the default-model and
 * duplex-engine counter loads first, then adds one counter per paper size with a fallback total.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.Commons.Supplies;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.HPModels.Engines;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.HPModels
{
    /// <summary>
    /// Every override works on the inherited device field, so the constructor must run before any
    /// of them.
    /// </summary>
    public class HPColorLaserJetFlowE87660 : HPStatistics
    {
        /// <summary>
        /// Keeps the device that all later SNMP reads and property writes target; nothing is
        /// queried here.
        /// </summary>
        public HPColorLaserJetFlowE87660(PrinterDevice printerDevice)
        {
            this.device = printerDevice;
        }
        /// <summary>
        /// This and the next four overrides set a capability flag to true without asking the
        /// printer, so the flags never depend on an SNMP response.
        /// </summary>
        public override void GetIsCopier()
        {
            this.device.IsCopier = true;
        }
        public override void GetIsFax()
        {
            this.device.IsFax = true;
        }
        public override void GetIsColor()
        {
            this.device.IsColor = true;
        }
        public override void GetIsDuplex()
        {
            this.device.IsDuplex = true;
        }
        public override void GetIsScan()
        {
            this.device.IsScan = true;
        }
        /// <summary>
        /// Joins two SNMP values with a "¬" separator, each passed through HexToString with its
        /// first two characters removed.
        /// </summary>
        public override string GetFirmwareVersion()
        {
            try
            {
                // Remove(0, 2) throws if a converted value is shorter than two characters; that
                // exception, or any from the SNMP reads, lands in the catch below.
                return HexToString(SnmpHelper.GetResponse(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.3.5.0", this.device)).ToString().Remove(0, 2) + "¬" + HexToString(SnmpHelper.GetResponse(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.3.6.0", this.device)).ToString().Remove(0, 2);
            }
            catch
            {
                // Any failure in either read or conversion yields an empty firmware string rather
                // than a partial one.
                return string.Empty;
            }
        }
        /// <summary>
        /// The two if/else chains inside the loop depend on each other: the first may change
        /// supply.Type, and the second reads that new Type to pick where the part number comes
        /// from.
        /// </summary>
        public override void LoadSuppliesList()
        {
            // Fills device.SuppliesList; the loop below only adjusts entries that exist after this
            // call.
            base.LoadSuppliesList();
            // Each supply passes through both chains; an exception in either is caught per supply,
            // so one bad entry does not stop the others.
            foreach (Supply supply in this.device.SuppliesList)
            {
                // Retyping by description comes first and is order sensitive: the first matching
                // test wins, so more specific phrases must stay above broader ones such as
                // "rolete" and "transfer".
                try
                {
                    //AJUSTA SUPRIMENTOS 
                    if ((supply.Description.ToLower().Contains("limpeza")))
                    {
                        // A description with "limpeza" becomes CleanerUnit before any roller test
                        // can claim it.
                        supply.Type = SupplyType.CleanerUnit;
                    }
                    else if (supply.Description.ToLower().Contains("rolete coletor") ||
                             supply.Description.ToLower().Contains("rolete separador") ||
                             supply.Description.ToLower().Contains("rouleau d'entra") ||
                             supply.Description.ToLower().Contains("rolo de entrada") ||
                             supply.Description.ToLower().Contains("pickup roller") ||
                             supply.Description.ToLower().Contains("rodillo de entrada") ||
                             supply.Description.ToLower().Contains("paration baa") ||
                             supply.Description.ToLower().Contains("rolo separador") ||
                             supply.Description.ToLower().Contains("rodillo separador"))
                    {
                        // Because this test precedes the transfer-roller one, "rolete coletor" and
                        // "rolete separador" end up as PaperFeed even though they also contain
                        // "rolete".
                        supply.Type = SupplyType.PaperFeed;
                    }
                    else if (supply.Description.ToLower().Contains("rouleaux de transfert") ||
                             supply.Description.ToLower().Contains("transfer roll") ||
                             supply.Description.ToLower().Contains("cinta de transferencia") ||
                             supply.Description.ToLower().Contains("rolete"))
                    {
                        // This branch catches any other description containing "rolete", for
                        // example a "rolete de transferencia" that the pickup and separator
                        // phrases did not match.
                        supply.Type = SupplyType.TransferRoller;
                    }
                    else if (supply.Type == SupplyType.TransferUnit && supply.Description.ToLower().Contains("correia")
                                                                    || supply.Description.ToLower().Contains("courroie de transfert")
                                                                    || supply.Description.ToLower().Contains("transfer")
                                                                    || supply.Description.ToLower().Contains("correia de transferencia"))
                    {
                        // && binds tighter than ||, so this branch takes a supply already typed
                        // TransferUnit whose description has "correia", or any supply whose
                        // description contains "courroie de transfert" or "transfer". "transfer
                        // roll" never gets here because the previous branch matched it first.
                        supply.Type = SupplyType.Belt;
                    }
                    else if (supply.Description.ToLower().Contains("kit de fusion") ||
                             supply.Description.ToLower().Contains("kit de fusor") ||
                             supply.Description.ToLower().Contains("fusion kit") ||
                             supply.Description.ToLower().Contains("kit do fusor"))
                    {
                        // Fuser kits are recognised only by the four phrases above; other fuser
                        // wording keeps the base type.
                        supply.Type = SupplyType.ImageFuserKit;
                    }
                    else if (supply.Description.ToLower().Contains("ration de toner") ||
                             supply.Description.ToLower().Contains("unidade de coleta de toner"))
                    {
                        // A supply whose description matches neither waste-toner phrase keeps
                        // whatever type the base load gave it.
                        supply.Type = SupplyType.WasteToner;
                    }

                    // From here the chain uses the possibly updated Type; a toner cartridge is
                    // retyped to Toner and then picked by ColorantValue, matched exactly after
                    // lowercasing.
                    if (supply.Type == SupplyType.TonerCartidge)
                    {
                        //TONER
                        supply.Type = SupplyType.Toner;
                        // Black, cyan, magenta and yellow each follow the same three steps: read a
                        // description over SNMP into PartNumber, trim it with
                        // GetPartNumberOnSupply, then append a second SNMP value to Description.
                        if (supply.ColorantValue.ToLower().Equals("black") ||
                            supply.ColorantValue.ToLower().Equals("preto") ||
                            supply.ColorantValue.ToLower().Equals("negro"))
                        {
                            // PartNumber briefly holds the raw SNMP text; the next line replaces
                            // it with the part after "hp".
                            supply.PartNumber = SnmpHelper.GetResponse(".1.3.6.1.2.1.43.11.1.1.6.1.1", this.device).ToString();
                            supply.PartNumber = GetPartNumberOnSupply(supply);

                            // Remove(0, 2) drops the first two characters of the HexToString
                            // result, and throws if fewer exist, which sends this supply to the
                            // catch.
                            string randomNumber = (HexToString(SnmpHelper.GetResponse(".1.3.6.1.4.1.11.2.3.9.4.2.1.4.1.10.1.1.2.1.0", this.device))).Remove(0, 2);
                            // Trailing NUL characters are trimmed before appending, so the "¬"
                            // separator follows the visible text directly.
                            supply.Description = supply.Description.TrimEnd('\0') + "¬" + randomNumber;
                        }
                        else if (supply.ColorantValue.ToLower().Equals("cyan") ||
                                 supply.ColorantValue.ToLower().Equals("ciano"))
                        {
                            // Same pattern as the black branch, using the cyan row of each SNMP
                            // read.
                            supply.PartNumber = SnmpHelper.GetResponse(".1.3.6.1.2.1.43.11.1.1.6.1.2", this.device).ToString();
                            supply.PartNumber = GetPartNumberOnSupply(supply);

                            string randomNumber = (HexToString(SnmpHelper.GetResponse(".1.3.6.1.4.1.11.2.3.9.4.2.1.4.1.10.1.1.2.2.0", this.device))).Remove(0, 2);
                            supply.Description = supply.Description.TrimEnd('\0') + "¬" + randomNumber;
                        }
                        else if (supply.ColorantValue.ToLower().Equals("magenta"))
                        {
                            // Same pattern, magenta row; only the exact value "magenta" matches.
                            supply.PartNumber = SnmpHelper.GetResponse(".1.3.6.1.2.1.43.11.1.1.6.1.3", this.device).ToString();
                            supply.PartNumber = GetPartNumberOnSupply(supply);

                            string randomNumber = (HexToString(SnmpHelper.GetResponse(".1.3.6.1.4.1.11.2.3.9.4.2.1.4.1.10.1.1.2.3.0", this.device))).Remove(0, 2);
                            supply.Description = supply.Description.TrimEnd('\0') + "¬" + randomNumber;
                        }
                        else if (supply.ColorantValue.ToLower().Equals("yellow") ||
                                 supply.ColorantValue.ToLower().Equals("amarillo") ||
                                 supply.ColorantValue.ToLower().Equals("amarelo"))
                        {
                            // Same pattern, yellow row; a colorant value not listed in any branch
                            // leaves the supply with the base part number and description.
                            supply.PartNumber = SnmpHelper.GetResponse(".1.3.6.1.2.1.43.11.1.1.6.1.4", this.device).ToString();
                            supply.PartNumber = GetPartNumberOnSupply(supply);

                            string randomNumber = (HexToString(SnmpHelper.GetResponse(".1.3.6.1.4.1.11.2.3.9.4.2.1.4.1.10.1.1.2.4.0", this.device))).Remove(0, 2);
                            supply.Description = supply.Description.TrimEnd('\0') + "¬" + randomNumber;
                        }
                    }
                    else if (supply.Type == SupplyType.OPC)
                    {
                        //TAMBOR
                        if (supply.Description.ToLower().Contains("tambour noir") ||
                            supply.Description.ToLower().Contains("tambor negro") ||
                            supply.Description.ToLower().Contains("tambor preto") ||
                            supply.Description.ToLower().Contains("drum black"))
                        {
                            // Only the black drum gets a part number here; it also gets a
                            // canonical English ColorantValue.
                            supply.PartNumber = SnmpHelper.GetResponse(".1.3.6.1.2.1.43.11.1.1.6.1.5", this.device).ToString();
                            supply.PartNumber = GetPartNumberOnSupply(supply);
                            supply.ColorantValue = "Black";
                        }
                        else if (supply.Description.ToLower().Contains("cyan") ||
                                 supply.Description.ToLower().Contains("ciano"))
                        {
                            // For the cyan, magenta and yellow drums only ColorantValue is
                            // normalised; PartNumber keeps whatever the base load set.
                            supply.ColorantValue = "Cyan";
                        }
                        else if (supply.Description.ToLower().Contains("magenta"))
                        {
                            supply.ColorantValue = "Magenta";
                        }
                        else if (supply.Description.ToLower().Contains("jaune") ||
                                 supply.Description.ToLower().Contains("amarelo") ||
                                 supply.Description.ToLower().Contains("amarillo") ||
                                 supply.Description.ToLower().Contains("yellow"))
                        {
                            supply.ColorantValue = "Yellow";
                        }
                    }
                    else if (supply.Type == SupplyType.Developer)
                    {
                        //REVELADOR
                        if (supply.Description.ToLower().Contains("noir") || supply.Description.ToLower().Contains("preto") || supply.Description.ToLower().Contains("negro"))
                        {
                            // Developer units are matched on the description, not on
                            // ColorantValue; black and yellow also normalise the colorant.
                            supply.PartNumber = SnmpHelper.GetResponse(".1.3.6.1.2.1.43.11.1.1.6.1.9", this.device).ToString();
                            supply.PartNumber = GetPartNumberOnSupply(supply);
                            supply.ColorantValue = "Black";
                        }
                        else if (supply.Description.ToLower().Contains("cyan") || supply.Description.ToLower().Contains("ciano"))
                        {
                            // Cyan and magenta developers get a part number but keep their
                            // existing ColorantValue.
                            supply.PartNumber = SnmpHelper.GetResponse(".1.3.6.1.2.1.43.11.1.1.6.1.10", this.device).ToString();
                            supply.PartNumber = GetPartNumberOnSupply(supply);
                        }
                        else if (supply.Description.ToLower().Contains("magenta"))
                        {
                            supply.PartNumber = SnmpHelper.GetResponse(".1.3.6.1.2.1.43.11.1.1.6.1.11", this.device).ToString();
                            supply.PartNumber = GetPartNumberOnSupply(supply);
                        }
                        else if (supply.Description.ToLower().Contains("jaune") ||
                                 supply.Description.ToLower().Contains("amarelo") ||
                                 supply.Description.ToLower().Contains("amarillo") ||
                                 supply.Description.ToLower().Contains("yellow"))
                        {
                            supply.PartNumber = SnmpHelper.GetResponse(".1.3.6.1.2.1.43.11.1.1.6.1.12", this.device).ToString();
                            supply.PartNumber = GetPartNumberOnSupply(supply);
                            supply.ColorantValue = "Yellow";
                        }
                    }
                    else if ((supply.Type == SupplyType.Belt) &&
                             supply.Description.ToLower().Contains("courroie")
                             || (supply.Description.ToLower().Contains("belt")
                             || supply.Description.ToLower().Contains("correia")))
                    {
                        // The read and trim run in two steps, as in the toner branches.
                        supply.PartNumber = SnmpHelper.GetResponse(".1.3.6.1.2.1.43.11.1.1.6.1.13", this.device).ToString();
                        supply.PartNumber = GetPartNumberOnSupply(supply);
                    }
                    else if ((supply.Type == SupplyType.CleanerUnit) &&
                             supply.Description.ToLower().Contains("nettoyage")
                             || (supply.Description.ToLower().Contains("clear") || supply.Description.ToLower().Contains("limpeza")))
                    {
                        // The condition groups as in the belt branch: a CleanerUnit with
                        // "nettoyage", or any supply here whose description has "clear" or
                        // "limpeza".
                        supply.PartNumber = SnmpHelper.GetResponse(".1.3.6.1.2.1.43.11.1.1.6.1.14", this.device).ToString();
                        supply.PartNumber = GetPartNumberOnSupply(supply);
                    }
                    else if ((supply.Type == SupplyType.TransferRoller) &&
                             supply.Description.ToLower().Contains("rouleaux de transfert")
                             || (supply.Description.ToLower().Contains("transfer roll")
                             || supply.Description.ToLower().Contains("cinta de transferencia")
                             || supply.Description.ToLower().Contains("transferir rolete")))
                    {
                        // Groups the same way: a TransferRoller with "rouleaux de transfert", or
                        // any remaining supply whose description has one of the three other
                        // phrases.
                        supply.PartNumber = SnmpHelper.GetResponse(".1.3.6.1.2.1.43.11.1.1.6.1.15", this.device).ToString();
                        supply.PartNumber = GetPartNumberOnSupply(supply);
                    }
                    else if ((supply.Type == SupplyType.WasteToner) &&
                              supply.Description.ToLower().Contains("ration de toner")
                              || (supply.Type == SupplyType.WasterToner
                              || supply.Description.ToLower().Contains("unidade de coleta de toner")
                              || supply.Description.ToLower().Contains("recipiente do fluido")))
                    {
                        // Also true for any supply typed WasterToner, or whose description has
                        // either Portuguese phrase, regardless of the && test on WasteToner.
                        supply.PartNumber = SnmpHelper.GetResponse(".1.3.6.1.2.1.43.11.1.1.6.1.17", this.device).ToString();
                        supply.PartNumber = GetPartNumberOnSupply(supply);
                    }
                    else if (supply.Type == SupplyType.PaperFeed)
                    {
                        if (supply.Description.ToLower().Contains("rouleau d'entra") ||
                            supply.Description.ToLower().Contains("pickup roller") ||
                            supply.Description.ToLower().Contains("rodillo de entrada") ||
                            supply.Description.ToLower().Contains("rolo de entrada") ||
                            supply.Description.ToLower().Contains("rolete coletor"))
                        {
                            // Pickup-roller phrases; a PaperFeed supply matching neither list
                            // keeps its base part number.
                            supply.PartNumber = SnmpHelper.GetResponse(".1.3.6.1.2.1.43.11.1.1.6.1.18", this.device).ToString();
                            supply.PartNumber = GetPartNumberOnSupply(supply);
                        }
                        else if (supply.Description.ToLower().Contains("paration baa") ||
                                 supply.Description.ToLower().Contains("separation roll") ||
                                 supply.Description.ToLower().Contains("rolo separador") ||
                                 supply.Description.ToLower().Contains("rolete separador"))
                        {
                            // Separation-roller phrases, read from a different SNMP row than the
                            // pickup roller.
                            supply.PartNumber = SnmpHelper.GetResponse(".1.3.6.1.2.1.43.11.1.1.6.1.19", this.device).ToString();
                            supply.PartNumber = GetPartNumberOnSupply(supply);
                        }
                    }
                    else if (supply.Type == SupplyType.Staples
                             && supply.Description.ToLower().Contains("agrafeuse")
                             || (supply.Description.ToLower().Contains("staple")
                             || supply.Description.ToLower().Contains("grampadora")))
                    {
                        // Besides the part number, this branch also refreshes the remaining level
                        // and the maximum capacity from SNMP, both read at the same trailing index
                        // as the description.
                        supply.PartNumber = SnmpHelper.GetResponse(".1.3.6.1.2.1.43.11.1.1.6.1.20", this.device).ToString();
                        supply.PartNumber = GetPartNumberOnSupply(supply);
                        // GetResponseInt32 supplies both numbers, so StatusRemain and MaxCapacity
                        // come from the same device row as the part number.
                        supply.StatusRemain = SnmpHelper.GetResponseInt32(".1.3.6.1.2.1.43.11.1.1.9.1.20", this.device);
                        supply.MaxCapacity = SnmpHelper.GetResponseInt32(".1.3.6.1.2.1.43.11.1.1.8.1.20", this.device);
                    }
                    else if (supply.Type == SupplyType.Staples &&
                             supply.Description.ToLower().Contains("kit du rouleau")
                             || (supply.Description.ToLower().Contains("kit de rolos")
                             || supply.Description.ToLower().Contains("roller kit")
                             || supply.Description.ToLower().Contains("kit do rolo do tabuleiro")))
                    {
                        // Reads the same SNMP row as the preKit entry added after the loop, so a
                        // matching supply and preKit share one part number source.
                        supply.PartNumber = SnmpHelper.GetResponse(".1.3.6.1.2.1.43.11.1.1.6.1.23", this.device).ToString();
                        supply.PartNumber = GetPartNumberOnSupply(supply);
                    }
                }
                catch
                {
                    // Any exception for this supply clears only PartNumber; a type already changed
                    // or a description already extended stays as it is.
                    supply.PartNumber = string.Empty;
                }
            }

            // These three entries are added after the loop, so the loop never sees or retypes
            // them; their SNMP reads sit outside the loop's try block, so their exceptions are not
            // caught here.
            Supply preKit = new Supply(SupplyType.PaperFeed);
            preKit.Description = SnmpHelper.GetResponse(".1.3.6.1.2.1.43.11.1.1.6.1.23", device).ToString();
            preKit.PartNumber = preKit.Description;
            preKit.PartNumber = GetPartNumberOnSupply(preKit);
            // All three appended entries get MaxCapacity -2 and take StatusRemain straight from
            // SNMP.
            preKit.MaxCapacity = -2;
            preKit.StatusRemain = SnmpHelper.GetResponseInt32(".1.3.6.1.2.1.43.11.1.1.9.1.23", device);
            Statistic.AddSupply(this.device, preKit);

            // Unlike preKit, this entry keeps the raw SNMP description and gets no part number.
            Supply pickRollerKit = new Supply(SupplyType.PaperFeed);
            pickRollerKit.Description = SnmpHelper.GetResponse(".1.3.6.1.2.1.43.11.1.1.6.1.24", device).ToString();
            pickRollerKit.MaxCapacity = -2;
            pickRollerKit.StatusRemain = SnmpHelper.GetResponseInt32(".1.3.6.1.2.1.43.11.1.1.9.1.24", device);
            Statistic.AddSupply(this.device, pickRollerKit);

            // Same shape as pickRollerKit, one SNMP row further on.
            Supply separationKit = new Supply(SupplyType.PaperFeed);
            separationKit.Description = SnmpHelper.GetResponse(".1.3.6.1.2.1.43.11.1.1.6.1.25", device).ToString();
            separationKit.MaxCapacity = -2;
            separationKit.StatusRemain = SnmpHelper.GetResponseInt32(".1.3.6.1.2.1.43.11.1.1.9.1.25", device);
            Statistic.AddSupply(device, separationKit);
        }
        /// <summary>
        /// Order matters: the default model and duplex engine load their counters onto the same
        /// device before the size counters below are added.
        /// </summary>
        public override void LoadCountersList()
        {
            // A fresh HPDefaultModel on the same device contributes its counters without this
            // class overriding them.
            HPDefaultModel defaultModel = new HPDefaultModel(this.device);
            defaultModel.LoadCountersList();

            // Duplex counters come from HPDuplexEngine, again writing to the shared device.
            HPDuplexEngine hpDuplexEngine = new HPDuplexEngine(this.device);
            hpDuplexEngine.LoadCountersList();

            // Letter, A5 and A4 add two SNMP reads into each of Mono and Color; Legal, Oficio, A3
            // and Custom read one value each.
            Counter letterCounter = new Counter(CounterType.Letter);
            letterCounter.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.1.2.0", this.device);
            letterCounter.Mono += SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.1.258.0", this.device);
            letterCounter.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.2.2.0", this.device);
            letterCounter.Color += SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.2.258.0", this.device);
            // Example: Mono reads 100 and 20, Color reads 30 and 0, so Total is 120 + 30 = 150.
            letterCounter.Total = letterCounter.Mono + letterCounter.Color;
            //SE FOR "0" VERIFICA COUNTER FALLBACK
            if (letterCounter.Total <= 0)
            {
                // If the sum is 0 or below, Total is replaced by a separate SNMP value; Mono and
                // Color keep the values that summed to it, so Total no longer equals their sum.
                letterCounter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.4.1.8.5.1.2.0", this.device);
            }
            // The counter is handed over only after Total is final, fallback included.
            Statistic.AddCounter(this.device, letterCounter);

            // Single-read pattern: Total = Mono + Color, with the same fallback when the sum is 0
            // or less.
            Counter legalCounter = new Counter(CounterType.Legal);
            legalCounter.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.1.3.0", this.device);
            legalCounter.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.2.3.0", this.device);
            legalCounter.Total = legalCounter.Mono + legalCounter.Color;
            //SE FOR "0" VERIFICA COUNTER FALLBACK
            if (legalCounter.Total <= 0)
            {
                legalCounter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.4.1.8.5.1.3.0", this.device);
            }
            Statistic.AddCounter(this.device, legalCounter);

            Counter oficioCounter = new Counter(CounterType.Oficio);
            oficioCounter.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.1.10.0", this.device);
            oficioCounter.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.2.10.0", this.device);
            oficioCounter.Total = oficioCounter.Mono + oficioCounter.Color;
            //SE FOR "0" VERIFICA COUNTER FALLBACK
            if (oficioCounter.Total <= 0)
            {
                oficioCounter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.4.1.8.5.1.10.0", this.device);
            }
            Statistic.AddCounter(this.device, oficioCounter);

            // A5 follows the Letter pattern with two reads per colour mode.
            Counter a5Counter = new Counter(CounterType.A5);
            a5Counter.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.1.25.0", this.device);
            a5Counter.Mono += SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.1.281.0", this.device);
            a5Counter.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.2.25.0", this.device);
            a5Counter.Color += SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.2.281.0", this.device);
            a5Counter.Total = a5Counter.Mono + a5Counter.Color;
            //SE FOR "0" VERIFICA COUNTER FALLBACK
            if (a5Counter.Total <= 0)
            {
                a5Counter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.4.1.8.5.1.25.0", this.device);
            }
            Statistic.AddCounter(this.device, a5Counter);

            // A4 also adds two reads per colour mode before the fallback check.
            Counter a4Counter = new Counter(CounterType.A4);
            a4Counter.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.1.26.0", this.device);
            a4Counter.Mono += SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.1.282.0", this.device);
            a4Counter.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.2.26.0", this.device);
            a4Counter.Color += SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.2.282.0", this.device);
            a4Counter.Total = a4Counter.Mono + a4Counter.Color;
            //SE FOR "0" VERIFICA COUNTER FALLBACK "A4"
            if (a4Counter.Total <= 0)
            {
                a4Counter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.4.1.8.5.1.26.0", this.device);
            }
            Statistic.AddCounter(this.device, a4Counter);

            // A3 uses a single read per colour mode.
            Counter a3Counter = new Counter(CounterType.A3);
            a3Counter.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.1.27.0", this.device);
            a3Counter.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.2.27.0", this.device);
            a3Counter.Total = a3Counter.Mono + a3Counter.Color;
            //SE FOR "0" VERIFICA COUNTER FALLBACK
            if (a3Counter.Total <= 0)
            {
                a3Counter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.4.1.8.5.1.27.0", this.device);
            }
            Statistic.AddCounter(this.device, a3Counter);

            // Custom sizes use the single-read pattern with their own fallback row.
            Counter customCounter = new Counter(CounterType.Custom);
            customCounter.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.1.101.0", this.device);
            customCounter.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.2.101.0", this.device);
            customCounter.Total = customCounter.Mono + customCounter.Color;
            //SE FOR "0" VERIFICA COUNTER FALLBACK
            if (customCounter.Total <= 0)
            {
                customCounter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.4.1.8.5.1.101.0", this.device);
            }
            Statistic.AddCounter(this.device, customCounter);
        }
        /// <summary>
        /// Returns the text after the first "hp", matched without regard to case, with spaces
        /// trimmed. Example: "Black Cartridge HP 212A" yields "212A".
        /// </summary>
        private string GetPartNumberOnSupply(Supply supply)
        {
            // With no "hp", IndexOf gives -1, so Substring(1) drops only the first character. An
            // empty PartNumber then throws, and a null one throws too, which inside the loop is
            // caught and clears PartNumber.
            return supply.PartNumber.Substring(supply.PartNumber.ToLower().IndexOf("hp") + 2).Trim();
        }
    }
}
