/*
 * Collects page counters and supply details for one printer over SNMP and stores them on the
 * PrinterDevice held in cj, which the constructor sets. LoadCountersList reads single vendor-table
 * values into General, Print, Large and Duplex counters and passes each one to
 * Statistic.AddCounter. LoadSuppliesList runs several passes that must stay in this order. It
 * first walks supply descriptions from row 1 upward, adding supplies until a read fails or comes
 * back empty. Later passes read cj.SuppliesList and address each entry by its position plus one in
 * the Printer MIB supply and colorant tables. They fill colorant, capacity, unit, type and level,
 * then parse part and serial numbers out of the description text, then apply a few fixed
 * overrides.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.Commons.Supplies;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;
using NDDigital.Core.Net.Protocols.SNMP.SnmpV3;
using System;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.XeroxModels
{
	public class XeroxPhaser5550DN : XeroxStatistics
	{
		public XeroxPhaser5550DN( PrinterDevice printerDevice )
		{
			base.cj = printerDevice;
		}

		public override void LoadCountersList()
		{
			// Holds each raw SNMP value before it is copied into a counter.
			var xeDontUse = 0;
			Counter counterGeneral = new Counter( CounterType.General );

			counterGeneral.Total = SnmpHelper.GetResponseInt32( OidGeneral, cj );

			Statistic.AddCounter(cj, counterGeneral);

			// Print
			Counter counterPrint = new Counter( CounterType.Print );
			xeDontUse = SnmpHelper.GetResponseInt32( ".1.3.6.1.4.1.253.8.53.13.2.1.6.1.20.1", cj );
			// The reading goes into both Mono and Total, and then Total is recomputed as Mono plus
			// Color. So Total ends up as this reading plus whatever Color holds on a new Counter.
			counterPrint.Mono = counterPrint.Total = xeDontUse;
			counterPrint.Total = counterPrint.Mono + counterPrint.Color;

			Statistic.AddCounter(cj, counterPrint);

			//Large
			Counter counterLarge = new Counter( CounterType.Large );
			xeDontUse = SnmpHelper.GetResponseInt32( ".1.3.6.1.4.1.253.8.53.13.2.1.6.1.20.44", cj );
			counterLarge.Mono = counterLarge.Total = xeDontUse;
			counterLarge.Total = counterLarge.Mono + counterLarge.Color;

			Statistic.AddCounter(cj, counterLarge);

			//Duplex
			Counter counterDuplex = new Counter( CounterType.Duplex );
			xeDontUse = SnmpHelper.GetResponseInt32( ".1.3.6.1.4.1.253.8.53.13.2.1.6.1.20.31", cj );
			// Duplex takes Color from value .31 and Mono from value .9, and Total is their sum.
			// For example, 120 colour and 480 mono give 600.
			counterDuplex.Color = xeDontUse;
			xeDontUse = SnmpHelper.GetResponseInt32( ".1.3.6.1.4.1.253.8.53.13.2.1.6.1.20.9", cj );
			counterDuplex.Mono = counterDuplex.Total = xeDontUse;
			counterDuplex.Total = counterDuplex.Mono + counterDuplex.Color;

			Statistic.AddCounter(cj, counterDuplex);
		}

		public override void LoadSuppliesList()
		{
			string strOidDescriptionInitial = OidDescriptionInitial;
			// Supply rows are numbered from 1, and i is appended to the description OID prefix
			// taken from the base class.
			int i = 1;
			string strSupplyDescription;
			while (true)
			{
				Supply supply = new Supply();
				try
				{
					object osRespStr = SnmpHelper.GetResponse( strOidDescriptionInitial + i.ToString(), cj );

					if (osRespStr is string)
					{
						supply.Description = osRespStr.ToString();
						// Certain characters in the device text are replaced with ç or ã before
						// the description is stored and later parsed.
						supply.Description = supply.Description.Replace("?", "ç").Replace("‡", "ç").Replace("Æ", "ã");
					}
					else if  ( osRespStr is OctetString )
					{
						if (((osRespStr as OctetString) != null))
						{
							// OctetString responses are turned into text by the base class
							// HexToString.
							supply.Description = this.HexToString( osRespStr );
						}
						supply.Description = supply.Description.Replace("?", "ç").Replace("‡", "ç").Replace("Æ", "ã");
					}
				}
				catch
				{
					// A failed read is what ends the walk after the last row.
					break;
				}

				// An empty description also ends the walk, so discovery stops at the first empty
				// row.
				if (supply.Description.Length == 0) break;

				Statistic.AddSupply(cj, supply );
				i += 1;
			}

			strSupplyDescription = ".1.3.6.1.2.1.43.11.1.1.3.1.";
			// List position k is treated as supply row k+1, so this pass and the next ones depend
			// on the list order matching the rows added above.
			for ( int k = 0; k < cj.SuppliesList.Count; k++ )
			{
				Supply supply = cj.SuppliesList[k];
				try
				{
					// Column 3 of the Printer MIB supplies table gives the colorant row for this
					// supply, and ClientControlID records the description OID of the same row. If
					// the read fails, ColorantIndex becomes 0 and ClientControlID is left unset.
					supply.ColorantIndex = SnmpHelper.GetResponseInt32( strSupplyDescription + Convert.ToString( k + 1 ), cj );
					supply.ClientControlID = strOidDescriptionInitial + Convert.ToString( k + 1 );
				}
				catch
				{
					supply.ColorantIndex = 0;
				}
			}

			// When a colorant row is known, the colour name is read from the Printer MIB colorant
			// table at that row.
			string strOidGetColor = ".1.3.6.1.2.1.43.12.1.1.4.1.";
			for ( int k = 0; k < cj.SuppliesList.Count; k++ )
			{
				Supply supply = cj.SuppliesList[k];
				try
				{
					// With no colorant row, the colour is taken from the first keyword found in
					// the description, checked in the order black, cyan, magenta, yellow. For
					// example, "Cyan Toner Cartridge" gives "cyan", and anything else gives
					// "NoApply".
					if (supply.ColorantIndex == 0)
					{
						if (( supply.Description.ToLower().IndexOf("black") > -1 ))
							supply.ColorantValue = "black";
						else
							if (( supply.Description.ToLower().IndexOf("cyan") > -1 ))
								supply.ColorantValue = "cyan";
							else
								if (( supply.Description.ToLower().IndexOf("magenta") > -1 ))
									supply.ColorantValue = "magenta";
								else
									if (( supply.Description.ToLower().IndexOf("yellow") > -1 ))
										supply.ColorantValue = "yellow";
									else
										supply.ColorantValue = "NoApply";
					}
					else
						supply.ColorantValue = SnmpHelper.GetResponse( strOidGetColor + supply.ColorantIndex.ToString(), cj ).ToString();
				}
				catch
				{
					// Any failure in this pass, including a failed colour read, records "NoApply".
					supply.ColorantValue = "NoApply";
				}

			}

			// These are columns 8, 9, 5 and 7 of the Printer MIB supplies table (maximum capacity,
			// level, type and unit), again addressed by row k+1.
			string strMaxCapacity = ".1.3.6.1.2.1.43.11.1.1.8.1.";
			string strLevel       = ".1.3.6.1.2.1.43.11.1.1.9.1.";
			string strTipo        = ".1.3.6.1.2.1.43.11.1.1.5.1.";
			string strUnidade     = ".1.3.6.1.2.1.43.11.1.1.7.1.";
			for ( int k = 0; k < cj.SuppliesList.Count; k++ )
			{
				Supply supply = cj.SuppliesList[k];
				supply.MaxCapacity = SnmpHelper.GetResponseInt32( strMaxCapacity + Convert.ToString( k + 1 ), cj );
				supply.Unit        = SnmpHelper.GetResponseInt32( strUnidade + Convert.ToString( k + 1 ), cj );
				// Unit 19 is the percent unit, so MaxCapacity is set to -2, which marks it as
				// unknown. This also keeps percent supplies out of CalcStatusSupply below.
				if (supply.Unit == 19) supply.MaxCapacity = -2;
				supply.Type        = ( SupplyType ) SnmpHelper.GetResponseInt32( strTipo + Convert.ToString( k + 1 ), cj );

				try
				{
					supply.Level = SnmpHelper.GetResponseInt32( strLevel + Convert.ToString( k + 1 ), cj );
					// For unit 13, a reading from 0 to 100 is multiplied by 3.09 and rounded with
					// Math.Round on a decimal, which rounds halves to even. For example, 50 gives
					// 154.5 and then 154. If the conversion fails, the reading is tripled instead.
					if (supply.Unit == 13 && supply.Level >= 0 && supply.Level <= 100)
					{
						try
						{
							double tmp = Convert.ToDouble(supply.Level) * 3.09;
							supply.Level = Convert.ToInt32(Math.Round(Convert.ToDecimal(tmp), 0));
						}
						catch
						{
							supply.Level = supply.Level * 3;
						}
					}

					// A negative level other than -3 is replaced by one value from a fixed vendor
					// OID, and that value also becomes StatusRemain.
					if (supply.Level < 0 && supply.Level != -3)
					{
						supply.Level = SnmpHelper.GetResponseInt32( ".1.3.6.1.4.1.236.11.5.1.1.9.14.0", cj );
						supply.StatusRemain = supply.Level;
					}

					// A level above 100 with no positive capacity cannot be scaled, so both fields
					// become -3.
					if (supply.Level > 100 && supply.MaxCapacity <= 0)
					{
						supply.Level = -3;
						supply.StatusRemain = -3;
					}

					// With a capacity above 100, the remaining share is Level / MaxCapacity * 100.
					// For example, 154 of 400 gives 38.5, which Convert.ToInt32 rounds to 38.
					if (supply.Level > 100 && supply.MaxCapacity > 100)
					{
						supply.StatusRemain = Convert.ToInt32(( double ) (( double ) supply.Level / ( double ) supply.MaxCapacity) * 100);
					}
				}
				catch
				{
					// Any failure while reading or adjusting the level sets it to -999.
					supply.Level = -999;
				}

				// A supply with a positive capacity and a unit other than percent goes through
				// CalcStatusSupply. A zero capacity with unit 7 and a level above 100 becomes -3.
				// Every other case copies Level into StatusRemain.
				if (supply.Unit != 19 && supply.MaxCapacity > 0)
					supply.CalcStatusSupply();
				else
					if (supply.MaxCapacity == 0 && supply.Level > 100 && supply.Unit == 7)
					{
						supply.StatusRemain = -3;
						supply.Level = -3;
					}
					else
						supply.StatusRemain = supply.Level;

			}

			// Rewrites each description around the first marker found, checked in this order:
			// "p/n", "s/n:crum", "s/n", ", pn", "reorder number", "reorder numbers".
			foreach (Supply supply in cj.SuppliesList)
			{
				try
				{
					if (supply.Description.ToLower().IndexOf("p/n") > -1)
					{
						int ix, fx;
						ix = supply.Description.LastIndexOf(" ");
						fx = supply.Description.Length;
						// Without a "(", the part number is the text after the last space, and the
						// description becomes the text before the first comma followed by the
						// number in brackets. For example, "Toner Cartridge, P/N 106R01294" gives
						// "106R01294" and "Toner Cartridge (106R01294)".
						if (supply.Description.IndexOf("(") == -1)
						{
							fx = supply.Description.Length - ix;
							string partnumber = supply.Description.Substring(ix, fx).Trim();
							supply.PartNumber = partnumber;
							supply.Description = supply.Description.Substring(0, supply.Description.IndexOf(",")) + " (" + supply.PartNumber + ")";
						}
						else
						{
							// When "110 v" appears, the part number runs from 14 characters before
							// the last space up to the last "(". The continue then skips the comma
							// and semicolon stripping at the end of the loop.
							if (supply.Description.ToLower().IndexOf("110 v") > -1)
							{
								ix = ix - 14;
								fx = supply.Description.LastIndexOf("(");
								supply.PartNumber = supply.Description.Substring(ix, fx - ix).Trim();
								supply.Description = supply.Description.Substring(0, supply.Description.IndexOf(",")) + " (" + supply.PartNumber + ")";
								continue;
							}
							else
								fx = supply.Description.IndexOf("(") - ix;
						}
						// Reached only when no part number is set yet. The part number becomes the
						// text from the last space up to the first "(".
						if (supply.PartNumber.Length == 0)
						{
							string partnumber = supply.Description.Substring(ix, fx).Trim();
							supply.PartNumber = partnumber;
							supply.Description = supply.Description.Substring(0, supply.Description.IndexOf(",")) + " (" + supply.PartNumber + ")";

							// Unless the description holds one of the listed part numbers, a
							// description containing "genuine xerox" keeps only the text that
							// starts one character after that phrase.
							if (supply.Description.ToLower().IndexOf("108r00723") == -1 &&
								supply.Description.ToLower().IndexOf("108r00724") == -1 &&
								supply.Description.ToLower().IndexOf("108r00725") == -1 &&
								supply.Description.ToLower().IndexOf("108r00727") == -1 &&
								supply.Description.ToLower().IndexOf("108r00676") == -1 &&
								supply.Description.ToLower().IndexOf("109r00754") == -1 &&
								supply.Description.ToLower().IndexOf("genuine xerox") > -1)
							{
								ix = supply.Description.IndexOf("genuine xerox") + "genuine xerox".Length + 1;
								fx = supply.Description.Length - ix;
								supply.Description = supply.Description.Substring(ix, fx).Trim();
							}
						}
					}
					else
						if (supply.Description.ToLower().IndexOf("s/n:crum") > -1)
					{
						// The serial number starts nine characters after the marker, which skips
						// "s/n:crum" and the next character. The description keeps the text before
						// the marker.
						int ix = supply.Description.ToLower().IndexOf("s/n:crum");
						supply.SerialNumber = supply.Description.Substring(ix + 9);
						supply.Description = supply.Description.Substring(0, ix);
					}
					else
							if (supply.Description.ToLower().IndexOf("s/n") > -1)
					{
						// Here the serial number keeps the "s/n" marker itself.
						int ix = supply.Description.ToLower().IndexOf("s/n");
						supply.SerialNumber = supply.Description.Substring(ix);
						supply.Description = supply.Description.Substring(0, ix);
					}
					else
								if (supply.Description.ToLower().IndexOf(", pn") > -1)
					{
						int ix, fx;
						ix = supply.Description.LastIndexOf(" ");
						fx = supply.Description.Length;
						// Follows the same splitting as the "p/n" branch, except that the "(" case
						// without "110 v" sets the part number here directly.
						if (supply.Description.IndexOf("(") == -1)
						{
							fx = supply.Description.Length - ix;
							string partnumber = supply.Description.Substring(ix, fx).Trim();
							supply.PartNumber = partnumber;
							supply.Description = supply.Description.Substring(0, supply.Description.IndexOf(",")) + " (" + supply.PartNumber + ")";
						}
						else
						{
							if (supply.Description.ToLower().IndexOf("110 v") > -1)
							{
								ix = ix - 14;
								fx = supply.Description.LastIndexOf("(");
								supply.PartNumber = supply.Description.Substring(ix, fx - ix).Trim();
								supply.Description = supply.Description.Substring(0, supply.Description.IndexOf(",")) + " (" + supply.PartNumber + ")";
								continue;
							}
							else
							{
								fx = supply.Description.IndexOf("(") - ix;
								supply.PartNumber = supply.Description.Substring(ix, fx).Trim();
								supply.Description = supply.Description.Substring(0, supply.Description.IndexOf(",")) + " (" + supply.PartNumber + ")";
							}
						}
					}
					else
									if (supply.Description.ToLower().IndexOf("reorder number") > -1 && supply.Description.ToLower().IndexOf("reorder numbers") == -1)
					{
						// (Reorder Number 113R00737; YA-Non-Show; Pack of 6
						int rn = supply.Description.ToLower().IndexOf("reorder number") + "reorder number".Length;
						// The part number is the first word after the phrase, ending at a space or
						// semicolon. In the example above it is "113R00737", and the bracket is
						// joined to the description with no space.
						supply.PartNumber = supply.Description.Substring(rn).Trim().Split(' ', ';')[0];
						supply.Description = supply.Description.Substring(0, supply.Description.IndexOf(",")) + "(" + supply.PartNumber + ")";
					}
					else
										if (supply.Description.ToLower().IndexOf("reorder numbers") > -1)
					{
						// (Standard Capacity Print and Duplex Standard Capacity Cartridges 106R01624, 106R01625; Yield 8000 pages
						// DocuColor 6060 CMYK Toner Cartridges, Reorder Numbers 006R01415-8; Yield 25000 pages
						if (supply.Description.ToLower().IndexOf("(standard capacity)") > -1)
						{
							// With "(standard capacity)", the part number is the text between the
							// last space and the last comma, with commas removed.
							supply.PartNumber = supply.Description.Substring(supply.Description.LastIndexOf(" "), (supply.Description.LastIndexOf(",") - supply.Description.LastIndexOf(" "))).Trim().Replace(",", "");
						}
						else
						{
							int rns = supply.Description.ToLower().IndexOf("reorder numbers") + "reorder numbers".Length;
							// Takes the first token after the phrase. The second example above
							// gives "006R01415-8" and the description "DocuColor 6060 CMYK Toner
							// Cartridges(006R01415-8)".
							supply.PartNumber = supply.Description.Substring(rns).Trim().Split(' ', ';', ',')[0];
						}
						supply.Description = supply.Description.Substring(0, supply.Description.IndexOf(",")) + "(" + supply.PartNumber + ")";
					}
				}
				catch
				{
					// A parsing failure clears the part number, and the description keeps whatever
					// had already been assigned to it.
					supply.PartNumber = string.Empty;
				}

				// Commas and semicolons are stripped from each part number that reaches this line.
				supply.PartNumber = supply.PartNumber.Replace(",", "").Replace(";", "");
			}

			foreach (Supply supply in cj.SuppliesList)
			{
				// This override runs after the status pass, so it changes MaxCapacity but not the
				// StatusRemain already computed.
				if (supply.PartNumber == "106R01294") supply.MaxCapacity = 35000;

				// OPC supplies are reported as PhotoConductor with the colour "Black".
				if (supply.Type == SupplyType.OPC)
				{
					supply.Type = SupplyType.PhotoConductor;
					supply.ColorantValue = "Black";
				}
			}

		}
	}
}
