/*
 * Collects page counters and supply levels for one printer over SNMP and records them on the
 * PrinterDevice passed to the constructor. LoadCountersList reads fixed vendor OIDs for general,
 * other, scan, print and duplex totals. It then walks an indexed table of paper-size codes and
 * adds one counter for each recognised code through Statistic.AddCounter. LoadSuppliesList reads
 * one OID and turns its value into hex bytes. It hands those bytes to PrivateMibInfoMaintenance
 * for parsing and stores the filtered supplies on the device, falling back to the base
 * implementation when the value is blank. Both methods rely on _printerDevice having been set by
 * the constructor.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.Commons.Supplies;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.BrotherModels.Engines;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;
using System.Collections.Generic;
using System.Globalization;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.BrotherModels;

/// <summary>
/// Model-specific BrotherStatistics that overrides only counter and supply loading; everything else
/// is inherited from the base class.
/// </summary>
public class HLL6300DW : BrotherStatistics
{
    /// <summary>
    /// The device is kept in the inherited _printerDevice field; every SNMP call below targets it
    /// and every result is written back to it.
    /// </summary>
    public HLL6300DW(PrinterDevice printerDevice)
    {
        _printerDevice = printerDevice;
    }
    public override void LoadCountersList()
    {
        // The general total comes from the inherited OidGeneral; Mono is left unset here, unlike
        // the fixed counters that follow.
        var printCounter = new Counter(CounterType.General);
        printCounter.Total = SnmpHelper.GetResponseInt32(OidGeneral, _printerDevice);
        Statistic.AddCounter(_printerDevice, printCounter);

        // The Other counter reads entry .2 of the ...52.21 table and copies Total into Mono, so it
        // is treated as entirely monochrome.
        var otherCounter = new Counter(CounterType.Other);
        otherCounter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.2", _printerDevice);
        otherCounter.Mono = otherCounter.Total;
        Statistic.AddCounter(_printerDevice, otherCounter);

        //apenas scaner
        var scanCounter = new Counter(CounterType.Scan);
        // The scan total is the sum of three table entries ending .1, .2 and .3; for example,
        // readings 10, 5 and 0 give 15.
        scanCounter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.54.2.2.1.3.1", _printerDevice);
        scanCounter.Total += SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.54.2.2.1.3.2", _printerDevice);
        scanCounter.Total += SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.54.2.2.1.3.3", _printerDevice);
        Statistic.AddCounter(_printerDevice, scanCounter);

        // The print total comes from entry .1 of the same table that holds the Other counter at
        // entry .2; Mono mirrors Total.
        var printCounter1 = new Counter(CounterType.Print);
        printCounter1.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.1", _printerDevice);
        printCounter1.Mono = printCounter1.Total; ;
        Statistic.AddCounter(_printerDevice, printCounter1);

        var duplexCounter = new Counter(CounterType.Duplex);
        // The duplex total adds entries .3 and .4 of that table, for example 40 + 12 = 52, and
        // Mono mirrors the sum.
        duplexCounter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.3", _printerDevice);
        duplexCounter.Total += SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.4", _printerDevice);
        duplexCounter.Mono = duplexCounter.Total;
        Statistic.AddCounter(_printerDevice, duplexCounter);

        // Probes the paper-size table to learn how many rows it has. count starts at 0, is
        // incremented before each probe, and the loop stops at the first index whose response is
        // null or empty. With rows 1 to 3 present and row 4 missing, count ends at 4; if row 1 is
        // missing, count is 1 and the paper loop does not run at all.
        var count = 0;
        // Receives each row's parsed size code and is reused on every iteration of the loop.
        var countSize = 0;
        do
        {
            count++;
        } while (!string.IsNullOrEmpty(SnmpHelper.GetResponse(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.2." + count, _printerDevice)?.ToString()));

        // Paper loop begin
        for (int i = 1; i < count; i++)
        {
            // Rows whose code does not parse as an integer are skipped; for the other rows, the
            // same index i addresses the matching count in the ...52.1.1.3 column.
            if (!int.TryParse(SnmpHelper.GetResponse(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.2." + i, _printerDevice).ToString(), out countSize)) continue;

            // Each recognised code picks one CounterType and adds one counter for row i; codes not
            // listed add nothing. Several codes share a type (26, 893 and 894 all give A4), so two
            // rows can add two counters of the same type. On a monochrome device Mono copies
            // Total; on a colour device Mono stays unset.
            switch (countSize)
            {
                case 999:
                    {
                        var oCounter = new Counter(CounterType.UnknownPaper);
                        oCounter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + i, _printerDevice);
                        if (!_printerDevice.IsColor)
                            oCounter.Mono = oCounter.Total;
                        Statistic.AddCounter(_printerDevice, oCounter);
                    }
                    continue;
                case 26:
                case 893:
                case 894:
                    {
                        var oCounter = new Counter(CounterType.A4);
                        oCounter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + i, _printerDevice);
                        if (!_printerDevice.IsColor)
                            oCounter.Mono = oCounter.Total;
                        Statistic.AddCounter(_printerDevice, oCounter);
                    }
                    continue;
                case 898:
                    {
                        var oCounter = new Counter(CounterType.A4_Letter);
                        oCounter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + i, _printerDevice);
                        if (!_printerDevice.IsColor)
                            oCounter.Mono = oCounter.Total;
                        Statistic.AddCounter(_printerDevice, oCounter);
                    }
                    continue;
                case 27:
                    {
                        var oCounter = new Counter(CounterType.A3);
                        oCounter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + i, _printerDevice);
                        if (!_printerDevice.IsColor)
                            oCounter.Mono = oCounter.Total;
                        Statistic.AddCounter(_printerDevice, oCounter);
                    }
                    continue;
                case 25:
                case 910:
                    {
                        var oCounter = new Counter(CounterType.A5);
                        oCounter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + i, _printerDevice);
                        if (!_printerDevice.IsColor)
                            oCounter.Mono = oCounter.Total;
                        Statistic.AddCounter(_printerDevice, oCounter);
                    }
                    continue;
                case 46:
                    {
                        var oCounter = new Counter(CounterType.B4);
                        oCounter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + i, _printerDevice);
                        if (!_printerDevice.IsColor)
                            oCounter.Mono = oCounter.Total;
                        Statistic.AddCounter(_printerDevice, oCounter);
                    }
                    continue;
                case 45:
                case 100:
                case 899:
                    {
                        var oCounter = new Counter(CounterType.B5);
                        oCounter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + i, _printerDevice);
                        if (!_printerDevice.IsColor)
                            oCounter.Mono = oCounter.Total;
                        Statistic.AddCounter(_printerDevice, oCounter);
                    }
                    continue;
                case 890:
                    {
                        var oCounter = new Counter(CounterType.Ledger);
                        oCounter.Total += SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + i, _printerDevice);
                        if (!_printerDevice.IsColor)
                            oCounter.Mono = oCounter.Total;
                        Statistic.AddCounter(_printerDevice, oCounter);
                    }
                    continue;
                case 891:
                    {
                        var oCounter = new Counter(CounterType.A3AndBiggerSizes);
                        oCounter.Total += SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + i, _printerDevice);
                        if (!_printerDevice.IsColor)
                            oCounter.Mono = oCounter.Total;
                        Statistic.AddCounter(_printerDevice, oCounter);
                    }
                    continue;
                case 2:
                case 892:
                    {
                        var oCounter = new Counter(CounterType.Letter);
                        oCounter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + i, _printerDevice);
                        if (!_printerDevice.IsColor)
                            oCounter.Mono = oCounter.Total;
                        Statistic.AddCounter(_printerDevice, oCounter);
                    }
                    continue;
                case 3:
                case 909:
                    {
                        var oCounter = new Counter(CounterType.Legal);
                        oCounter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + i, _printerDevice);
                        if (!_printerDevice.IsColor)
                            oCounter.Mono = oCounter.Total;
                        Statistic.AddCounter(_printerDevice, oCounter);
                    }
                    continue;
                case 1:
                case 895:
                    {
                        var oCounter = new Counter(CounterType.Executive);
                        oCounter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + i, _printerDevice);
                        if (!_printerDevice.IsColor)
                            oCounter.Mono = oCounter.Total;
                        Statistic.AddCounter(_printerDevice, oCounter);
                    }
                    continue;
                case 903:
                    {
                        var oCounter = new Counter(CounterType.Folio);
                        oCounter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + i, _printerDevice);
                        if (!_printerDevice.IsColor)
                            oCounter.Mono = oCounter.Total;
                        Statistic.AddCounter(_printerDevice, oCounter);
                    }
                    continue;
            }
        }
        // Paper loop end

    }
    public override void LoadSuppliesList()
    {
        // The supplies OID is first read as text; a value that is blank after trimming hands the
        // whole job to the base class and returns.
        var cpiString = SnmpHelper.GetResponse(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.8.0", _printerDevice).ToString();
        if (cpiString.Trim() == string.Empty)
        {
            base.LoadSuppliesList();
            return;
        }
        else
        {
            try
            {
                string[] arr = null;
                // When the text contains neither " ff" nor "-ff", the same OID is read again as a
                // byte array and rendered by BitConverter.ToString as uppercase hex pairs joined
                // by dashes, for example "01-04-20-20". Otherwise the text is parsed as it stands.
                if (!cpiString.ToLower().Contains(" ff") && !cpiString.ToLower().Contains("-ff"))
                {
                    cpiString =
                    System.BitConverter.ToString(SnmpHelper.GetResponseArray(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.8.0", _printerDevice) as byte[])
                    .Trim();
                    // Turns 20 bytes that follow 01-04, 01-03 and 01-02 into 00. Longer patterns
                    // are replaced first because replacing "01-04-20" first would turn
                    // "01-04-20-20-20" into "01-04-00-20-20", after which the remaining 20s would
                    // no longer match.
                    cpiString = cpiString.Replace("01-04-20-20-20", "01-04-00-00-00").
                    Replace("01-04-20-20", "01-04-00-00").
                    Replace("01-04-20", "01-04-00");

                    cpiString = cpiString.Replace("01-03-20-20", "01-03-00-00").
                    Replace("01-03-20", "01-03-00");

                    cpiString = cpiString.Replace("01-02-20", "01-02-00");
                }
                // Dash-separated text splits into hex pairs. If no dash is present the array has a
                // single element, so the text is split on spaces instead, which covers forms such
                // as "01 04 FF".
                arr = cpiString.Trim().Split('-');
                if (arr.Length == 1)
                    arr = cpiString.Trim().Split(' ');

                // Each token is parsed as a hexadecimal byte. A token that is not valid hex makes
                // byte.Parse throw, and the catch below rethrows, so the exception reaches the
                // caller.
                List<byte> list = new List<byte>();
                foreach (var sHex in arr)
                    list.Add(byte.Parse(sHex, NumberStyles.HexNumber));

                // DoParser has to run before SuppliesList is read from the parser.
                var p = new PrivateMibInfoMaintenance(list);
                p.DoParser();

                // The device gets a copy of the parsed list so the loops below can enumerate the
                // copy while removing items from p.SuppliesList, without changing the collection
                // being enumerated.
                _printerDevice.SuppliesList = new List<Supply>(p.SuppliesList);
                // Removes only the first supply whose description contains "fuser unit", ignoring
                // case; the break stops after one match.
                foreach (var item in _printerDevice.SuppliesList)
                {
                    if (item.Description.ToLower().IndexOf("fuser unit") > -1)
                    {
                        p.SuppliesList.Remove(item);
                        break;
                    }
                }
                // Same rule for "laser unit": only the first matching supply is removed.
                foreach (var item in _printerDevice.SuppliesList)
                {
                    if (item.Description.ToLower().IndexOf("laser unit") > -1)
                    {
                        p.SuppliesList.Remove(item);
                        break;
                    }
                }
                // There is no break here, so every supply whose description contains "ink"
                // anywhere is removed.
                foreach (var item in _printerDevice.SuppliesList)
                {
                    if (item.Description.ToLower().IndexOf("ink") > -1)
                    {
                        p.SuppliesList.Remove(item);
                    }
                }

                // The filtered parser list replaces the copy held on the device.
                _printerDevice.SuppliesList = p.SuppliesList;
            }
            catch { throw; }
        }
    }
}
