/*
 * Reads page counters over SNMP from fixed rows of the vendor counter table and stores them on the
 * PrinterDevice held in cj, with no sub-unit discovery. Print uses row 1, copy row 103, fax row
 * 104 and scan row 102.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.Commons.Supplies;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;
using NDDigital.Core.Net.Protocols.SNMP.SnmpV3;


namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.XeroxModels
{
	public class XeroxPhaser6180MFP_D : XeroxStatistics
	{
		public XeroxPhaser6180MFP_D( PrinterDevice printerDevice )
		{
			base.cj = printerDevice;
		}

		public override void LoadCountersList()
		{
			// Total
			Counter counterGeneralPrint = new Counter( CounterType.General );

			counterGeneralPrint.Total = SnmpHelper.GetResponseInt32( OidGeneral, cj );

			Statistic.AddCounter( cj, counterGeneralPrint );

			// Print
			Counter counterPrint = new Counter( CounterType.Print );
			counterPrint.Mono = SnmpHelper.GetResponseInt32( ".1.3.6.1.4.1.253.8.53.13.2.1.6.1.20.7", cj );
			counterPrint.Color = SnmpHelper.GetResponseInt32( ".1.3.6.1.4.1.253.8.53.13.2.1.6.1.20.29", cj );
			// Total is mono plus colour, for example 300 mono and 200 colour give 500.
			counterPrint.Total = counterPrint.Mono + counterPrint.Color;

			Statistic.AddCounter( cj, counterPrint );

			// Copy
			Counter counterCopy = new Counter( CounterType.Copy );
			counterCopy.Mono = SnmpHelper.GetResponseInt32( ".1.3.6.1.4.1.253.8.53.13.2.1.6.103.20.3", cj );
			counterCopy.Color = SnmpHelper.GetResponseInt32( ".1.3.6.1.4.1.253.8.53.13.2.1.6.103.20.25", cj );
			counterCopy.Total = counterCopy.Mono + counterCopy.Color;

			Statistic.AddCounter( cj, counterCopy );

			// FaxSent
			Counter counterFaxSent = new Counter( CounterType.FaxSent );
			counterFaxSent.Total = SnmpHelper.GetResponseInt32( ".1.3.6.1.4.1.253.8.53.13.2.1.6.104.20.13", cj );

			Statistic.AddCounter( cj, counterFaxSent );

			// FaxReceived
			Counter counterFaxReceived = new Counter( CounterType.FaxReceived );
			counterFaxReceived.Total = SnmpHelper.GetResponseInt32( ".1.3.6.1.4.1.253.8.53.13.2.1.6.104.20.14", cj );

			Statistic.AddCounter( cj, counterFaxReceived );

			// Scan
			Counter counterScan = new Counter( CounterType.Scan );
			// Scan has only a total, which is the sum of values .11 and .12 of row 102.
			counterScan.Total = SnmpHelper.GetResponseInt32( ".1.3.6.1.4.1.253.8.53.13.2.1.6.102.20.11", cj );
			counterScan.Total += SnmpHelper.GetResponseInt32( ".1.3.6.1.4.1.253.8.53.13.2.1.6.102.20.12", cj );
			Statistic.AddCounter( cj, counterScan );
		}

		public override void LoadSuppliesList()
		{
			// Supplies are loaded by the shared base implementation, with no changes specific to
			// this model.
			base.LoadSuppliesList();
		}
	}
}
