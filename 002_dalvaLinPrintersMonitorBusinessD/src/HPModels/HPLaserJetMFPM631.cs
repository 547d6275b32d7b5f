/*
 * Reports fixed capabilities for one printer model and builds its supply list over SNMP.
 * LoadSuppliesList first walks the supply description column and creates one Supply per row. It
 * then reads colorant, capacity, type, level and unit for each supply by its position, rescales
 * values according to the unit, takes a part number from the last word of the description, and may
 * replace the capacity from a fixed part-number table. Counters are delegated to the
 * HPFutureSmartDefault engine, which works on the same device object.
 */
using System;
using System.Linq;
using NDDigital.Core.Net.Protocols.SNMP.SnmpV3;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.HPModels.Engines;
using dalvaLin.PrintersMonitor.Business.Commons.Supplies;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.HPModels
{
    public class HPLaserJetMFPM631 : HPStatistics
    {
        /// <summary>
        /// Every member below reads or writes this device object, which is stored in the field
        /// inherited from HPStatistics.
        /// </summary>
        public HPLaserJetMFPM631(PrinterDevice printerDevice)
        {
            _printerDevice = printerDevice;
        }

        #region HPStatistics Members

        /// <summary>
        /// The capability getters do not query the device; they assign fixed values for this model.
        /// </summary>
        public override void GetIsCopier()
        {
            _printerDevice.IsCopier = true;
        }

        public override void GetIsFax()
        {
            _printerDevice.IsFax = true;
        }

        public override void GetIsColor()
        {
            _printerDevice.IsColor = false;
        }

        public override void GetIsDuplex()
        {
            _printerDevice.IsDuplex = true;
        }

        public override void GetIsScan()
        {
            _printerDevice.IsScan = true;
        }

        /// <summary>
        /// Each stage loops over SuppliesList by position and treats position i as supply row i+1
        /// on the device. The list must therefore hold exactly the rows found by the walk, in walk
        /// order.
        /// </summary>
        public override void LoadSuppliesList()
        {
            int index = 1;

            // This is the walk cursor. GetNextResponse takes it by ref and the loop checks it
            // afterwards, so it moves forward one row per call.
            string myoid = ".1.3.6.1.2.1.43.11.1.1.6.1";

            #region Search for all Supplies setted on Device

            // The walk ends on any of three conditions: the returned OID leaves the description
            // column, a call throws, or a description comes back empty.
            while (true)
            {
                Supply s = new Supply();
                try
                {
                    object a = SnmpHelper.GetNextResponse(ref myoid, _printerDevice).ToString();

                    // After the last description row, the next OID belongs to another column.
                    // Stopping here keeps values from other columns out of the list.
                    if (!myoid.Contains("1.3.6.1.2.1.43.11.1.1.6.1"))
                    {
                        break;
                    }

                    if (a is string)
                    {
                        s.Description = a.ToString();
                        // Replaces '?', '‡' and 'Æ' with accented letters, so every '?' in the
                        // reply becomes 'ç'.
                        s.Description = s.Description.Replace("?", "ç").Replace("‡", "ç").Replace("Æ", "ã");
                    }
                    else if (a is OctetString)
                    {
                        if ((a as OctetString) != null)
                        {
                            s.Description = HexToString(a);
                        }
                        s.Description = s.Description.Replace("?", "ç").Replace("‡", "ç").Replace("Æ", "ã");
                    }
                }
                catch { break; }

                // An empty description also ends the walk, so a blank row hides any rows that come
                // after it.
                if (s.Description.Length == 0)
                {
                    break;
                }

                // Later stages work only on _printerDevice.SuppliesList and expect position i
                // there to be row i+1 of this walk.
                Statistic.AddSupply(_printerDevice, s);

                index++;
            }

            #endregion

            #region Get Color Index from Toner

            string myoid2 = ".1.3.6.1.2.1.43.11.1.1.3.1.";

            for (int i = 0; i < _printerDevice.SuppliesList.Count; i++)
            {
                Supply s = _printerDevice.SuppliesList[i];
                // The row number is the position plus one; for example, the third supply queries
                // the OID ending in .3.1.3. A ColorantIndex of 0 is treated below as having no
                // colorant entry.
                s.ColorantIndex = SnmpHelper.GetResponseInt32(myoid2 + Convert.ToString(i + 1), _printerDevice);
                // Records the description OID of this row; for example, position 0 gives the OID
                // ending in .6.1.1.
                s.ClientControlID = "1.3.6.1.2.1.43.11.1.1.6.1." + Convert.ToString(i + 1);
            }
            #endregion

            #region Get Color Value from Toner

            string myoid3 = ".1.3.6.1.2.1.43.12.1.1.4.1.";

            for (int i = 0; i < _printerDevice.SuppliesList.Count; i++)
            {
                Supply s = _printerDevice.SuppliesList[i];
                // With no colorant index, the colour is guessed from keywords in the description,
                // checked in the order black, cyan, magenta, yellow, and the first hit wins. For
                // example, 'Black Cartridge' gives black, while a description with no colour word
                // gives 'NoApply'.
                if (s.ColorantIndex == 0)
                {
                    if (s.Description.ToLower().IndexOf("black") > -1 || s.Description.ToLower().Contains("negro") ||
                        s.Description.ToLower().Contains("preto"))
                        s.ColorantValue = "black";
                    else if (s.Description.ToLower().IndexOf("cyan") > -1 || s.Description.ToLower().Contains("ciano"))
                        s.ColorantValue = "cyan";
                    else if (s.Description.ToLower().IndexOf("magenta") > -1)
                        s.ColorantValue = "magenta";
                    else if (s.Description.ToLower().IndexOf("yellow") > -1 || s.Description.ToLower().Contains("amarillo") || s.Description.ToLower().Contains("amarelo"))
                        s.ColorantValue = "yellow";
                    else
                        s.ColorantValue = "NoApply";
                }
                else
                {
                    try
                    {
                         // Looks the colour name up by the colorant index read earlier, not by
                         // supply position. A failed query is ignored and ColorantValue keeps its
                         // prior value.
                         s.ColorantValue = SnmpHelper.GetResponse(myoid3 + s.ColorantIndex,_printerDevice).ToString();
                    }
                    catch { }
                }
            }

            #endregion

            #region Get Max, Level and Type supplies

            string myoidMAX = ".1.3.6.1.2.1.43.11.1.1.8.1.";
            string myoidLevel = ".1.3.6.1.2.1.43.11.1.1.9.1.";
            string myoidType = ".1.3.6.1.2.1.43.11.1.1.5.1.";
            string myoidUnit = ".1.3.6.1.2.1.43.11.1.1.7.1.";

            for (int i = 0; i < _printerDevice.SuppliesList.Count; i++)
            {
                Supply s = _printerDevice.SuppliesList[i];

                // Four separate queries are made per row. The type number is cast straight to
                // SupplyType without any range check.
                s.MaxCapacity = SnmpHelper.GetResponseInt32(myoidMAX + Convert.ToString(i + 1), _printerDevice);
                s.Type = (SupplyType)SnmpHelper.GetResponseInt32(myoidType + Convert.ToString(i + 1), _printerDevice);
                s.Level = SnmpHelper.GetResponseInt32(myoidLevel + Convert.ToString(i + 1), _printerDevice);
                s.Unit = SnmpHelper.GetResponseInt32(myoidUnit + Convert.ToString(i + 1), _printerDevice);

            }

            #endregion

            #region Conversion of units, Calculate Supplies and define necessary values

            foreach (Supply supply in _printerDevice.SuppliesList)
            {
                // Unit 13 values are multiplied by 2.5 and rounded to the nearest even integer on
                // a tie. For example, 4000 becomes 10000 and 1001 becomes 2502 (from 2502.5). A
                // failed conversion, such as an overflow, marks the field with -2.
                if (supply.Unit == 13)
                {
                    try
                    {
                        Double calc = Convert.ToDouble(supply.MaxCapacity) * 2.5;
                        supply.MaxCapacity = Convert.ToInt32(calc);
                    }
                    catch
                    {
                        supply.MaxCapacity = -2;
                    }
                    try
                    {
                        Double calc = Convert.ToDouble(supply.Level) * 2.5;
                        supply.Level = Convert.ToInt32(calc);
                    }
                    catch
                    {
                        supply.Level = -2;
                    }
                }
                else if (supply.Unit == 15 && supply.MaxCapacity > 0)
                {
                    // Unit 15 applies only when MaxCapacity is positive. Capacity is multiplied by
                    // 4 for black and by 7 for the colours, and Level is then read as a percentage
                    // of the new capacity using integer division. For example, black with max 10
                    // and level 50 gives max 40 and level 50*40/100 = 20. A description with no
                    // colour word leaves both values untouched.
                    if (supply.Description.ToLower().IndexOf("black") > -1)
                    {
                        supply.MaxCapacity = supply.MaxCapacity * 4;
                        supply.Level = supply.Level * supply.MaxCapacity / 100;
                    }
                    else if (supply.Description.ToLower().IndexOf("cyan") > -1)
                    {
                        supply.MaxCapacity = supply.MaxCapacity * 7;
                        supply.Level = supply.Level * supply.MaxCapacity / 100;
                    }
                    else if (supply.Description.ToLower().IndexOf("yellow") > -1)
                    {
                        supply.MaxCapacity = supply.MaxCapacity * 7;
                        supply.Level = supply.Level * supply.MaxCapacity / 100;
                    }
                    else if (supply.Description.ToLower().IndexOf("magenta") > -1)
                    {
                        supply.MaxCapacity = supply.MaxCapacity * 7;
                        supply.Level = supply.Level * supply.MaxCapacity / 100;
                    }
                }
                else if (supply.Unit == 18)
                {
                    // Unit 18 values are divided by 2612.464 and rounded; for example, 26125 gives
                    // 10.
                    var calc = Convert.ToDouble(supply.MaxCapacity) / 2612.464;
                    supply.MaxCapacity = Convert.ToInt32(calc);

                    calc = Convert.ToDouble(supply.Level) / 2612.464;
                    supply.Level = Convert.ToInt32(calc);
                }
                else if (supply.Unit == 19)
                {
                    // Unit 19 supplies get capacity -2 and are handled separately again in the
                    // status step below.
                    supply.MaxCapacity = -2;
                }

                try
                {
                    // The last space-separated word of the description becomes the part number;
                    // for example, 'Toner Cartridge ab123c' gives 'ab123c'. With no space,
                    // LastIndexOf returns -1, Substring throws and the catch clears PartNumber.
                    int size = supply.Description.LastIndexOf(" ");
                    int lenght = supply.Description.Length - size;
                    string _part = supply.Description.Substring(size, lenght).Trim();

                    // Words containing 110, 220 or none are not kept; for example, a description
                    // ending in '220V' leaves PartNumber empty.
                    if (_part.ToLower().Contains("110") ||
                            _part.ToLower().Contains("220") ||
                            _part.ToLower().Contains("none"))
                    {
                        supply.PartNumber = string.Empty;
                    }
                    else
                    {
                        supply.PartNumber = _part;
                    }

                    // These type remaps sit inside the try, so they are skipped whenever
                    // part-number extraction throws.
                    if (supply.Type == SupplyType.Fuser) { supply.Type = SupplyType.MaintenanceKit; }
                    if (supply.Type == SupplyType.Other) { supply.Type = SupplyType.PaperFeed; }


                }
                catch
                {
                    supply.PartNumber = string.Empty;
                }

                if (supply.PartNumber.Length > 0)
                {
                    // The match ignores case, and a known part number overrides whatever
                    // MaxCapacity the unit step produced. Level is not rescaled to match, and
                    // unknown part numbers keep the device value.
                    switch (supply.PartNumber.ToLower())
                    {
                        case "c4127x":
                            supply.MaxCapacity = 10000;
                            break;
                        case "q1338a":
                            supply.MaxCapacity = 12000;
                            break;
                        case "c8061x":
                            supply.MaxCapacity = 10000;
                            break;
                        case "c8061a":
                            supply.MaxCapacity = 6000;
                            break;
                        case "c7115a":
                            supply.MaxCapacity = 2500;
                            break;
                        case "q2612a":
                            supply.MaxCapacity = 2000;
                            break;
                        case "c4092a":
                            supply.MaxCapacity = 2500;
                            break;
                        case "q2624a":
                            supply.MaxCapacity = 2500;
                            break;
                        case "q5949a":
                            supply.MaxCapacity = 2500;
                            break;
                        case "c7115x":
                            supply.MaxCapacity = 3500;
                            break;
                        case "q2613a":
                            supply.MaxCapacity = 2500;
                            break;
                        case "q2613x":
                            supply.MaxCapacity = 4000;
                            break;
                        case "q5949x":
                            supply.MaxCapacity = 6000;
                            break;
                        case "q7553a":
                            supply.MaxCapacity = 3000;
                            break;
                        case "q7553x":
                            supply.MaxCapacity = 7000;
                            break;
                        case "c4096a":
                            supply.MaxCapacity = 5000;
                            break;
                        case "q2610a":
                            supply.MaxCapacity = 6000;
                            break;
                        case "q6511a":
                            supply.MaxCapacity = 6000;
                            break;
                        case "q6511x":
                            supply.MaxCapacity = 12000;
                            break;
                        case "q7551a":
                            supply.MaxCapacity = 6500;
                            break;
                        case "q7551x":
                            supply.MaxCapacity = 13000;
                            break;
                        case "c3906a":
                            supply.MaxCapacity = 2500;
                            break;
                        case "ce255a":
                            supply.MaxCapacity = 6000;
                            break;
                        case "ce255x":
                            supply.MaxCapacity = 12000;
                            break;
                        case "cc530a":
                            supply.MaxCapacity = 3500;
                            break;
                        case "cc531a":
                            supply.MaxCapacity = 2800;
                            break;
                        case "cc532a":
                            supply.MaxCapacity = 2800;
                            break;
                        case "cc533a":
                            supply.MaxCapacity = 2800;
                            break;
                        case "ce505a":
                            supply.MaxCapacity = 2300;
                            break;
                        case "ce505x":
                            supply.MaxCapacity = 6500;
                            break;
                    }
                }

                // Unit 19 supplies copy Level straight into StatusRemain; every other supply goes
                // through CalcStatusSupply.
                if (supply.Unit == 19)
                {
                    supply.StatusRemain = supply.Level;
                }
                else
                {
                    supply.CalcStatusSupply();
                }
            }

            #endregion

            #region Get SerialNumber from Supplies

            // Serial numbers are read row by row until the first empty result. Supplies after that
            // point keep their existing SerialNumber.
            for (int i = 0; i < _printerDevice.SuppliesList.Count; i++)
            {
                _printerDevice.SuppliesList[i].SerialNumber = GetSerialNumberFromSupply(i + 1);

                if (_printerDevice.SuppliesList[i].SerialNumber.Length == 0)
                {
                    break;
                }
            }

            #endregion

            return;

        }



        /// <summary>
        /// Builds a per-row OID from supplyID (for example, 2 gives the OID ending in .1.3.2.0) and
        /// drops the first two characters of the reply. Any failure, including a reply shorter than
        /// two characters, yields an empty string, which also stops the caller's loop.
        /// </summary>
        private string GetSerialNumberFromSupply(int supplyID)
        {
            try
            {
                return SnmpHelper.GetResponse(".1.3.6.1.4.1.11.2.3.9.4.2.1.4.1.10.1.1.3." + supplyID + ".0", _printerDevice).ToString().Substring(2);
            }
            catch
            {
                return string.Empty;
            }
        }


        /// <summary>
        /// This class adds no counter logic of its own; the engine reads and fills counters on the
        /// same device.
        /// </summary>
        public override void LoadCountersList()
        {
            HPFutureSmartDefault eng = new HPFutureSmartDefault(_printerDevice);
            eng.LoadCountersList();
        }

        #endregion
    }
}
