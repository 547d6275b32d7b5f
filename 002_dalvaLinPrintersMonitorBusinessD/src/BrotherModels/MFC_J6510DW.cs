/*
 * Reads this model's counters over SNMP and registers them, and hands supply loading to HL3040CN's
 * loader. Every value goes through GetResponse, ToString and int.TryParse, so a value that cannot
 * be parsed leaves that field at the Counter's initial value. Print and copy read total, mono and
 * colour as three separate values with nothing derived. The A3 and Other counters build their
 * totals from mono plus colour. Fax, copier and scan capabilities are set to true without querying
 * the device.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.BrotherModels
{
	public class MFC_J6510DW : BrotherStatistics
	{
		public MFC_J6510DW(PrinterDevice printerDevice)
		{
			pd = printerDevice;
		}

		public override void LoadSuppliesList()
		{
			new HL3040CN(pd).LoadSuppliesList();
		}

		public override void LoadCountersList()
		{
			var general = new Counter(CounterType.General);
			// result is shared by every read. A failed TryParse zeroes it but skips the
			// assignment, so no stale value carries over.
			int result;
			if (int.TryParse(SnmpHelper.GetResponse(OidGeneral, pd).ToString(), out result))
			{
				general.Total = result;
			}
			Statistic.AddCounter(pd, general);

			var print = new Counter(CounterType.Print);
			if (int.TryParse(SnmpHelper.GetResponse(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.1", pd).ToString(), out result))
			{
				print.Total = result;
			}
			// For print, suffix .3 is read as mono and .2 as colour. For copy the matching pair is
			// .6 and .5.
			if (int.TryParse(SnmpHelper.GetResponse(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.3", pd).ToString(), out result))
			{
				print.Mono = result;
			}
			if (int.TryParse(SnmpHelper.GetResponse(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.2", pd).ToString(), out result))
			{
				print.Color = result;
			}
			Statistic.AddCounter(pd, print);

			var copy = new Counter(CounterType.Copy);
			if (int.TryParse(SnmpHelper.GetResponse(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.4", pd).ToString(), out result))
			{
				copy.Total = result;
			}
			if (int.TryParse(SnmpHelper.GetResponse(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.6", pd).ToString(), out result))
			{
				copy.Mono = result;
			}
			if (int.TryParse(SnmpHelper.GetResponse(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.5", pd).ToString(), out result))
			{
				copy.Color = result;
			}
			Statistic.AddCounter(pd, copy);

			var fax = new Counter(CounterType.FaxReceived);
			if (int.TryParse(SnmpHelper.GetResponse(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.7", pd).ToString(), out result))
			{
				fax.Total = result;
			}
			// Received fax reads a total and mono only, so its colour is never set.
			if (int.TryParse(SnmpHelper.GetResponse(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.9", pd).ToString(), out result))
			{
				fax.Mono = result;
			}
			Statistic.AddCounter(pd, fax);

			var a3 = new Counter(CounterType.A3);
			if (int.TryParse(SnmpHelper.GetResponse(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3.1", pd).ToString(), out result))
			{
				a3.Mono = result;
			}
			if (int.TryParse(SnmpHelper.GetResponse(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3.2", pd).ToString(), out result))
			{
				a3.Color = result;
			}
			// The total is derived rather than read: mono 120 plus colour 80 gives 200.
			a3.Total = a3.Mono + a3.Color;
			Statistic.AddCounter(pd, a3);

			var other = new Counter(CounterType.Other);
			if (int.TryParse(SnmpHelper.GetResponse(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3.3", pd).ToString(), out result))
			{
				other.Mono = result;
			}
			if (int.TryParse(SnmpHelper.GetResponse(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3.4", pd).ToString(), out result))
			{
				other.Color = result;
			}
			other.Total = other.Mono + other.Color;
			Statistic.AddCounter(pd, other);
		}

		/// <summary>
		/// Fixed true for this model; no SNMP query is made.
		/// </summary>
		public override void GetIsFax()
		{
			PrinterDevice.IsFax = true;
		}

		public override void GetIsCopier()
		{
			PrinterDevice.IsCopier = true;
		}

		public override void GetIsScan()
		{
			PrinterDevice.IsScan = true;
		}
	}
}
