/*
 * Reads this model's general, print, copy, duplex, scan, fax and paper-size counters over SNMP and
 * replaces the printer's CountersList with the result. A single method builds a local list section
 * by section, reusing one Counter variable and one parsed integer throughout. Most reads go
 * through int.TryParse with a positive check, so an unreadable or non-positive reply leaves the
 * field at its default. Several sections are kept only when their Total ends above zero. The list
 * is assigned only at the end, so any counter list already on the printer is replaced rather than
 * merged.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Supplies;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.KonicaModels;
public class MinoltabizhubC253 : KonicaStatistics
{
    /// <summary>
    /// Stores the device in the inherited currentPrinter field, which LoadCountersList reads from
    /// and whose counter list it finally overwrites.
    /// </summary>
    public MinoltabizhubC253(PrinterDevice printerDevice)
    {
        currentPrinter = printerDevice;
    }

    /// <summary>
    /// Counters are collected in a local list and assigned to currentPrinter.CountersList only
    /// after every section has run.
    /// </summary>
    public override void LoadCountersList()
    {
        var couters = new List<Counter>();

        #region General
        Counter counter = new(CounterType.General);
        // OidGeneral is an inherited member. The General counter is added even when this read
        // fails or is not positive, in which case its Total keeps its default. The value declared
        // here is reused by every later read.
        if (int.TryParse(SnmpHelper.GetResponse(OidGeneral, currentPrinter).ToString(), out int value) && value > 0)
        {
            counter.Total = value;
        };
        couters.Add(counter);
        #endregion

        #region Print
        //Large Print
        counter = new(CounterType.PrintLarge);
        // Unlike most sections, these large-format reads use GetResponseInt32 directly. The
        // counter is added whatever the values are, with Total set to Mono plus Color.
        counter.Mono = SnmpHelper.GetResponseInt32(@".1.3.6.1.4.1.18334.1.1.1.5.7.2.2.1.7.1.2", currentPrinter);
        counter.Color = SnmpHelper.GetResponseInt32(@".1.3.6.1.4.1.18334.1.1.1.5.7.2.2.1.7.2.2", currentPrinter);
        counter.Total = (counter.Mono + counter.Color);
        couters.Add(counter);
        #endregion

        #region Copy Panel (Large Copy)
        //Large Copy
        counter = new(CounterType.CopyLarge);
        counter.Mono = SnmpHelper.GetResponseInt32(@".1.3.6.1.4.1.18334.1.1.1.5.7.2.2.1.7.1.1", currentPrinter);
        counter.Color = SnmpHelper.GetResponseInt32(@".1.3.6.1.4.1.18334.1.1.1.5.7.2.2.1.7.2.1", currentPrinter);
        counter.Total = (counter.Mono + counter.Color);
        couters.Add(counter);
        #endregion

        #region Duplex
        counter = new(CounterType.Duplex);
        // Duplex Total, Mono and Color come from separate reads. The counter is kept only when
        // Total is positive, regardless of the mono and color values.
        if (int.TryParse(SnmpHelper.GetResponse(@".1.3.6.1.4.1.18334.1.1.1.5.7.2.1.3.0", currentPrinter).ToString(), out value) && value > 0) { counter.Total = value; };
        if (int.TryParse(SnmpHelper.GetResponse(@".1.3.6.1.4.1.18334.1.1.1.5.7.2.2.1.6.1.1", currentPrinter).ToString(), out value) && value > 0) { counter.Mono = value; };
        if (int.TryParse(SnmpHelper.GetResponse(@".1.3.6.1.4.1.18334.1.1.1.5.7.2.2.1.6.2.1", currentPrinter).ToString(), out value) && value > 0) { counter.Color = value; };
        if (counter.Total > 0) { couters.Add(counter); };
        #endregion

        // Tracks whether any of the three scan sub-counters was added. The general Scan counter
        // below is used only as a fallback when none was.
        bool lclScanStatGB = false;
        #region Scan (ScanToCopy)
        counter = new(CounterType.ScanToCopy);
        // Each scan sub-counter is added inside its own if, at the moment a positive value is
        // read.
        if (int.TryParse(SnmpHelper.GetResponse(@".1.3.6.1.4.1.18334.1.1.1.5.7.2.3.1.7.0", currentPrinter).ToString(), out value) && value > 0) { counter.Total = value; lclScanStatGB = true; couters.Add(counter); };
        #endregion

        #region Scan (ScanToFax)
        counter = new(CounterType.ScanToFax);
        if (int.TryParse(SnmpHelper.GetResponse(@".1.3.6.1.4.1.18334.1.1.1.5.7.2.3.1.9.0", currentPrinter).ToString(), out value) && value > 0) { counter.Total = value; lclScanStatGB = true; couters.Add(counter); };//ScanToFax
        #endregion

        #region Scan (ScanToStorage)
        counter = new(CounterType.ScanToStorage);
        if (int.TryParse(SnmpHelper.GetResponse(@".1.3.6.1.4.1.18334.1.1.1.5.7.2.3.1.10.0", currentPrinter).ToString(), out value) && value > 0) { counter.Total = value; lclScanStatGB = true; couters.Add(counter); }
        #endregion

        // Example: if ScanToFax reads 120 and the other two reads fail, only ScanToFax is listed
        // and the general Scan read is skipped.
        if (!lclScanStatGB)
        {
            #region Scan
            counter = new(CounterType.Scan);
            if (int.TryParse(SnmpHelper.GetResponse(@".1.3.6.1.4.1.18334.1.1.1.5.7.2.1.5.0", currentPrinter).ToString(), out value) && value > 0) { counter.Total = value; couters.Add(counter); }
            #endregion
        }

        #region Print (Local)
        counter = new(CounterType.Print);
        // Total sums four reads and Color re-reads the last three of them, so Mono equals the
        // first read. For example, reads of 900, 50, 30 and 20 give Total 1000, Color 100 and Mono
        // 900.
        if (int.TryParse(SnmpHelper.GetResponse(@".1.3.6.1.4.1.18334.1.1.1.5.7.2.2.1.5.1.2", currentPrinter).ToString(), out value) && value > 0) { counter.Total = value; };
        if (int.TryParse(SnmpHelper.GetResponse(@".1.3.6.1.4.1.18334.1.1.1.5.7.2.2.1.5.2.2", currentPrinter).ToString(), out value) && value > 0) { counter.Total += value; };
        if (int.TryParse(SnmpHelper.GetResponse(@".1.3.6.1.4.1.18334.1.1.1.5.7.2.2.1.5.3.2", currentPrinter).ToString(), out value) && value > 0) { counter.Total += value; };
        if (int.TryParse(SnmpHelper.GetResponse(@".1.3.6.1.4.1.18334.1.1.1.5.7.2.2.1.5.4.2", currentPrinter).ToString(), out value) && value > 0) { counter.Total += value; };
        if (int.TryParse(SnmpHelper.GetResponse(@".1.3.6.1.4.1.18334.1.1.1.5.7.2.2.1.5.2.2", currentPrinter).ToString(), out value) && value > 0) { counter.Color = value; };
        if (int.TryParse(SnmpHelper.GetResponse(@".1.3.6.1.4.1.18334.1.1.1.5.7.2.2.1.5.3.2", currentPrinter).ToString(), out value) && value > 0) { counter.Color += value; };
        if (int.TryParse(SnmpHelper.GetResponse(@".1.3.6.1.4.1.18334.1.1.1.5.7.2.2.1.5.4.2", currentPrinter).ToString(), out value) && value > 0) { counter.Color += value; };
        counter.Mono = counter.Total - counter.Color;
        if (counter.Total > 0) { couters.Add(counter); }
        #endregion

        #region Fax (Sent)
        counter = new(CounterType.FaxSent);
        // Both fax counters carry only a Total and are added only when it is positive.
        if (int.TryParse(SnmpHelper.GetResponse(@".1.3.6.1.4.1.18334.1.1.1.5.7.2.3.1.9.1", currentPrinter).ToString(), out value) && value > 0) { counter.Total = value; };
        if (counter.Total > 0) { couters.Add(counter); }
        #endregion

        #region Fax (Received)
        counter = new(CounterType.FaxReceived);
        if (int.TryParse(SnmpHelper.GetResponse(@".1.3.6.1.4.1.18334.1.1.1.5.7.2.3.1.10.1", currentPrinter).ToString(), out value) && value > 0) { counter.Total = value; };
        if (counter.Total > 0) { couters.Add(counter); }
        #endregion

        #region Copy

        // Copy local
        var c2Color = new Counter(CounterType.Copy2Color);
        // The single-color and two-color copy counters are filled from the same reads that feed
        // the copy Total.
        var sColor = new Counter(CounterType.CopySingleColor);
        counter = new(CounterType.Copy);
        if (int.TryParse(SnmpHelper.GetResponse(@".1.3.6.1.4.1.18334.1.1.1.5.7.2.2.1.5.1.1", currentPrinter).ToString(), out value) && value > 0) { counter.Total = value; };
        //Two Color
        if (int.TryParse(SnmpHelper.GetResponse(@".1.3.6.1.4.1.18334.1.1.1.5.7.2.2.1.5.2.1", currentPrinter).ToString(), out value) && value > 0) { counter.Total += value; };
        if (int.TryParse(SnmpHelper.GetResponse(@".1.3.6.1.4.1.18334.1.1.1.5.7.2.2.1.5.3.1", currentPrinter).ToString(), out value) && value > 0) { counter.Total += value; };
        // sColor takes value straight after the read, without the positivity check. A failed parse
        // sets value to 0, so in that case the counter is dropped at its Total check below.
        sColor.Total = value;
        if (int.TryParse(SnmpHelper.GetResponse(@".1.3.6.1.4.1.18334.1.1.1.5.7.2.2.1.5.4.1", currentPrinter).ToString(), out value) && value > 0) { counter.Total += value; };
        c2Color.Total = value;
        //end

        if (int.TryParse(SnmpHelper.GetResponse(@".1.3.6.1.4.1.18334.1.1.1.5.7.2.2.1.5.2.1", currentPrinter).ToString(), out value) && value > 0) { counter.Color = value; };
        if (int.TryParse(SnmpHelper.GetResponse(@".1.3.6.1.4.1.18334.1.1.1.5.7.2.2.1.5.3.1", currentPrinter).ToString(), out value)) { counter.Color += value; };
        if (int.TryParse(SnmpHelper.GetResponse(@".1.3.6.1.4.1.18334.1.1.1.5.7.2.2.1.5.4.1", currentPrinter).ToString(), out value)) { counter.Color += value; };
        counter.Mono = counter.Total - counter.Color; // Calculated

        // The copy, single-color and two-color counters are each added only when their own Total
        // is positive.
        if (counter.Total > 0) { couters.Add(counter); }
        if (sColor.Total > 0) { couters.Add(sColor); }
        if (c2Color.Total > 0) { couters.Add(c2Color); }
        #endregion

        #region Sizes - Copy & Printer
        // Walks rows 1 to 10 of a size table. Each row's size code picks a CounterType, and the
        // count is read from the neighbouring OID column at the same row index j.
        for (int j = 1; j <= 10; j++)
        {
            if (int.TryParse(SnmpHelper.GetResponse(@".1.3.6.1.4.1.18334.1.1.1.5.7.2.4.1.4.1." + j, currentPrinter).ToString(), out value))
            {
                // The code is matched as a string, and rows whose code is not listed are ignored.
                // Example: if row 3 reports 516, the .5.1.3 entry is read into a B4 counter.
                switch (value.ToString())
                {
                    #region A5
                    case "261":
                        counter = new(CounterType.A5);
                        // Overwriting value here does no harm, because the switch has already
                        // chosen its case. A failed parse or a zero count adds nothing.
                        if (int.TryParse(SnmpHelper.GetResponse(@".1.3.6.1.4.1.18334.1.1.1.5.7.2.4.1.5.1." + j, currentPrinter).ToString(), out value))
                        {
                            counter.Total = value;
                            if (counter.Total > 0) { couters.Add(counter); }
                        }
                        break;
                    #endregion
                    #region B4
                    case "516":
                        counter = new(CounterType.B4);
                        if (int.TryParse(SnmpHelper.GetResponse(@".1.3.6.1.4.1.18334.1.1.1.5.7.2.4.1.5.1." + j, currentPrinter).ToString(), out value))
                        {
                            counter.Total = value;
                            if (counter.Total > 0) { couters.Add(counter); }
                        }
                        break;
                    #endregion
                    #region B5
                    case "517":
                        counter = new(CounterType.B5);
                        if (int.TryParse(SnmpHelper.GetResponse(@".1.3.6.1.4.1.18334.1.1.1.5.7.2.4.1.5.1." + j, currentPrinter).ToString(), out value))
                        {
                            counter.Total = value;
                            if (counter.Total > 0) { couters.Add(counter); }
                        }
                        break;
                    #endregion
                    #region Executive
                    case "1559":
                        counter = new(CounterType.Executive);
                        if (int.TryParse(SnmpHelper.GetResponse(@".1.3.6.1.4.1.18334.1.1.1.5.7.2.4.1.5.1." + j, currentPrinter).ToString(), out value))
                        {
                            counter.Total = value;
                            if (counter.Total > 0) { couters.Add(counter); }
                        }
                        break;
                    #endregion

                    #region Folio
                    case "1553":
                        counter = new(CounterType.Folio);
                        if (int.TryParse(SnmpHelper.GetResponse(@".1.3.6.1.4.1.18334.1.1.1.5.7.2.4.1.5.1." + j, currentPrinter).ToString(), out value))
                        {
                            counter.Total = value;
                            if (counter.Total > 0) { couters.Add(counter); }
                        }
                        break;
                        #endregion
                }
            };
        }
        #endregion

        //devolver objeto
        currentPrinter.CountersList = couters;
    }
}
