/*
 * Reads supplies and page counters from a Brother scanner over SNMP. Maintenance data arrives as a
 * byte stream, either as a hex dump containing "ff" bytes or as raw characters. It is normalised
 * into a dash-separated hex string, which ReadbyteInfoMaintenace splits into bytes before parsing.
 * Supplies are decoded by PrivateMibInfoMaintenance. Counters come from fixed SNMP entries plus
 * maintenance records, and only IDs 193, 195 and 202 map to roller and maintenance counter types.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.BrotherModels.Engines;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;
using System.Globalization;
using System.Text;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.BrotherModels;

public class ADS3600W : BrotherStatistics
{
    public ADS3600W(PrinterDevice printerDevice)
    {
        cj = printerDevice;
    }

    public override void LoadSuppliesList()
    {
        var temp = SnmpHelper.GetResponse(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.8.0", cj).ToString();
        // A blank answer falls back to the base supplies logic instead of being parsed.
        if (temp.Trim() == string.Empty)
        {
            base.LoadSuppliesList();
            return;
        }

        try
        {
            // An answer without " ff" or "-ff" is not taken as a hex dump, so the same entry is
            // read again as raw bytes and formatted by BitConverter as "01-04-20-...".
            if (!temp.ToLower().Contains(" ff") && !temp.ToLower().Contains("-ff"))
            {
                temp = BitConverter.ToString(SnmpHelper.GetResponseArray(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.8.0", cj) as byte[]).Trim();

                // Rewrites 0x20 bytes that follow 01-04, 01-03 or 01-02 to 0x00, longest pattern
                // first. If "01-04-20" ran first, "01-04-20-20-20" would become "01-04-00-20-20"
                // and the longer patterns could no longer match.
                temp = temp.Replace("01-04-20-20-20", "01-04-00-00-00").Replace("01-04-20-20", "01-04-00-00")
                    .Replace("01-04-20", "01-04-00");
                temp = temp.Replace("01-03-20-20", "01-03-00-00").Replace("01-03-20", "01-03-00");
                temp = temp.Replace("01-02-20", "01-02-00");
            }

            // The parser gets the byte list, and the device takes the parser's SuppliesList only
            // after DoParser has run.
            var privateMibInfoMaintenance = new PrivateMibInfoMaintenance(ReadbyteInfoMaintenace(temp));
            privateMibInfoMaintenance.DoParser();
            cj.SuppliesList = privateMibInfoMaintenance.SuppliesList;
        }
        catch
        {
            throw;
        }
    }


    /// <summary>
    /// Splits on dashes, or on spaces when no dash is found, and parses each token as a hex byte,
    /// so "01 04 FF" gives 0x01, 0x04 and 0xFF. A token that is not hex throws FormatException.
    /// </summary>
    private List<byte> ReadbyteInfoMaintenace(string brInfoMaintenance)
    {
        var listData = new List<byte>();

        string[] temp = null;
        temp = brInfoMaintenance.Trim().Split('-');
        if (temp.Length == 1)
            temp = brInfoMaintenance.Trim().Split(' ');

        foreach (var item in temp)
            listData.Add(byte.Parse(item, NumberStyles.HexNumber));

        return listData;
    }

    public override void LoadCountersList()
    {
        // Table entry .3 feeds both the Scan and the General counter, so both carry the same
        // value. Entries .1 and .2 feed ADF1 and ADF2.
        var total = new Counter(CounterType.Scan);
        total.Total =
            SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.54.2.2.1.3.3", cj);
        Statistic.AddCounter(cj, total);

        var general = new Counter(CounterType.General);
        general.Total = total.Total;
        Statistic.AddCounter(cj, general);

        var adf1 = new Counter(CounterType.ADF1);
        adf1.Total =
            SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.54.2.2.1.3.1", cj);
        Statistic.AddCounter(cj, adf1);

        var adf2 = new Counter(CounterType.ADF2);
        adf2.Total =
            SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.54.2.2.1.3.2", cj);
        Statistic.AddCounter(cj, adf2);

        // Entry 20.0 is parsed as ID-length-content records and entry 8.0 as ID-tag-length-content
        // records. Both lists then pass through the same ID filter.
        GetInfoMainttenanceCounter(LoadInfoMaintenances(SnmpHelper.GetResponse(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.20.0", cj).ToString()));
        GetInfoMainttenanceCounter(LoadInfoMaintenancesfull(SnmpHelper.GetResponse(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.8.0", cj).ToString()));
    }

    /// <summary>
    /// Only items that map to a known counter type are added; every other item gives null and is
    /// skipped.
    /// </summary>
    private void GetInfoMainttenanceCounter(List<InfoMaintenanceItem> infoMaintenancesList)
    {
        foreach (var item in infoMaintenancesList)
        {
            var counter = GetCounterFromInfoMaintenanceItem(item);
            if (counter != null)
                Statistic.AddCounter(cj, counter);
        }
    }

    private List<InfoMaintenanceItem> LoadInfoMaintenancesfull(string infoMaintenance)
    {
        // Text without " ff" or "-ff" is taken as raw Latin-1 characters and converted to hex bytes
        // one to one.
        if (!infoMaintenance.ToLower().Contains(" ff") && !infoMaintenance.ToLower().Contains("-ff"))
        {
            var byteArray = Encoding.GetEncoding(28591).GetBytes(infoMaintenance.Trim());
            infoMaintenance = BitConverter.ToString(byteArray);
        }

        var listData = ReadbyteInfoMaintenace(infoMaintenance);
        var content = new List<InfoMaintenanceItem>();
        // Each record is an ID, a tag, a length, then that many content bytes, and a 0xFF where an
        // ID is expected ends the list. For bytes C1 01 02 00 05 FF the record is ID 193, tag 1,
        // content 00 05. i then moves from 0 to 4, and the loop increment takes it to 5, the 0xFF.
        for (var i = 0; i < listData.Count; i++)
        {
            if (listData[i] == 0xFF)
                break;

            var infoMaintenanceItem = new InfoMaintenanceItem();
            infoMaintenanceItem.ID = listData[i];
            infoMaintenanceItem.Tag = listData[i + 1];
            infoMaintenanceItem.Length = listData[i + 2];
            // A record whose length runs past the end of the data makes GetRange or the indexer
            // throw.
            infoMaintenanceItem.Content = listData.GetRange(i + 3, infoMaintenanceItem.Length).ToArray();
            content.Add(infoMaintenanceItem);

            // Together with the loop's own increment, this moves i by length plus three, onto the
            // next ID.
            i += infoMaintenanceItem.Length + 2;
        }

        return content;
    }


    private List<InfoMaintenanceItem> LoadInfoMaintenances(string infoMaintenance)
    {
        // Uses the same raw-or-hex detection and Latin-1 conversion as LoadInfoMaintenancesfull.
        if (!infoMaintenance.ToLower().Contains(" ff") && !infoMaintenance.ToLower().Contains("-ff"))
        {
            var byteArray = Encoding.GetEncoding(28591).GetBytes(infoMaintenance.Trim());
            infoMaintenance = BitConverter.ToString(byteArray);
        }

        var listData = ReadbyteInfoMaintenace(infoMaintenance);
        var content = new List<InfoMaintenanceItem>();
        // Records here have no tag byte: just ID, length and content. For CA 01 07 FF the record
        // is ID 202 with content 07, and i moves 0, 2, 3 onto the 0xFF.
        for (var i = 0; i < listData.Count; i++)
        {
            if (listData[i] == 0xFF)
                break;

            var infoMaintenanceItem = new InfoMaintenanceItem();
            infoMaintenanceItem.ID = listData[i];
            infoMaintenanceItem.Length = listData[i + 1];
            infoMaintenanceItem.Content = listData.GetRange(i + 2, infoMaintenanceItem.Length).ToArray();
            content.Add(infoMaintenanceItem);

            // With the loop increment, i advances by length plus two.
            i += infoMaintenanceItem.Length + 1;
        }

        return content;
    }

    /// <summary>
    /// Unlisted IDs return null, so the caller skips them.
    /// </summary>
    private Counter GetCounterFromInfoMaintenanceItem(InfoMaintenanceItem item)
    {
        var counter = new Counter();

        switch (item.ID)
        {
            case 193:
                counter.Type = CounterType.Replace_Count_Pick_up_Roller;
                counter.Total = GetCounterValue(item.Content);
                return counter;
            case 195:
                counter.Type = CounterType.Replace_Count_Reverse_Roller;
                counter.Total = GetCounterValue(item.Content);
                return counter;
            case 202:
                counter.Type = CounterType.Reset_Count_Scheduled_Maintenance;
                counter.Total = GetCounterValue(item.Content);
                return counter;
        }

        return null;
    }

    /// <summary>
    /// Reads one to four bytes as a big-endian unsigned number: for example 01 02 gives 1*256+2 =
    /// 258. Empty or longer content gives 0. Four bytes whose first is 0x80 or more exceed int
    /// range, and Convert.ToInt32 throws OverflowException.
    /// </summary>
    private int GetCounterValue(byte[] content)
    {
        var value = 0.0d;

        if (content.Length == 4)
        {
            value = Convert.ToDouble(content[0]) * Math.Pow(256, 3);
            value += Convert.ToDouble(content[1]) * Math.Pow(256, 2);
            value += Convert.ToDouble(content[2]) * Math.Pow(256, 1);
            value += Convert.ToDouble(content[3]) * Math.Pow(256, 0);
        }
        else if (content.Length == 3)
        {
            value = Convert.ToDouble(content[0]) * Math.Pow(256, 2);
            value += Convert.ToDouble(content[1]) * Math.Pow(256, 1);
            value += Convert.ToDouble(content[2]) * Math.Pow(256, 0);
        }
        else if (content.Length == 2)
        {
            value = Convert.ToDouble(content[0]) * Math.Pow(256, 1);
            value += Convert.ToDouble(content[1]) * Math.Pow(256, 0);
        }
        else if (content.Length == 1)
        {
            value = Convert.ToDouble(content[0]) * Math.Pow(256, 0);
        }
        else
        {
            value = 0;
        }

        return Convert.ToInt32(value);
    }
}
