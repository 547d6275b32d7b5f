/*
 * Reads page, copy, fax and scan counters for a multifunction device over SNMP and stores them on
 * the PrinterDevice held in cj. GetSubUnit walks the Host Resources device table from its
 * description column and sorts row numbers into copier, fax, internet fax and scanner slots by
 * keywords in each description. LoadCountersList then builds vendor-table OIDs from those row
 * numbers. It adds the copier duplex values, the A3 copy counter, the A3 fax received counter and
 * the scan counters only when the matching sub-unit was found. Print counters always use row 1,
 * copy uses row 103, and fax uses row 104.
 */
using System;
using System.Collections.Generic;
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.XeroxModels
{
	public class XeroxPhaser6180MFPN : XeroxStatistics
	{
		public XeroxPhaser6180MFPN( PrinterDevice printerDevice )
		{
			base.cj = printerDevice;
		}

		private string[] GetSubUnit( string hrDesc )
		{
			string desc = hrDesc;
			string str = string.Empty;
			string[] strSubUnits = new string[]{"0", "0", "0", "0", "0"};		// 0-Copier, 1-Fax, 2-Internet Fax, 3-Scanner, 4-Fax

			int number = 0;
			// Maps each device row number to its description.
			Dictionary<int, string> dic = new Dictionary<int, string>();

			while (true)
			{
				try
				{
					// GetNextResponse replaces hrDesc with the next OID. The walk stops once that
					// OID no longer contains the table prefix, which is "1.3.6.1.2.1.25.3.2.1"
					// here.
					SnmpHelper.GetNextResponse( ref hrDesc, cj );
					if (hrDesc.IndexOf(desc.Substring(0, desc.LastIndexOf("."))) == -1)
						break;

					// The row number is the text after the last arc, for example
					// "1.3.6.1.2.1.25.3.2.1.3.103" becomes ".103" and then 103.
					number = Convert.ToInt32( hrDesc.Replace( hrDesc.Substring( 0, hrDesc.LastIndexOf(".") ), "" ).Remove( 0, 1 ) );
				}
				catch
				{
					break;
				}

				try
				{
					// Row 0 is not queried, so it would be stored with the previous description.
					if (number != 0)
						str = SnmpHelper.GetResponse("." + hrDesc, cj).ToString();
				}
				catch
				{
					// A failed description read sets hrDesc to null, so this row is not added.
					hrDesc   = null;
				}


				try
				{
					// Add throws when a row number is already present, which ends the walk. This
					// happens once the walk moves past the description column into a later column
					// of the same table and meets the same row numbers again.
					if (hrDesc != null) dic.Add(number, str);
				}
				catch
				{
					break;
				}
			}

			foreach (KeyValuePair<int, string> pair in dic)
			{
				// The checks run in order, so a description containing "copy" counts as a copier
				// even if it also mentions fax. Another row matching the same slot overwrites the
				// earlier one.
				if ( pair.Value.ToLower().IndexOf( "copy" ) > -1 )
					 strSubUnits[0] = pair.Key.ToString();
				else
					 if (pair.Value.ToLower().IndexOf("scann") > -1)
					strSubUnits[3] = pair.Key.ToString();
				else
						if (pair.Value.ToLower().IndexOf("fax") > -1 && pair.Value.ToLower().IndexOf("internet") == -1)
					strSubUnits[1] = pair.Key.ToString();
				else
							if (pair.Value.ToLower().IndexOf("fax") > -1 && pair.Value.ToLower().IndexOf("internet") > -1)
					strSubUnits[2] = pair.Key.ToString();
				else
								if (pair.Value.ToLower().IndexOf("fax") > -1)
					strSubUnits[4] = pair.Key.ToString();
			}

			// Slots still at "0" mean no matching sub-unit was found.
			return strSubUnits;
		}

		public override void LoadCountersList()
		{
			string[] strSubUnits = new string[6];
			string strIndexPrint = "1", strIndexCopy = "", strIndexInternetFax = "", strIndexScanner = "";
			string strHrOidDesc = "1.3.6.1.2.1.25.3.2.1.3";
			strSubUnits = GetSubUnit(strHrOidDesc);

			strIndexPrint = "1";

			// GetSubUnit defaults every slot to "0", so a slot still at "0" means no sub-unit was
			// found and its index stays empty.
			if (strSubUnits[0] != null && strSubUnits[0].Length > 0 && strSubUnits[0] != "0")
				strIndexCopy = strSubUnits[0];

			if (strSubUnits[2] != null && strSubUnits[2].Length > 0 && strSubUnits[2] != "0")
				strIndexInternetFax = strSubUnits[2];

			if (strSubUnits[3] != null && strSubUnits[3].Length > 0 && strSubUnits[3] != "0")
				strIndexScanner = strSubUnits[3];

			Counter counterGeneral = new Counter( CounterType.General );
			counterGeneral.Total = SnmpHelper.GetResponseInt32( OidGeneral, cj );
			Statistic.AddCounter( cj, counterGeneral );

			// Print
			Counter counterGeneralPrint = new Counter( CounterType.General );
			counterGeneralPrint.Total = SnmpHelper.GetResponseInt32( OidGeneral, cj );

			Counter counterPrint = new Counter( CounterType.Print );
			// Print mono sums values .7, .73 and .74, and print colour sums .29 and .72, all under
			// row 1.
			counterPrint.Mono = SnmpHelper.GetResponseInt32( ".1.3.6.1.4.1.253.8.53.13.2.1.6." + strIndexPrint +".20.7", cj );
			counterPrint.Mono += SnmpHelper.GetResponseInt32( ".1.3.6.1.4.1.253.8.53.13.2.1.6." + strIndexPrint +".20.73", cj );
			counterPrint.Mono += SnmpHelper.GetResponseInt32( ".1.3.6.1.4.1.253.8.53.13.2.1.6." + strIndexPrint +".20.74", cj );
			counterPrint.Color = SnmpHelper.GetResponseInt32( ".1.3.6.1.4.1.253.8.53.13.2.1.6." + strIndexPrint +".20.29", cj );
			counterPrint.Color += SnmpHelper.GetResponseInt32( ".1.3.6.1.4.1.253.8.53.13.2.1.6." + strIndexPrint +".20.72", cj );
			counterPrint.Total = counterPrint.Mono + counterPrint.Color;
			Statistic.AddCounter(cj, counterPrint);

			// Copy
			Counter counterCopy = new Counter( CounterType.Copy );
			// Copy always reads row 103, whether or not a copier sub-unit was found.
			counterCopy.Mono = SnmpHelper.GetResponseInt32( ".1.3.6.1.4.1.253.8.53.13.2.1.6.103.20.3", cj );
			counterCopy.Color = SnmpHelper.GetResponseInt32( ".1.3.6.1.4.1.253.8.53.13.2.1.6.103.20.25", cj );
			counterCopy.Total = counterCopy.Mono + counterCopy.Color;
			Statistic.AddCounter(cj, counterCopy);

			// Duplex
			Counter counterDuplex = new Counter( CounterType.Duplex );
			// When a copier row was found, its duplex values are added to those of the print row.
			// For example, 100 copier mono plus 400 print mono gives 500.
			if (strIndexCopy.Length > 0)
			{
				counterDuplex.Mono = SnmpHelper.GetResponseInt32( ".1.3.6.1.4.1.253.8.53.13.2.1.6." + strIndexCopy + ".20.5", cj );
				counterDuplex.Color = SnmpHelper.GetResponseInt32( ".1.3.6.1.4.1.253.8.53.13.2.1.6." + strIndexCopy + ".20.27", cj );
			}
			counterDuplex.Mono += SnmpHelper.GetResponseInt32( ".1.3.6.1.4.1.253.8.53.13.2.1.6." + strIndexPrint + ".20.9", cj );
			counterDuplex.Color += SnmpHelper.GetResponseInt32( ".1.3.6.1.4.1.253.8.53.13.2.1.6." + strIndexPrint + ".20.31", cj );
			counterDuplex.Total = counterDuplex.Mono + counterDuplex.Color;
			Statistic.AddCounter(cj, counterDuplex);

			// A3
			Counter counterA3 = new Counter( CounterType.A3 );
			counterA3.Mono = SnmpHelper.GetResponseInt32( ".1.3.6.1.4.1.253.8.53.13.2.1.6." + strIndexPrint + ".20.44", cj );
			counterA3.Color = SnmpHelper.GetResponseInt32( ".1.3.6.1.4.1.253.8.53.13.2.1.6." + strIndexPrint + ".20.43", cj );
			counterA3.Total = counterA3.Mono + counterA3.Color;
			Statistic.AddCounter(cj, counterA3);

			// A3 Copy
			if (strIndexCopy.Length > 0)
			{
				Counter counterA3Copy = new Counter( CounterType.A3Copy );
				counterA3Copy.Mono = SnmpHelper.GetResponseInt32( ".1.3.6.1.4.1.253.8.53.13.2.1.6." + strIndexCopy + ".20.6", cj );
				counterA3Copy.Color = SnmpHelper.GetResponseInt32( ".1.3.6.1.4.1.253.8.53.13.2.1.6." + strIndexCopy + ".20.28", cj );
				counterA3Copy.Total = counterA3Copy.Mono + counterA3Copy.Color;
				Statistic.AddCounter(cj, counterA3Copy);
			}
			// A3 Print
			Counter counterA3Print = new Counter( CounterType.A3Print );
			counterA3Print.Mono = SnmpHelper.GetResponseInt32( ".1.3.6.1.4.1.253.8.53.13.2.1.6." + strIndexPrint + ".20.10", cj );
			counterA3Print.Color = SnmpHelper.GetResponseInt32( ".1.3.6.1.4.1.253.8.53.13.2.1.6." + strIndexPrint + ".20.32", cj );
			counterA3Print.Total = counterA3Print.Mono + counterA3Print.Color;
			Statistic.AddCounter(cj, counterA3Print);

			// FaxReceived
			Counter counterFaxReceived = new Counter( CounterType.FaxReceived );
			// Fax received and fax sent always read row 104. The A3 fax received count uses the
			// internet fax row and is added only when that row was found.
			counterFaxReceived.Total = SnmpHelper.GetResponseInt32( ".1.3.6.1.4.1.253.8.53.13.2.1.6.104.20.14", cj );
			Statistic.AddCounter(cj, counterFaxReceived);

			// FaxReceivedA3
			if (strIndexInternetFax.Length > 0)
			{
				Counter counterFaxReceivedA3 = new Counter( CounterType.A3FaxReceived );
				counterFaxReceivedA3.Total = SnmpHelper.GetResponseInt32( ".1.3.6.1.4.1.253.8.53.13.2.1.6." + strIndexInternetFax + ".20.17", cj );
				Statistic.AddCounter(cj, counterFaxReceivedA3);
			}

			// FaxSent
			Counter counterFaxSent = new Counter( CounterType.FaxSent );
			counterFaxSent.Total = SnmpHelper.GetResponseInt32( ".1.3.6.1.4.1.253.8.53.13.2.1.6.104.20.13", cj );
			Statistic.AddCounter(cj, counterFaxSent);

			// Scan counters are added only when a scanner row was found, and scan to storage sums
			// three values from that row.
			if (strIndexScanner.Length > 0)
			{
				// ScanToStorage
				Counter counterScanStorage = new Counter( CounterType.ScanToStorage );
				counterScanStorage.Total = SnmpHelper.GetResponseInt32( ".1.3.6.1.4.1.253.8.53.13.2.1.6." + strIndexScanner + ".20.11", cj );
				counterScanStorage.Total += SnmpHelper.GetResponseInt32( ".1.3.6.1.4.1.253.8.53.13.2.1.6." + strIndexScanner + ".20.12", cj );
				counterScanStorage.Total += SnmpHelper.GetResponseInt32( ".1.3.6.1.4.1.253.8.53.13.2.1.6." + strIndexScanner + ".20.21", cj );
				Statistic.AddCounter(cj, counterScanStorage);
				Counter counterScanFax = new Counter( CounterType.ScanToFax );
				counterScanFax.Total = SnmpHelper.GetResponseInt32( ".1.3.6.1.4.1.253.8.53.13.2.1.6." + strIndexScanner + ".20.66", cj );
				Statistic.AddCounter(cj, counterScanFax);
			}
		}
	}
}
