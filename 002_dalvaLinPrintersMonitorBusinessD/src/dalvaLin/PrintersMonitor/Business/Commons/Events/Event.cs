/*
 * Models an event raised by a printer device, with its raise and solve dates stored as strings and
 * a set of status flags. Every setter except ID clears _isSaved, so any edit marks the event as
 * unsaved. IsSaved exposes that flag read-only. The date setters accept only strings that
 * DateTime.TryParse can read under the current culture. Any other value, including null, is
 * replaced by the current time formatted by TimeFormat.
 */
using System;

namespace dalvaLin.PrintersMonitor.Business.Commons.Events
{
    /// <summary>
    /// This class presents an event raised by a printer device
    /// </summary>
    public class Event
    {
        private int _id;
        private string _dateRaised;
        private string _dateSolved;
        private int _descriptionCode;
        private string _description;
        private int _location;
        private int _training;
        private int _unit;
        private bool _isSolved;
        private bool _isSent;
        private bool _isSaved;
        private bool _isClosed;
        private int _severity;
        private int _printerDeviceID;

        /// <summary>
        /// Unlike the other setters, this one leaves _isSaved unchanged.
        /// </summary>
        public int ID
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// The getter also checks the stored value. If it cannot be parsed, the getter overwrites
        /// it with the current time and returns that, and this write does not clear _isSaved.
        /// </summary>
        public string DateRaised
        {
            get
            {
                if (!DateTime.TryParse(_dateRaised, out var _convTest1))
                {
                    _dateRaised = TimeFormat.GetDateTimeNowToString();
                }

                return _dateRaised;
            }
            set
            {
                // Bad input such as "abc" or null is not rejected. The current time is stored in
                // its place, and the event is still marked unsaved.
                if (!DateTime.TryParse(value, out var _convTest2))
                {
                    _dateRaised = TimeFormat.GetDateTimeNowToString();
                }
                else
                {
                    _dateRaised = value;
                }

                _isSaved = false;
            }
        }

        /// <summary>
        /// The constructor sets this to null, and the getter returns it without the check
        /// DateRaised does. Only the setter validates.
        /// </summary>
        public string DateSolved
        {
            get { return _dateSolved; }
            set
            {
                // Assigning null also fails the parse, so setting null stores the current time
                // rather than clearing the date.
                if (!DateTime.TryParse(value, out var _convTest))
                {
                    _dateSolved = TimeFormat.GetDateTimeNowToString();
                }
                else
                {
                    _dateSolved = value;
                }
                _isSaved = false;
            }
        }
        
        public int Unit
        {
            get { return _unit; }
            set
            {
                _unit = value;
                _isSaved = false;
            }
        }

        public int DescriptionCode
        {
            get { return _descriptionCode; }
            set
            {
                _descriptionCode = value;
                _isSaved = false;
            }
        }

        public string Description
        {
            get { return _description; }
            set
            {
                _description = value;
                _isSaved = false;
            }
        }

        public int Location
        {
            get { return _location; }
            set
            {
                _location = value;
                _isSaved = false;
            }
        }

        public int Training
        {
            get { return _training; }
            set
            {
                _training = value;
                _isSaved = false;
            }
        }

        public bool IsSolved
        {
            get { return _isSolved; }
            set
            {
                _isSolved = value;
                _isSaved = false;
            }
        }

        public bool IsSent
        {
            get { return _isSent; }
            set
            {
                _isSent = value;
                _isSaved = false;
            }
        }

        /// <summary>
        /// No setter. The flag starts false and each setter except ID resets it to false.
        /// </summary>
        public bool IsSaved
        {
            get { return _isSaved; }
        }

        public bool IsClosed
        {
            get { return _isClosed; }
            set
            {
                _isClosed = value;
                _isSaved = false;
            }
        }

        public int Severity
        {
            get { return _severity; }
            set
            {
                _severity = value;
                _isSaved = false;
            }
        }

        public int PrinterDeviceID
        {
            get { return _printerDeviceID; }
            set
            {
                _printerDeviceID = value;
                _isSaved = false;
            }
        }

        /// <summary>
        /// Stamps DateRaised with the current time string, leaves DateSolved null and starts every
        /// flag as false, so a new event is unsaved.
        /// </summary>
        public Event()
        {
            _id = 0;
            _dateRaised = TimeFormat.GetDateTimeNowToString();
            _dateSolved = null;
            _descriptionCode = 0;
            _description = string.Empty;
            _location = 0;
            _training = 0;
            _unit = 0;
            _isSolved = false;
            _isSent = false;
            _isSaved = false;
            _isClosed = false;
            _severity = 0;
            _printerDeviceID = 0;
        }
    }
}
