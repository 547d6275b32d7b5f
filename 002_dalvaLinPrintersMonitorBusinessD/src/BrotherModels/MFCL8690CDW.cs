/*
 * Fills the shared PrinterDevice given to the constructor with SNMP data for one Brother model by
 * overriding BrotherStatistics hooks. Capability hooks set fixed flags, and firmware is built from
 * several private OIDs. The supply loader decodes a private maintenance blob into bytes, parses it
 * with PrivateMibInfoMaintenance, then filters and retypes entries. The counter loader lets the
 * base class fill CountersList first and then edits that list in place. Each hook queries through
 * SnmpHelper with the same device and writes its result back into it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.Commons.Supplies;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.BrotherModels.Engines;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.BrotherModels
{
	public class MFCL8690CDW : BrotherStatistics
	{
		/// <summary>
		/// Keeps the device that every override passes to SnmpHelper and writes its results into.
		/// </summary>
		public MFCL8690CDW(PrinterDevice printerDevice)
		{
			this.printerDevice = printerDevice;
		}

		/// <summary>
		/// Capability flags are constants for this model and are not queried from the device.
		/// </summary>
		public override void GetIsCopier()
		{
			this.printerDevice.IsCopier = true;
		}

		public override void GetIsFax()
		{
			this.printerDevice.IsFax = true;
		}

		public override void GetIsColor()
		{
			this.printerDevice.IsColor = true;
		}

		public override void GetIsDuplex()
		{
			this.printerDevice.IsDuplex = true;
		}

		public override void GetIsScan()
		{
			this.printerDevice.IsScan = true;
		}

		public override string GetFirmwareVersion()
		{
			string mainFirmware = SnmpHelper.GetResponse(".1.3.6.1.4.1.2435.2.4.3.1240.6.5.0", this.printerDevice).ToString().Trim();
			// Each sub-firmware part joins two responses with a space, after cutting a fixed 7- or
			// 9-character prefix and removing quotes; Remove throws ArgumentOutOfRangeException if
			// a response is shorter than its cut.
			string firstSubFirmware = SnmpHelper.GetResponse(".1.3.6.1.4.1.2435.2.4.3.99.3.1.6.1.2.7", this.printerDevice).ToString().Remove(0, 7).Replace("\"", "") + " " + SnmpHelper.GetResponse(".1.3.6.1.4.1.2435.2.4.3.99.3.1.6.1.2.8", this.printerDevice).ToString().Remove(0, 9).Replace("\"", "");
			string secondSubFirmware = SnmpHelper.GetResponse(".1.3.6.1.4.1.2435.2.4.3.99.3.1.6.1.2.9", this.printerDevice).ToString().Remove(0, 7).Replace("\"", "") + " " + SnmpHelper.GetResponse(".1.3.6.1.4.1.2435.2.4.3.99.3.1.6.1.2.10", this.printerDevice).ToString().Remove(0, 9).Replace("\"", "");
			// The main and sub parts are joined with '¬' and no spaces around it: main "A" with
			// subs "B C" and "D E" gives "A¬B C¬D E".
			return string.Concat(new string[]
			{
				mainFirmware,
				"¬",
				firstSubFirmware,
				"¬",
				secondSubFirmware
			});
		}

		public override void LoadSuppliesList()
		{
			// If the private maintenance blob comes back blank, the base supply loader is used
			// instead and nothing below runs.
			string text = SnmpHelper.GetResponse(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.8.0", this.printerDevice).ToString();
			if (text.Trim() == string.Empty)
			{
				base.LoadSuppliesList();
				return;
			}
			try
			{
				string[] array = null;
				// When the text contains neither " ff" nor "-ff" in any case, the blob is read
				// again as raw bytes and rendered by BitConverter as dash-separated hex, such as
				// 01-04-20-20-41.
				if (!text.ToLower().Contains(" ff") && !text.ToLower().Contains("-ff"))
				{
					text = BitConverter.ToString(SnmpHelper.GetResponseArray(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.8.0", this.printerDevice) as byte[]).Trim();
					// Up to three 0x20 bytes that follow the pairs 01-04, 01-03 or 01-02 become
					// 0x00. The longest pattern runs first because doing 01-04-20 first would
					// leave 01-04-00-20-20, which the longer pattern no longer matches. Example:
					// 01-04-20-20-41 becomes 01-04-00-00-41.
					text = text.Replace("01-04-20-20-20", "01-04-00-00-00").Replace("01-04-20-20", "01-04-00-00").Replace("01-04-20", "01-04-00");
					text = text.Replace("01-03-20-20", "01-03-00-00").Replace("01-03-20", "01-03-00");
					text = text.Replace("01-02-20", "01-02-00");
				}
				array = text.Trim().Split(new char[]
				{
					'-'
				});
				// A single token means the text had no dashes, so it is treated as space-separated
				// hex.
				if (array.Length == 1)
				{
					array = text.Trim().Split(new char[]
					{
						' '
					});
				}
				List<byte> list = new List<byte>();
				string[] array2 = array;
				// Every token must be a hex byte; an empty token from doubled separators makes
				// byte.Parse throw FormatException.
				for (int i = 0; i < array2.Length; i++)
				{
					string text2 = array2[i];
					list.Add(byte.Parse(text2, NumberStyles.HexNumber));
				}
				PrivateMibInfoMaintenance privateMibInfoMaintenance = new PrivateMibInfoMaintenance(list);
				privateMibInfoMaintenance.DoParser();
				// The loop walks a copy so that entries can be removed from the parser's list
				// without breaking the enumeration.
				List<Supply> list2 = new List<Supply>(privateMibInfoMaintenance.SuppliesList);
				foreach (Supply current in list2)
				{
					// All tests are case-insensitive substring matches. Any entry with "ink",
					// "unit" or "fuser" is dropped. The belt, laser and PF kit checks still run on
					// an entry that was dropped, but they only change a supply that is no longer
					// in the list.
					if (current.Description.ToLower().Contains("ink") || current.Description.ToLower().Contains("unit"))
					{
						privateMibInfoMaintenance.SuppliesList.Remove(current);
					}
					if (current.Description.ToLower().Contains("belt"))
					{
						current.Type = SupplyType.Belt;
					}
					if (current.Description.ToLower().Contains("laser"))
					{
						current.Type = SupplyType.Laser;
					}
					if (current.Description.ToLower().Contains("fuser"))
					{
						privateMibInfoMaintenance.SuppliesList.Remove(current);
					}
					if (current.Description.ToLower().Contains("pf kit"))
					{
						current.Type = SupplyType.PaperFeed;
					}
				}
				this.printerDevice.SuppliesList = privateMibInfoMaintenance.SuppliesList;
			}
			catch
			{
				// Rethrows with the original stack trace, so parse and SNMP failures reach the
				// caller unchanged.
				throw;
			}
		}

		public override void LoadCountersList()
		{
			// The base loader must fill CountersList before the edits below.
			base.LoadCountersList();
			// The loop walks a ToList copy so that FaxReceived entries can be removed while
			// looping.
			foreach (Counter current in this.printerDevice.CountersList.ToList<Counter>())
			{
				if (current.Type == CounterType.FaxReceived)
				{
					this.printerDevice.CountersList.Remove(current);
				}
				if (current.Type == CounterType.General)
				{
					// General keeps the Total from the base loader, but its mono/color split is
					// cleared to zero.
					current.Mono = 0;
					current.Color = 0;
				}
				else if (current.Type == CounterType.Print)
				{
					// Print and Copy values from the base loader are replaced by private OIDs.
					// Print reads .1/.2/.3 as total/mono/color; copy reads .7 as total, .9 as mono
					// and .8 as color.
					current.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.1", this.printerDevice);
					current.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.2", this.printerDevice);
					current.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.3", this.printerDevice);
				}
				else if (current.Type == CounterType.Copy)
				{
					current.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.7", this.printerDevice);
					current.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.9", this.printerDevice);
					current.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.8", this.printerDevice);
				}
			}
		}
	}
}
