/*
 * Describes one printer model by filling the shared device object `cj`, which the constructor
 * sets. It sets fixed capability flags, reads the firmware string over SNMP, adds part and serial
 * numbers to the toner supplies, and records page counters. `LoadSuppliesList` relies on the base
 * class to build the supply list before it edits the entries. `LoadCountersList` builds each
 * `Counter`, registers it through `Statistic.AddCounter`, and hands scan counters to `HPScan` on
 * the same device.
 */
using NDDigital.Core.Net.Protocols.SNMP;
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.Commons.Supplies;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.HPModels.Engines;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;
using System;
using System.Globalization;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.HPModels;

public class HPColorLaserJetProMFPM479fdw : HPStatistics
{
    public HPColorLaserJetProMFPM479fdw(PrinterDevice printerDevice)
    {
        cj = printerDevice;
    }

    public override void GetIsColor()
    {
        cj.IsColor = true;
    }

    public override void GetIsCopier()
    {
        cj.IsCopier = true;
    }

    public override void GetIsDuplex()
    {
        cj.IsDuplex = true;
    }

    public override void GetIsFax()
    {
        cj.IsFax = true;
    }


    public override void GetIsScan()
    {
        cj.IsScan = true;
    }

    public override string GetFirmwareVersion()
    {
        return SnmpHelper.GetResponse(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.3.6.0", cj).ToString();
    }


    public override void LoadSuppliesList()
    {
        // The loop below walks `cj.SuppliesList` after this call, so it only sees the entries that
        // exist once the base method returns.
        base.LoadSuppliesList();

        foreach (var supply in cj.SuppliesList)
        {
            // Only toner entries are changed; any other supply type keeps whatever values it
            // already had.
            if (supply.Type.Equals(dalvaLin.PrintersMonitor.Business.Commons.Supplies.SupplyType.Toner))
            {
                // Colour matching is a case-insensitive substring test, and the blocks run in
                // order. A description containing two colour words is handled by each matching
                // block, so the later block's values win.
                if (supply.Description.ToLower().Contains("black"))
                {
                    // The part number is extracted from the printer's own supply description at
                    // the same supply index as the serial number below.
                    supply.PartNumber = GetPartNumberFromDescription(SnmpHelper.GetResponse(".1.3.6.1.2.1.43.11.1.1.6.1.1", cj).ToString());
                    supply.SerialNumber = SnmpHelper.GetResponse(".1.3.6.1.4.1.11.2.3.9.4.2.1.4.1.10.1.1.3.1.0", cj).ToString();
                }

                if (supply.Description.ToLower().Contains("cyan"))
                {
                    supply.PartNumber = GetPartNumberFromDescription(SnmpHelper.GetResponse(".1.3.6.1.2.1.43.11.1.1.6.1.2", cj).ToString());
                    supply.SerialNumber = SnmpHelper.GetResponse(".1.3.6.1.4.1.11.2.3.9.4.2.1.4.1.10.1.1.3.2.0", cj).ToString();
                }

                if (supply.Description.ToLower().Contains("mag") || supply.Description.ToLower().Contains("magenta"))
                {
                    supply.PartNumber = GetPartNumberFromDescription(SnmpHelper.GetResponse(".1.3.6.1.2.1.43.11.1.1.6.1.3", cj).ToString());
                    supply.SerialNumber = SnmpHelper.GetResponse(".1.3.6.1.4.1.11.2.3.9.4.2.1.4.1.10.1.1.3.3.0", cj).ToString();
                    // Only this branch rewrites `ColorantValue`. This gives descriptions that
                    // merely contain "mag" the full colour name.
                    supply.ColorantValue = "Magenta";
                }

                if (supply.Description.ToLower().Contains("yellow"))
                {
                    supply.PartNumber = GetPartNumberFromDescription(SnmpHelper.GetResponse(".1.3.6.1.2.1.43.11.1.1.6.1.4", cj).ToString());
                    supply.SerialNumber = SnmpHelper.GetResponse(".1.3.6.1.4.1.11.2.3.9.4.2.1.4.1.10.1.1.3.4.0", cj).ToString();
                }
            }
        }
    }

    public override void LoadCountersList()
    {
        var general = new Counter(CounterType.General);
        general.Total = SnmpHelper.GetResponseInt32(OidGeneral, cj);
        Statistic.AddCounter(cj, general);

        // `HPScan` adds its own counters to the same device `cj`.
        HPScan hpScan = new HPScan(cj);
        hpScan.LoadCountersList();

        Counter duplexCounter = new Counter(CounterType.Duplex);
        duplexCounter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.4.1.2.22.0", cj);
        Statistic.AddCounter(cj, duplexCounter);

        var total = new Counter(CounterType.Total);
        // Total, mono and colour are three independent reads, and nothing checks that mono plus
        // colour equals total.
        total.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.4.1.2.5.0", cj);
        total.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.4.1.2.6.0", cj);
        total.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.4.1.2.7.0", cj);
        Statistic.AddCounter(cj, total);

        var totalA4Units = new Counter(CounterType.Total_A4_Units);
        // These values come back as raw bytes, not integers. Each one goes through
        // `GetValueFromByteArray`, so a failed read is stored as 0.
        totalA4Units.Total = GetValueFromByteArray(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.2.0");
        totalA4Units.Mono = GetValueFromByteArray(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.12.0");
        totalA4Units.Color = GetValueFromByteArray(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.13.0");
        Statistic.AddCounter(cj, totalA4Units);
    }

    /// <summary>
    /// Reads an SNMP value as a big-endian 32-bit float and rounds it to an int. For example, bytes
    /// 42 C8 00 00 are reversed to 00 00 C8 42, read as 100.0f and returned as 100.
    /// </summary>
    private int GetValueFromByteArray(string oid)
    {
        int result = 0;

        try
        {
            var value = (byte[])SnmpHelper.GetResponseArray(oid, cj);

            if (value != null)
            {
                Array.Reverse(value, 0, value.Length);
                // `Convert.ToInt32` rounds to the nearest integer with ties going to even, so 2.5
                // becomes 2. A value outside the int range throws and ends up as 0.
                result = Convert.ToInt32(BitConverter.ToSingle(value, 0), CultureInfo.InvariantCulture);
            }
        }
        catch (Exception) { }

        return result;
    }
}
