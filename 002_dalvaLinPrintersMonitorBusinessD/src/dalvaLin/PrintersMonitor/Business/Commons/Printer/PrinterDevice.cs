/*
 * Holds everything known about one monitored printer: identity strings, addresses, capability
 * flags, SNMP and HTTP access settings, and its events, counters, supplies and their readings.
 * Most properties simply read and write a field. The ones with logic are PrinterName and Identify,
 * which build display strings, EventsList, which substitutes an empty list for null, and
 * NeedSyncServer, which compares LastSync with the clock. Clone gives a new instance with copied
 * values. Its reference-typed members point to the same objects as the original's.
 */
using System;
using System.Collections.Generic;
using dalvaLin.PrintersMonitor.Business.Commons.Comunication;
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Events;
using dalvaLin.PrintersMonitor.Business.Commons.Supplies;

namespace dalvaLin.PrintersMonitor.Business.Commons.Printer
{
    public class PrinterDevice : ICloneable
    {

        #region PrinterDevices Attributes

        private string _manufacturer;
        private string _addressName;
        private string _ipAddressResolved;
        private string _macAddress;
        private string _model;
        private string _serialNumber;
        private string _firmwareVersion;
        private string _tag;
        private string _location;
        private string _contact;
        private string _printerDeviceNamed;
        private DateTime _registeredDate;
        private DateTime _lastComunication;
        /// <summary>
        /// NeedSyncServer compares this with the current time.
        /// </summary>
        private DateTime _lastSync;
        /// <summary>
        /// Starts null after construction, so callers must assign it before reading its settings.
        /// </summary>
        private SnmpEntry _snmpEntry;
        private HttpCredential _httpCredential;
        /// <summary>
        /// Can be null. The constructor leaves it null, and the EventsList getter hides that from
        /// callers.
        /// </summary>
        private List<Event> _eventsList;
        private SupplyReading _suppliesReading;
        private bool _isRemoved;
        private DateTime _lastSupplyRead;
        private DateTime _lastCounterRead;
        private bool _isColor;
        private bool _isScan;
        private bool _isFax;
        private bool _isCopier;
        private bool _isPrint;
        private bool _isDuplex;
        /// <summary>
        /// _countersList and _suppliesList both start null, while _countersGroupsReadingsList
        /// starts as an empty list. Check the first two before iterating.
        /// </summary>
        private List<Counter> _countersList;
        private List<Supply> _suppliesList;
        private string _mibPrinterDeviceName;
        private bool _isUseMibPrinterDeviceName;
        private List<CountersGroupReading> _countersGroupsReadingsList;

        #endregion PrinterDevices Attributes

        #region Properties

        public string MibPrinterDeviceName
        {
            get { return _mibPrinterDeviceName; }
            set { _mibPrinterDeviceName = value; }
        }

        public bool IsUseMibPrinterDeviceName
        {
            get { return _isUseMibPrinterDeviceName; }
            set { _isUseMibPrinterDeviceName = value; }
        }

        public DateTime LastCounterRead
        {
            get { return _lastCounterRead; }
            set { _lastCounterRead = value; }
        }

        public DateTime LastSupplyRead
        {
            get { return _lastSupplyRead; }
            set { _lastSupplyRead = value; }
        }

        public bool IsRemoved
        {
            get { return _isRemoved; }
            set { _isRemoved = value; }
        }

        public string FirmwareVersion
        {
            get { return _firmwareVersion; }
            set { _firmwareVersion = value; }
        }

        public string Contact
        {
            get { return _contact; }
            set { _contact = value; }
        }

        public string Manufacturer
        {
            get
            {
                return _manufacturer;
            }
            set
            {
                _manufacturer = value;
                return;
            }
        }

        public string AddressName
        {
            get
            {
                return _addressName;
            }
            set
            {
                _addressName = value;
                return;
            }
        }

        public string IpAddressResolved
        {
            get
            {
                return _ipAddressResolved;
            }
            set
            {
                _ipAddressResolved = value;
                return;
            }
        }

        public string MacAddress
        {
            get
            {
                return _macAddress;
            }
            set
            {
                _macAddress = value;
                return;
            }
        }

        public string Model
        {
            get
            {
                return _model;
            }
            set
            {
                _model = value;
                return;
            }
        }

        public string SerialNumber
        {
            get
            {
                return _serialNumber;
            }
            set
            {
                _serialNumber = value;
                return;
            }
        }

