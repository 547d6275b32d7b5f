/*
 * Describes one Fuji model: it fixes its feature flags, reads identity values and supply
 * capacities over SNMP, and builds its usage counters. Each method works on the shared printer
 * device held in cj, which the constructor sets and every later call reads and writes.
 * LoadSuppliesList needs the base class to fill cj.SuppliesList first and then only adds maximum
 * capacities to it. LoadCountersList builds four counters from SNMP reads and passes each one to
 * Statistic.AddCounter.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.Commons.Supplies;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.FujiFilmModels;

public class FujiApeosC3570 : FujiFilmStatistics
{
    public FujiApeosC3570(PrinterDevice printerDevice)
    {
        cj = printerDevice;
    }

    /// <summary>
    /// These flags are set to true without querying the device, so every printer handled by this
    /// class reports colour, duplex, fax, scan and copy support.
    /// </summary>
    public override void GetIsColor()
    {
        cj.IsColor = true;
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

    public override void GetIsCopier()
    {
        cj.IsCopier = true;
    }

    public override string GetSerialNumber()
    {
        // Any failure in the SNMP read or in ToString, such as a timeout or a null response, is
        // swallowed and turns into an empty string rather than an exception.
        try {
            return SnmpHelper.GetResponse(".1.3.6.1.4.1.297.1.111.1.121.960.1.3.0", cj).ToString();
        }catch{
            return string.Empty;
        }
    }

    public override string GetFirmwareVersion()
    {
        try {
            return SnmpHelper.GetResponse(".1.3.6.1.4.1.297.1.111.1.81.1.1.2.1", cj).ToString();
        }catch{
            return string.Empty;
        }
    }

    #region Supplies

    public override void LoadSuppliesList()
    {
        // The base call has to come first because it fills cj.SuppliesList; the loop below only
        // sets MaxCapacity on entries that already exist.
        base.LoadSuppliesList();

        foreach (var supply in cj.SuppliesList) {
            // Both strings are lowered so that "Black", "BLACK" and "black" all match the same
            // branch.
            string colorValue = supply.ColorantValue.ToLower();
            string type = supply.Description.ToLower();

            // Each branch reads prtMarkerSuppliesMaxCapacity from the standard Printer MIB, and
            // the last OID index picks the supply slot. For toner the colour comes from
            // ColorantValue, so a black toner reads slot 1 and cyan reads slot 4.
            if (supply.Type.Equals(SupplyType.Toner)) {
                if (colorValue.Contains("black")) {
                    supply.MaxCapacity = SnmpHelper.GetResponseInt32(".1.3.6.1.2.1.43.11.1.1.8.1.1", cj);
                }else if (colorValue.Contains("cyan")) {
                    supply.MaxCapacity = SnmpHelper.GetResponseInt32(".1.3.6.1.2.1.43.11.1.1.8.1.4", cj);
                }else if (colorValue.Contains("magenta")) {
                    supply.MaxCapacity = SnmpHelper.GetResponseInt32(".1.3.6.1.2.1.43.11.1.1.8.1.3", cj);
                }else if (colorValue.Contains("yellow")) {
                    supply.MaxCapacity = SnmpHelper.GetResponseInt32(".1.3.6.1.2.1.43.11.1.1.8.1.2", cj);
                }
            }else if (supply.Type.Equals(SupplyType.OPC)) {
                // Drum (OPC) units are matched on Description instead of ColorantValue, and
                // ColorantValue is then overwritten with a capitalised colour name. Black is
                // tested first, so a description naming several colours takes the first match.
                if (type.Contains("black")) {
                    supply.MaxCapacity = SnmpHelper.GetResponseInt32(".1.3.6.1.2.1.43.11.1.1.8.1.6", cj);
                    supply.ColorantValue = "Black";
                }else if (type.Contains("cyan")) {
                    supply.MaxCapacity = SnmpHelper.GetResponseInt32(".1.3.6.1.2.1.43.11.1.1.8.1.9", cj);
                    supply.ColorantValue = "Cyan";
                }else if (type.Contains("magenta")) {
                    supply.MaxCapacity = SnmpHelper.GetResponseInt32(".1.3.6.1.2.1.43.11.1.1.8.1.8", cj);
                    supply.ColorantValue = "Magenta";
                }else if (type.Contains("yellow")) {
                    supply.MaxCapacity = SnmpHelper.GetResponseInt32(".1.3.6.1.2.1.43.11.1.1.8.1.7", cj);
                    supply.ColorantValue = "Yellow";
                }
            }else if(supply.Type.Equals(SupplyType.WasterToner)) {
                // Waste toner has a single slot (5), so it needs no colour test. Supplies of any
                // other type, or whose text names no known colour, keep whatever the base load
                // gave them.
                supply.MaxCapacity = SnmpHelper.GetResponseInt32(".1.3.6.1.2.1.43.11.1.1.8.1.5", cj);
            }
        }
    }

    #endregion

    #region Counters

    public override void LoadCountersList()
    {
        //General
        var counterGeneral = new Counter(CounterType.General);
        // OidGeneral comes from the base class, while the print, copy and scan OIDs below are
        // specific to this model.
        counterGeneral.Total = SnmpHelper.GetResponseInt32(OidGeneral, cj);
        Statistic.AddCounter(cj, counterGeneral);

        //Print
        var counterTotalPrinted = new Counter(CounterType.Print);
        counterTotalPrinted.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.297.1.111.1.43.1.1.2.8", cj);
        counterTotalPrinted.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.297.1.111.1.43.1.1.2.7", cj);
        // The total is derived rather than read, so 1200 mono plus 300 colour pages gives 1500.
        // The copy counter below follows the same rule.
        counterTotalPrinted.Total = counterTotalPrinted.Mono + counterTotalPrinted.Color;
        Statistic.AddCounter(cj, counterTotalPrinted);

        //Copy
        var counterTotalCopied = new Counter(CounterType.Copy);
        counterTotalCopied.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.297.1.111.1.43.1.1.2.29", cj);
        counterTotalCopied.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.297.1.111.1.43.1.1.2.28", cj);
        counterTotalCopied.Total = counterTotalCopied.Mono + counterTotalCopied.Color;
        Statistic.AddCounter(cj, counterTotalCopied);

        //Scnan
        var counterTotalScaned = new Counter(CounterType.Scan);
        counterTotalScaned.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.297.1.111.1.43.1.1.2.21", cj);
        Statistic.AddCounter(cj, counterTotalScaned);
    }

    #endregion

}
