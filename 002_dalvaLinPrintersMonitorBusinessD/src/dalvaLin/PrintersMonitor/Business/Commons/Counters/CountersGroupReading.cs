/*
 * Groups the counters from one reading of a printer device under an id and the device id. Both
 * constructors start with an empty, non-null list. They also set DateTimeRead to new DateTime(),
 * which is DateTime.MinValue, whereas Counter stamps the current time.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Comunication;
using System;
using System.Collections.Generic;

namespace dalvaLin.PrintersMonitor.Business.Commons.Counters
{
    public class CountersGroupReading
    {
        private int _id;
        private int _printerDeviceID;
        private DateTime _dateTimeRead;
        private List<Counter> _countersList;       

        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public int PrinterDeviceID
        {
            get { return _printerDeviceID; }
            set { _printerDeviceID = value; }
        }

        public DateTime DateTimeRead
        {
            get { return _dateTimeRead; }
            set { _dateTimeRead = value; }
        }

        /// <summary>
        /// The setter replaces the list reference, so an assigned null is kept as null.
        /// </summary>
        public List<Counter> CountersList
        {
            get { return _countersList; }
            set { _countersList = value; }
        }

        public CountersGroupReading()
        {
            _id = 0;
            _printerDeviceID = 0;
            _dateTimeRead = new DateTime();
            _countersList = new List<Counter>();
        }

        /// <summary>
        /// Matches the parameterless constructor except for the id. It does not chain to it, so any
        /// new default must be added to both constructors.
        /// </summary>
        public CountersGroupReading(int id)
        {
            _id = id;
            _printerDeviceID = 0;
            _dateTimeRead = new DateTime();
            _countersList = new List<Counter>();
        }

        public void LoadCountersList()
        {
        }



    }
}
