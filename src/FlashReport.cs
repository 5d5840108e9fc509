/*
 * Holds data without logic: dataChannel is one timestamped row of four channel readings plus a
 * dew-point value, and ReportSum carries a report's summary figures.
 */
using System;

namespace Zalrorex
{
    /// <summary>
    /// Unset properties keep their defaults (zero, DateTime.MinValue), so an unfilled row looks the
    /// same as real zero readings.
    /// </summary>
    public class dataChannel
    {
        public int rownumber { get; set; }

        public DateTime mytime { get; set; }

        public double valuebyTimeC1 { get; set; }

        public double valuebyTimeC2 { get; set; }

        public double valuebyTimeC3 { get; set; }

        public double valuebyTimeC4 { get; set; }

        public double valueDewPoint { get; set; }
    }

    public class ReportSum
    {
        /// <summary>
        /// Most figures are strings, so any number formatting happens before assignment; only
        /// degreeBelow and degreeAbove stay doubles.
        /// </summary>
        public string maxAlarm { get; set; }
        public string minAlarm { get; set; }
        public string average { get; set; }
        public string median { get; set; }
        public string standartDeviation { get; set; }
        public double degreeBelow { get; set; }
        public double degreeAbove { get; set; }
        public string tttimeLow { get; set; }
        public string tttimehigh { get; set; }
        public string tttimeAlarm { get; set; }
        public string lowest { get; set; }
        public string highest { get; set; }
        public string timeMax { get; set; }
        public string timeMin { get; set; }
        public string mkt { get; set; }
        public string unit { get; set; }
        public string name { get; set; }
    }
}
