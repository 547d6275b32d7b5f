/*
 * Reports fixed capabilities for a monochrome multifunction model and builds its supply list over
 * SNMP, using the same staged flow as HPLaserJetMFPM631: walk the description column, read
 * colorant, capacity, type, level and unit per position, rescale by unit, set part numbers and
 * capacities, then read serial numbers. It differs in three ways: it keeps a part number only when
 * it fits a six-character pattern, it ignores a type of zero, and it ends with a pass that
 * reassigns types and reads level and part number from fixed rows. LoadSuppliesList throws if
 * fewer than four supplies are found, and counters are delegated to the HPFutureSmartDefault
 * engine.
 */
using System;
using System.Linq;
using HtmlAgilityPack;
using System.Xml.XPath;
using System.Text.RegularExpressions;
using NDDigital.Core.Net.Protocols.SNMP.SnmpV3;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.HPModels.Engines;
using dalvaLin.PrintersMonitor.Business.Commons.Supplies;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.HPModels
{
    public class HPLaserjetMFPM630 : HPStatistics
    {
        /// <summary>
        /// Every member below reads or writes this device object, which is stored in the field
        /// inherited from HPStatistics.
        /// </summary>
        public HPLaserjetMFPM630(PrinterDevice printerDevice)
        {
            _printerDevice = printerDevice;
        }

        #region HPStatistics Members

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
            // The walk ends when the returned OID leaves the description column, when a call
            // throws, or when a description comes back empty.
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

                // An empty description ends the walk, so a blank row hides any rows that come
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
                // The row number is the position plus one; for example, the second supply queries
                // the OID ending in .3.1.2. An index of 0 means the colour is guessed from the
                // description below.
                s.ColorantIndex = SnmpHelper.GetResponseInt32(myoid2 + Convert.ToString(i + 1),_printerDevice);
                // Records the description OID of this row; for example, position 0 gives the OID
                // ending in .6.1.1.
                s.ClientControlID = "1.3.6.1.2.1.43.11.1.1.6.1." + Convert.ToString(i+1);
            }
            #endregion

            #region Get Color Value from Toner

            string myoid3 = ".1.3.6.1.2.1.43.12.1.1.4.1.";

            for (int i = 0; i < _printerDevice.SuppliesList.Count; i++)
            {
                Supply s = _printerDevice.SuppliesList[i];
                // With no colorant index, keywords are checked in the order black, cyan, magenta,
                // yellow, and the first hit wins; no hit gives 'NoApply'. Otherwise the colour is
                // looked up by colorant index without a try, so a failed query ends
                // LoadSuppliesList with an exception.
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
                    s.ColorantValue = SnmpHelper.GetResponse(myoid3 + s.ColorantIndex, _printerDevice).ToString();
            }

            #endregion


            #region Get Max Capacity from Toner
            string myoidMAX = ".1.3.6.1.2.1.43.11.1.1.8.1.";
            string myoidLevel = ".1.3.6.1.2.1.43.11.1.1.9.1.";
            string myoidType = ".1.3.6.1.2.1.43.11.1.1.5.1.";
            string myoidUnit = ".1.3.6.1.2.1.43.11.1.1.7.1.";

            for (int i = 0; i < _printerDevice.SuppliesList.Count; i++)
            {
                Supply s = _printerDevice.SuppliesList[i];

                // Four separate queries are made per row, and the type number is cast to
                // SupplyType without any range check.
                s.MaxCapacity = SnmpHelper.GetResponseInt32(myoidMAX + Convert.ToString(i + 1),_printerDevice);
                SupplyType type = (SupplyType)SnmpHelper.GetResponseInt32(myoidType + Convert.ToString(i + 1),_printerDevice);
                // A type of 0 is not written, so the supply keeps whatever Type it already had.
                if (type != 0)
                {
                    s.Type = type;
                }
                s.Level = SnmpHelper.GetResponseInt32(myoidLevel + Convert.ToString(i + 1), _printerDevice);
                s.Unit = SnmpHelper.GetResponseInt32(myoidUnit + Convert.ToString(i + 1), _printerDevice);

            }
            #endregion

            #region Conversion of units | Calculate Supplies| necessary values
            foreach (Supply supply in _printerDevice.SuppliesList)
            {

                // Unit 13 values are multiplied by 2.5 and rounded to the nearest even integer on
                // a tie. For example, 4000 becomes 10000 and 1001 becomes 2502. A failed
                // conversion marks the field with -2.
                if(supply.Unit == 13)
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
                    // 4 for black and by 7 for the colours, and Level then becomes a percentage of
                    // the new capacity using integer division. For example, max 10 and level 50
                    // for black gives max 40 and level 20.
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
                    // Takes the last space-separated word of the description. With no space,
                    // LastIndexOf returns -1, Substring throws and the catch clears PartNumber.
                    int size = supply.Description.LastIndexOf(" ");
                    int lenght = supply.Description.Length - size;
                    string _part = supply.Description.Substring(size, lenght).Trim();

                    // The pattern is two non-space characters, three digits and one non-space
                    // character. Combined with the length check, it must match the whole word, so
                    // 'ab123c' is kept while '220V' or 'ab12' leaves PartNumber empty.
                    Regex r = new Regex("\\S\\S\\d\\d\\d\\S");

                    if (r.IsMatch(_part) && _part.Length == 6)
                    {
                        supply.PartNumber = _part;
                    }
                    else
                    {
                        supply.PartNumber = "";
                    }

                }
                catch
                {
                    supply.PartNumber = string.Empty;
                }

                if (supply.PartNumber.Length > 0)
                {
                    // The match ignores case, and a known part number overrides the MaxCapacity
                    // left by the unit step. Level is not rescaled, and unknown part numbers keep
                    // the device value.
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
                    supply.CalcStatusSupply(); //Calculate Supply Levels
                }
            }
            #endregion

            #region Get SerialNUmber from Supplies

            // Serial numbers are read row by row until the first empty result. Supplies after that
            // point keep their existing SerialNumber.
            for (int i = 0; i < _printerDevice.SuppliesList.Count; i++)
            {
                _printerDevice.SuppliesList[i].SerialNumber = GetSerialNumberFromSupply((i+1));

                if (_printerDevice.SuppliesList[i].SerialNumber.Length == 0)
                {
                    break;
                }
            }


            #endregion

            #region Replacing TonerCartidge to Toner & Get PartNumber and Remain from Toner Cartridge 

            // This pass runs after the status step, so any StatusRemain written here is the final
            // value for the types it handles.
            foreach (Supply supply in _printerDevice.SuppliesList)
            {
                // The TonerCartidge check comes first, so these supplies also take the Toner
                // branch in the same iteration.
                if (supply.Type == SupplyType.TonerCartidge)
                {
                    supply.Type = SupplyType.Toner;
                }

                if (supply.Type == SupplyType.Toner)
                {
                    // Every toner reads its part number and remaining level from row 1, not from
                    // its own row. The part number is the last space-separated word of that
                    // description; for example, 'Black Cartridge ab123c' gives 'ab123c'. These
                    // calls are unguarded, so a failed query throws out of the method.
                    string[] _tonerdescr = SnmpHelper.GetResponse(".1.3.6.1.2.1.43.11.1.1.6.1.1", _printerDevice).ToString().Split(' ');
                    supply.PartNumber = _tonerdescr[_tonerdescr.Length - 1];
                    supply.StatusRemain = SnmpHelper.GetResponseInt32(".1.3.6.1.2.1.43.11.1.1.9.1.1", _printerDevice);
                }

                if(supply.Type == SupplyType.Fuser)
                {
                    // A fuser takes its remaining level from row 2 and is renamed MaintenanceKit.
                    // The new type keeps it out of the Other/Unknown branch below.
                    supply.StatusRemain = SnmpHelper.GetResponseInt32(".1.3.6.1.2.1.43.11.1.1.9.1.2", _printerDevice);
                    supply.Type = SupplyType.MaintenanceKit;
                }

                if(supply.Type == SupplyType.Other || supply.Type == SupplyType.Unknown)
                {
                    // A description containing 'kit' reads its part number and level from row 8;
                    // any other supply reads its level from row 9 and keeps its earlier
                    // PartNumber. Both branches set capacity to -2 and change the type to
                    // PaperFeed.
                    if(supply.Description.ToLower().Contains("kit"))
                    {
                        string[] _kitDesc = SnmpHelper.GetResponse(".1.3.6.1.2.1.43.11.1.1.6.1.8", _printerDevice).ToString().Split(' ');
                        supply.PartNumber = _kitDesc[_kitDesc.Length - 1];
                        supply.StatusRemain = SnmpHelper.GetResponseInt32(".1.3.6.1.2.1.43.11.1.1.9.1.8", _printerDevice);

                        supply.MaxCapacity = -2;
                        supply.Level = SnmpHelper.GetResponseInt32(".1.3.6.1.2.1.43.11.1.1.9.1.8", _printerDevice);
                        supply.Type = SupplyType.PaperFeed;

                    }
                    else
                    {
                        supply.StatusRemain = SnmpHelper.GetResponseInt32(".1.3.6.1.2.1.43.11.1.1.9.1.9", _printerDevice);                        

                        supply.MaxCapacity = -2;
                        supply.Level = SnmpHelper.GetResponseInt32(".1.3.6.1.2.1.43.11.1.1.9.1.9", _printerDevice);
                        supply.Type = SupplyType.PaperFeed;
                    }

                   
                    
                }
            }

            // This check runs only after every supply has been filled in, so the device already
            // holds the full list when the exception is raised.
            if (_printerDevice.SuppliesList.Count < 4)
                throw new Exception("Number of supplies invalid");

            #endregion

            return;

        }

        /// <summary>
        /// Builds a per-row OID from supplyID and drops the first two characters of the reply. Any
        /// failure, including a reply shorter than two characters, yields an empty string, which
        /// stops the caller's loop.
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

        /// <summary>
        /// The capability getters assign fixed values for this model without querying the device.
        /// </summary>
        public override void GetIsColor()
        {
            _printerDevice.IsColor = false;
        }

        public override void GetIsCopier()
        {
            _printerDevice.IsCopier = true;
        }

        public override void GetIsDuplex()
        {
            _printerDevice.IsDuplex = true;
        }

        public override void GetIsFax()
        {
            _printerDevice.IsFax = true;
        }

        public override void GetIsScan()
        {
            _printerDevice.IsScan = true;
        }
        #endregion
    }
}
