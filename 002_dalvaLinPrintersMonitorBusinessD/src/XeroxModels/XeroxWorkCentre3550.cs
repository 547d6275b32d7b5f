/*
 * Reads a Xerox device's supplies over SNMP and fills in part numbers, serial numbers, capacities
 * and remaining status. The counters step runs the base loader and then zeroes the mono and color
 * figures of general counters. The supplies step has two passes. First it walks the supplies
 * description column, reads the other columns for each row index, and adds each row as a Supply.
 * Then it parses every description on the device's list into a short name, part number and serial
 * number, and takes the capacity from a table keyed by part number. Finally it derives the
 * remaining status from level and capacity.
 */
using System;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.Commons.Supplies;
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.XeroxModels
{
    /// <summary>
    /// Device-specific override of the Xerox statistics; the constructor only stores the device
    /// that later SNMP calls read from.
    /// </summary>
    public class XeroxWorkCentre3550 : XeroxStatistics
    {
        public XeroxWorkCentre3550(PrinterDevice printerDevice)
        {
            this.PrinterDevice = printerDevice;
        }

        /// <summary>
        /// Runs the base counter loading first, so the list it edits is already filled.
        /// </summary>
        public override void LoadCountersList()
        {
            base.LoadCountersList();

            foreach (Counter item in this.PrinterDevice.CountersList)
            {
                // Only general counters lose their mono and color split; their other values and
                // all other counter types are left as the base loaded them.
                if (item.Type == CounterType.General)
                {
                    item.Mono = 0;
                    item.Color = 0;
                }
            }
        }

        /// <summary>
        /// First pass: walks the supplies table row by row until the walk leaves the description
        /// column, a call fails or a description comes back empty. Second pass: rewrites every
        /// supply on the device's list from its description text.
        /// </summary>
        public override void LoadSuppliesList()
        {
            // The description OID has no trailing dot because it is the starting point of the
            // walk; the other column OIDs end with a dot so the row index can be appended.
            string supplyDescription = ".1.3.6.1.2.1.43.11.1.1.6.1";
            string suppMaxCap = ".1.3.6.1.2.1.43.11.1.1.8.1.";
            string suppCurLevel = ".1.3.6.1.2.1.43.11.1.1.9.1.";
            string suppType = ".1.3.6.1.2.1.43.11.1.1.5.1.";
            string suppUnit = ".1.3.6.1.2.1.43.11.1.1.7.1.";
            string suppColor = ".1.3.6.1.2.1.43.12.1.1.4.1.";

            while (true)
            {
                Supply newSup = new Supply();
                try
                {
                    // The code relies on this call updating supplyDescription to the OID it
                    // answered for; the check below and the row index taken from its last segment
                    // both depend on that.
                    newSup.Description = SnmpHelper.GetNextResponse(ref supplyDescription, this.PrinterDevice).ToString();

                    //Se o OID nao vai no caminho certo
                    if (!supplyDescription.Contains("1.3.6.1.2.1.43.11.1.1.6.1"))
                        break;

                    if (newSup.Description != null)
                    {
                        // Any "?", "‡" or "Æ" in the description is replaced, so a literal
                        // question mark also becomes "ç".
                        newSup.Description = newSup.Description.Replace("?", "ç").Replace("‡", "ç").Replace("Æ", "ã");

                        // The row index is the last OID segment: ".1.3.6.1.2.1.43.11.1.1.6.1.3"
                        // gives 3, which is then appended to each column OID to read the same row.
                        int codidientificador = Convert.ToInt32(supplyDescription.Substring(supplyDescription.LastIndexOf(".") + 1));
                        newSup.ClientControlID = codidientificador.ToString();
                        newSup.Type = (SupplyType)SnmpHelper.GetResponseInt32(suppType + codidientificador.ToString(), this.PrinterDevice);
                        newSup.ColorantValue = GetColorantValue(SnmpHelper.GetResponse(suppColor + codidientificador.ToString(), this.PrinterDevice).ToString());
                        newSup.Level = SnmpHelper.GetResponseInt32(suppCurLevel + codidientificador.ToString(), this.PrinterDevice);
                        newSup.Unit = SnmpHelper.GetResponseInt32(suppUnit + codidientificador.ToString(), this.PrinterDevice);

                        // Unit code 19 forces MaxCapacity to -2; the final step also tests Unit
                        // 19, because the part-number table may later overwrite this -2.
                        newSup.MaxCapacity = SnmpHelper.GetResponseInt32(suppMaxCap + codidientificador.ToString(), this.PrinterDevice);
                        if (newSup.Unit == 19)
                            newSup.MaxCapacity = -2;

                        try
                        {
                            // A negative level other than -3 is replaced by a value read from one
                            // fixed OID that is the same for every row, and StatusRemain copies
                            // it.
                            if (newSup.Level < 0 && newSup.Level != -3)
                            {
                                newSup.Level = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.236.11.5.1.1.9.14.0", this.PrinterDevice);
                                newSup.StatusRemain = newSup.Level;
                            }

                            // A level above 100 with no positive capacity is treated as the -3
                            // sentinel for both Level and StatusRemain.
                            if ((newSup.Level > 100) && newSup.MaxCapacity <= 0)
                            {
                                newSup.Level = -3;
                                newSup.StatusRemain = -3;
                            }

                            // Example: Level 1500 and MaxCapacity 3000 give StatusRemain 50.
                            if ((newSup.Level > 100) && (newSup.MaxCapacity > 100))
                            {
                                newSup.StatusRemain = Convert.ToInt32((Convert.ToDouble(newSup.Level) / Convert.ToDouble(newSup.MaxCapacity)) * 100);
                            }
                        }
                        catch
                        {
                            // A failure while correcting the level only marks Level as -999; the
                            // supply is still added below.
                            newSup.Level = -999;
                        }
                    }
                }
                catch { break; }

                if (newSup.Description.Length == 0)
                    break;
                else
                    Statistic.AddSupply(this.PrinterDevice, newSup);
            }

            // Second pass: branches are tried in order and the first matching marker wins, so
            // "p/n" takes priority over "sn", "s/n:crum", "s/n", ", pn" and the reorder phrases.
            foreach (Supply sup in this.PrinterDevice.SuppliesList)
            {
                // Set only in the "110 v" branches, where the capacity table must not override the
                // device value.
                bool skipCapacityTable = false;
                try
                {
                    if (sup.Description.ToLower().IndexOf("p/n") > -1)
                    {
                        // Defaults for the "p/n" cases: idxin is the last space and indLen the
                        // full length; the branches below narrow them.
                        int idxin = sup.Description.LastIndexOf(" ");
                        int indLen = sup.Description.Length;

                        if (sup.Description.IndexOf("(") == -1)
                        {
                            if (sup.Description.ToLower().IndexOf("sn") <= -1)
                            {
                                // Example: "Toner Cartridge, P/N 106R01294" takes "106R01294" from
                                // the last space to the end and becomes "Toner Cartridge
                                // (106R01294)".
                                indLen = sup.Description.Length - idxin;
                                string PNDescription = sup.Description.Substring(idxin, indLen).Trim();
                                sup.PartNumber = PNDescription;
                                sup.Description = sup.Description.Substring(0, sup.Description.IndexOf(",")) + " (" + sup.PartNumber + ")";
                            }
                            else
                            {
                                // With both "p/n" and "sn", the part number is the text between
                                // them, with the "P/N" label and semicolons removed; the serial is
                                // everything from "sn" on, without "SN".
                                idxin = sup.Description.ToLower().IndexOf("p/n");
                                indLen = sup.Description.ToLower().IndexOf("sn");

                                string partNumber = sup.Description.Substring(idxin, indLen - idxin).Trim().Replace("P/N", "").Replace(";", "");
                                sup.PartNumber = partNumber;

                                int idxSerial = sup.Description.ToLower().IndexOf("sn");
                                sup.SerialNumber = sup.Description.Substring(idxSerial).Trim().Replace("SN", "");
                                // The description keeps only the text before the first comma; if
                                // there is no comma, Substring throws and the catch clears the
                                // part number.
                                sup.Description = sup.Description.Substring(0, sup.Description.IndexOf(","));
                            }
                        }
                        else
                        {
                            // For descriptions marked "110 v", the part number is taken as the 14
                            // characters before the last space, up to the last "(". The part is
                            // then set and the capacity lookup is skipped.
                            if (sup.Description.ToLower().IndexOf("110 v") > -1)
                            {
                                idxin = idxin - 14;
                                indLen = sup.Description.LastIndexOf("(");
                                sup.PartNumber = sup.Description.Substring(idxin, indLen - idxin).Trim();
                                sup.Description = sup.Description.Substring(0, sup.Description.IndexOf(",")) + " (" + sup.PartNumber + ")";
                                skipCapacityTable = true;
                            }
                            // With a "(" present, indLen becomes the distance from the last space
                            // to the first "(", which the general extraction below uses.
                            indLen = sup.Description.IndexOf("(") - idxin;
                        }

                        // Only runs when no branch above set a part number, so the "110 v" result
                        // is not parsed again.
                        if (sup.PartNumber.Length == 0)
                        {
                            // Takes the text from the last space up to the first "(" as the part
                            // number and rebuilds the description as "name before comma (part
                            // number)".
                            string partNumber = sup.Description.Substring(idxin, indLen).Trim();
                            sup.PartNumber = partNumber;
                            sup.Description = sup.Description.Substring(0, sup.Description.IndexOf(",")) + " (" + sup.PartNumber + ")";

                            // For descriptions containing "genuine xerox" and none of the six
                            // listed part numbers, the name is cut to what follows that phrase.
                            if (sup.Description.ToLower().IndexOf("108r00723") == -1
                                    && sup.Description.ToLower().IndexOf("108r00724") == -1
                                    && sup.Description.ToLower().IndexOf("108r00725") == -1
                                    && sup.Description.ToLower().IndexOf("108r00727") == -1
                                    && sup.Description.ToLower().IndexOf("108r00676") == -1
                                    && sup.Description.ToLower().IndexOf("109r00754") == -1
                                    && sup.Description.ToLower().IndexOf("genuine xerox") > -1)
                            {
                                // "genuine xerox" is 13 characters; the extra 1 skips the
                                // character that follows it before the rest is taken and trimmed.
                                idxin = sup.Description.ToLower().IndexOf("genuine xerox") + "genuine xerox".Length + 1;
                                indLen = sup.Description.Length - idxin;
                                sup.Description = sup.Description.Substring(idxin, indLen).Trim();
                            }
                        }
                    }
                    else if (sup.Description.ToLower().IndexOf("sn") > -1)
                    {
                        // The serial starts two characters after "sn"; the text before it becomes
                        // the description, with semicolons turned into spaces.
                        int idxin = sup.Description.ToLower().IndexOf("sn");
                        sup.SerialNumber = sup.Description.Substring(idxin + 2);
                        sup.Description = sup.Description.Substring(0, idxin);
                        sup.Description = sup.Description.Replace(";", " ");
                    }
                    else if (sup.Description.ToLower().IndexOf("s/n:crum") > -1)
                    {
                        int idxin = sup.Description.ToLower().IndexOf("s/n:crum");
                        // The offset 9 skips the 8 characters of "s/n:crum" plus one more
                        // character.
                        sup.SerialNumber = sup.Description.Substring(idxin + 9);
                        sup.Description = sup.Description.Substring(0, idxin);
                    }
                    else if (sup.Description.ToLower().IndexOf("s/n") > -1)
                    {
                        int idxin = sup.Description.ToLower().IndexOf("s/n");
                        // Here the serial keeps the "s/n" text itself, since the substring starts
                        // at the marker.
                        sup.SerialNumber = sup.Description.Substring(idxin);
                        sup.Description = sup.Description.Substring(0, idxin);
                    }
                    else if (sup.Description.ToLower().IndexOf(", pn") > -1)
                    {
                        // Same extraction as the "p/n" case without the serial handling: the part
                        // number is taken from the last space to the end, or up to the first "(".
                        int idxin = sup.Description.LastIndexOf(" ");
                        int indLen = sup.Description.Length;

                        if (sup.Description.IndexOf("(") == -1)
                        {
                            indLen = sup.Description.Length - idxin;
                            string PNDescription = sup.Description.Substring(idxin, indLen).Trim();
                            sup.PartNumber = PNDescription;
                            sup.Description = sup.Description.Substring(0, sup.Description.IndexOf(",")) + " (" + sup.PartNumber + ")";
                        }
                        else
                        {
                            if (sup.Description.ToLower().IndexOf("110 v") > -1)
                            {
                                idxin = idxin - 14;
                                indLen = sup.Description.LastIndexOf("(");
                                sup.PartNumber = sup.Description.Substring(idxin, indLen - idxin).Trim();
                                sup.Description = sup.Description.Substring(0, sup.Description.IndexOf(",")) + " (" + sup.PartNumber + ")";
                                skipCapacityTable = true;
                            }
                            else
                            {
                                indLen = sup.Description.IndexOf("(") - idxin;
                                sup.PartNumber = sup.Description.Substring(idxin, indLen).Trim();
                                sup.Description = sup.Description.Substring(0, sup.Description.IndexOf(",")) + " (" + sup.PartNumber + ")";
                            }
                        }
                    }
                    else if (sup.Description.ToLower().IndexOf("reorder number") > -1
                            && sup.Description.ToLower().IndexOf("reorder numbers") == -1)
                    {
                        // Example: "Black Toner, Reorder Number 106R01294; x" takes the first
                        // token after the phrase, split on space or semicolon, and gives "Black
                        // Toner(106R01294)", with no space before "(".
                        int rn = sup.Description.ToLower().IndexOf("reorder number") + "reorder number".Length;
                        sup.PartNumber = sup.Description.Substring(rn).Trim().Split(' ', ';')[0];
                        sup.Description = sup.Description.Substring(0, sup.Description.IndexOf(",")) + "(" + sup.PartNumber + ")";
                    }
                    else if (sup.Description.ToLower().IndexOf("reorder numbers") > -1)
                    {
                        // "(standard capacity)" descriptions take the part number from the last
                        // space to the last comma; otherwise the first token after "reorder
                        // numbers" is used.
                        if (sup.Description.ToLower().IndexOf("(standard capacity)") > -1)
                        {
                            sup.PartNumber = sup.Description.Substring(sup.Description.LastIndexOf(" "), (sup.Description.LastIndexOf(",") - sup.Description.LastIndexOf(" "))).Trim().Replace(",", "");
                        }
                        else
                        {
                            int idx = sup.Description.ToLower().IndexOf("reorder numbers") + "reorder numbers".Length;
                            sup.PartNumber = sup.Description.Substring(idx).Trim().Split(' ', ';', ',')[0];
                        }

                        sup.Description = sup.Description.Substring(0, sup.Description.IndexOf(",")) + "(" + sup.PartNumber + ")";
                    }
                }
                catch
                {
                    // Any parse failure clears the part number, so the capacity table is skipped;
                    // the description may already have been partly rewritten.
                    sup.PartNumber = string.Empty;
                }

                // Strips commas and semicolons left over from the parsing, so table lookups match
                // the bare part number.
                sup.PartNumber = sup.PartNumber.Replace(",", "").Replace(";", "");

                if (sup.PartNumber.Length > 0)
                {
                    // The table is skipped for the "workcentre 6400x" model, for toner supplies
                    // and for "110 v" parts; a part number not listed keeps the capacity read over
                    // SNMP.
                    if ((this.PrinterDevice.Model.ToLower() != "workcentre 6400x")
                            && (sup.Type != SupplyType.Toner) && !skipCapacityTable)
                    {
                        // Lookup is case-insensitive because the part number is lowered; each
                        // matched case overwrites MaxCapacity with a fixed figure.
                        switch ((sup.PartNumber).ToLower())
                        {
                            case "108r00668":
                            case "108r00669":
                            case "108r00670":
                            case "108r00671":
                                sup.MaxCapacity = 3000;
                                break;
                            case "108r00672":
                                sup.MaxCapacity = 6000;
                                break;
                            case "108r00688":
                                sup.MaxCapacity = 1000;
                                break;
                            case "108r00723":
                            case "108r00724":
                            case "108r00725":
                            case "108r00727":
                                sup.MaxCapacity = 3400;
                                break;
                            case "108r00676":
                                sup.MaxCapacity = 30000;
                                break;
                            case "113r00711":
                            case "108r00796":
                            case "108r00675":
                                sup.MaxCapacity = 10000;
                                break;
                            case "113r00712":
                                sup.MaxCapacity = 19000;
                                break;
                            case "108r00717":
                            case "108r00718":
                                sup.MaxCapacity = 200000;
                                break;
                            case "006r01275":
                                sup.MaxCapacity = 20000;
                                break;
                            case "106r01294":
                                sup.MaxCapacity = 35000;
                                break;
                            case "108r00746":
                            case "108r00747":
                            case "108r00748":
                            case "108r00749":
                                sup.MaxCapacity = 14000;
                                break;
                            case "113r00736":
                                sup.MaxCapacity = 30000;
                                break;
                            case "106r01218":
                            case "106r01219":
                            case "106r01220":
                                sup.MaxCapacity = 12000;
                                break;
                            case "106r01221":
                                sup.MaxCapacity = 18000;
                                break;
                            case "115r00055":
                            case "115r00056":
                                sup.MaxCapacity = 100000;
                                break;
                            case "106r01316":
                                sup.MaxCapacity = 12000;
                                break;
                            case "106r01317":
                            case "106r01318":
                            case "106r01319":
                                sup.MaxCapacity = 14000;
                                break;
                            case "108r00774":
                            case "108r00775":
                            case "108r00776":
                            case "108r00777":
                                sup.MaxCapacity = 30000;
                                break;
                            case "115r00059":
                                sup.MaxCapacity = 150000;
                                break;
                            case "106r01368":
                                sup.MaxCapacity = 22000;
                                break;
                            case "108r00815":
                            case "108r00816":
                                sup.MaxCapacity = 120000;
                                break;
                            case "604k62200":
                            case "604k62210":
                                sup.MaxCapacity = 600000;
                                break;
                        }
                    }
                }
                else if (this.PrinterDevice.Model.ToLower().Contains("workcentre 5020"))
                {
                    // Only when no part number was found on a model containing "workcentre 5020":
                    // capacity is guessed from the description, with toner checked before drum.
                    if (sup.Description.ToLower().Contains("toner"))
                        sup.MaxCapacity = 12000;
                    else if (sup.Description.ToLower().Contains("drum"))
                        sup.MaxCapacity = 22000;
                }

                // The status is computed only when the capacity is positive and the unit is not
                // 19, because for unit 19 the level is used as it stands.
                if ((sup.Unit != 19) && (sup.MaxCapacity > 0))
                {
                    sup.CalcStatusSupply();
                }
                else if ((sup.MaxCapacity == 0) && (sup.Level > 100) && (sup.Unit == 7))
                {
                    // With no capacity, a level above 100 and unit 7, both values become the -3
                    // sentinel.
                    sup.StatusRemain = -3;
                    sup.Level = -3;
                }
                else if (sup.StatusRemain <= 0)
                {
                    // Otherwise, if no positive status has been set, StatusRemain falls back to
                    // the raw level.
                    sup.StatusRemain = sup.Level;
                }
            }
        }

        /// <summary>
        /// Maps the colorant text to a fixed English name by case-insensitive substring search,
        /// also matching Spanish and Portuguese words; for example "Amarelo" gives "Yellow". The
        /// checks run in order, so black is matched before the others, and "NoApply" is returned
        /// when none match.
        /// </summary>
        private string GetColorantValue(string lexColorValue)
        {
            if ((lexColorValue.ToLower().IndexOf("black") > -1
                    || lexColorValue.ToLower().Contains("negro")
                    || lexColorValue.ToLower().Contains("preto")))
                return "Black";
            else if ((lexColorValue.ToLower().IndexOf("cyan") > -1) || lexColorValue.ToLower().Contains("ciano"))
                return "Cyan";
            else if (lexColorValue.ToLower().IndexOf("magenta") > -1)
                return "Magenta";
            else if ((lexColorValue.ToLower().IndexOf("yellow") > -1)
                    || lexColorValue.ToLower().Contains("amarillo")
                    || lexColorValue.ToLower().Contains("amarelo"))
                return "Yellow";
            else if (lexColorValue.ToLower().IndexOf("white") > -1)
                return "White";
            else if (lexColorValue.ToLower().IndexOf("red") > -1)
                return "Red";
            else if (lexColorValue.ToLower().IndexOf("green") > -1)
                return "Green";
            else if (lexColorValue.ToLower().IndexOf("blue") > -1)
                return "Blue";
            else
                return "NoApply";
        }
    }
}
