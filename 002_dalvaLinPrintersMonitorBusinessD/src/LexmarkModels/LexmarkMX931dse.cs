/*
 * Describes one printer model: fixed capability flags, a firmware string read over SNMP, and
 * supply and counter loading that extend the base routines. Every method reads or changes the
 * device given to the constructor. The supply pass depends on the base call having already filled
 * the device's supplies list. It then reclassifies entries and attaches serial numbers from
 * separate SNMP queries. Counter loading runs the base pass and then a scan-engine pass on the
 * same device.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Supplies;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.LexmarkModels.Engines;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.LexmarkModels;

public class LexmarkMX931dse : LexmarkStatistics
{
	/// <summary>
	/// Only stores the device; no SNMP traffic happens until a Get or Load method is called.
	/// </summary>
	public LexmarkMX931dse(PrinterDevice printerDevice)
		=> printer = printerDevice;

	/// <summary>
	/// These capability flags are fixed for this model rather than queried from the device.
	/// </summary>
	public override void GetIsCopier() => printer.IsCopier = true;

	public override void GetIsDuplex() => printer.IsDuplex = true;

	public override void GetIsColor() => printer.IsColor = false;

	public override void GetIsFax() => printer.IsFax = true;

	public override void GetIsScan() => printer.IsScan = true;

	public override string GetFirmwareVersion()
	{
		try
		{
			// Makes 22 requests, reading columns 6 and 7 of rows 1 through 11. Each row becomes
			// "col6 col7", and the eleven pairs are joined by ¬, giving "a b¬c d¬…".
			return $"{SnmpHelper.GetResponse(".1.3.6.1.4.1.641.6.3.3.1.6.1.1", printer).ToString()} {SnmpHelper.GetResponse(".1.3.6.1.4.1.641.6.3.3.1.7.1.1", printer).ToString()}¬{SnmpHelper.GetResponse(".1.3.6.1.4.1.641.6.3.3.1.6.1.2", printer).ToString()} {SnmpHelper.GetResponse(".1.3.6.1.4.1.641.6.3.3.1.7.1.2", printer).ToString()}¬{SnmpHelper.GetResponse(".1.3.6.1.4.1.641.6.3.3.1.6.1.3", printer).ToString()} {SnmpHelper.GetResponse(".1.3.6.1.4.1.641.6.3.3.1.7.1.3", printer).ToString()}¬{SnmpHelper.GetResponse(".1.3.6.1.4.1.641.6.3.3.1.6.1.4", printer).ToString()} {SnmpHelper.GetResponse(".1.3.6.1.4.1.641.6.3.3.1.7.1.4", printer).ToString()}¬{SnmpHelper.GetResponse(".1.3.6.1.4.1.641.6.3.3.1.6.1.5", printer).ToString()} {SnmpHelper.GetResponse(".1.3.6.1.4.1.641.6.3.3.1.7.1.5", printer).ToString()}¬{SnmpHelper.GetResponse(".1.3.6.1.4.1.641.6.3.3.1.6.1.6", printer).ToString()} {SnmpHelper.GetResponse(".1.3.6.1.4.1.641.6.3.3.1.7.1.6", printer).ToString()}¬{SnmpHelper.GetResponse(".1.3.6.1.4.1.641.6.3.3.1.6.1.7", printer).ToString()} {SnmpHelper.GetResponse(".1.3.6.1.4.1.641.6.3.3.1.7.1.7", printer).ToString()}¬{SnmpHelper.GetResponse(".1.3.6.1.4.1.641.6.3.3.1.6.1.8", printer).ToString()} {SnmpHelper.GetResponse(".1.3.6.1.4.1.641.6.3.3.1.7.1.8", printer).ToString()}¬{SnmpHelper.GetResponse(".1.3.6.1.4.1.641.6.3.3.1.6.1.9", printer).ToString()} {SnmpHelper.GetResponse(".1.3.6.1.4.1.641.6.3.3.1.7.1.9", printer).ToString()}¬{SnmpHelper.GetResponse(".1.3.6.1.4.1.641.6.3.3.1.6.1.10", printer).ToString()} {SnmpHelper.GetResponse(".1.3.6.1.4.1.641.6.3.3.1.7.1.10", printer).ToString()}¬{SnmpHelper.GetResponse(".1.3.6.1.4.1.641.6.3.3.1.6.1.11", printer).ToString()} {SnmpHelper.GetResponse(".1.3.6.1.4.1.641.6.3.3.1.7.1.11", printer).ToString()}";
		}
		catch
		{
			// If any one of the 22 requests throws, every pair is discarded, not just the failing
			// one.
			return string.Empty;
		}
	}

	public override void LoadSuppliesList()
	{
		// Runs first so the loop below only refines entries the base routine created.
		base.LoadSuppliesList();

		foreach (var supply in printer.SuppliesList)
		{
			if (supply.Type == SupplyType.Other)
			{
				// Matching is a case-insensitive substring test tried in order, so "maintenance"
				// wins over "adf". An Other entry matching none of the three words keeps its type
				// and gets no serial.
				if (supply.Description.ToLower().Contains("maintenance"))
				{
					supply.Type = SupplyType.MaintenanceKit;
					supply.SerialNumber = SnmpHelper.GetResponse(".1.3.6.1.4.1.641.6.4.4.1.1.6.1.1", printer).ToString();
				}
				else if (supply.Description.ToLower().Contains("adf"))
				{
					supply.Type = SupplyType.PaperFeed;
					supply.SerialNumber = SnmpHelper.GetResponse(".1.3.6.1.4.1.641.6.4.4.1.1.6.1.2", printer).ToString();
				}
				else if (supply.Description.ToLower().Contains("multipurpose"))
				{
					// ADF and multipurpose entries share the PaperFeed type but take serials from
					// rows 2 and 5.
					supply.Type = SupplyType.PaperFeed;
					supply.SerialNumber = SnmpHelper.GetResponse(".1.3.6.1.4.1.641.6.4.4.1.1.6.1.5", printer).ToString();
				}
			}
			else if (supply.Type == SupplyType.Toner || supply.Type == SupplyType.PhotoConductor)
			{
				// Toner and photoconductor entries keep their type, and "imaging" is tested before
				// "cartridge".
				if (supply.Description.ToLower().Contains("imaging"))
				{
					supply.SerialNumber = SnmpHelper.GetResponse(".1.3.6.1.4.1.641.6.4.4.1.1.6.1.3", printer).ToString();
				}
				else if (supply.Description.ToLower().Contains("cartridge"))
				{
					supply.SerialNumber = SnmpHelper.GetResponse(".1.3.6.1.4.1.641.6.4.4.1.1.6.1.4", printer).ToString();
				}
			}
		}
	}

	public override void LoadCountersList()
	{
		base.LoadCountersList();

		// Adds scan-engine counters after the base counters, on the same device object.
		new LexmarkScan(printer).LoadCountersList();
	}
}
