/*
 * Holds a send-time setting: a SendTimeType, an integer span and a DateTime, which the constructor
 * fills together and each property can read or replace later.
 */
using System;

namespace Soldetia.SMSInterface
{
    public class SendTime
    {
        public SendTimeType Type
        {
            get { return _type; }
            set { _type = value; }
        }

        public int TimeSpan
        {
            get { return _timespan; }
            set { _timespan = value; }
        }

        public DateTime Time
        {
            get { return _time; }
            set { _time = value; }
        }

        /// <summary>
        /// These initial values never survive, because the only constructor overwrites all three
        /// fields from its arguments.
        /// </summary>
        private SendTimeType _type = SendTimeType.Immediate;

        private int _timespan = 0;

        private DateTime _time = DateTime.MinValue;

        public SendTime(SendTimeType type, int span, DateTime time)
        {
            _type = type;

            _timespan = span;

            _time = time;
        }
    }
}
