/*
 * Rebuilds an HP device's scan counters from SNMP. Existing counters of the scan types are removed
 * first, and then seven counters are read directly from OIDs and added. Two more are derived from
 * those reads: Scan is ADF plus flatbed, and DigitalSend is Scan minus copy and fax. The removal
 * must run before the reads so the freshly read values take the place of the older entries for
 * those types.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.HPModels.Engines;

public class HPScan : HPStatistics
{
    public HPScan(PrinterDevice printerDevice)
    {
        cj = printerDevice;
    }

    #region Scan

    public override void LoadCountersList()
    {
        // Clearing first means the list holds only this run's values for these types, whatever
        // AddCounter does when it meets a type that is already present.
        RemoveExistingscanCounters();

        var counterScanToAdf = new Counter(CounterType.ScanToAdf);
        counterScanToAdf.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.2.2.1.20.0", cj);
        Statistic.AddCounter(cj, counterScanToAdf);

        var counterScanToFlatbed = new Counter(CounterType.ScanToFlatbed);
        counterScanToFlatbed.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.2.2.1.21.0", cj);
        Statistic.AddCounter(cj, counterScanToFlatbed);

        var counterScanToADFSimplex = new Counter(CounterType.ScanToADFSimplex);
        counterScanToADFSimplex.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.2.2.1.59.0", cj);
        Statistic.AddCounter(cj, counterScanToADFSimplex);

        var counterScanToADFDuplex = new Counter(CounterType.ScanToADFDuplex);
        counterScanToADFDuplex.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.2.2.1.60.0", cj);
        Statistic.AddCounter(cj, counterScanToADFDuplex);

        var counterScanToCopy = new Counter(CounterType.ScanToCopy);
        counterScanToCopy.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.2.2.1.61.0", cj);
        Statistic.AddCounter(cj, counterScanToCopy);

        var counterScanToFolder = new Counter(CounterType.ScanToFolder);
        counterScanToFolder.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.2.2.1.89.0", cj);
        Statistic.AddCounter(cj, counterScanToFolder);

        var counterScanToFax = new Counter(CounterType.ScanToFax);
        counterScanToFax.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.2.2.1.90.0", cj);
        Statistic.AddCounter(cj, counterScanToFax);

        var counterScan = new Counter(CounterType.Scan);
        // Only the ADF and flatbed reads feed the total. The simplex, duplex and folder counters
        // are stored but are not part of the sum.
        counterScan.Total = counterScanToAdf.Total + counterScanToFlatbed.Total;
        Statistic.AddCounter(cj, counterScan);

        var counterDigitalSend = new Counter(CounterType.DigitalSend);
        // Anything scanned that was neither copied nor faxed counts as digitally sent. For
        // example, ADF 500 plus flatbed 200 gives Scan 700; with copy 300 and fax 50, DigitalSend
        // is 350. The result is not clamped and goes negative if copy plus fax exceeds Scan.
        counterDigitalSend.Total = counterScan.Total - counterScanToCopy.Total - counterScanToFax.Total;
        Statistic.AddCounter(cj, counterDigitalSend);

    }


    private void RemoveExistingscanCounters() {
        if (cj.CountersList != null) {
            // The loop walks a copy made by ToList, so Remove can change cj.CountersList while the
            // loop runs. When the list is null nothing is removed.
            foreach (var counter in cj.CountersList.ToList()) {
                if (counter.Type == CounterType.ScanToAdf ||
                    counter.Type == CounterType.ScanToFlatbed ||
                    counter.Type == CounterType.ScanToADFSimplex ||
                    counter.Type == CounterType.ScanToADFDuplex ||
                    counter.Type == CounterType.ScanToCopy ||
                    counter.Type == CounterType.ScanToFolder ||
                    counter.Type == CounterType.ScanToFax ||
                    counter.Type == CounterType.Scan ||
                    counter.Type == CounterType.DigitalSend) {
                        cj.CountersList.Remove(counter);
                    }
            }
        }
    }

    #endregion
}
