/*
 * Represents one page-counter reading of a device, split into total, mono and color values and
 * tagged with a CounterType. GroupReadingID and ID are plain settable numbers. The read time is
 * fixed when the object is built and has no setter.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace dalvaLin.PrintersMonitor.Business.Commons.Counters
{
    public class Counter
    {
        private int _id;
        private int _groupReadingID;
        private int _total;
        private int _mono;
        private int _color;
        private CounterType _type;
        private DateTime _dateTimeRead;

        public int GroupReadingID
        {
            get { return _groupReadingID; }
            set { _groupReadingID = value; }
        }

        public int ID
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// Read-only. It holds the local time taken in the constructor, so it records when this
        /// object was created.
        /// </summary>
        public DateTime DateTimeRead
        {
            get { return _dateTimeRead; }
        }

        public int Total
        {
            get { return _total; }
            set { _total = value; }
        }

        public int Mono
        {
            get { return _mono; }
            set { _mono = value; }
        }

        public int Color
        {
            get { return _color; }
            set { _color = value; }
        }

        /// <summary>
        /// StringEnumConverter makes Json.NET write and read this enum by member name instead of by
        /// its integer value.
        /// </summary>
        [JsonConverter(typeof (StringEnumConverter))]
        public CounterType Type
        {
            get { return _type; }
            set {
                _type = value; }
        }

        public Counter()
        {
            _total = 0;
            _mono = 0;
            _color = 0;
            _dateTimeRead = DateTime.Now;
            _id = 0;
        }

        /// <summary>
        /// Chains to the parameterless constructor first, so counts are zero and the time is
        /// stamped before the type is set. The parameterless form leaves Type at the enum's zero
        /// value.
        /// </summary>
        public Counter(CounterType type): this()
        {
            _type = type;
        }
    }
}
