/*
 * Builds Toshiba device statistics over SNMP. A static factory picks a model-specific subclass
 * from the lower-cased model name, and the shared overrides read the serial number, firmware,
 * duplex flag, page counters and supplies from the device. Counters are read from fixed OIDs and
 * added to the printer one by one. The Print and Copy totals are derived afterwards from the A3/A4
 * entries already in the printer's counter list. Supplies are found by walking the description
 * column with GetNext until the returned OID leaves it, and each row's other columns are then read
 * by its index.
 */
#region

using System;
using System.Collections.Generic;
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.Commons.Supplies;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.ToshibaModels;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.ToshibaModels.Engines;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;

#endregion

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers
{
    /// <summary>
    /// Abstract base for every class that GetToshibaInstance returns. Each branch assigns its
    /// object to a ToshibaStatistics variable, so all of them derive from this class and inherit
    /// these overrides unless they replace them.
    /// </summary>
    public abstract class ToshibaStatistics : Statistic
    {
        #region Constants

        /// <summary>
        /// Read only by GetFirmwareVersion, which also quotes it in its error message.
        /// </summary>
        private const string OID_FIRMWARE = ".1.3.6.1.4.1.1129.2.3.50.1.2.4.1.8.1.1";

        #endregion
        
        /// <summary>
        /// Returns a new statistics object for the device, or a ToshibaDefaultEngine2 when the
        /// model is not listed.
        /// </summary>
        internal static ToshibaStatistics GetToshibaInstance(PrinterDevice printerDevice)
        {
            // Runs first because the switch below reads printerDevice.Model. Passed by ref, so the
            // call can replace the caller's reference.
            LoadModelName(ref printerDevice);

            ToshibaStatistics statistic = null;
            // Matches the whole lower-cased model exactly, not a substring: "E-STUDIO3520C" picks
            // ToshibaStudio3520c, while "e-studio3520c series" falls to the default.
            switch (printerDevice.Model.ToLower())
            {
                case "e-studio3520c":
                    statistic = new ToshibaStudio3520c(printerDevice);
                    break;
                case "e-studio500s":
                    statistic = new ToshibaeStudio500s(printerDevice);
                    break;
                case "e-studio263cs":
                    statistic = new Toshiba263cs(printerDevice);
                    break;
                case "e-studio264cs":
                    statistic = new Toshiba264cs(printerDevice);
                    break;
                // Several models share one class: 382p and 383p here, 430s and 530s, and 385s,
                // 305cs and 305cp further down.
                case "e-studio382p":
                case "e-studio383p":
                    statistic = new Toshiba382p(printerDevice);
                    break;
                case "e-studio403s":
                    statistic = new Toshiba403s(printerDevice);
                    break;
                case "e-studio430s":
                case "e-studio530s":
                    statistic = new Toshiba430S(printerDevice);
                    break;
                case "e-studio477s":
                    statistic = new ToshibaeStudio477s(printerDevice);
                    break;
                case "e-studio2555c":
                    statistic = new ToshibaeStudio2555c(printerDevice);
                    break;
                case "e-studio306lp":
                    statistic = new ToshibaeStudio306lp(printerDevice);
                    break;
                case "e-studio233":
                    statistic = new ToshibaeStudio233(printerDevice);
                    break;
                case "e-studio256":
                    statistic = new ToshibaeStudio256(printerDevice);
                    break;
                case "e-studio2540c":
                    statistic = new ToshibaeStudio2540c(printerDevice);
                    break;
                case "e-studio856":
                    statistic = new ToshibaeStudio856(printerDevice);
                    break;
                case "e-studio350":
                    statistic = new ToshibaeStudio350(printerDevice);
                    break;
                case "e-studio6540c":
                    statistic = new ToshibaeStudio6540c(printerDevice);
                    break;
                case "e-studio3555c":
                    statistic = new ToshibaeStudio3555c(printerDevice);
                    break;
                case "e-studio2050c":
                    statistic = new ToshibaeStudio2050c(printerDevice);
                    break;
                case "e-studio527s":
                    statistic = new ToshibaeStudio527s(printerDevice);
                    break;
                case "e-studio262cp":
                    statistic = new ToshibaeStudio262CP(printerDevice);
                    break;
                case "e-studio385s":
                case "e-studio305cs":
                case "e-studio305cp":
                    statistic = new ToshibaeStudio385s(printerDevice);
                    break;
                case "e-studio2550c":
                    statistic = new ToshibaeStudio2550C(printerDevice);
                    break;
                case "e-studio6560c":
                    statistic = new ToshibaeStudio6560C(printerDevice);
                    break;
                case "e-studio855":
                    statistic = new ToshibaeStudios855(printerDevice);
                    break;
                case "e-studio456":
                    statistic = new ToshibaeStudio456(printerDevice);
                    break;
                case "e-studio457":
                    statistic = new ToshibaeStudio457(printerDevice);
                    break;
                case "ToshibaDefaultEngine":
                    statistic = new ToshibaDefaultEngine2(printerDevice);
                    break;
                case "e-studio3040c":
                    statistic = new ToshibaeStudio3040c(printerDevice);
                    break;
                case "e-studio857":
                    statistic = new ToshibaeStudio857(printerDevice);
                    break;
                case "e-studio6508a":
                    statistic = new ToshibaeStudio6508a(printerDevice);
                    break;
                case "e-studio287cs":
                    statistic = new ToshibaeStudio287cs(printerDevice);
                    break;
                case "e-studio408s":
                    statistic = new ToshibaeStudio408S(printerDevice);
                    break;
                case "e-studio478s":
                    statistic = new ToshibaeStudio478s(printerDevice);
                    break;
                case "e-studio6516ac":
                    statistic = new ToshibaeStudio6516ac(printerDevice);
                    break;
                
                case "e-studio6525ac":
                    statistic = new ToshibaeSTUDIO6525AC(printerDevice);
                    break;
                
                
                // Every branch assigns a new object, so the method never returns null.
                default:
                    statistic = new ToshibaDefaultEngine2(printerDevice);
                    break;
            }

            return statistic;
        }

        /// <summary>
        /// Keeps the base result and adds one rule: any model whose name contains "282" is forced
        /// to duplex, whatever the base set.
        /// </summary>
        public override void GetIsDuplex()
        {
            base.GetIsDuplex();

            if (Printer.Model.ToLower().Contains("282"))
            {
                Printer.IsDuplex = true;
            }
        }

        /// <summary>
        /// Reads the general serial OID first, re-reads from a second OID for certain models or on
        /// an empty reply, and runs whichever value was kept through ClearSerialNumber.
        /// </summary>
        public override string GetSerialNumber()
        {
            string strSerialNumber = SnmpHelper.GetResponse(".1.3.6.1.2.1.43.5.1.1.17.1", this.Printer).ToString();
            // An empty first reply switches OIDs whatever the model. Otherwise the model must
            // contain one of the fragments past its first character: "e-studio382p" gives IndexOf
            // 9, so it switches.
            if ((Printer.Model.ToLower().IndexOf("382p") > 0) ||
                (Printer.Model.ToLower().IndexOf("403s") > 0) ||
                (strSerialNumber.Length == 0) || (Printer.Model.ToLower().IndexOf("263") > 0))
            {
                strSerialNumber = SnmpHelper.GetResponse(".1.3.6.1.4.1.2001.1.1.1.1.11.1.10.45.0", this.Printer).ToString();
            }

            // Both paths pass through ClearSerialNumber, so the fallback value is treated the same
            // way as the first.
            strSerialNumber = ClearSerialNumber(strSerialNumber);

            return strSerialNumber;
        }

        /// <summary>
        /// Any exception from the read or its ToString is caught and reported through
        /// ShowErrorMessage with the device identity, and the method then returns an empty string.
        /// </summary>
        public override string GetFirmwareVersion()
        {
            var firmware = string.Empty;
            try
            {
                firmware = SnmpHelper.GetResponse(OID_FIRMWARE, this.Printer).ToString();
            }
            catch (Exception e)
            {
                ShowErrorMessage($"{Printer.Identify()} failed to capture firmware from {OID_FIRMWARE}.", $"Exception {e}");
            }
            return firmware;
        }

        /// <summary>
        /// Adds counters in a fixed order. The Print and Copy blocks sum counters added earlier, so
        /// they must stay after the A3/A4 print and copy blocks.
        /// </summary>
        public override void LoadCountersList()
        {
            Counter counter = new Counter(CounterType.General);
            // OidGeneral is inherited; the general counter carries only a Total.
            counter.Total = SnmpHelper.GetResponseInt32(OidGeneral, Printer);
            AddCounter(this.Printer, counter);

            Counter counterA3 = new Counter(CounterType.A3AndBiggerSizes);
            // Colour is the sum of sub-indexes 1 and 2, mono is 3, and Total is the device's own
            // value at 4. Total is read rather than computed, so it need not equal Color + Mono.
            counterA3.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1129.2.3.50.1.3.21.6.1.207.1.1", Printer);
            counterA3.Color += SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1129.2.3.50.1.3.21.6.1.207.1.2", Printer);
            counterA3.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1129.2.3.50.1.3.21.6.1.207.1.3", Printer);
            counterA3.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1129.2.3.50.1.3.21.6.1.207.1.4", Printer);
            AddCounter(this.Printer, counterA3);

            Counter counterA4 = new Counter(CounterType.A4);
            counterA4.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1129.2.3.50.1.3.21.6.1.208.1.1", Printer);
            counterA4.Color += SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1129.2.3.50.1.3.21.6.1.208.1.2", Printer);
            counterA4.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1129.2.3.50.1.3.21.6.1.208.1.3", Printer);
            counterA4.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1129.2.3.50.1.3.21.6.1.208.1.4", Printer);
            AddCounter(this.Printer, counterA4);

            Counter counterA3Print = new Counter(CounterType.A3Print);
            // Print counters take colour from sub-index 1 only, unlike the size and copy blocks,
            // which add sub-index 2.
            counterA3Print.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1129.2.3.50.1.3.21.6.1.209.1.1", Printer);
            counterA3Print.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1129.2.3.50.1.3.21.6.1.209.1.3", Printer);
            counterA3Print.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1129.2.3.50.1.3.21.6.1.209.1.4", Printer);
            AddCounter(this.Printer, counterA3Print);

            Counter counterA4Print = new Counter(CounterType.A4Print);
            counterA4Print.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1129.2.3.50.1.3.21.6.1.210.1.1", Printer);
            counterA4Print.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1129.2.3.50.1.3.21.6.1.210.1.3", Printer);
            counterA4Print.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1129.2.3.50.1.3.21.6.1.210.1.4", Printer);
            AddCounter(this.Printer, counterA4Print);

            // The loop scans whatever Printer.CountersList holds at this point, which picks up the
            // A3Print and A4Print entries added above. Negative colour values are skipped, but
            // mono is always added, and Total is recomputed on each pass so it ends as the full
            // sum. Example: A4Print colour 10, mono 50 and A3Print colour -1, mono 5 give colour
            // 10, mono 55, total 65.
            Counter counterPrint = new Counter(CounterType.Print);
            // PRINT = >=Pag. A4 Imp + A3 Imp

            foreach (var counter1 in Printer.CountersList)
            {
                if (counter1.Type == CounterType.A4Print || counter1.Type == CounterType.A3Print)
                {
                    if (counter1.Color > 0)
                        counterPrint.Color += counter1.Color;
                    counterPrint.Mono += counter1.Mono;
                    counterPrint.Total = counterPrint.Mono + counterPrint.Color;

                }
            }
            AddCounter(this.Printer, counterPrint);
            // Copy size counters follow the same layout as the A3/A4 blocks, with colour summed
            // from sub-indexes 1 and 2.
            Counter counterA3Copy = new Counter(CounterType.A3Copy);
            counterA3Copy.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1129.2.3.50.1.3.21.6.1.211.1.1", Printer);
            counterA3Copy.Color += SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1129.2.3.50.1.3.21.6.1.211.1.2", Printer);
            counterA3Copy.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1129.2.3.50.1.3.21.6.1.211.1.3", Printer);
            counterA3Copy.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1129.2.3.50.1.3.21.6.1.211.1.4", Printer);
            AddCounter(this.Printer, counterA3Copy);

            Counter counterA4Copy = new Counter(CounterType.A4Copy);
            counterA4Copy.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1129.2.3.50.1.3.21.6.1.212.1.1", Printer);
            counterA4Copy.Color += SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1129.2.3.50.1.3.21.6.1.212.1.2", Printer);
            counterA4Copy.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1129.2.3.50.1.3.21.6.1.212.1.3", Printer);
            counterA4Copy.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1129.2.3.50.1.3.21.6.1.212.1.4", Printer);
            AddCounter(this.Printer, counterA4Copy);

            // Relies on A3Copy and A4Copy having been added just above; it is built the same way
            // as the Print counter.
            Counter counterCopy = new Counter(CounterType.Copy);
            // Same colour-and-mono sum as the Print total, applied to the A3/A4 copy counters.
            foreach (var counter1 in Printer.CountersList)
            {
                if (counter1.Type == CounterType.A4Copy || counter1.Type == CounterType.A3Copy)
                {
                    if (counter1.Color > 0)
                        counterCopy.Color += counter1.Color;
                    counterCopy.Mono += counter1.Mono;
                    counterCopy.Total = counterCopy.Mono + counterCopy.Color;
                }
            }
            AddCounter(this.Printer, counterCopy);

            // Fax-received counters carry only a Total, taken from sub-index 4.
            Counter counterA3FaxReceived = new Counter(CounterType.A3FaxReceived);
            counterA3FaxReceived.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1129.2.3.50.1.3.21.6.1.217.1.4", Printer);
            AddCounter(this.Printer, counterA3FaxReceived);

            Counter counterA4FaxReceived = new Counter(CounterType.A4FaxReceived);
            counterA4FaxReceived.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1129.2.3.50.1.3.21.6.1.218.1.4", Printer);
            AddCounter(this.Printer, counterA4FaxReceived);

            // Scan and FaxSent each add two separate device totals into a single counter.
            Counter counterScan = new Counter(CounterType.Scan);
            counterScan.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1129.2.3.50.1.3.21.6.1.219.1.4", Printer);
            counterScan.Total += SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1129.2.3.50.1.3.21.6.1.220.1.4", Printer);
            AddCounter(this.Printer, counterScan);

            Counter counterFaxSent = new Counter(CounterType.FaxSent);
            counterFaxSent.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1129.2.3.50.1.3.21.6.1.223.1.4", Printer);
            counterFaxSent.Total += SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1129.2.3.50.1.3.21.6.1.224.1.4", Printer);
            AddCounter(this.Printer, counterFaxSent);
        }

        /// <summary>
        /// Starts from a fresh list on each call, then walks the description column row by row and
        /// reads the other columns of each row by its index.
        /// </summary>
        public override void LoadSuppliesList()
        {
            Printer.SuppliesList = new List<Supply>();
            string oid = ".1.3.6.1.2.1.43.11.1.1.6.1";
            int id;

            // Ends only when GetNextResponse moves oid outside the description column. The reply
            // read on that last step belongs to another column and is dropped together with its
            // Supply.
            while (true)
            {
                Supply lexSupply = new Supply();
                lexSupply.Description = SnmpHelper.GetNextResponse(ref oid, Printer).ToString();
                // Contains without the leading dot matches the returned OID with or without one.
                if (!oid.Contains("1.3.6.1.2.1.43.11.1.1.6.1"))
                    break;
                else
                {
                    // The row index is the last OID segment, e.g. "...43.11.1.1.6.1.3" gives 3,
                    // and it keys every column read below. A non-numeric segment makes
                    // Convert.ToInt32 throw.
                    id = Convert.ToInt32(oid.Substring(oid.LastIndexOf(".") + 1));
                    lexSupply.ClientControlID = id.ToString();
                    // The raw integer reply is cast to SupplyType as it is.
                    lexSupply.Type = (SupplyType) SnmpHelper.GetResponseInt32(".1.3.6.1.2.1.43.11.1.1.5.1." + id.ToString(), Printer);
                    // The colorant text comes from a different table at the same index and is
                    // mapped to a colour name by GetColorantValue.
                    lexSupply.ColorantValue =
                        GetColorantValue(SnmpHelper
                            .GetResponse(".1.3.6.1.2.1.43.12.1.1.4.1." + id.ToString(), Printer)
                            .ToString());
                    lexSupply.Level =
                        SnmpHelper.GetResponseInt32(".1.3.6.1.2.1.43.11.1.1.9.1." + id.ToString(), Printer);
                    lexSupply.MaxCapacity =
                        SnmpHelper.GetResponseInt32(".1.3.6.1.2.1.43.11.1.1.8.1." + id.ToString(), Printer);
                    lexSupply.Unit =
                        SnmpHelper.GetResponseInt32(".1.3.6.1.2.1.43.11.1.1.7.1." + id.ToString(), Printer);

                   

                    // Unit 19 bypasses CalcStatusSupply: Level is copied to StatusRemain as it is,
                    // and MaxCapacity is then set to -2. For other units, CalcStatusSupply runs
                    // while the device's MaxCapacity is still in place.
                    if (lexSupply.Unit != 19)
                    {
                        lexSupply.CalcStatusSupply();
                    }
                    else
                    {
                        lexSupply.StatusRemain = lexSupply.Level;
                    }

                    if (lexSupply.Unit == 19)
                    {
                        lexSupply.MaxCapacity = -2;
                    }

                    // Models whose name contains "series printer" always take Level as
                    // StatusRemain, overriding whatever CalcStatusSupply set.
                    if (Printer.Model.ToLower().IndexOf("series printer") > -1)
                    {
                        lexSupply.StatusRemain = lexSupply.Level;
                    }

                    AddSupply(this.Printer, lexSupply);

                }
            }
        }

        /// <summary>
        /// Clamps a negative colour count to zero and leaves zero and positive values unchanged;
        /// subclasses can call it on their counters.
        /// </summary>
        protected static void CheckNegativeValueOnColorCounter(Counter counter)
        {
            counter.Color = (counter.Color < 0) ? 0 : counter.Color;
        }

        /// <summary>
        /// Maps free-text colorant descriptions to fixed colour names by case-insensitive substring
        /// match, including Spanish and Portuguese words for black, cyan and yellow. Checks run in
        /// order and the first hit wins, so "Black/Blue" returns Black. Text with no match returns
        /// "NoApply".
        /// </summary>
        private string GetColorantValue(string lexColorValue)
        {
            if ((lexColorValue.ToLower().IndexOf("black") > -1) || (lexColorValue.ToLower().Contains("negro")) ||
                (lexColorValue.ToLower().Contains("preto")))
            {
                return "Black";
            }

            if ((lexColorValue.ToLower().IndexOf("cyan") > -1) || (lexColorValue.ToLower().Contains("ciano")))
            {
                return "Cyan";
            }

            if (lexColorValue.ToLower().IndexOf("magenta") > -1)
            {
                return "Magenta";
            }

            if ((lexColorValue.ToLower().IndexOf("yellow") > -1) || (lexColorValue.ToLower().Contains("amarillo")) ||
                (lexColorValue.ToLower().Contains("amarelo")))
            {
                return "Yellow";
            }

            if (lexColorValue.ToLower().IndexOf("white") > -1)
            {
                return "White";
            }

            if (lexColorValue.ToLower().IndexOf("red") > -1)
            {
                return "Red";
            }

            if (lexColorValue.ToLower().IndexOf("green") > -1)
            {
                return "Green";
            }

            if (lexColorValue.ToLower().IndexOf("blue") > -1)
            {
                return "Blue";
            }

            return "NoApply";
        }
    }
}
