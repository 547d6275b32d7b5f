/*
 * Adjusts the base class supply list and reads page counters over SNMP for one device model. The
 * counters are filled through int.TryParse on each raw response, so a value that does not parse
 * leaves that property as the Counter constructor set it and does not stop the other reads. Only
 * the fax, copier and scan flags are overridden here, and they are set on PrinterDevice rather
 * than on cj.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Supplies;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;
using System;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.BrotherModels
{
    public class MFCJ6710DW : BrotherStatistics
    {
        public MFCJ6710DW(Commons.Printer.PrinterDevice printerDevice)
        {
            cj = printerDevice;
        }

        /// <summary>
        /// Keeps the list the base class built and only changes its entries in place: any
        /// InkCartridge supply is retyped as Ink, and nothing is added or removed.
        /// </summary>
        public override void LoadSuppliesList()
        {
            base.LoadSuppliesList();

            foreach (Supply item in cj.SuppliesList)
            {
                if (item.Type == SupplyType.InkCartridge)
                {
                    item.Type = SupplyType.Ink;
                }
            }
        }

        /// <summary>
        /// tempResult is shared by every read. It is assigned only inside a successful TryParse
        /// branch, so a failed parse never carries the previous value into the next property.
        /// </summary>
        public override void LoadCountersList()
        {
            Commons.Counters.Counter cGeneral = new Commons.Counters.Counter(Commons.Counters.CounterType.General);
            int tempResult = 0;
            if (int.TryParse(SnmpHelper.GetResponse(OidGeneral, cj).ToString(), out tempResult))
            {
                cGeneral.Total = tempResult;
            }
            Statistic.AddCounter(cj, cGeneral);

            Commons.Counters.Counter cPrint = new Commons.Counters.Counter(Commons.Counters.CounterType.Print);
            if (int.TryParse(SnmpHelper.GetResponse(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.1", cj).ToString(), out tempResult))
            {
                cPrint.Total = tempResult;
            }

            if (int.TryParse(SnmpHelper.GetResponse(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.3", cj).ToString(), out tempResult))
            {
                cPrint.Mono = tempResult;
            }
            if (int.TryParse(SnmpHelper.GetResponse(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.2", cj).ToString(), out tempResult))
            {
                cPrint.Color = tempResult;
            }
            Statistic.AddCounter(cj, cPrint);

            Commons.Counters.Counter cCopy = new Commons.Counters.Counter(Commons.Counters.CounterType.Copy);
            if (int.TryParse(SnmpHelper.GetResponse(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.4", cj).ToString(), out tempResult))
            {
                cCopy.Total = tempResult;
            }
            if (int.TryParse(SnmpHelper.GetResponse(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.6", cj).ToString(), out tempResult))
            {
                cCopy.Mono = tempResult;
            }
            if (int.TryParse(SnmpHelper.GetResponse(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.5", cj).ToString(), out tempResult))
            {
                cCopy.Color = tempResult;
            }
            Statistic.AddCounter(cj, cCopy);

            // The fax counter here is of type FaxReceived and gets only Total and Mono, read from
            // the .7 and .9 OIDs; no color value is set for it.
            Commons.Counters.Counter cFax = new Commons.Counters.Counter(Commons.Counters.CounterType.FaxReceived);
            if (int.TryParse(SnmpHelper.GetResponse(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.7", cj).ToString(), out tempResult))
            {
                cFax.Total = tempResult;
            }
            if (int.TryParse(SnmpHelper.GetResponse(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.9", cj).ToString(), out tempResult))
            {
                cFax.Mono = tempResult;
            }
            Statistic.AddCounter(cj, cFax);

            Commons.Counters.Counter cA3 = new Commons.Counters.Counter(Commons.Counters.CounterType.A3);
            if (int.TryParse(SnmpHelper.GetResponse(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3.1", cj).ToString(), out tempResult))
            {
                cA3.Mono = tempResult;
            }
            if (int.TryParse(SnmpHelper.GetResponse(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3.2", cj).ToString(), out tempResult))
            {
                cA3.Color = tempResult;
            }
            // Total is the sum of whatever Mono and Color hold after the two parses. If Mono
            // parses to 80 and Color fails, Total is 80 plus the Color value the Counter
            // constructor left.
            cA3.Total = cA3.Mono + cA3.Color;
            Statistic.AddCounter(cj, cA3);

            Commons.Counters.Counter cOther = new Commons.Counters.Counter(Commons.Counters.CounterType.Other);
            if (int.TryParse(SnmpHelper.GetResponse(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3.3", cj).ToString(), out tempResult))
            {
                cOther.Mono = tempResult;
            }
            if (int.TryParse(SnmpHelper.GetResponse(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3.4", cj).ToString(), out tempResult))
            {
                cOther.Color = tempResult;
            }
            cOther.Total = cOther.Mono + cOther.Color;

            Statistic.AddCounter(cj, cOther);
        }

        /// <summary>
        /// These three overrides set their flags to true without asking the device. Color and
        /// duplex are not overridden in this class.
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
