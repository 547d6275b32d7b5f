/*
 * Collects status data for one device over SNMP: capability flags are fixed to true, firmware text
 * joins twelve readings, counters come from the base class with three types remapped, and supplies
 * are built by walking a supply-description OID column and then cleaned up in two passes. Every
 * method works on the inherited device field set by the constructor, and results are stored on
 * that device or added through Statistic. LoadSuppliesList needs its phases in order: the walk
 * fills device.SuppliesList, the second pass parses part and serial numbers and fixes capacities,
 * and the third corrects colorants, types and some part numbers.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.Commons.Supplies;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.XeroxModels
{
    public class XeroxWorkCentre7970 : XeroxStatistics
    {
        /// <summary>
        /// The device passed in becomes the inherited device field that every override reads and
        /// writes.
        /// </summary>
        public XeroxWorkCentre7970(PrinterDevice printerDevice)
        {
            device = printerDevice;
        }

        /// <summary>
        /// The five capability overrides set their flag to true without querying the device, so
        /// every device handled here reports colour, copier, duplex, fax and scan support.
        /// </summary>
        public override void GetIsColor()
        {
            device.IsColor = true;
        }

        public override void GetIsCopier()
        {
            device.IsCopier = true;
        }

        public override void GetIsDuplex()
        {
            device.IsDuplex = true;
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
        /// Reads indexes 2 through 13 of one OID column, turns each ';' into ':' so the result
        /// holds no semicolons, and joins the twelve texts with '¬', giving eleven separators; for
        /// example, readings "A;1" and "B" would start the result "A:1¬B¬".
        /// </summary>
        public override string GetFirmwareVersion()
        {

            return SnmpHelper.GetResponse(".1.3.6.1.2.1.25.6.3.1.2.2", device).ToString().Replace(";", ":") + "¬"
                + SnmpHelper.GetResponse(".1.3.6.1.2.1.25.6.3.1.2.3", device).ToString().Replace(";", ":") + "¬"
                + SnmpHelper.GetResponse(".1.3.6.1.2.1.25.6.3.1.2.4", device).ToString().Replace(";", ":") + "¬"
                + SnmpHelper.GetResponse(".1.3.6.1.2.1.25.6.3.1.2.5", device).ToString().Replace(";", ":") + "¬"
                + SnmpHelper.GetResponse(".1.3.6.1.2.1.25.6.3.1.2.6", device).ToString().Replace(";", ":") + "¬"
                + SnmpHelper.GetResponse(".1.3.6.1.2.1.25.6.3.1.2.7", device).ToString().Replace(";", ":") + "¬"
                + SnmpHelper.GetResponse(".1.3.6.1.2.1.25.6.3.1.2.8", device).ToString().Replace(";", ":") + "¬"
                + SnmpHelper.GetResponse(".1.3.6.1.2.1.25.6.3.1.2.9", device).ToString().Replace(";", ":") + "¬"
                + SnmpHelper.GetResponse(".1.3.6.1.2.1.25.6.3.1.2.10", device).ToString().Replace(";", ":") + "¬"
                + SnmpHelper.GetResponse(".1.3.6.1.2.1.25.6.3.1.2.11", device).ToString().Replace(";", ":") + "¬"
                + SnmpHelper.GetResponse(".1.3.6.1.2.1.25.6.3.1.2.12", device).ToString().Replace(";", ":") + "¬"
                + SnmpHelper.GetResponse(".1.3.6.1.2.1.25.6.3.1.2.13", device).ToString().Replace(";", ":");

        }


        /// <summary>
        /// Ajusta os 'Types' das bilhetagens
        /// </summary>
        public override void LoadCountersList()
        {
            //Carrega o valores já setados
            base.LoadCountersList();

            // The three checks are independent ifs, but no new type is the source type of a later
            // check, so each counter is remapped at most once; other types stay as the base set
            // them.
            foreach (Counter counter in device.CountersList)
            {
                //Verifica se deve converter para A3/Large
                if (counter.Type == CounterType.A3)
                {
                    counter.Type = CounterType.Large;
                }

                //Verifica se deve converter para Duplex/Duplex_Sheet
                if (counter.Type == CounterType.Duplex)
                {
                    counter.Type = CounterType.Duplex_Sheet;
                }

                //Verifica se deve converter para A3Print/LargePrint_Sheet
                if (counter.Type == CounterType.A3Print)
                {
                    counter.Type = CounterType.LargePrint_Sheet;
                }
            }

        }

        /// <summary>
        /// Carrega os suprimentos do dispositivo
        /// </summary>
        public override void LoadSuppliesList()
        {
            // oid is the walk cursor: GetNextResponse takes it by ref and replaces it with the OID
            // of the value it returned, so each pass reads the next row of the description column.
            string oid;

            #region OIDs

            string oidSupplyTotal;
            string oidSupplyLevel;
            string oidSupplyType;
            string oidSupplyUnit;
            string oidSupplyColorant;

            #endregion

            //Inicializa as variáveis que compõem o OID
            oid = ".1.3.6.1.2.1.43.11.1.1.6.1";

            // Each prefix ends with a dot so the row index taken from the walked OID can be
            // appended; for example, index 3 gives ".1.3.6.1.2.1.43.11.1.1.9.1.3" for the level.
            oidSupplyTotal = ".1.3.6.1.2.1.43.11.1.1.8.1.";
            oidSupplyLevel = ".1.3.6.1.2.1.43.11.1.1.9.1.";

            oidSupplyType = ".1.3.6.1.2.1.43.11.1.1.5.1.";
            oidSupplyUnit = ".1.3.6.1.2.1.43.11.1.1.7.1.";

            oidSupplyColorant = ".1.3.6.1.2.1.43.12.1.1.4.1.";

            #region Carrega a descrição dos suprimentos

            // The loop ends on the first of three events: the walked OID leaving the description
            // column, any exception outside the inner try (the current supply is then dropped), or
            // an empty description. Every other row is added with AddSupply.
            while (true)
            {
                Supply supply = new Supply();

                try
                {
                    // A value from past the column is still read here, but the following check
                    // discards it.
                    supply.Description = SnmpHelper.GetNextResponse(ref oid, device).ToString();

                    // The check uses Contains on the prefix without its leading dot, so any OID
                    // that still holds this text counts as inside the column.
                    if (!oid.Contains("1.3.6.1.2.1.43.11.1.1.6.1"))
                        break;

                    if (supply.Description != null)
                    {
                        // Swaps three characters in the description for 'ç' and 'ã'.
                        supply.Description = supply.Description.Replace("?", "ç").Replace("‡", "ç").Replace("Æ", "ã");

                        // The row index is the last component of the walked OID, e.g.
                        // ".1.3.6.1.2.1.43.11.1.1.6.1.7" gives 7; a non-numeric component makes
                        // ToInt32 throw, and the outer catch ends the walk.
                        int iderSupply = System.Convert.ToInt32(oid.Substring(oid.LastIndexOf(".") + 1));

                        #region Carrega Cliend ID dos suprimentos

                        // The row index also serves as the supply's client control ID, kept as
                        // text.
                        supply.ClientControlID = iderSupply.ToString();

                        #endregion

                        #region Carrega o Tipo do suprimento

                        // The integer reply is cast straight to SupplyType, so a value with no
                        // matching enum member is kept as an unnamed value.
                        supply.Type = (SupplyType)SnmpHelper.GetResponseInt32(oidSupplyType + iderSupply.ToString(),
                            device);

                        #endregion

                        #region Carrega a Colorante do suprimento

                        // GetColorantValue gets the text read from the colorant OID at the same
                        // row index.
                        supply.ColorantValue = GetColorantValue(SnmpHelper.GetResponse(oidSupplyColorant + iderSupply.ToString(), device).ToString());

                        #endregion

                        #region Carrega o status do suprimento

                        supply.Level = SnmpHelper.GetResponseInt32(oidSupplyLevel + iderSupply.ToString(),
                            device);

                        #endregion

                        #region Carrega Unidade de medida do suprimento

                        supply.Unit = SnmpHelper.GetResponseInt32(oidSupplyUnit + iderSupply.ToString(),
                            device);

                        #endregion

                        #region Carrega a capacidade do suprimento

                        supply.MaxCapacity = SnmpHelper.GetResponseInt32(oidSupplyTotal + iderSupply.ToString(),
                            device);

                        // A unit code of 19 sets MaxCapacity to -2 whatever the device reported,
                        // and later keeps CalcStatusSupply from running for this supply.
                        if (supply.Unit == 19) supply.MaxCapacity = -2;

                        #endregion

                        #region Contornos de suprimentos

                        try
                        {
                            //Verifica se devemos pegar no control interno da impressora
                            if (supply.Level < 0 && supply.Level != -3)
                            {
                                supply.Level = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.236.11.5.1.1.9.14.0", device);
                                supply.StatusRemain = supply.Level;
                            }

                            // A level above 100 with a capacity of zero or below sets Level and
                            // StatusRemain to -3; this case and the next split on MaxCapacity, so
                            // at most one applies.
                            if (supply.Level > 100 && supply.MaxCapacity <= 0)
                            {
                                supply.Level = -3;
                                supply.StatusRemain = supply.Level;
                            }

                            // StatusRemain becomes the level as a rounded percentage of capacity,
                            // e.g. Level 4500 and MaxCapacity 9000 give 50; Level keeps the raw
                            // count. A capacity from 1 to 100 with a level above 100 matches
                            // neither case.
                            if (supply.Level > 100 && supply.MaxCapacity > 100)
                            {
                                supply.StatusRemain = System.Convert.ToInt32(((double)supply.Level / (double)supply.MaxCapacity) * 100);
                            }
                        }
                        catch
                        {
                            // Any failure in these adjustments sets the level to -999, and the
                            // supply is still added.
                            supply.Level = -999;
                        }

                        #endregion
                    }
                }
                catch
                {
                    break;
                }

                // An empty description stops the walk rather than skipping the row, so rows after
                // it are never read.
                if (supply.Description.Length == 0)
                    break;

                #region Adiciona o suprimento na lista de suprimentos da impressora

                // Later passes iterate device.SuppliesList, so they see only what AddSupply stored
                // there.
                Statistic.AddSupply(device, supply);

                #endregion
            }

            #endregion

            #region Tratamento de part-number e serial-number

            // Second pass: each description is matched against markers in a fixed order and only
            // the first matching branch runs, so a description holding both "p/n" and "sn" is
            // parsed for a part number only.
            foreach (Supply supply in device.SuppliesList)
            {
                // Set by the "110 v" branches so that the part-number capacity table below does
                // not overwrite this supply's capacity.
                bool skipCapacityTable = false;
                try
                {
                    if (supply.Description.ToLower().IndexOf("p/n") > -1)
                    {
                        // startIndex is the last space, so the part number is taken as the final
                        // word; e.g. "Drum Cartridge, P/N ABC123" gives PartNumber "ABC123" and
                        // Description "Drum Cartridge (ABC123)".
                        int startIndex = supply.Description.LastIndexOf(" ");
                        int totalCharacters = supply.Description.Length;

                        if (supply.Description.IndexOf("(") == -1)
                        {
                            totalCharacters = supply.Description.Length - startIndex;
                            string tmpPartNumber = supply.Description.Substring(startIndex, totalCharacters).Trim();

                            supply.PartNumber = tmpPartNumber;
                            // The description is cut at its first comma; with no comma, Substring
                            // throws, the catch clears the part number, and the description stays
                            // as it was.
                            supply.Description = supply.Description.Substring(0, supply.Description.IndexOf(",")) + " (" + supply.PartNumber + ")";
                        }
                        else
                        {
                            if (supply.Description.ToLower().IndexOf("110 v") > -1)
                            {
                                // For descriptions containing "110 v", the part number starts 14
                                // characters before the last space and ends at the last "("; the
                                // description is then rebuilt and the capacity lookup is turned
                                // off.
                                startIndex = startIndex - 14;
                                totalCharacters = supply.Description.LastIndexOf("(");

                                supply.PartNumber = supply.Description.Substring(startIndex, totalCharacters - startIndex).Trim();
                                supply.Description = supply.Description.Substring(0, supply.Description.IndexOf(",")) + " (" + supply.PartNumber + ")";
                                // The capacity lookup is skipped for this supply.
                                skipCapacityTable = true;
                            }

                            // Length from startIndex to the first "(" of the current description;
                            // if that "(" comes before startIndex, the length is negative and the
                            // Substring below throws into the catch.
                            totalCharacters = supply.Description.IndexOf("(") - startIndex;
                        }

                        // Runs in the "(" case when no part number was set yet; PartNumber must
                        // not be null here, since its Length is read. The text between the last
                        // space and the first "(" becomes the part number.
                        if (supply.PartNumber.Length == 0)
                        {
                            string tmpPartNumber = supply.Description.Substring(startIndex, totalCharacters).Trim();

                            supply.PartNumber = tmpPartNumber;
                            supply.Description = supply.Description.Substring(0, supply.Description.IndexOf(",")) + " (" + supply.PartNumber + ")";

                            // A description that mentions "genuine xerox" is cut to the text after
                            // that phrase and one more character, unless it holds one of the six
                            // listed part numbers.
                            if (supply.Description.ToLower().IndexOf("108r00723") == -1
                                && supply.Description.ToLower().IndexOf("108r00724") == -1
                                && supply.Description.ToLower().IndexOf("108r00725") == -1
                                && supply.Description.ToLower().IndexOf("108r00727") == -1
                                && supply.Description.ToLower().IndexOf("108r00676") == -1
                                && supply.Description.ToLower().IndexOf("109r00754") == -1
                                && supply.Description.ToLower().IndexOf("genuine xerox") > -1)
                            {
                                startIndex = supply.Description.IndexOf("genuine xerox") + "genuine xerox".Length + 1;
                                totalCharacters = supply.Description.Length - startIndex;

                                supply.Description = supply.Description.Substring(startIndex, totalCharacters).Trim();
                            }
                        }
                    }
                    else if (supply.Description.ToLower().IndexOf("sn") > -1)
                    {
                        // Everything after "sn" becomes the serial number and everything before it
                        // the description; any "sn" in the text matches, not only a separate word.
                        int tmpIndex = supply.Description.ToLower().IndexOf("sn");

                        supply.SerialNumber = supply.Description.Substring(tmpIndex + 2);
                        supply.Description = supply.Description.Substring(0, tmpIndex);

                        //Este símbolo(;) está gerando problemas com a gravação de suprimentos no BD
                        supply.Description = supply.Description.Replace(";", " ");
                    }
                    else if (supply.Description.ToLower().IndexOf("s/n:crum") > -1)
                    {
                        int tmpIndex = supply.Description.ToLower().IndexOf("s/n:crum");

                        // The serial number starts nine characters past the start of "s/n:crum",
                        // one past the end of that eight-character marker.
                        supply.SerialNumber = supply.Description.Substring(tmpIndex + 9);
                        supply.Description = supply.Description.Substring(0, tmpIndex);
                    }
                    else if (supply.Description.ToLower().IndexOf("s/n") > -1)
                    {
                        int tmpIndex = supply.Description.ToLower().IndexOf("s/n");

                        // Here the serial number keeps the "s/n" marker itself, because the cut
                        // starts at the marker.
                        supply.SerialNumber = supply.Description.Substring(tmpIndex);
                        supply.Description = supply.Description.Substring(0, tmpIndex);
                    }
                    else if (supply.Description.ToLower().IndexOf(", pn") > -1)
                    {
                        // Parses like the "p/n" branch, except that without "110 v" the part
                        // number is set directly rather than only when empty.
                        int startIndex = supply.Description.LastIndexOf(" ");
                        int totalCharacters = supply.Description.Length;

                        if (supply.Description.IndexOf("(") == -1)
                        {
                            totalCharacters = supply.Description.Length - startIndex;
                            string tmpPartNumber = supply.Description.Substring(startIndex, totalCharacters).Trim();

                            supply.PartNumber = tmpPartNumber;
                            supply.Description = supply.Description.Substring(0, supply.Description.IndexOf(",")) + " (" + supply.PartNumber + ")";
                        }
                        else
                        {
                            if (supply.Description.ToLower().IndexOf("110 v") > -1)
                            {
                                startIndex = startIndex - 14;
                                totalCharacters = supply.Description.LastIndexOf("(");

                                supply.PartNumber = supply.Description.Substring(startIndex, totalCharacters - startIndex).Trim();
                                supply.Description = supply.Description.Substring(0, supply.Description.IndexOf(",")) + " (" + supply.PartNumber + ")";
                                // The capacity lookup is skipped for this supply.
                                skipCapacityTable = true;
                            }
                            else
                            {
                                // The part number runs from the last space to the first "(".
                                totalCharacters = supply.Description.IndexOf("(") - startIndex;
                                supply.PartNumber = supply.Description.Substring(startIndex, totalCharacters).Trim();
                                supply.Description = supply.Description.Substring(0, supply.Description.IndexOf(",")) + " (" + supply.PartNumber + ")";
                            }
                        }
                    }
                    else if (supply.Description.ToLower().IndexOf("reorder number") > -1
                        && supply.Description.ToLower().IndexOf("reorder numbers") == -1)
                    {
                        // rn points just past "reorder number", and the part number is the first
                        // word after it, ending at a space or ';'. For example, "Fuser, Reorder
                        // Number ABC1; x" gives "ABC1" and Description "Fuser(ABC1)", with no
                        // space before "(".
                        int rn = supply.Description.ToLower().IndexOf("reorder number") + "reorder number".Length;
                        supply.PartNumber = supply.Description.Substring(rn).Trim().Split(' ', ';')[0];
                        supply.Description = supply.Description.Substring(0, supply.Description.IndexOf(",")) + "(" + supply.PartNumber + ")";
                    }
                    else if (supply.Description.ToLower().IndexOf("reorder numbers") > -1)
                    {
                        // With "(standard capacity)", the part number is the text between the last
                        // space and the last comma, commas removed; otherwise it is the first word
                        // after "reorder numbers", ending at a space, ';' or ','.
                        if (supply.Description.ToLower().IndexOf("(standard capacity)") > -1)
                        {
                            supply.PartNumber = supply.Description.Substring(supply.Description.LastIndexOf(" "), supply.Description.LastIndexOf(",") - supply.Description.LastIndexOf(" ")).Trim().Replace(",", "");
                        }
                        else
                        {
                            int rns = supply.Description.ToLower().IndexOf("reorder numbers") + "reorder numbers".Length;
                            supply.PartNumber = supply.Description.Substring(rns).Trim().Split(' ', ';', ',')[0];
                        }
                        supply.Description = supply.Description.Substring(0, supply.Description.IndexOf(",")) + "(" + supply.PartNumber + ")";
                    }
                }
                catch
                {
                    // Any parse failure leaves the supply without a part number, while the
                    // description keeps whatever was last assigned to it.
                    supply.PartNumber = string.Empty;
                }

                //Tratamento para formatar a string do part-number
                supply.PartNumber = supply.PartNumber.Replace(",", "").Replace(";", "");

                //Valida se está sendo suprido o part-number
                #region Identifica o Part-Number e Atribui a Capacidade do device

                if (supply.PartNumber.Length > 0)
                {
                    //Se for tonner, utilizamos a capacidade gravada no SNMP da impressora. 
                    if (device.Model.ToLower() != "workcentre 6400x" && supply.Type != SupplyType.Toner && !skipCapacityTable)
                    {
                        // The table is used only when a part number was found, the model is not
                        // "workcentre 6400x", the supply is not toner and no "110 v" branch ran.
                        // The key is the lower-cased part number, and an unlisted one leaves
                        // MaxCapacity as the device reported.
                        switch (supply.PartNumber.ToLower())
                        {
                            case "108r00668":
                            case "108r00669":
                            case "108r00670":
                            case "108r00671":
                                supply.MaxCapacity = 3000;
                                break;
                            case "108r00672":
                                supply.MaxCapacity = 6000;
                                break;
                            case "108r00688":
                                supply.MaxCapacity = 1000;
                                break;

                            case "108r00723":
                            case "108r00724":
                            case "108r00725":
                            case "108r00727":
                                supply.MaxCapacity = 3400;
                                break;
                            case "113r00711":
                            case "108r00796":
                            case "108r00675":
                                supply.MaxCapacity = 10000;
                                break;
                            case "113r00712":
                                supply.MaxCapacity = 19000;
                                break;
                            case "108r00717":
                            case "108r00718":
                                supply.MaxCapacity = 200000;
                                break;

                            case "006r01275":
                                supply.MaxCapacity = 20000;
                                break;
                            case "106r01294":
                                supply.MaxCapacity = 35000;
                                break;

                            case "108r00746":
                            case "108r00747":
                            case "108r00748":
                            case "108r00749":
                            case "106r01317":
                            case "106r01318":
                            case "106r01319":
                                supply.MaxCapacity = 14000;
                                break;
                            case "113r00736":
                            case "108r00676":
                            case "108r00774":
                            case "108r00775":
                            case "108r00776":
                            case "108r00777":
                                supply.MaxCapacity = 30000;
                                break;
                            case "106r01218":
                            case "106r01219":
                            case "106r01220":
                            case "106r01316":
                                supply.MaxCapacity = 12000;
                                break;
                            case "106r01221":
                                supply.MaxCapacity = 18000;
                                break;
                            case "115r00055":
                            case "115r00056":
                                supply.MaxCapacity = 100000;
                                break;
                            case "115r00059":
                                supply.MaxCapacity = 150000;
                                break;
                            case "106r01368":
                                supply.MaxCapacity = 22000;
                                break;
                            case "108r00815":
                            case "108r00816":
                                supply.MaxCapacity = 120000;
                                break;
                            case "604k62200":
                            case "604k62210":
                                supply.MaxCapacity = 600000;
                                break;
                        }
                    }
                }
                else if (this.device.Model.ToLower().Contains("workcentre 5020"))
                {
                    // Reached only when no part number was parsed and the model name contains
                    // "workcentre 5020"; capacity then depends on the description, checking
                    // "toner" before "drum".
                    if (supply.Description.ToLower().Contains("toner"))
                    {
                        supply.MaxCapacity = 12000;
                    }
                    else if (supply.Description.ToLower().Contains("drum"))
                    {
                        supply.MaxCapacity = 22000;
                    }
                }
            #endregion

                // CalcStatusSupply runs only for a positive capacity with a unit code other than
                // 19. A capacity of exactly 0 with a level above 100 and unit code 7 sets both
                // values to -3. Otherwise a StatusRemain of zero or less is replaced by the level.
                if (supply.Unit != 19 && supply.MaxCapacity > 0)
                {
                    supply.CalcStatusSupply();
                }
                else if (supply.MaxCapacity == 0 && supply.Level > 100 && supply.Unit == 7)
                {
                    supply.StatusRemain = -3;
                    supply.Level = -3;
                }
                else if (supply.StatusRemain <= 0)
                {
                    supply.StatusRemain = supply.Level;
                }
            }

            #endregion

            #region Tratamento de correção no request de valores foras do padrão

            // Third pass, run after every supply is parsed: it corrects colorants and types from
            // description text, then refetches some part numbers. The type change to CleanerUnit
            // or TransferRoller happens before the part-number checks in the same iteration, and
            // those checks rely on the new type.
            foreach (Supply supply in device.SuppliesList)
            {
                //Verifica se o Toner é não é Black (igual ao sistema antigo)
                if (supply.Type == SupplyType.Toner)
                {
                    // The four colour checks are independent ifs, so a description naming two of
                    // these toners takes the later colour.
                    if (supply.Description.ToLower().Contains("black toner"))
                        supply.ColorantValue = "Black";

                    if (supply.Description.ToLower().Contains("cyan toner"))
                        supply.ColorantValue = "Cyan";

                    if (supply.Description.ToLower().Contains("magenta toner"))
                        supply.ColorantValue = "Magenta";

                    if (supply.Description.ToLower().Contains("yellow toner"))
                        supply.ColorantValue = "Yellow";
                }

                //Verifica se o OPC não é Black (igual ao sistema antigo)
                if (supply.Type == SupplyType.OPC)
                {
                    // Drum colours follow the "(r1)" to "(r4)" tags, in the order black, cyan,
                    // magenta, yellow.
                    if (supply.Description.ToLower().Contains("(r1)"))
                        supply.ColorantValue = "Black";

                    if (supply.Description.ToLower().Contains("(r2)"))
                        supply.ColorantValue = "Cyan";

                    if (supply.Description.ToLower().Contains("(r3)"))
                        supply.ColorantValue = "Magenta";

                    if (supply.Description.ToLower().Contains("(r4)"))
                        supply.ColorantValue = "Yellow";
                }

                //Verifica se o Tipo de suprimento é CleanerUnit (igual ao sistema antigo)
                if (supply.Type == SupplyType.TransferUnit)
                {
                    // "transfer belt cleaner" is tested first, so a description holding both
                    // phrases becomes CleanerUnit.
                    if (supply.Description.ToLower().Contains("transfer belt cleaner"))
                        supply.Type = SupplyType.CleanerUnit;

                    else if (supply.Description.ToLower().Contains("second bias transfer roll"))
                        supply.Type = SupplyType.TransferRoller;
                }

                // An "unknown" in either field clears both part and serial number; neither field
                // may be null here.
                if (supply.PartNumber.ToLower().Contains("unknown") || supply.SerialNumber.ToLower().Contains("unknown"))
                {
                    supply.PartNumber = string.Empty;
                    supply.SerialNumber = string.Empty;
                }

                try
                {
                    // For "toner, pn" descriptions, the part number becomes the trimmed rest of
                    // the text after the first "pn", replacing what the second pass found.
                    if (supply.Description.ToLower().Contains("toner, pn"))
                    {
                        supply.PartNumber = supply.Description.Substring(supply.Description.ToLower().IndexOf("pn") + 2).Trim();
                    }
                }
                catch
                {
                    supply.PartNumber = string.Empty;
                }
                if (supply.Description.ToLower().Contains("waste") && supply.Type == SupplyType.WasterToner)
                {
                    // These part numbers come from fixed rows 10, 11 and 12 of the description
                    // column rather than from the supply's own row, then are cut down by
                    // GetPartNumberOnSupply.
                    supply.PartNumber = SnmpHelper.GetResponse(".1.3.6.1.2.1.43.11.1.1.6.1.10", device).ToString();
                    supply.PartNumber = GetPartNumberOnSupply(supply);
                }
                if (supply.Description.ToLower().Contains("transfer") && supply.Type == SupplyType.CleanerUnit)
                {
                    supply.PartNumber = SnmpHelper.GetResponse(".1.3.6.1.2.1.43.11.1.1.6.1.11", device).ToString();
                    supply.PartNumber = GetPartNumberOnSupply(supply);
                }
                if (supply.Description.ToLower().Contains("second") && supply.Type == SupplyType.TransferRoller)
                {
                    supply.PartNumber = SnmpHelper.GetResponse(".1.3.6.1.2.1.43.11.1.1.6.1.12", device).ToString();
                    supply.PartNumber = GetPartNumberOnSupply(supply);
                }

            }

            #endregion
        }

        /// <summary>
        /// If "PN" is missing, IndexOf gives -1 and the cut starts at index 1, so all but the first
        /// character is kept; for example, "Cleaner, PN ABC12; rest" gives "ABC12".
        /// </summary>
        private string GetPartNumberOnSupply(Supply supply)
        {
            // Takes the text after the first uppercase "PN" up to the first ";". If there is no
            // ";", the whole remaining text is returned.
            string partNumber = supply.PartNumber.Substring(supply.PartNumber.IndexOf("PN") + 2).Trim();
            int endIndex = partNumber.IndexOf(";");
            return endIndex < 0 ? partNumber : partNumber.Remove(endIndex);
        }

    }
}
