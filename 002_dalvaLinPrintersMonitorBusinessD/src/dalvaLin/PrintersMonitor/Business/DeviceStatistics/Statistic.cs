using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using NDDigital.Core.Net.Protocols.SNMP.SnmpV3;
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.Commons.Supplies;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics
{
    /// <summary>
    /// Base of every printer reader. It holds the device under reading and reads it from the
    /// standard MIBs (Printer-MIB, Host-Resources, MIB-II) wherever a maker or model class does not
    /// override a method.
    /// </summary>
    public abstract class Statistic
    {
        private const string OidDeviceDescription = ".1.3.6.1.2.1.25.3.2.1.3.1";
        private const string OidDeviceType = ".1.3.6.1.2.1.25.3.2.1.2";
        private const string OidDeviceTypeModem = ".1.3.6.1.2.1.25.3.1.14";
        private const string OidSerialNumber = ".1.3.6.1.2.1.43.5.1.1.17.1";
        private const string OidSoftwareInstalledName = ".1.3.6.1.2.1.25.6.3.1.2.1";
        private const string OidProcessColorants = ".1.3.6.1.2.1.43.10.2.1.6.1.1";
        private const string OidMediaPathType = ".1.3.6.1.2.1.43.13.4.1.9.1";
        private const string OidSuppliesTable = ".1.3.6.1.2.1.43.11.1.1";
        private const string OidColorantValue = ".1.3.6.1.2.1.43.12.1.1.4.1.";

        /// <summary>
        /// The device under reading. Model files name it in many ways; every name below reads and
        /// writes this one device.
        /// </summary>
        protected PrinterDevice cj;

        protected PrinterDevice printerDevice { get { return cj; } set { cj = value; } }
        protected PrinterDevice PrinterDevice { get { return cj; } set { cj = value; } }
        protected PrinterDevice _printerDevice { get { return cj; } set { cj = value; } }
        protected PrinterDevice device { get { return cj; } set { cj = value; } }
        protected PrinterDevice Printer { get { return cj; } set { cj = value; } }
        protected PrinterDevice TargetPrinter { get { return cj; } set { cj = value; } }
        protected PrinterDevice pd { get { return cj; } set { cj = value; } }
        protected PrinterDevice currentPrinter { get { return cj; } set { cj = value; } }
        protected PrinterDevice thisDevice { get { return cj; } set { cj = value; } }
        protected PrinterDevice m_printerDevice { get { return cj; } set { cj = value; } }
        protected PrinterDevice Device { get { return cj; } set { cj = value; } }
        protected PrinterDevice DevicePrinter { get { return cj; } set { cj = value; } }
        protected PrinterDevice _device { get { return cj; } set { cj = value; } }
        protected PrinterDevice printer { get { return cj; } set { cj = value; } }
        protected PrinterDevice mPrinterDevice { get { return cj; } set { cj = value; } }
        protected PrinterDevice _printerAdd { get { return cj; } set { cj = value; } }
        protected PrinterDevice PrinterDeviceObject { get { return cj; } set { cj = value; } }
        protected PrinterDevice PD { get { return cj; } set { cj = value; } }

        /// <summary>
        /// prtMarkerLifeCount of the first marker: the printer's general page counter.
        /// </summary>
        protected string OidGeneral
        {
            get { return ".1.3.6.1.2.1.43.10.2.1.4.1.1"; }
        }

        /// <summary>
        /// prtMarkerSuppliesDescription of the first device, to be followed by the supply index.
        /// </summary>
        protected string OidDescriptionInitial
        {
            get { return ".1.3.6.1.2.1.43.11.1.1.6.1."; }
        }

        /// <summary>
        /// hrDeviceDescr of the first device, which printers fill with maker and model.
        /// </summary>
        protected string OidModel
        {
            get { return OidDeviceDescription; }
        }

        /// <summary>
        /// Picks the reader of a printer: its maker is the device's Manufacturer or, when that is
        /// empty, the first word of the description the printer reports; a maker without a reader
        /// of its own is read by the standard MIBs alone.
        /// </summary>
        public static Statistic GetInstance(PrinterDevice printerDevice)
        {
            if (string.IsNullOrWhiteSpace(printerDevice.Manufacturer))
            {
                string description = SnmpHelper.GetResponse(OidDeviceDescription, printerDevice)?.ToString() ?? string.Empty;
                printerDevice.Manufacturer = description.Trim().Split(' ').First();
            }

            string maker = printerDevice.Manufacturer.ToLower();

            if (maker.Contains("epson")) return EpsonStatistics.GetEpsonInstance(printerDevice);
            if (maker.Contains("sharp")) return SharpStatistics.GetSharpInstance(printerDevice);
            if (maker.Contains("utax") || maker.StartsWith("ta_") || maker.EndsWith("_ta")) return UtaxStatistics.GetUtaxInstance(printerDevice);
            if (maker.Contains("kyocera")) return KyoceraStatistics.GetKyoceraInstance(printerDevice);
            if (maker.Contains("toshiba")) return ToshibaStatistics.GetToshibaInstance(printerDevice);
            if (maker.Contains("develop")) return DevelopStatistics.GetDevelopInstance(printerDevice);
            if (maker.Contains("konica") || maker.Contains("minolta")) return KonicaStatistics.GetKonicaInstance(printerDevice);
            if (maker.Contains("samsung")) return SamsungStatistics.GetSamsungInstance(printerDevice);
            if (maker.Contains("sato")) return SatoStatistics.GetSatoInstance(printerDevice);
            if (maker.Contains("ricoh")) return RicohStatistics.GetRicohInstance(printerDevice);
            if (maker.Contains("canon")) return CanonStatistics.GetCanonInstance(printerDevice);
            if (maker.Contains("oce") || maker.Contains("océ")) return OceStatistics.GetOceInstance(printerDevice);
            if (maker.Contains("xerox")) return XeroxStatistics.GetXeroxInstance(printerDevice);
            if (maker.Contains("fuji")) return FujiFilmStatistics.GetFujiFilmInstance(printerDevice);
            if (maker.Contains("brother")) return BrotherStatistics.GetBrotherInstance(printerDevice);
            if (maker.Contains("oki")) return OkidataStatistics.GetOkidataInstance(printerDevice);
            if (maker.Contains("lexmark")) return LexmarkStatistics.GetLexmarkInstance(printerDevice);
            if (maker.Contains("dell")) return DellStatistics.GetDellInstance(printerDevice);
            if (maker.Contains("hp")) return HPStatistics.GetHPInstance(printerDevice);

            return UnknownStatistics.GetUnknownInstance(printerDevice);
        }

        public virtual void LoadCountersList()
        {
            Counter general = new Counter(CounterType.General);
            general.Total = SnmpHelper.GetResponseInt32(OidGeneral, cj);
            AddCounter(cj, general);
        }

        /// <summary>
        /// Walks the Printer-MIB supplies table; list position i holds SNMP index i + 1 when the
        /// printer numbers its supplies from one.
        /// </summary>
        public virtual void LoadSuppliesList()
        {
            string oid = OidDescriptionInitial.TrimEnd('.');
            string prefix = oid + ".";
            object description = SnmpHelper.GetNextResponse(ref oid, cj);

            while (description != null && oid.StartsWith(prefix))
            {
                string index = oid.Substring(prefix.Length);
                Supply supply = new Supply();
                supply.Description = HexToString(description).Trim();
                supply.ClientControlID = OidDescriptionInitial + index;
                supply.Type = (SupplyType)SnmpHelper.GetResponseInt32(OidSuppliesTable + ".5.1." + index, cj);
                supply.ColorantIndex = SnmpHelper.GetResponseInt32(OidSuppliesTable + ".3.1." + index, cj);
                supply.Unit = SnmpHelper.GetResponseInt32(OidSuppliesTable + ".7.1." + index, cj);
                supply.MaxCapacity = SnmpHelper.GetResponseInt32(OidSuppliesTable + ".8.1." + index, cj, -2);
                supply.Level = SnmpHelper.GetResponseInt32(OidSuppliesTable + ".9.1." + index, cj, -2);
                supply.ColorantValue = supply.ColorantIndex > 0
                    ? SnmpHelper.GetResponse(OidColorantValue + supply.ColorantIndex, cj)?.ToString() ?? "NoApply"
                    : "NoApply";
                supply.CalcStatusSupply();
                AddSupply(cj, supply);

                description = SnmpHelper.GetNextResponse(ref oid, cj);
            }
        }

        /// <summary>
        /// Colour when the first marker uses more than one process colorant.
        /// </summary>
        public virtual void GetIsColor()
        {
            cj.IsColor = SnmpHelper.GetResponseInt32(OidProcessColorants, cj) > 1;
        }

        /// <summary>
        /// A scanner among the printer's Host-Resources devices.
        /// </summary>
        public virtual void GetIsScan()
        {
            cj.IsScan = HasDevice(null, "scan");
        }

        /// <summary>
        /// A modem or a fax among the printer's Host-Resources devices.
        /// </summary>
        public virtual void GetIsFax()
        {
            cj.IsFax = HasDevice(OidDeviceTypeModem, "fax");
        }

        /// <summary>
        /// A printer with a scanner copies.
        /// </summary>
        public virtual void GetIsCopier()
        {
            cj.IsCopier = HasDevice(null, "scan");
        }

        /// <summary>
        /// Duplex when a media path prints on both sides (Printer-MIB longEdgeBindingDuplex(4) or
        /// shortEdgeBindingDuplex(5)).
        /// </summary>
        public virtual void GetIsDuplex()
        {
            cj.IsDuplex = WalkValues(OidMediaPathType).Any(value => value is int type && (type == 4 || type == 5));
        }

        /// <summary>
        /// The name of the printer's installed software (Host-Resources hrSWInstalledName).
        /// </summary>
        public virtual string GetFirmwareVersion()
        {
            return SnmpHelper.GetResponse(OidSoftwareInstalledName, cj)?.ToString() ?? string.Empty;
        }

        /// <summary>
        /// prtGeneralSerialNumber, cleaned.
        /// </summary>
        public virtual string GetSerialNumber()
        {
            return ClearSerialNumber(SnmpHelper.GetResponse(OidSerialNumber, cj)?.ToString());
        }

        /// <summary>
        /// Adds a counter to the device's list, creating the list; a counter of a type already in
        /// the list is summed into the one there.
        /// </summary>
        public static void AddCounter(PrinterDevice device, Counter counter)
        {
            if (device.CountersList == null)
            {
                device.CountersList = new List<Counter>();
            }

            Counter existing = device.CountersList.FirstOrDefault(c => c.Type == counter.Type);

            if (existing == null)
            {
                device.CountersList.Add(counter);
            }
            else
            {
                existing.Total += counter.Total;
                existing.Mono += counter.Mono;
                existing.Color += counter.Color;
            }
        }

        /// <summary>
        /// Appends a supply to the device's list, creating the list, so the order of the calls is
        /// kept.
        /// </summary>
        public static void AddSupply(PrinterDevice device, Supply supply)
        {
            if (device.SuppliesList == null)
            {
                device.SuppliesList = new List<Supply>();
            }

            device.SuppliesList.Add(supply);
        }

        /// <summary>
        /// Sets the device's Model, when it has none, from the description the printer reports,
        /// less its maker's name and a trailing "Series": "EPSON L565 Series" gives "L565".
        /// </summary>
        public static void LoadModelName(ref PrinterDevice device)
        {
            if (!string.IsNullOrWhiteSpace(device.Model))
            {
                return;
            }

            string model = (SnmpHelper.GetResponse(OidDeviceDescription, device)?.ToString() ?? string.Empty).Trim();

            if (device.Manufacturer.Length > 0 && model.StartsWith(device.Manufacturer, StringComparison.OrdinalIgnoreCase))
            {
                model = model.Substring(device.Manufacturer.Length).Trim();
            }

            if (model.EndsWith(" Series", StringComparison.OrdinalIgnoreCase))
            {
                model = model.Substring(0, model.Length - " Series".Length).Trim();
            }

            device.Model = model;
        }

        public static void ShowErrorMessage(string message, string detail)
        {
            Console.Error.WriteLine(message + " " + detail);
        }

        /// <summary>
        /// Keeps the printable characters of a serial number, trimmed; null gives an empty text.
        /// </summary>
        public static string ClearSerialNumber(string serialNumber)
        {
            if (serialNumber == null)
            {
                return string.Empty;
            }

            return new string(serialNumber.Where(c => !char.IsControl(c)).ToArray()).Trim();
        }

        /// <summary>
        /// Text of an SNMP value: the bytes of an OctetString, or of a "0x..." hexadecimal text,
        /// read as Latin-1; any other value as it is.
        /// </summary>
        protected string HexToString(object value)
        {
            if (value is OctetString octets)
            {
                return Encoding.Latin1.GetString(octets.Value);
            }

            string text = value?.ToString() ?? string.Empty;

            if (text.StartsWith("0x") && text.Length % 2 == 0 && text.Skip(2).All(Uri.IsHexDigit))
            {
                return Encoding.Latin1.GetString(Convert.FromHexString(text.Substring(2)));
            }

            return text;
        }

        protected void DoMention(string message)
        {
            Trace.WriteLine(message);
        }

        private IEnumerable<object> WalkValues(string tableOid)
        {
            string oid = tableOid;
            object value = SnmpHelper.GetNextResponse(ref oid, cj);

            while (value != null && oid.StartsWith(tableOid + "."))
            {
                yield return value;
                value = SnmpHelper.GetNextResponse(ref oid, cj);
            }
        }

        private bool HasDevice(string deviceTypeOid, string descriptionWord)
        {
            string oid = OidDeviceType;
            object type = SnmpHelper.GetNextResponse(ref oid, cj);

            while (type != null && oid.StartsWith(OidDeviceType + "."))
            {
                string index = oid.Substring(OidDeviceType.Length + 1);
                string description = SnmpHelper.GetResponse(".1.3.6.1.2.1.25.3.2.1.3." + index, cj)?.ToString() ?? string.Empty;

                if ((deviceTypeOid != null && "." + type == deviceTypeOid) || description.ToLower().Contains(descriptionWord))
                {
                    return true;
                }

                type = SnmpHelper.GetNextResponse(ref oid, cj);
            }

            return false;
        }
    }
}
