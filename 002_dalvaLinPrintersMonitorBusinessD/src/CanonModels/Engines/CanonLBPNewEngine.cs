/*
 * Builds Canon counters from two parallel SNMP columns walked by index, one of names and one of
 * values. Both dictionaries are filled first, and a General counter is read from OidGeneral. Each
 * value row i then becomes a counter whose type is parsed from the name at row i. Its value is
 * stored only as Total, with Mono and Color set to zero.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.CanonModels.Engines;

public class CanonLBPNewEngine : CanonStatistics
{
    /// <summary>
    /// Both dictionaries are keyed by the dotted column OID plus row index and are rebuilt on each
    /// LoadCountersList call.
    /// </summary>
    private Dictionary<string, string> _typeCounterList;
    private Dictionary<string, string> _valueCounterList;
    private readonly string _oidType = ".1.3.6.1.4.1.1602.1.11.2.1.1.2.";
    private readonly string _oidValue = ".1.3.6.1.4.1.1602.1.11.2.1.1.3.";

    public CanonLBPNewEngine(PrinterDevice printerDevice)
    {
        cj = printerDevice;
    }

    public override void LoadCountersList()
    {
        _typeCounterList = LoadOidListGet(cj, _oidType);
        _valueCounterList = LoadOidListGet(cj, _oidValue);

        var counterGeneral = new Counter(CounterType.General)
        {
            Total = SnmpHelper.GetResponseInt32(OidGeneral, cj)
        };
        Statistic.AddCounter(cj, counterGeneral);

        // i starts at 1 and rises once per value row, matching the indexes LoadOidListGet used as
        // keys.
        var i = 1;
        foreach (var item in _valueCounterList)
        {
            var counter = new Counter(GetTypeCounter(i));
            counter.Total = GetCounterFromList(i);
            // Mono and Color stay zero, so the row's value appears only in Total.
            counter.Mono = 0;
            counter.Color = 0;

            Statistic.AddCounter(cj, counter);
            i++;
        }
    }

    /// <summary>
    ///     Check if the oid has a leading dot, if not add it
    /// </summary>
    /// <param name="currentOid">Current OID</param>
    /// <returns>OID</returns>
    private static string CheckDot(string currentOid)
    {
        // An OID with a leading dot splits into an empty first part and is returned as is. Any
        // other OID gets a dot prefixed, so "1.3.6" becomes ".1.3.6".
        var oid = currentOid.Split('.');
        if (oid[0] == string.Empty)
            return currentOid;
        if (oid[0] != ".") currentOid = "." + currentOid;

        return currentOid;
    }

    private CounterType GetTypeCounter(int value)
    {
        // Stays at the enum's zero value when no name row has this index.
        var counterType = new CounterType();

        foreach (var item in _typeCounterList)
        {
            var key = _oidType + value;
            if (item.Key == key)
            {
                var valueKey = FormatValue(item);
                // A normalised label that names no CounterType member keeps the default type.
                if (Enum.TryParse(valueKey, out CounterType parsedType))
                    counterType = parsedType;
            }
        }

        return counterType;
    }

    /// <summary>
    ///     Load counters from SNMP get
    /// </summary>
    private Dictionary<string, string> LoadOidListGet(PrinterDevice printerDevice, string oid)
    {
        var oidList = new Dictionary<string, string>();
        var tmpOid = oid;
        // Rows are requested at index 1, 2 and so on until the first null or empty answer, so a
        // missing index ends the walk there.
        var response = SnmpHelper.GetResponse(tmpOid + "1", cj);
        tmpOid = CheckDot(tmpOid);
        var i = 1;
        while (tmpOid.Contains(oid))
        {
            if (response == null || (string)response == string.Empty) break;

            oidList.Add(tmpOid + i, response.ToString());
            response = SnmpHelper.GetResponse(tmpOid + ++i, cj);
        }

        return oidList;
    }

    private static string FormatValue(KeyValuePair<string, string> item)
    {
        // Turns a device label into an enum-style name; for example "Scan-Total (1)" becomes
        // "Scan_Total_1".
        return item.Value.Replace(" ", "_").Replace("/", "_").Replace("-", "_").Replace("(", string.Empty)
            .Replace(")", string.Empty).Replace("+", string.Empty);
    }

    private int GetCounterFromList(int value)
    {
        var counter = 0;
        var key = "1.3.6.1.4.1.1602.1.11.2.1.1.3.";

        // The undotted key still matches the dotted keys through Contains, and it also matches
        // longer indexes such as .10 for value 1. The first match in insertion order wins. A value
        // that is not an integer throws FormatException.
        foreach (var item in _valueCounterList)
            if (item.Key.Contains(key + value))
            {
                counter = Convert.ToInt32(item.Value);
                break;
            }

        return counter;
    }
}
