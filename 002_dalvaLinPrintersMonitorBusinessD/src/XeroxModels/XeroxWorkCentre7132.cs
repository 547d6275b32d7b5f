/*
 * Reads page counters and supply data from one printer over SNMP and registers them with the
 * device's statistics. LoadCountersList reads fixed OIDs under the .1.3.6.1.4.1.253 subtree, fills
 * one Counter per kind and passes each to Statistic.AddCounter. LoadSuppliesList first walks the
 * Printer MIB supply table row by row and adds one Supply per row after adjusting its level. A
 * second pass over device.SuppliesList then pulls part or serial numbers out of each description,
 * sets capacities from a part-number table and settles StatusRemain. Every query goes to the
 * device stored by the constructor.
 */
using System;
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.Commons.Supplies;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.XeroxModels
{
    public class XeroxWorkCentre7132 : XeroxStatistics
    {

        /// <summary>
        /// Stores the device in the inherited device field. Both load methods send every query to
        /// it, so it has to be set before either one runs.
        /// </summary>
        public XeroxWorkCentre7132(PrinterDevice printerDevice) : base()
        {
            this.device = printerDevice;
        }

        public override void LoadCountersList()
        {
            // The general counter only gets a Total. Mono and Color stay at whatever Counter sets
            // by default.
            var total = new Counter(CounterType.General);
            total.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.253.8.53.13.2.1.6.1.20.1", this.device);
            Statistic.AddCounter(this.device, total);

            var print = new Counter(CounterType.Print);
            print.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.253.8.53.13.2.1.6.1.20.7", this.device);
            print.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.253.8.53.13.2.1.6.1.20.29", this.device);
            // Total is derived here rather than read from the device. For example, Mono 1200 plus
            // Color 300 gives Total 1500.
            print.Total = print.Mono + print.Color;
            Statistic.AddCounter(this.device, print);

            var copy = new Counter(CounterType.Copy);
            copy.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.253.8.53.13.2.1.6.103.20.3", this.device);
            copy.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.253.8.53.13.2.1.6.103.20.25", this.device);
            copy.Total = copy.Mono + copy.Color;
            Statistic.AddCounter(this.device, copy);

            var faxReceived = new Counter(CounterType.FaxReceived);
            faxReceived.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.253.8.53.13.2.1.6.1.20.71", this.device);
            Statistic.AddCounter(this.device, faxReceived);

            var faxSent = new Counter(CounterType.FaxSent);
            faxSent.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.253.8.53.13.2.1.6.104.20.13", this.device);
            Statistic.AddCounter(this.device, faxSent);

            // The A3 counter reads the .44 and .43 OIDs twice. Total is the sum of the first two
            // reads, and Mono and Color come from the second two. Total matches Mono + Color only
            // when the device returns the same values both times.
            var A3Counter = new Counter(CounterType.A3);
            A3Counter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.253.8.53.13.2.1.6.1.20.44", this.device);
            A3Counter.Total += SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.253.8.53.13.2.1.6.1.20.43", this.device);

            A3Counter.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.253.8.53.13.2.1.6.1.20.44", this.device);
            A3Counter.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.253.8.53.13.2.1.6.1.20.43", device);            
            Statistic.AddCounter(this.device, A3Counter);


            var A4Counter = new Counter(CounterType.A4);
            // The A4 total adds three OIDs from the .1, .103 and .104 branches. These are the same
            // branches the print, copy and fax-sent counters read from.
            A4Counter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.253.8.53.13.2.1.6.1.20.8", this.device);
            A4Counter.Total = A4Counter.Total + SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.253.8.53.13.2.1.6.103.20.4", this.device);
            A4Counter.Total = A4Counter.Total + SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.253.8.53.13.2.1.6.104.20.15", this.device);
            Statistic.AddCounter(this.device, A4Counter);
        }

        /// <summary>
        /// Maps a colorant string to a fixed English name. Each test is a case-insensitive
        /// substring match, and the first match in this order wins, so "Cyan/Blue" returns "Cyan".
        /// Some Spanish and Portuguese spellings are also accepted. Text that matches nothing
        /// returns "NoApply".
        /// </summary>
        private string GetColorantValue(string lexColorValue)
        {
            if (lexColorValue.ToLower().IndexOf("black") > -1 || lexColorValue.ToLower().Contains("negro") || lexColorValue.ToLower().Contains("preto"))            
                return "Black";
            
            if (lexColorValue.ToLower().IndexOf("cyan") > -1 || lexColorValue.ToLower().Contains("ciano"))
                return "Cyan";

            if (lexColorValue.ToLower().IndexOf("magenta") > -1)
                return "Magenta";

            if (lexColorValue.ToLower().IndexOf("yellow") > -1 || lexColorValue.ToLower().Contains("amarillo") || lexColorValue.ToLower().Contains("amarelo"))
                return "Yellow";

            if (lexColorValue.ToLower().IndexOf("white") > -1)
                return "White";

            if (lexColorValue.ToLower().IndexOf("red") > -1)
                return "Red";

            if (lexColorValue.ToLower().IndexOf("green") > -1)
                return "Green";

            if (lexColorValue.ToLower().IndexOf("blue") > -1)
                return "Blue";
                       
            return "NoApply";
        }

        public override void LoadSuppliesList()
        {
            // These are columns of the standard Printer MIB supplies table (43.11) and colorant
            // table (43.12). oid_Item has no trailing dot because it is where the walk starts. The
            // others end in "." so that a row index can be appended to them.
            var oid_Item = ".1.3.6.1.2.1.43.11.1.1.6.1";
            var oid_MaxCap = ".1.3.6.1.2.1.43.11.1.1.8.1.";
            var oid_Level = ".1.3.6.1.2.1.43.11.1.1.9.1.";
            var oid_Type = ".1.3.6.1.2.1.43.11.1.1.5.1.";
            var oid_Unit = ".1.3.6.1.2.1.43.11.1.1.7.1.";
            var oid_Color = ".1.3.6.1.2.1.43.12.1.1.4.1.";

            int id;
            // The loop stops in three cases: the walk leaves the description column, any query or
            // conversion in the outer try throws, or a description comes back empty.
            while (true)
            {
                var lo_supply = new Supply();
                try
                {
                    // oid_Item is passed by ref, and the lines below read the next row's OID from
                    // it. This is what moves the walk forward one row per pass.
                    lo_supply.Description = SnmpHelper.GetNextResponse(ref oid_Item, this.device).ToString();
                    // The prefix is checked without its leading dot. Once GetNextResponse steps
                    // past the description column into another column, the walk ends.
                    if (oid_Item.Contains("1.3.6.1.2.1.43.11.1.1.6.1") == false)
                        break;

                    if (lo_supply.Description != null)
                    {
                        // Replaces three characters that some devices return in place of
                        // Portuguese "ç" and "ã".
                        lo_supply.Description = lo_supply.Description.Replace("?", "ç").Replace("‡", "ç").Replace("Æ", "ã");
                        // The row index is the last OID component. For example,
                        // ".1.3.6.1.2.1.43.11.1.1.6.1.3" gives 3. That index is then appended to
                        // each column prefix to read the same row.
                        id = Convert.ToInt32(oid_Item.Substring(oid_Item.LastIndexOf(".")+1));

                        lo_supply.ClientControlID = id.ToString();
                        // The raw integer is cast straight to SupplyType. A value with no matching
                        // member is kept as a plain number.
                        lo_supply.Type = (SupplyType)SnmpHelper.GetResponseInt32(oid_Type + id.ToString(), this.device);
                        lo_supply.ColorantValue = GetColorantValue(SnmpHelper.GetResponse(oid_Color + id.ToString(), this.device).ToString());
                        lo_supply.Level = SnmpHelper.GetResponseInt32(oid_Level + id.ToString(), this.device);
                        lo_supply.Unit = SnmpHelper.GetResponseInt32(oid_Unit + id.ToString(), this.device);
                        lo_supply.MaxCapacity = SnmpHelper.GetResponseInt32(oid_MaxCap + id.ToString(), this.device);
                        try
                        {
                            /* Controle para erro de nível em peças*/
                            if (lo_supply.Level < 0 && lo_supply.Level != -3)
                            {
                                lo_supply.Level = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.236.11.5.1.1.9.14.0", this.device);
                                lo_supply.StatusRemain = lo_supply.Level;
                            }                            
                            
                            // A level above 100 with no usable capacity cannot be turned into a
                            // percentage, so level and status are both set to -3.
                            if (lo_supply.Level > 100 && lo_supply.MaxCapacity <= 0)
                            {
                                lo_supply.Level = -3;
                                lo_supply.StatusRemain = -3;
                            }
                            // Converts a raw amount into a percentage. For example, level 4500
                            // with capacity 9000 gives 50. If the capacity is between 1 and 100,
                            // neither this branch nor the one above runs, and the level stays raw.
                            if (lo_supply.Level > 100 && lo_supply.MaxCapacity > 100)
                            {
                                lo_supply.StatusRemain = Convert.ToInt32(((double)lo_supply.Level / (double)lo_supply.MaxCapacity) * 100);
                            }

                            // A unit code of 13 marks the capacity as -2. This sends the supply to
                            // the last branch of the final status step in the second pass.
                            if (lo_supply.Unit == 13)
                                lo_supply.MaxCapacity = -2;

                        }
                        catch
                        {
                            // A failure during the level adjustments still keeps the supply. It is
                            // added with level -999.
                            lo_supply.Level = -999;
                        }
                    }
                }
                catch
                {
                    // A failure in the walk itself ends the loop, and the Supply built in this
                    // pass is not added.
                    break;
                }

                // This check is outside the try block. An empty description ends the walk without
                // adding the supply.
                if (lo_supply.Description.Length == 0)
                    break;

                Statistic.AddSupply(this.device, lo_supply);
            }

            // The second pass rewrites each supply in device.SuppliesList in place. Only the first
            // matching marker in the description is handled: "p/n", then "sn", "s/n:crum", "s/n",
            // ", pn" and "reorder number(s)".
            foreach (Supply rec in device.SuppliesList)
            {
                // When set, this keeps the part-number capacity table from overwriting MaxCapacity
                // for this supply.
                bool skipCapacityTable = false;
                try
                {
                    if (rec.Description.ToLower().IndexOf("p/n") > -1)
                    {
                        int p1 = rec.Description.LastIndexOf(" ");
                        int p2 = rec.Description.Length;

                        // With no "(" in the description, the part number is the text after the
                        // last space. For example, "Drum, P/N AB12" gives PartNumber "AB12" and
                        // Description "Drum (AB12)". If there is no comma, Substring throws, and
                        // the catch below clears PartNumber.
                        if (rec.Description.IndexOf("(") == -1)
                        {
                            p2 = rec.Description.Length - p1;
                            string pn = rec.Description.Substring(p1, p2).Trim();
                            rec.PartNumber = pn;
                            rec.Description = rec.Description.Substring(0, rec.Description.IndexOf(","));
                            rec.Description = rec.Description + " (" + rec.PartNumber + ")";
                        }
                        else
                        {
                            if (rec.Description.ToLower().IndexOf("110 v") > -1)
                            {
                                // For the "110 V" form the part number is taken from 14 characters
                                // before the last space up to the last "(", and the capacity lookup
                                // is skipped for this supply.
                                p1 = p1 - 14;
                                p2 = rec.Description.LastIndexOf("(");
                                rec.PartNumber = rec.Description.Substring(p1, (p2 - p1)).Trim();
                                rec.Description = rec.Description.Substring(0, rec.Description.IndexOf(","));
                                rec.Description = rec.Description + " (" + rec.PartNumber + ")";
                                skipCapacityTable = true;
                            }
                            // p2 becomes the distance from p1 to the first "(" so that the block
                            // below can cut out the part number. If that "(" comes before p1, p2
                            // is negative and the block below throws.
                            p2 = rec.Description.IndexOf("(") - p1;
                        }

                        // This runs only when no part number has been set yet. On the path with
                        // "(" but no "110 v", that is always the case.
                        if (rec.PartNumber.Length == 0)
                        {
                            // Takes the text between the last space and the first "(" as the part
                            // number. The description is then cut at its first comma and followed
                            // by the part number in parentheses.
                            string pn = rec.Description.Substring(p1, p2).Trim();
                            rec.PartNumber = pn;
                            rec.Description = rec.Description.Substring(0, rec.Description.IndexOf(","));
                            rec.Description = rec.Description + " (" + rec.PartNumber + ")";

                            // For descriptions that contain "genuine xerox" and none of the six
                            // listed part numbers, everything up to and including that phrase and
                            // the character after it is dropped. For example, "... genuine xerox
                            // Toner (X1)" becomes "Toner (X1)".
                            if (rec.Description.ToLower().IndexOf("108r00723") == -1 && rec.Description.ToLower().IndexOf("108r00724") == -1
                                && rec.Description.ToLower().IndexOf("108r00725") == -1 & rec.Description.ToLower().IndexOf("108r00727") == -1
                                && rec.Description.ToLower().IndexOf("108r00676") == -1 && rec.Description.ToLower().IndexOf("109r00754") == -1
                                && rec.Description.ToLower().IndexOf("genuine xerox") > -1)
                            {
                                p1 = rec.Description.IndexOf("genuine xerox") + "genuine xerox".Length + 1;
                                p2 = rec.Description.Length - p1;
                                rec.Description = rec.Description.Substring(p1, p2).Trim();
                            }
                        }
                    }
                    else
                        if (rec.Description.ToLower().IndexOf("sn") > -1)
                    {
                        // The serial number is everything after the first "sn", and the
                        // description keeps what comes before it. Because this test runs before
                        // the "s/n" tests, any description containing "sn" takes this branch.
                        int p3 = rec.Description.ToLower().IndexOf("sn");
                        rec.SerialNumber = rec.Description.Substring(p3 + 2);
                        rec.Description = rec.Description.Substring(0, p3);
                        rec.Description = rec.Description.Replace(";", " ");
                    }
                    else
                        if (rec.Description.ToLower().IndexOf("s/n:crum") > -1)
                    {
                        int p3 = rec.Description.ToLower().IndexOf("s/n:crum");
                        // The offset of 9 skips the eight characters of "s/n:crum" plus the
                        // character that follows them.
                        rec.SerialNumber = rec.Description.Substring(p3 + 9);
                        rec.Description = rec.Description.Substring(0, p3);
                    }
                    else
                        if (rec.Description.ToLower().IndexOf("s/n") > -1)
                    {
                        int p3 = rec.Description.ToLower().IndexOf("s/n");
                        // Unlike the branches above, this serial number keeps its leading "s/n"
                        // marker, because the substring starts at the match itself.
                        rec.SerialNumber = rec.Description.Substring(p3);
                        rec.Description = rec.Description.Substring(0, p3);
                    }
                    else
                        if (rec.Description.ToLower().IndexOf(", pn") > -1)
                    {
                        // This branch follows the same rules as the "p/n" branch above, except
                        // that here the "(" case without "110 v" extracts the part number
                        // directly.
                        int p1 = rec.Description.LastIndexOf(" ");
                        int p2 = rec.Description.Length;

                        if (rec.Description.IndexOf("(") == -1)
                        {
                            p2 = rec.Description.Length - p1;
                            string pn = rec.Description.Substring(p1, p2).Trim();
                            rec.PartNumber = pn;
                            rec.Description = rec.Description.Substring(0, rec.Description.IndexOf(","));
                            rec.Description = rec.Description + " (" + rec.PartNumber + ")";
                        }
                        else
                        {
                            if (rec.Description.ToLower().IndexOf("110 v") > -1)
                            {
                                p1 = p1 - 14;
                                p2 = rec.Description.LastIndexOf("(");
                                rec.PartNumber = rec.Description.Substring(p1, (p2 - p1)).Trim();
                                rec.Description = rec.Description.Substring(0, rec.Description.IndexOf(","));
                                rec.Description = rec.Description + " (" + rec.PartNumber + ")";
                                skipCapacityTable = true;
                            }
                            else
                            {
                                p2 = rec.Description.IndexOf("(") - p1;
                                string pn = rec.Description.Substring(p1, p2).Trim();
                                rec.PartNumber = pn;
                                rec.Description = rec.Description.Substring(0, rec.Description.IndexOf(","));
                                rec.Description = rec.Description + " (" + rec.PartNumber + ")";
                            }
                        }
                    }
                    else
                        if (rec.Description.ToLower().IndexOf("reorder number") > -1 && rec.Description.ToLower().IndexOf("reorder numbers") == -1)
                    {
                        // The part number is the first token after "reorder number", split on
                        // spaces or semicolons. For example, "Toner, Reorder Number X9; ..." gives
                        // "X9" and Description "Toner(X9)", with no space before "(".
                        int rn = rec.Description.ToLower().IndexOf("reorder number") + "reorder number".Length;
                        rec.PartNumber = rec.Description.Substring(rn).Trim().Split(' ', ';')[0];
                        rec.Description = rec.Description.Substring(0, rec.Description.IndexOf(","));
                        rec.Description = rec.Description + "(" + rec.PartNumber + ")";
                    }
                    else
                    {
                        if (rec.Description.ToLower().IndexOf("reorder numbers") > -1)
                        {
                            if (rec.Description.ToLower().IndexOf("(standard capacity)") > -1)
                            {
                                // For "(standard capacity)" descriptions, the part number is the
                                // text between the last space and the last comma, with commas
                                // removed. If the last comma comes before the last space, the
                                // length is negative and the catch clears PartNumber.
                                rec.PartNumber = rec.Description.Substring(rec.Description.LastIndexOf(" "), (rec.Description.LastIndexOf(",") - rec.Description.LastIndexOf(" "))).Trim().Replace(",", "");
                            }
                            else
                            {
                                int rns = rec.Description.ToLower().IndexOf("reorder numbers") + "reorder numbers".Length;
                                // Otherwise the part number is the first token after "reorder
                                // numbers", split on a space, semicolon or comma.
                                rec.PartNumber = rec.Description.Substring(rns).Trim().Split(' ', ';', ',')[0];
                            }                            
                            rec.Description = rec.Description.Substring(0, rec.Description.IndexOf(","));                            
                            rec.Description = rec.Description + "(" + rec.PartNumber + ")";
                        }


                    }
                }
                catch
                {
                    // Any parsing failure clears the part number. A description that was already
                    // rewritten stays rewritten.
                    rec.PartNumber = "";
                }

                // Removes separators left over from parsing so that the part number can match the
                // table keys below.
                rec.PartNumber = rec.PartNumber.Replace(",", "");
                rec.PartNumber = rec.PartNumber.Replace(";", "");

                if (rec.PartNumber.Length > 0)
                {
                    // The table is skipped for the "workcentre 6400x" model, for toner supplies
                    // and for the "110 V" case. The match is case-insensitive because the part
                    // number is lowered, and a part number that is not in the table keeps its
                    // current MaxCapacity.
                    if (device.Model.ToLower() != "workcentre 6400x" && rec.Type != SupplyType.Toner && !skipCapacityTable)
                    {
                        switch (rec.PartNumber.ToLower())
                        {
                            case "108r00668":
                            case "108r00669":
                            case "108r00670":
                            case "108r00671":
                                rec.MaxCapacity = 3000;
                                break;

                            case "108r00672": rec.MaxCapacity = 6000; break;

                            case "108r00688": rec.MaxCapacity = 1000; break;

                            case "108r00723":
                            case "108r00724":
                            case "108r00725":
                            case "108r00727":
                                rec.MaxCapacity = 3400;
                                break;

                            case "113r00711":
                            case "108r00796":
                            case "108r00675":
                                rec.MaxCapacity = 10000;
                                break;

                            case "113r00712": rec.MaxCapacity = 19000; break;

                            case "108r00717":
                            case "108r00718":
                                rec.MaxCapacity = 200000;
                                break;

                            case "006r01275": rec.MaxCapacity = 20000; break;

                            case "106r01294": rec.MaxCapacity = 35000; break;

                            // These four labels have no body, so they share the 14000 capacity
                            // with the three 106r labels below them.
                            case "108r00746":
                            case "108r00747":
                            case "108r00748":
                            case "108r00749":

                            case "106r01317":
                            case "106r01318":
                            case "106r01319":
                                rec.MaxCapacity = 14000;
                                break;

                            case "113r00736":
                            case "108r00676":
                            case "108r00774":
                            case "108r00775":
                            case "108r00776":
                            case "108r00777":
                                rec.MaxCapacity = 30000;
                                break;

                            case "106r01218":
                            case "106r01219":
                            case "106r01220":
                            case "106r01316":
                                rec.MaxCapacity = 12000;
                                break;

                            case "106r01221": rec.MaxCapacity = 18000; break;

                            case "115r00055":
                            case "115r00056":
                                rec.MaxCapacity = 100000;
                                break;

                            case "115r00059": rec.MaxCapacity = 150000; break;

                            case "106r01368":
                                rec.MaxCapacity = 22000;
                                break;

                            case "108r00815":
                            case "108r00816":
                                rec.MaxCapacity = 120000;
                                break;

                            case "604k62200":
                            case "604k62210":
                                rec.MaxCapacity = 600000;
                                break;
                        }
                    }
                }
                else if (device.Model.ToLower().Contains("workcentre 5020"))
                {
                    if (rec.Description.ToLower().Contains("toner"))
                    {
                        rec.MaxCapacity = 12000;
                    }
                    else
                    if (rec.Description.ToLower().Contains("drum"))
                    {
                        rec.MaxCapacity = 22000;
                    }
                }

                // Status is computed only when the unit is not 19 and the capacity is positive. A
                // raw level with capacity 0 and unit 7 is marked -3. In every other case,
                // including capacity -2, a status of zero or below falls back to the level.
                if (rec.Unit != 19 && rec.MaxCapacity > 0)
                    rec.CalcStatusSupply();
                else
                    if (rec.MaxCapacity == 0 && rec.Level > 100 && rec.Unit == 7)
                {
                    rec.StatusRemain = -3;
                    rec.Level = -3;
                }
                else
                {
                    if (rec.StatusRemain <= 0)
                        rec.StatusRemain = rec.Level;
                }
            }
        }
    }
}
