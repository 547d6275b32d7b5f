/*
 * Builds the supply list of an HP color model by walking SNMP supply descriptions. It then fills
 * each supply's colorant, capacity, level, unit, part number and serial number from further reads,
 * converting capacity and level according to the unit code. Every stage works on
 * mPrinterDevice.SuppliesList and addresses SNMP table rows by list position plus one. The later
 * loops therefore rely on the list matching the order in which the first loop added supplies.
 * Counter loading is handed to an HPFutureSmartDefault engine.
 */
using System;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.Commons.Supplies;
using System.Net.Sockets;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.HPModels.Engines;
using System.Text.RegularExpressions;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.HPModels
{
    public class HPColorLaserJetCP2025dn : HPStatistics
    {

        public HPColorLaserJetCP2025dn(PrinterDevice printerDevice)
		{
			this.mPrinterDevice = printerDevice;
		}
        
        public override void LoadSuppliesList()
        {
            int count = 1;
            // Reads descriptions at suffixes 1, 2, 3 and onward until a read throws or yields an
            // empty description. Each non-empty description becomes a new supply through
            // Statistic.AddSupply.
            while (true)
            {
                Supply supply = new Supply();
                try
                {
                    object obj = SnmpHelper.GetResponse(OidDescriptionInitial + count.ToString(), mPrinterDevice);
                    if (obj is string)
                    {
                        supply.Description = obj.ToString();
                        // The OctetString branch applies the same character substitution, so
                        // descriptions come out alike whichever response type the device returns.
                        supply.Description = supply.Description.Replace("?", "ç").Replace("‡", "ç").Replace("Æ", "ã");
                    }
                    else
                    {
                        if (obj is NDDigital.Core.Net.Protocols.SNMP.SnmpV3.OctetString)
                        {
                            if ((obj as NDDigital.Core.Net.Protocols.SNMP.SnmpV3.OctetString) != null)
                            {
                                // OctetString responses are turned into text with the inherited
                                // HexToString helper.
                                supply.Description = HexToString(obj);
                            }
                            supply.Description = supply.Description.Replace("?", "ç").Replace("‡", "ç").Replace("Æ", "ã");
                        }
                    }

                }
                catch
                {
                    break;
                }
                if (supply.Description.Length == 0)
                {
                    break;
                }
                else
                {
                    Statistic.AddSupply(mPrinterDevice, supply);
                }
                count++;
            }

            string prtMarkerColorantIndex = ".1.3.6.1.2.1.43.11.1.1.3.1.";
            // Colorant index and ClientControlID are both taken from row i+1 of the supplies
            // table.
            for (int i = 0; i < mPrinterDevice.SuppliesList.Count; i++)
            {
                Supply supp = mPrinterDevice.SuppliesList[i];
                supp.ColorantIndex = SnmpHelper.GetResponseInt32(prtMarkerColorantIndex + Convert.ToString(i + 1), mPrinterDevice);
                supp.ClientControlID = "1.3.6.1.2.1.43.11.1.1.6.1." + Convert.ToString(i + 1);
            }

            string prtMarkerColorantValue = ".1.3.6.1.2.1.43.12.1.1.4.1.";
            for (int i = 0; i < mPrinterDevice.SuppliesList.Count; i++)
            {
                Supply supp = mPrinterDevice.SuppliesList[i];
                // With an index of 0, no colorant row is queried. The color is instead inferred
                // from English, Spanish or Portuguese keywords in the description, and anything
                // unmatched becomes NoApply.
                if (supp.ColorantIndex == 0)
                {
				    if ((supp.Description.ToLower().IndexOf("black") > -1) || (supp.Description.ToLower().Contains("negro")) || (supp.Description.ToLower().Contains("preto")))
					{
						supp.ColorantValue = "black";
					}
					else if ((supp.Description.ToLower().IndexOf("cyan") > -1) || (supp.Description.ToLower().Contains("ciano")))
					{
						supp.ColorantValue = "cyan";
					}
					else if (supp.Description.ToLower().IndexOf("magenta") > -1)
					{
						supp.ColorantValue = "magenta";
					}
                    else if ((supp.Description.ToLower().IndexOf("yellow") > -1) || (supp.Description.ToLower().Contains("amarillo")) || (supp.Description.ToLower().Contains("amarelo")))
					{
						supp.ColorantValue = "yellow";
					}
					else
					{
						supp.ColorantValue = "NoApply";
					}
                }
                else
                {
                    try
                    {
                        // The colorant name read at the supply's index is reduced to the same four
                        // names or NoApply. If the read or ToString throws, the empty catch leaves
                        // ColorantValue as it was.
                        supp.ColorantValue = SnmpHelper.GetResponse(prtMarkerColorantValue + supp.ColorantIndex.ToString(), mPrinterDevice).ToString().Trim();
					    if ((supp.ColorantValue.ToLower().IndexOf("black") > -1) || (supp.ColorantValue.ToLower().Contains("negro")) || (supp.ColorantValue.ToLower().Contains("preto")))
					    {
						    supp.ColorantValue = "black";
					    }
					    else if ((supp.ColorantValue.ToLower().IndexOf("cyan") > -1) || (supp.ColorantValue.ToLower().Contains("ciano")))
					    {
						    supp.ColorantValue = "cyan";
					    }
					    else if (supp.ColorantValue.ToLower().IndexOf("magenta") > -1)
					    {
						    supp.ColorantValue = "magenta";
					    }
                        else if ((supp.ColorantValue.ToLower().IndexOf("yellow") > -1) || (supp.ColorantValue.ToLower().Contains("amarillo")) || (supp.ColorantValue.ToLower().Contains("amarelo")))
					    {
						    supp.ColorantValue = "yellow";
					    }
					    else
					    {
						    supp.ColorantValue = "NoApply";
					    }
                    }
                    catch { }
                }
            }

            string prtMarkerSuppliesMaxCapacity = ".1.3.6.1.2.1.43.11.1.1.8.1.";
            string prtMarkerSuppliesLevel = ".1.3.6.1.2.1.43.11.1.1.9.1.";
            string prtMarkerSuppliesType = ".1.3.6.1.2.1.43.11.1.1.5.1.";
            string prtMarkerSuppliesSupplyUnit = ".1.3.6.1.2.1.43.11.1.1.7.1.";
            // Capacity, type, level and unit are read from row i+1; the unit code then selects the
            // conversion below.
            for (int i = 0; i < mPrinterDevice.SuppliesList.Count; i++)
            {
                Supply supp = mPrinterDevice.SuppliesList[i];
                supp.MaxCapacity = SnmpHelper.GetResponseInt32(prtMarkerSuppliesMaxCapacity + Convert.ToString(i + 1), mPrinterDevice);
                supp.Type = (SupplyType)SnmpHelper.GetResponseInt32(prtMarkerSuppliesType + Convert.ToString(i + 1), mPrinterDevice);
                supp.Level = SnmpHelper.GetResponseInt32(prtMarkerSuppliesLevel + Convert.ToString(i + 1), mPrinterDevice);
                supp.Unit = SnmpHelper.GetResponseInt32(prtMarkerSuppliesSupplyUnit + Convert.ToString(i + 1), mPrinterDevice);
            }

            foreach (Supply supp in mPrinterDevice.SuppliesList)
            {
                // Unit 13 scales both values by 2.5, so 400 becomes 1000 and 120 becomes 300.
                // Convert.ToInt32 rounds to the nearest integer. A result too large for an int
                // throws and is replaced by -2.
                if (supp.Unit == 13)
                {
                    try
                    {
                        double tmpDouble = Convert.ToDouble(supp.MaxCapacity) * 2.5;
                        supp.MaxCapacity = Convert.ToInt32(tmpDouble);
                    }
                    catch
                    {
                        supp.MaxCapacity = -2;
                    }

                    try
                    {
                        double tmpDouble = Convert.ToDouble(supp.Level) * 2.5;
                        supp.Level = Convert.ToInt32(tmpDouble);
                    }
                    catch
                    {
                        supp.Level = -2;
                    }
                }
                else if (supp.Unit == 15)
                {
                    // This applies only when capacity is positive. Black capacity is multiplied by
                    // 4 and other colors by 7, and Level is then treated as a percentage of the
                    // new capacity. For example, black 50 becomes 200 and level 30 becomes
                    // 30*200/100 = 60. Descriptions with no color keyword are left unchanged, and
                    // the order matters because Level uses the already scaled capacity.
                    if (supp.MaxCapacity > 0)
                    {
                        if (supp.Description.ToLower().IndexOf("black") > -1)
                        {
                            supp.MaxCapacity = supp.MaxCapacity * 4;
                            supp.Level = supp.Level * supp.MaxCapacity / 100;
                        }
                        else if (supp.Description.ToLower().IndexOf("cyan") > -1)
                        {
                            supp.MaxCapacity = supp.MaxCapacity * 7;
                            supp.Level = supp.Level * supp.MaxCapacity / 100;
                        }
                        else if (supp.Description.ToLower().IndexOf("yellow") > -1)
                        {
                            supp.MaxCapacity = supp.MaxCapacity * 7;
                            supp.Level = supp.Level * supp.MaxCapacity / 100;
                        }
                        else if (supp.Description.ToLower().IndexOf("magenta") > -1)
                        {
                            supp.MaxCapacity = supp.MaxCapacity * 7;
                            supp.Level = supp.Level * supp.MaxCapacity / 100;
                        }
                    }
                }
                else if (supp.Unit == 18)
                {
                    // Both values are divided by 2612.464 and rounded, so 5224928 becomes 2000.
                    double tmpDouble = Convert.ToDouble(supp.MaxCapacity) / 2612.464;
                    supp.MaxCapacity = Convert.ToInt32(tmpDouble);
                    tmpDouble = Convert.ToDouble(supp.Level) / 2612.464;
                    supp.Level = Convert.ToInt32(tmpDouble);
                }
                else if (supp.Unit == 19)
                {
                    supp.MaxCapacity = -2;
                }

                try
                {
                    // The part number is the last space-separated word of the description. It is
                    // kept only when it has six characters shaped as two non-spaces, three digits
                    // and one non-space, for example "Toner AB123C" gives "AB123C". A description
                    // without a space makes Substring start at -1 and throw, which leaves
                    // PartNumber empty.
                    int pos = supp.Description.LastIndexOf(" ");
                    int quantCharBreak = supp.Description.Length - pos;
                    string partNumber = supp.Description.Substring(pos, quantCharBreak).Trim();

                    Regex rg = new Regex(@"\S\S\d\d\d\S");
                    bool isValid = rg.IsMatch(partNumber);
                    if ((isValid) && (partNumber.Length == 6))
                    {
                        supp.PartNumber = partNumber;
                    }
                    else
                    {
                        supp.PartNumber = String.Empty;
                    }
                }
                catch
                {
                    supp.PartNumber = String.Empty;
                }

                // Percentage levels are copied straight into StatusRemain; for any other unit the
                // supply computes its own status.
                if (supp.Unit == 19) //Percentual
                {
                    supp.StatusRemain = supp.Level;
                }
                else
                {
                    supp.CalcStatusSupply();
                }

                
            }

            // Serial numbers are fetched last, with one SNMP read per supply at position plus one.
            for (int i = 0; i < mPrinterDevice.SuppliesList.Count; i++)
            {
                mPrinterDevice.SuppliesList[i].SerialNumber = this.GetSerialNumberFromSupply(i + 1);
            }
        }

        private string GetSerialNumberFromSupply(int supplyID)
        {
            try
            {
                // The first two characters of the response text are dropped. Any exception, such
                // as from text shorter than two characters, yields an empty string instead.
                return SnmpHelper.GetResponse(".1.3.6.1.4.1.11.2.3.9.4.2.1.4.1.10.1.1.3." + supplyID.ToString() + ".0", mPrinterDevice).ToString().Substring(2);
            }
            catch
            {
                return string.Empty;
            }
        }

        public override void LoadCountersList()
        {
            // Counters come from the HPFutureSmartDefault engine rather than from HPStatistics.
            HPFutureSmartDefault engine = new HPFutureSmartDefault(mPrinterDevice);
            engine.LoadCountersList();
        }
    }
}
