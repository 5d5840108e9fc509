/*
 * Describes one measurement channel: name, unit, alarm limits, raw readings and summary
 * statistics, all as settable properties with no logic. The statistics are stored values, not
 * computed from channelData here, so they keep whatever was assigned even if the readings change.
 */
using System.Collections.Generic;

namespace Zalrorex
{
    [System.Serializable]
    public  class channelInfo
    {
        public string channelName { get; set; }
        public string channelUnit { get; set; }
        public bool hasAlarm { get; set; }
        public double channelHA { get; set; }
        public double channelLA { get; set; }
        /// <summary>
        /// Null until assigned, so callers must create it before adding readings.
        /// </summary>
        public List<double> channelData { get; set; }
        public double maxValue { get; set; }
        public double minValue { get; set; }
        public double averageValue { get; set; }
        public double medianValue { get; set; }
        public double mktValue { get; set; }

        public double highestValue { get; set; }
        public double lowestValue { get; set; }

        public byte Sensor { get; set; }
        public byte tempUnit { get; set; }
        public string channelDescription { get; set; }
        public System.TimeSpan timesAlarm { get; set; }
        public System.TimeSpan timesLowAlarm { get; set; }
        public System.TimeSpan timesHighAlarm { get; set; }
        /// <summary>
        /// Held as text, unlike the double statistics beside it.
        /// </summary>
        public string standartDeviation { get; set; }
        public System.DateTime timeDataMax { get; set; }
        public System.DateTime timeDataMin { get; set; }
    }
}
