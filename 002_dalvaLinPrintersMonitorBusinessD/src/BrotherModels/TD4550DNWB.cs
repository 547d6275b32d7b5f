/*
 * Describes a model that reports no copier, fax, colour, duplex or scan capability. Its firmware
 * string joins two SNMP values with '¬'. Supplies come from a maintenance block, which is cleaned,
 * turned into bytes and parsed by PrivateMibInfoMaintenance; if the block is empty, the base
 * loader is used. The first Unknown or Ink supply is then relabelled as a "Thermal" ribbon.
 * Counters are the general total, print (all mono) and a square-metre total taken from the hex
 * info block through BrotherHexInfo.Split.
 */
using System;
using System.Collections.Generic;
using System.Text;
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.Commons.Supplies;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.BrotherModels.Engines;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.BrotherModels
{
	public class TD4550DNWB : BrotherStatistics
	{
		public TD4550DNWB(PrinterDevice printerDevice)
		{
			pd = printerDevice;
		}

		public override void GetIsCopier()
		{
			pd.IsCopier = false;
		}

		public override void GetIsFax()
		{
			pd.IsFax = false;
		}

		public override void GetIsColor()
		{
			pd.IsColor = false;
		}

		public override void GetIsDuplex()
		{
			pd.IsDuplex = false;
		}

		public override void GetIsScan()
		{
			pd.IsScan = false;
		}

		/// <summary>
		/// Each value keeps the text that starts two characters after the first '=', with quotes
		/// turned into spaces and the result trimmed. With no '=', IndexOf returns -1 and the text
		/// is kept from index 1.
		/// </summary>
		public override string GetFirmwareVersion()
		{
			string strFirmwareMain = SnmpHelper.GetResponse(".1.3.6.1.4.1.2435.2.4.3.99.3.1.6.1.2.5", pd).ToString();
			string strMainVersion = strFirmwareMain.Substring(strFirmwareMain.IndexOf('=') + 2).Replace('"', ' ').Trim();

			string strFirmwareLaser = SnmpHelper.GetResponse(".1.3.6.1.4.1.2435.2.4.3.99.3.1.6.1.2.7", pd).ToString();
			string strLaserVersion = strFirmwareLaser.Substring(strFirmwareLaser.IndexOf('=') + 2).Replace('"', ' ').Trim();

			// Callers must split on '¬' to separate the two versions.
			return strMainVersion + "¬" + strLaserVersion;
		}

		public override void LoadSuppliesList()
		{
			string brInfoMaintenance = SnmpHelper.GetResponse(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.8.0", pd).ToString();

			// An empty block sends loading to the base class, and none of the steps below run.
			if (brInfoMaintenance.Trim() == string.Empty)
			{
				base.LoadSuppliesList();
				return;
			}

			try
			{
				// If neither " ff" nor "-ff" appears, the block is read again as raw bytes and
				// formatted as dash-separated hex. The longer patterns are replaced first so that
				// "01-04-20-20-20" is not partly rewritten by the shorter "01-04-20" rule.
				if (!brInfoMaintenance.ToLower().Contains(" ff") && !brInfoMaintenance.ToLower().Contains("-ff"))
				{
					string brotherFixInfo = System.BitConverter.ToString(SnmpHelper.GetResponseArray(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.8.0", pd) as byte[]);
					brInfoMaintenance = brotherFixInfo.Trim();
					//Code for fix brInfoMaintenance
					//---------------------------------------------------------------------------
					brInfoMaintenance = brInfoMaintenance.Replace("01-04-20-20-20", "01-04-00-00-00").Replace("01-04-20-20", "01-04-00-00").Replace("01-04-20", "01-04-00");
					brInfoMaintenance = brInfoMaintenance.Replace("01-03-20-20", "01-03-00-00").Replace("01-03-20", "01-03-00");
					//---------------------------------------------------------------------------
					brInfoMaintenance = brInfoMaintenance.Replace("01-02-20", "01-02-00"); //corrector serials
				}

				// ReadbyteInfoMaintenace turns the cleaned text into bytes. A token that is not
				// hex throws there and is rethrown below.
				PrivateMibInfoMaintenance infoMaintenanceParser = new PrivateMibInfoMaintenance(ReadbyteInfoMaintenace(brInfoMaintenance));
				infoMaintenanceParser.DoParser();

				this.pd.SuppliesList = infoMaintenanceParser.SuppliesList;
			}
			catch (Exception ex)
			{
				// The rethrown message carries the raw block text along with the inner message and
				// stack trace.
				throw new Exception("brInfoMaintenance = "+brInfoMaintenance+"\r\nFalha ao realizar parser do info maintenance: " + ex.Message + " Stack trace: " + ex.StackTrace);
			}

			// Only the first Unknown or Ink supply is relabelled, because of the break.
			foreach (var item in pd.SuppliesList)
			{
				if(item.Type == SupplyType.Unknown || item.Type == SupplyType.Ink)
				{
					item.Description = "Thermal";
					item.Type = SupplyType.Ribbon;
					break;
				}
			}

		}

		public override void LoadCountersList()
		{
			var general = new Counter(CounterType.General);
			general.Total = SnmpHelper.GetResponseInt32(OidGeneral, pd);
			Statistic.AddCounter(pd, general);

			var print = new Counter(CounterType.Print);
			// Print total and mono take the same value, which matches a model with no colour.
			print.Total = print.Mono = SnmpHelper.GetResponseInt32(@".1.3.6.1.4.1.2435.3.3.9.1.7.2.1", pd);
			Statistic.AddCounter(pd, print);

			var totalSquareMeter = new Counter(CounterType.Total_Square_Meters);

			string brotherCodeHex = SnmpHelper.GetResponse(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.10.0", pd).ToString();
			// ISO-8859-1 maps each character to one byte, and BitConverter then gives "AA-BB-…"
			// text. Splitting that on ' ' yields one token and no rows, so an empty list comes
			// back and the '-' retry below runs.
			string unicodeString = BitConverter.ToString(Encoding.GetEncoding("iso-8859-1").GetBytes(brotherCodeHex.Trim()));
			var listInfos = Parsers.BrotherHexInfo.Split(unicodeString, ' ', 7);

			if(listInfos.Count < 2)
				listInfos = Parsers.BrotherHexInfo.Split(unicodeString, '-', 7);

			// Split can return null on a malformed block; no square-meter counter is added then.
			if (listInfos == null)
				return;

			foreach (var item in listInfos)
			{
				// Only the first TotalSquareMeters record is used, and its value fills both total
				// and mono.
				if (item.Id == Enums.BrotherHexId.TotalSquareMeters)
				{
					totalSquareMeter.Total = item.Value;
					totalSquareMeter.Mono = totalSquareMeter.Total;

					Statistic.AddCounter(pd, totalSquareMeter);
					
					break;
				}
			}
		}

		/// <summary>
		/// Splits on '-' and falls back to ' ' when that gives a single token. Each token is parsed
		/// as one hex byte, and a bad token throws.
		/// </summary>
		static List<byte> ReadbyteInfoMaintenace(string brInfoMaintenance)
		{
			List<byte> bytesInfo = new List<byte>();
			string[] bytesHex = brInfoMaintenance.Trim().Split('-');

			if (bytesHex.Length == 1)
				bytesHex = brInfoMaintenance.Trim().Split(' ');

			foreach (var item in bytesHex)
			{
				bytesInfo.Add(byte.Parse(item, System.Globalization.NumberStyles.HexNumber));
			}
			return bytesInfo;
		}
	}
}