        public string Tag
        {
            get
            {
                return _tag;
            }
            set
            {
                _tag = value;
                return;
            }
        }

        public string Location
        {
            get
            {
                return _location;
            }
            set
            {
                _location = value;
                return;
            }
        }

        /// <summary>
        /// Joins the two values with one space and has no setter. An empty manufacturer with model
        /// "M1" gives " M1", with a leading space.
        /// </summary>
        public string PrinterName
        {
            get
            {
                return Manufacturer + " " + Model;
            }
        }

        public string PrinterDeviceNamed
        {
            get
            {
                return _printerDeviceNamed;
            }
            set
            {
                _printerDeviceNamed = value;
                return;
            }
        }

        public DateTime RegisteredDate
        {
            get
            {
                return _registeredDate;
            }
            set
            {
                _registeredDate = value;
                return;
            }
        }

        public DateTime LastComunication
        {
            get
            {
                return _lastComunication;
            }
            set
            {
                _lastComunication = value;
                return;
            }
        }

        public DateTime LastSync
        {
            get { return _lastSync; }
            set { _lastSync = value; }
        }

        public SnmpEntry SnmpEntry
        {
            get
            {
                return _snmpEntry;
            }
            set
            {
                _snmpEntry = value;
                return;
            }
        }

        public HttpCredential HttpCredential
        {
            get { return _httpCredential; }
            set { _httpCredential = value; }
        }

        public List<Event> EventsList
        {
            get
            {
                // When the field is null, a new empty list is returned but not stored. Items added
                // to that returned list are not kept on the device. To keep a list, assign it
                // through the setter.
                if (_eventsList == null)
                {
                    return new List<Event>();
                }

                return _eventsList;
            }
            set { _eventsList = value; }
        }

        public SupplyReading SuppliesReading
        {
            get
            {
                return _suppliesReading;
            }
            set
            {
                _suppliesReading = value;
                return;
            }
        }

        /// <summary>
        /// Starts as an empty list. The setter accepts null and keeps it.
        /// </summary>
        public List<CountersGroupReading> CountersGroupsReadingsList
        {
            get
            {
                return _countersGroupsReadingsList;
            }
            set
            {
                _countersGroupsReadingsList = value;
            }
        }

        /// <summary>
        /// Null until assigned. The constructor does not create a list here.
        /// </summary>
        public List<Supply> SuppliesList
        {
            get { return _suppliesList; }
            set
            {
                _suppliesList = value;
            }
        }

        public bool IsColor
        {
            get
            {
                return _isColor;
            }
            set
            {
                _isColor = value;
            }
        }

        public bool IsScan
        {
            get
            {
                return _isScan;
            }
            set
            {
                _isScan = value;
            }
        }

        public bool IsFax
        {
            get
            {
                return _isFax;
            }
            set
            {
                _isFax = value;
            }
        }

        public bool IsCopier
        {
            get
            {
                return _isCopier;
            }
            set
            {
                _isCopier = value;
            }
        }

        public bool IsPrint
        {
            get
            {
                return _isPrint;
            }
            set
            {
                _isPrint = value;
            }
        }

        public bool IsDuplex
        {
            get
            {
                return _isDuplex;
            }
            set
            {
                _isDuplex = value;
            }
        }

        /// <summary>
        /// Null until assigned, unlike CountersGroupsReadingsList.
        /// </summary>
        public List<Counter> CountersList
        {
            get
            {
                return _countersList;
            }
            set { _countersList = value; }
        }

        public bool NeedSyncServer
        {
            get
            {
                // TimeSpan.Days counts whole days only. A gap of 23 h 59 min gives 0 and false,
                // and 25 h gives 1 and true. A LastSync later than now gives a negative span and
                // false.
                TimeSpan interval = DateTime.Now - _lastSync;
                if (interval.Days > 0)
                {
                    return true;
                }
                return false;

            }
        }


        #endregion Properties


        #region Constructors

