/*
 * Picks the per-model statistics reader for an Epson printer, and gives those readers a common
 * SNMP-based way to read firmware, serial number and page counters. GetEpsonInstance first calls
 * LoadModelName on the device by reference. It then maps the lowercased model text onto one
 * concrete EpsonStatistics subclass, falling back to EpsonDefaultEngine. The instance methods
 * below override Statistic members and act on the inherited printerDevice, so every model class
 * shares them unless it overrides them again. Each loader passes the device identity to DoMention
 * before querying, and counters are built one at a time and handed to AddCounter.
 */
using Bravivio.dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.EpsonModels;
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.EpsonModels;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.EpsonModels.Engines;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;
using System;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers
{
    /// <summary>
    /// Being abstract, it is only ever used through subclasses such as the model classes
    /// GetEpsonInstance creates.
    /// </summary>
    public abstract class EpsonStatistics : Statistic
    {
        /// <summary>
        /// Turns a device into the reader for its model. The result is never null, because every
        /// branch, the default included, assigns a newly constructed instance.
        /// </summary>
        internal static EpsonStatistics GetEpsonInstance(PrinterDevice printerDevice)
        {
            // LoadModelName receives the device by reference, so it can replace the local
            // printerDevice. The switch and every constructor below then see whatever Model value
            // it leaves behind.
            LoadModelName(ref printerDevice);
            EpsonStatistics statistic = null;

            // Matching is exact on the lowercased Model, so case is ignored but extra text is not.
            // "L3150" becomes "l3150" and hits the first case, while "L3150 Series" becomes "l3150
            // series", matches nothing and falls to the default engine. A null Model would throw
            // here before any case is tried.
            switch (printerDevice.Model.ToLower())
            {
                case "l3150":
                    statistic = new EpsonL3150(printerDevice);
                    break;
                case "l365":
                    statistic = new EpsonL365(printerDevice);
                    break;
                case "l555":
                    statistic = new EpsonL555(printerDevice);
                    break;
                case "l395":
                    statistic = new EpsonL395(printerDevice);
                    break;
                // Sits before the "tm-" guard so that "tm-c3500" gets its own class. Labels with a
                // when clause make source order significant, and moving this case below the guard
                // would send the model to EpsonTMT20X.
                case "tm-c3500":
                    statistic = new EpsonTMC3500(printerDevice);
                    break;
                // Catches any other model starting with "tm-": for example "TM-T88V" lowercases to
                // "tm-t88v" and lands in EpsonTMT20X. A new "tm-" case added anywhere after this
                // label would never be reached.
                case var _ when printerDevice.Model.ToLower().StartsWith("tm-"):
                // "tm-t20x" already satisfies the guard above, so it reaches the same constructor
                // through either label.
                case "tm-t20x":
                    statistic = new EpsonTMT20X(printerDevice);
                    break;
                case "m100":
                    statistic = new EpsonM100(printerDevice);
                    break;
                // Two model strings share one class. Further aliases are added the same way, as
                // stacked labels before a single constructor call.
                case "l6191":
                case "l6190":
                    statistic = new EpsonL6191(printerDevice);
                    break;
                case "l565":
                    statistic = new EpsonL565Series(printerDevice);
                    break;
                case "l4160":
                    statistic = new EpsonL4160(printerDevice);
                    break;
                case "wf-m5190":
                    statistic = new EpsonWFR5190(printerDevice);
                    break;
                // These five models are routed explicitly to EpsonDefaultEngine, the same class
                // the default branch uses, so dropping these labels would not change what they
                // receive.
                case "wf-5690":
                case "wf-r5690":
                case "wf-6590":
                case "wf-r8590":
                case "wf-r5190":
                    statistic = new EpsonDefaultEngine(printerDevice);
                    break;
                case "wf-c869r":
                    statistic = new EpsonWFC869R(printerDevice);
                    break;
                case "l655":
                    statistic = new EpsonL655(printerDevice);
                    break;
                case "al-m300":
                    statistic = new EpsonALM300(printerDevice);
                    break;
                case "l575":
                    statistic = new EpsonL575(printerDevice);
                    break;
                case "wp-4092":
                    statistic = new EpsonWP4092(printerDevice);
                    break;
                case "sc-s40600":
                    statistic = new EpsonSCS40600(printerDevice);
                    break;
                case "l1455":
                    statistic = new EpsonL1455(printerDevice);
                    break;
                case "al-c4200":
                    statistic = new EpsonALC4200(printerDevice);
                    break;
                case "epl-n3000":
                    statistic = new EpsonEplN3000(printerDevice);
                    break;
                case "al-m200dn":
                    statistic = new EpsonALM200DN(printerDevice);
                    break;
                case "aculaser c3900":
                    statistic = new EpsonAcuLaserC3900(printerDevice);
                    break;
                case "l605":
                    statistic = new EpsonL605(printerDevice);
                    break;
                case "wf-6090":
                    statistic = new EpsonWF6090(printerDevice);
                    break;
                case "wf-5190":
                    statistic = new EpsonWF5190(printerDevice);
                    break;
                case "wf-c5290":
                    statistic = new EpsonWFC5290(printerDevice);
                    break;
                case "al-m4000":
                    statistic = new EpsonALM4000(printerDevice);
                    break;
                case "al-m400":
                    statistic = new EpsonALM400(printerDevice);
                    break;
                case "al-c500":
                    statistic = new EpsonALM500(printerDevice);
                    break;
                case "wf-c20590":
                    statistic = new EpsonWFC20590(printerDevice);
                    break;
                case "wf-m5298":
                    statistic = new EpsonWFM5298(printerDevice);
                    break;
                case "wf-m5799":
                    statistic = new EpsonWFM5799(printerDevice);
                    break;
                case "wf-c17590":
                    statistic = new EpsonWFC17590(printerDevice);
                    break;
                case "l6170":
                    statistic = new EpsonL6170(printerDevice);
                    break;
                case "m3180":
                    statistic = new EpsonM3180(printerDevice);
                    break;
                case "wf-c5790":
                    statistic = new EpsonWFC5790(printerDevice);
                    break;
                case "l6160":
                    statistic = new EpsonL6160(printerDevice);
                    break;
                case "m1180":
                    statistic = new EpsonM1180(printerDevice);
                    break;
                case "l375":
                    statistic = new EpsonL375(printerDevice);
                    break;
                case "et-4750":
                    statistic = new EpsonET4750(printerDevice);
                    break;
                case "l15160":
                    statistic = new EpsonL15160(printerDevice);
                    break;
                case "sc-t5100":
                    statistic = new EpsonSCT5100(printerDevice);
                    break;
                case "et-m3180":
                    statistic = new EpsonETM3180(printerDevice);
                    break;
                case "wf-c20600":
                    statistic = new EpsonWFC20600(printerDevice);
                    break;
                case "wf-c878r":
                    statistic = new EpsonWFC878R(printerDevice);
                    break;
                case "l14150":
                    statistic = new EpsonL14150(printerDevice);
                    break;
                case "wf-c879r":
                    statistic = new EpsonWFC879R(printerDevice);
                    break;
                case "wf-c579r":
                    statistic = new EpsonWF579R(printerDevice);
                    break;
                case "l15150":
                    statistic = new EpsonL15150(printerDevice);
                    break;
                case "wf-c21000":
                    statistic = new EpsonWFC21000(printerDevice);
                    break;
                case "m3170":
                    statistic = new EpsonM3170(printerDevice);
                    break;
                case "l6490":
                    statistic = new EpsonL6490(printerDevice);
                    break;
                case "et-5880":
                    statistic = new EpsonET5880(printerDevice);
                    break;
                case "et-m1180":
                    statistic = new EpsonETM1180(printerDevice);
                    break;
                case "sc-t3100":
                    statistic = new EpsonSCT3100(printerDevice);
                    break;
                case "l355":
                    statistic = new EpsonL355(printerDevice);
                    break;
                case "m2170":
                    statistic = new EpsonM2170(printerDevice);
                    break;
                case "cw-c6500pe":
                    statistic = new EpsonCWC6500Pe(printerDevice);
                    break;
                case "wf-c5390":
                    statistic = new EpsonWFC5390(printerDevice);
                    break;
                case "sc-t5405":
                    statistic = new EpsonSCT5405(printerDevice);
                    break;
                case "et-m16680":
                    statistic = new EpsonETM16680(printerDevice);
                    break;
                case "cw-c6500ae":
                    statistic = new EpsonCWC6500Ae(printerDevice);
                    break;
                case "et-3850":
                    statistic = new EpsonET3850(printerDevice);
                    break;
                case "et-m1170":
                    statistic = new EpsonETM1170(printerDevice);
                    break;
                case "cw-c6000pu":
                    statistic = new EpsonCWC6000Pu(printerDevice);
                    break;
                case "l3250":
                    statistic = new EpsonL3250(printerDevice);
                    break;
                case "m2120":
                    statistic = new EpsonM2120(printerDevice);
                    break;
                case "wf-c5710":
                    statistic = new EpsonWFC5710(printerDevice);
                    break;
                case "sc-t5200":
                    statistic = new EpsonSCT5200(printerDevice);
                    break;
                case "wf-c5810":
                    statistic = new EpsonWFC5810(printerDevice);
                    break;
                case "am-c6000":
                    statistic = new EpsonAMC6000(printerDevice);
                    break;
                case "wf-m21000":
                    statistic = new EpsonWFM21000(printerDevice);
                    break;
                case "l6270":
                    statistic = new EpsonL6270(printerDevice);
                    break;
                case "wf-c20750":
                    statistic = new EpsonWFC20750(printerDevice);
                    break;
                case "wf-m5399":
                    statistic = new EpsonWFM5399(printerDevice);
                    break;
                case "l8180":
                    statistic = new EpsonL8180(printerDevice);
                    break;
                case "l396":
                    statistic = new EpsonL396(printerDevice);
                    break;
                case "wf-m5899":
                    statistic = new EpsonWFM5899(printerDevice);
                    break;
                case "wf-c5890":
                    statistic = new EpsonWFC5890(printerDevice);
                    break;
                case "al-m320dn":
                    // This and the following cases use the fully qualified type under the Bravivio
                    // namespace, which is one of the two EpsonModels namespaces imported at the
                    // top.
                    statistic = new Bravivio.dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.EpsonModels.EpsonALM320DN(printerDevice);
                    break;
                case "et-4850":
                    statistic = new Bravivio.dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.EpsonModels.EpsonET4850(printerDevice);
                    break;
                case "sc-t5100m":
                    statistic = new Bravivio.dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.EpsonModels.EpsonSCT5100M(printerDevice);
                    break;
                case "ep-c800":
                    statistic = new Bravivio.dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.EpsonModels.EpsonEPC800(printerDevice);
                    break;
                case "em-c800":
                    statistic = new Bravivio.dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.EpsonModels.EpsonEMC800(printerDevice);
                    break;
                // Any model text that is not listed and does not start with "tm-" gets the generic
                // engine, so an unknown printer still yields a usable reader instead of null.
                default:
                    statistic = new EpsonDefaultEngine(printerDevice);
                    break;
            }

            // The caller gets the concrete model class typed as EpsonStatistics, so later calls
            // dispatch to that class's overrides of the methods below.
            return statistic;
        }

        /// <summary>
        /// Reads firmware text from a single SNMP OID and converts the response object with
        /// ToString. A null response would therefore raise NullReferenceException rather than
        /// return empty text.
        /// </summary>
        public override string GetFirmwareVersion()
        {
            DoMention($"{printerDevice.Identify()} using Epson's firmware loader.");
            return SnmpHelper.GetResponse(".1.3.6.1.4.1.1248.1.2.2.2.1.1.2.1.4", printerDevice).ToString();
        }
        /// <summary>
        /// Unlike the firmware read, the raw SNMP text goes through the inherited ClearSerialNumber
        /// before it is returned.
        /// </summary>
        public override string GetSerialNumber()
        {
            DoMention($"{printerDevice.Identify()} using Epson's serial loader");
            string serialNumber = SnmpHelper.GetResponse(".1.3.6.1.4.1.1248.1.1.3.1.1.33.0", printerDevice).ToString();
            serialNumber = ClearSerialNumber(serialNumber);
            return serialNumber;
        }

        public override void LoadCountersList()
        {
            DoMention($"{printerDevice.Identify()} using Epson's counter loader");

            //General
            Counter general = new Counter(CounterType.General);
            // OidGeneral is a member rather than a literal, so the general total's source is set
            // outside this method, unlike every other OID read here.
            general.Total = SnmpHelper.GetResponseInt32(OidGeneral, printerDevice);
            // Mono starts equal to Total and is reduced only when a positive color count arrives.
            // For example, Total 1000 and Color 300 give Mono 700, while Color 0 leaves Mono at
            // 1000. A zero or negative color reading therefore never changes Mono.
            general.Mono = general.Total;
            general.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1248.1.2.2.27.1.1.4.1.1", printerDevice);
            if (general.Color > 0) 
                general.Mono = general.Total - general.Color;
            // Each counter goes to AddCounter as soon as it is filled, so counters are added in
            // the order General, Print, Copy, A4, Letter, Legal, A5.
            AddCounter(printerDevice, general);


            //Print
            Counter printCounter = new Counter(CounterType.Print);
            // Print and Copy read from a different OID branch than the rest and fill only Total.
            // Their Mono and Color stay as the Counter constructor left them.
            printCounter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.253.8.53.13.2.1.6.1.20.7", printerDevice);
            AddCounter(printerDevice, printCounter);


            //Copy
            Counter copy = new Counter(CounterType.Copy);
            copy.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.253.8.53.13.2.1.6.103.20.3", printerDevice);
            AddCounter(printerDevice, copy);


            //A4
            Counter a4Counter = new Counter(CounterType.A4);
            // The paper-size counters read one table, with column .4 holding the total and column
            // .5 the color count. The last index selects the size: 1 Letter, 2 Legal, 3 A4 and 13
            // A5, as used below. A new size needs both OIDs with its own index.
            a4Counter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1248.1.2.2.6.1.1.4.1.3", printerDevice);
            a4Counter.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1248.1.2.2.6.1.1.5.1.3", printerDevice);
            // Unlike the general counter, Mono here is always Total minus Color, with no guard.
            // For example, 500 and 120 give 380, and a color reading larger than the total yields
            // a negative Mono.
            a4Counter.Mono = a4Counter.Total - a4Counter.Color;
            AddCounter(printerDevice, a4Counter);


            //Letter
            Counter letterCounter = new Counter(CounterType.Letter);
            // Letter, Legal and A5 repeat the A4 steps with table indexes 1, 2 and 13.
            letterCounter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1248.1.2.2.6.1.1.4.1.1", printerDevice);
            letterCounter.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1248.1.2.2.6.1.1.5.1.1", printerDevice);
            letterCounter.Mono = letterCounter.Total - letterCounter.Color;
            AddCounter(printerDevice, letterCounter);

            //Legal            
            Counter legalCounter = new Counter(CounterType.Legal);
            legalCounter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1248.1.2.2.6.1.1.4.1.2", printerDevice);
            legalCounter.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1248.1.2.2.6.1.1.5.1.2", printerDevice);
            legalCounter.Mono = legalCounter.Total - legalCounter.Color;
            AddCounter(printerDevice,legalCounter);


            //A5
            Counter a5 = new Counter(CounterType.A5);
            a5.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1248.1.2.2.6.1.1.4.1.13", printerDevice);
            a5.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1248.1.2.2.6.1.1.5.1.13", printerDevice);
            a5.Mono = a5.Total - a5.Color;
            AddCounter(printerDevice, a5);
        }

        /// <summary>
        /// Adds nothing to the base behaviour and only forwards to Statistic's LoadSuppliesList. A
        /// model class that needs its own supply readings must override it again.
        /// </summary>
        public override void LoadSuppliesList()
        {
            base.LoadSuppliesList();
        }
    }
}
