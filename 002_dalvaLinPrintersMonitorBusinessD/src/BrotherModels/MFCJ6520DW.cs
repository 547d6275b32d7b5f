/*
 * Builds the supply list and the set of page counters for one multifunction device model by
 * reading values over SNMP. The constructor stores the device in the inherited cj field, and every
 * query and every recorded counter or supply works on that device. The capability overrides set
 * fixed flags and make no network request. LoadCountersList reads fixed counters first and then
 * walks a per-paper-size table to add size counters. The paper counters read cj.IsColor, so they
 * depend on whether GetIsColor has already set that flag. LoadSuppliesList decodes a raw byte
 * block through PrivateMibInfoMaintenance and merges the result with the list the base class
 * built.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Supplies;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;
using System;
using System.Collections.Generic;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.BrotherModels
{
    public class MFCJ6520DW : BrotherStatistics
    {
        public MFCJ6520DW(Commons.Printer.PrinterDevice printerDevice)
        {
            cj = printerDevice;
        }

        /// <summary>
        /// The capabilities are fixed for this model: this override and the four after it each set
        /// their flag to true without asking the device.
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

        /// <summary>
        /// Each counter is created, filled from one or more SNMP values, and handed to
        /// Statistic.AddCounter at once, so the order of the blocks is the order in which counters
        /// are added.
        /// </summary>
        public override void LoadCountersList()
        {
            Commons.Counters.Counter cGeneral = new Commons.Counters.Counter(Commons.Counters.CounterType.General);
            
            // The general counter uses the OidGeneral value inherited from the base class; every
            // other OID in this method is written out in full.
            cGeneral.Total = SnmpHelper.GetResponseInt32(OidGeneral, cj);
            Statistic.AddCounter(cj, cGeneral);

            Commons.Counters.Counter cPrint = new Commons.Counters.Counter(Commons.Counters.CounterType.Print);
            
            cPrint.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.1", cj);
            cPrint.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.3", cj);
            cPrint.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.2", cj);
            Statistic.AddCounter(cj, cPrint);

            Commons.Counters.Counter cCopy = new Commons.Counters.Counter(Commons.Counters.CounterType.Copy);
            
            cCopy.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.4", cj);
            cCopy.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.6", cj);
            cCopy.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.5", cj);
            Statistic.AddCounter(cj, cCopy);

            Commons.Counters.Counter cScan = new Commons.Counters.Counter(Commons.Counters.CounterType.Scan);
            
            // The scan total is the sum of three separate values rather than one reading; for
            // example 10, 4 and 0 give a Total of 14.
            cScan.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.54.2.2.1.3.1", cj);
            cScan.Total += SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.54.2.2.1.3.2", cj);
            cScan.Total += SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.54.2.2.1.3.3", cj);
            Statistic.AddCounter(cj, cScan);

            Commons.Counters.Counter cFax = new Commons.Counters.Counter(Commons.Counters.CounterType.Fax);
            
            cFax.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.7", cj);
            cFax.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.8", cj);
            cFax.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.9", cj);
            Statistic.AddCounter(cj, cFax);

            Commons.Counters.Counter cA3 = new Commons.Counters.Counter(Commons.Counters.CounterType.A3);
            
            cA3.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3.2", cj);
            cA3.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3.1", cj);
            // The A3 Total is computed here, not read from the device: Mono 120 and Color 30 give
            // a Total of 150. The Other counter below follows the same rule.
            cA3.Total = cA3.Mono + cA3.Color;
            Statistic.AddCounter(cj, cA3);

            Commons.Counters.Counter cOther = new Commons.Counters.Counter(Commons.Counters.CounterType.Other);
            
            cOther.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3.4", cj);
            cOther.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3.3", cj);
            cOther.Total = cOther.Mono + cOther.Color;
            Statistic.AddCounter(cj, cOther);

            // The loop probes the paper-name column (52.1.1.2.n) until a row is missing or empty.
            // Afterwards count is one past the last populated row, for example rows 1 to 5 answer,
            // row 6 is empty, so count = 6. At least one request is always sent.
            int count = 0;
            do
            {
                count = count + 1;
            }
            while (!string.IsNullOrEmpty(SnmpHelper.GetResponse(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.2." + count.ToString(), cj)?.ToString()));

            int paperType = 0;
            // The bound i < count stops before the row that ended the probe loop, so only the
            // populated rows are read. Each of those rows is requested a second time here.
            for (int i = 1; i < count; i++)
            {
                // The value is parsed as an integer paper code, and a row whose value does not
                // parse is skipped without adding a counter.
                if (int.TryParse(SnmpHelper.GetResponse(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.2." + i.ToString(), cj).ToString(), out paperType))
                {
                    // Several codes share one counter type, for example 26, 893 and 894 all
                    // produce an A4 counter. A code that is not listed adds nothing. Each matching
                    // row creates its own counter, so two rows with codes in the same group add
                    // two separate counters of that type.
                    switch (paperType)
                    {
                        case 999:
                            Commons.Counters.Counter cUnknownPaper = new Commons.Counters.Counter(Commons.Counters.CounterType.UnknownPaper);
                            
                            cUnknownPaper.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + i.ToString(), cj);
                            // Mono is copied from Total only when the device is not flagged as
                            // color. GetIsColor in this class sets the flag to true, so if it has
                            // run before this method, each paper counter gets only a Total.
                            if (!cj.IsColor)
                            {
                                cUnknownPaper.Mono = cUnknownPaper.Total;
                            }
                            Statistic.AddCounter(cj, cUnknownPaper);
                            break;

                        case 26:
                        case 893:
                        case 894:
                            Commons.Counters.Counter cA4 = new Commons.Counters.Counter(Commons.Counters.CounterType.A4);
                            
                            cA4.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + i.ToString(), cj);
                            if (!cj.IsColor)
                            {
                                cA4.Mono = cA4.Total;
                            }
                            Statistic.AddCounter(cj, cA4);
                            break;

                        case 898:
                            Commons.Counters.Counter cA4_Letter = new Commons.Counters.Counter(Commons.Counters.CounterType.A4_Letter);
                            
                            cA4_Letter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + i.ToString(), cj);
                            if (!cj.IsColor)
                            {
                                cA4_Letter.Mono = cA4_Letter.Total;
                            }
                            Statistic.AddCounter(cj, cA4_Letter);
                            break;

                        case 25:
                        case 910:
                            Commons.Counters.Counter cA5 = new Commons.Counters.Counter(Commons.Counters.CounterType.A5);
                            
                            cA5.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + i.ToString(), cj);
                            if (!cj.IsColor)
                            {
                                cA5.Mono = cA5.Total;
                            }
                            Statistic.AddCounter(cj, cA5);
                            break;

                        case 46:
                            Commons.Counters.Counter cB4 = new Commons.Counters.Counter(Commons.Counters.CounterType.B4);
                            
                            cB4.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + i.ToString(), cj);
                            if (!cj.IsColor)
                            {
                                cB4.Mono = cB4.Total;
                            }
                            Statistic.AddCounter(cj, cB4);
                            break;

                        case 45:
                        case 100:
                        case 899:
                            Commons.Counters.Counter cB5 = new Commons.Counters.Counter(Commons.Counters.CounterType.B5);
                            
                            cB5.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + i.ToString(), cj);
                            if (!cj.IsColor)
                            {
                                cB5.Mono = cB5.Total;
                            }
                            Statistic.AddCounter(cj, cB5);
                            break;

                        case 890:
                            Commons.Counters.Counter cLedger = new Commons.Counters.Counter(Commons.Counters.CounterType.Ledger);
                            
                            cLedger.Total += SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + i.ToString(), cj);
                            if (!cj.IsColor)
                            {
                                cLedger.Mono = cLedger.Total;
                            }
                            Statistic.AddCounter(cj, cLedger);
                            break;

                        case 891:
                            Commons.Counters.Counter cA3_Bigger = new Commons.Counters.Counter(Commons.Counters.CounterType.A3AndBiggerSizes);
                            cA3_Bigger.Total += SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + i.ToString(), cj);
                            if (!cj.IsColor)
                            {
                                cA3_Bigger.Mono = cA3_Bigger.Total;
                            }
                            Statistic.AddCounter(cj, cA3_Bigger);
                            break;

                        case 2:
                        case 892:
                            Commons.Counters.Counter cLetter = new Commons.Counters.Counter(Commons.Counters.CounterType.Letter);
                            
                            cLetter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + i.ToString(), cj);
                            if (!cj.IsColor)
                            {
                                cLetter.Mono = cLetter.Total;
                            }
                            Statistic.AddCounter(cj, cLetter);
                            break;

                        case 3:
                        case 909:
                            Commons.Counters.Counter cLegal = new Commons.Counters.Counter(Commons.Counters.CounterType.Legal);
                            
                            cLegal.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + i.ToString(), cj);
                            if (!cj.IsColor)
                            {
                                cLegal.Mono = cLegal.Total;
                            }
                            Statistic.AddCounter(cj, cLegal);
                            break;

                        case 1:
                        case 895:
                            Commons.Counters.Counter cExecutive = new Commons.Counters.Counter(Commons.Counters.CounterType.Executive);
                            
                            cExecutive.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + i.ToString(), cj);
                            if (!cj.IsColor)
                            {
                                cExecutive.Mono = cExecutive.Total;
                            }
                            Statistic.AddCounter(cj, cExecutive);
                            break;

                        case 903:
                            Commons.Counters.Counter cFolio = new Commons.Counters.Counter(Commons.Counters.CounterType.Folio);
                            
                            cFolio.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + i.ToString(), cj);
                            if (!cj.IsColor)
                            {
                                cFolio.Mono = cFolio.Total;
                            }
                            Statistic.AddCounter(cj, cFolio);
                            break;
                    }
                }
            }
        }
        /// <summary>
        /// Takes the base class supply list, keeps only its entries whose ColorantValue is
        /// "NoApply", and then adds the Toner entries decoded from the device's raw status block,
        /// each converted to an Ink entry.
        /// </summary>
        public override void LoadSuppliesList()
        {
            base.LoadSuppliesList();

            List<Supply> transformedSupplyList = new List<Supply>();
            // When the raw status value comes back blank, the supply list comes from the base
            // loader and no byte parsing is attempted.
            if (SnmpHelper.GetResponse(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.8.0", cj).ToString().Trim() == string.Empty)
            {
                base.LoadSuppliesList();
                return;
            }

            try
            {
                string[] byteArray = null;
                // BitConverter.ToString writes each byte as two uppercase hex digits joined by
                // dashes, so the bytes 0x01, 0x04, 0x1F become "01-04-1F".
                string strHexBytesOriginal = System.BitConverter.ToString(SnmpHelper.GetResponseArray(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.8.0", cj) as byte[]).Trim();


                byteArray = strHexBytesOriginal.Trim().Split('-');

                // A single token after splitting on dashes means there were no dashes, so the text
                // is split on spaces instead. A one-byte block also takes this path and still
                // yields its single token.
                if (byteArray.Length == 1)
                {
                    byteArray = strHexBytesOriginal.Trim().Split(' ');
                }


                List<byte> garbageResponseBytes = new List<byte>();

                foreach (string item in byteArray)
                {
                    // byte.Parse with HexNumber turns each token back into a byte. A token that is
                    // not hex, such as an empty one, throws, and the exception reaches the caller
                    // through the catch block.
                    garbageResponseBytes.Add(byte.Parse(item, System.Globalization.NumberStyles.HexNumber));
                }

                // The parser is built from the byte list and DoParser must run before SuppliesList
                // is read, because the list is read straight after parsing.
                Engines.PrivateMibInfoMaintenance privateMibInfoMaintenance = new Engines.PrivateMibInfoMaintenance(garbageResponseBytes);
                privateMibInfoMaintenance.DoParser();
                transformedSupplyList = privateMibInfoMaintenance.SuppliesList;
            }
            catch
            {
                throw;
            }
            // The loop reads the original list and removes items from a copy, because removing
            // from a List while a foreach runs over it throws an InvalidOperationException.
            List<Supply> defaultSupplyList = new List<Supply>(cj.SuppliesList);

            foreach (Supply item in cj.SuppliesList)
            {
                if (item.ColorantValue != "NoApply")
                {
                    defaultSupplyList.Remove(item);
                }
            }
            // After this assignment the device holds only the base entries whose ColorantValue
            // equals "NoApply", and the decoded supplies are then added to that reduced list.
            cj.SuppliesList = defaultSupplyList;

            // Only decoded entries of type Toner are kept; each one is retyped as Ink, and entries
            // of any other type are not added.
            foreach (Supply supply in transformedSupplyList)
            {
                if (supply.Type == SupplyType.Toner)
                {
                    supply.Type = SupplyType.Ink;
                    // The level is set to the fixed value -3, and the description is built from
                    // the colorant, so a colorant of "Cyan" gives "Cyan Ink".
                    supply.Level = -3;
                    supply.Description = supply.ColorantValue + " Ink";
                    Statistic.AddSupply(cj, supply);
                }
            }
        }
    }
}