        /// <summary>
        /// Strings start empty rather than null and RegisteredDate is the current time. IsPrint is
        /// the only capability flag set to true. The three "last read" times start at
        /// DateTime.MinValue.
        /// </summary>
        public PrinterDevice()
        {
            _snmpEntry = null;
            _firmwareVersion = string.Empty;
            _manufacturer = string.Empty;
            _addressName = string.Empty;
            _ipAddressResolved = string.Empty;
            _macAddress = string.Empty;
            _model = string.Empty;
            _serialNumber = string.Empty;
            _tag = string.Empty;
            _location = string.Empty;
            _registeredDate = DateTime.Now;
            _printerDeviceNamed = string.Empty;
            _httpCredential = null;
            _eventsList = null;
            _suppliesReading = new SupplyReading();
            _contact = string.Empty;
            _isColor = false;
            _isScan = false;
            _isFax = false;
            _isCopier = false;
            _isPrint = true;
            _isDuplex = false;
            _countersList = null;
            _suppliesList = null;
            _lastComunication = DateTime.MinValue;
            _lastCounterRead = DateTime.MinValue;
            _lastSupplyRead = DateTime.MinValue;
            // A fixed early date. A newly built device therefore reports NeedSyncServer as true
            // until LastSync is set.
            _lastSync = new DateTime(2013, 1, 1);
            _countersGroupsReadingsList = new List<CountersGroupReading> ();
            _isRemoved = false;
            // This later assignment replaces the null set above, so a new device holds a default
            // HttpCredential on port 80, while SnmpEntry stays null.
            _httpCredential = new HttpCredential ();
            _isUseMibPrinterDeviceName = false;
            _mibPrinterDeviceName = string.Empty;
        }

        #endregion Constructors


        #region Methods

        /// <summary>
        /// Builds a new device through the constructor, then copies each member through its
        /// property. Strings, dates and flags end up independent. SnmpEntry, HttpCredential,
        /// SuppliesReading and the lists are the same objects in both devices, so a change made
        /// through one device shows in the other.
        /// </summary>
        public object Clone()
        {
            PrinterDevice newPrinterDevice = new PrinterDevice();

            newPrinterDevice.Manufacturer = _manufacturer;
            newPrinterDevice.AddressName = _addressName;
            newPrinterDevice.IpAddressResolved = _ipAddressResolved;
            newPrinterDevice.MacAddress = _macAddress;
            newPrinterDevice.Model = _model;
            newPrinterDevice.SerialNumber = _serialNumber;
            newPrinterDevice.FirmwareVersion = _firmwareVersion;
            newPrinterDevice.Tag = _tag;
            newPrinterDevice.PrinterDeviceNamed = PrinterDeviceNamed;
            newPrinterDevice.Location = _location;
            newPrinterDevice.Contact = _contact;
            newPrinterDevice.RegisteredDate = _registeredDate;
            newPrinterDevice.LastComunication = _lastComunication;
            newPrinterDevice.LastSync = _lastSync;
            newPrinterDevice.SnmpEntry = _snmpEntry;
            // Copies the raw field, not the getter's result, so a null list stays null in the
            // clone, whose getter again yields an empty list.
            newPrinterDevice.EventsList = _eventsList;
            newPrinterDevice.SuppliesReading = _suppliesReading;
            newPrinterDevice.LastCounterRead = _lastCounterRead;
            newPrinterDevice.LastSupplyRead = _lastSupplyRead;
            newPrinterDevice.IsRemoved = _isRemoved;
            // Replaces the clone's own default credential with the original's object.
            newPrinterDevice.HttpCredential = _httpCredential;
            newPrinterDevice.IsColor = _isColor;
            newPrinterDevice.IsScan = _isScan;
            newPrinterDevice.IsFax = _isFax;
            newPrinterDevice.IsCopier = _isCopier;
            newPrinterDevice.IsPrint = _isPrint;
            newPrinterDevice.IsDuplex = _isDuplex;
            newPrinterDevice.CountersList = _countersList;
            newPrinterDevice.SuppliesList = _suppliesList;
            newPrinterDevice.IsUseMibPrinterDeviceName = _isUseMibPrinterDeviceName;
            newPrinterDevice.MibPrinterDeviceName = _mibPrinterDeviceName;


            // CountersGroupsReadingsList is not assigned above, so the clone keeps the empty list
            // its constructor made.
            return newPrinterDevice;
        }

        /// <summary>
        /// Return the identification string of the Printer
        /// </summary>
        /// <returns></returns>
        public string Identify()
        {
            // Uses the resolved IP, not AddressName. With all three values empty the result is " -
            // - ()".
            return string.Format(@"{0} - {1} - ({2})",
                this.Manufacturer, this.Model, this.IpAddressResolved);
        }

        #endregion Methods

        private static Object _padLock = new Object();
    }
}
