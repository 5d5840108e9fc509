/*
 * Holds one logger's settings, timing, alarm totals and channel readings as plain auto-properties
 * with no logic, so each value is whatever a caller last assigned. The class is marked
 * serializable, and its channel list carries a Newtonsoft.Json name, so instances can go through
 * runtime or JSON serialization. Members never assigned keep their type defaults: zero, false,
 * null, TimeSpan.Zero or DateTime.MinValue.
 */
using System;
using System.Collections.Generic;

namespace Zalrorex
{
    /// <summary>
    /// Sealed, so the serialized shape cannot be extended by a derived class.
    /// </summary>
    [Serializable]
    public  sealed class USBDevice
    {
        public int version { get; set; }
        public string deviceType { get; set; }
        public string UsageMode { get; set; }
        public string description { get; set; }
        public string timezoneID { get; set; }
        public string runMode { get; set; }
        
        /// <summary>
        /// delayMinutes and delaytime are independent properties; assigning one leaves the other
        /// unchanged.
        /// </summary>
        public int delayMinutes { get; set; }
        public TimeSpan delaytime { get; set; }
        public TimeSpan duration { get; set; }
        public TimeSpan interval { get; set; }
        /// <summary>
        /// These integer parts are stored apart from the duration and interval TimeSpans, and
        /// nothing here converts between the two forms.
        /// </summary>
        public int durationDay { get; set; }
        public int durationHour { get; set; }
        public int intervalHour { get; set; }
        public int intervalMin { get; set; }
        public int intervalSec { get; set; }
        /// <summary>
        /// The text and numeric firmware values are separate; neither is parsed from the other
        /// here.
        /// </summary>
        public string firmwareString { get; set; }
        public double firmWare { get; set; }
        public byte hardWare { get; set; }
        public string serialNumber { get; set; }
        public string stopKey { get; set; }
        public string overMemory { get; set; }
        /// <summary>
        /// An unset DateTime reads as DateTime.MinValue.
        /// </summary>
        public DateTime settingTime { get; set; }
        public DateTime startTime { get; set; }
        public DateTime stopTime { get; set; }
        public double maxPacketPexo { get; set; }
        public double maxDataPexo { get; set; }
        public string graphTitle { get; set; }
        public string graphComment { get; set; }
        /// <summary>
        /// The runtime and alarm parts have no range check, so runtimeMinute could hold 90 without
        /// carrying into runtimeHour.
        /// </summary>
        public int runtimeDay { get; set; }
        public int runtimeHour { get; set; }
        public int runtimeMinute { get; set; }
        public int runtimeSecond { get; set; }

        public int totalAlarmDay { get; set; }
        public int totalAlarmHour { get; set; }
        public int totalAlarmMinute { get; set; }
        public int totalAlarmSecond { get; set; }
        public int belowAlarmDay { get; set; }
        public int belowAlarmHour { get; set; }
        public int belowAlarmMinute { get; set; }
        public int belowAlarmSecond { get; set; }

        public int fullScale { get; set; }
        public int samplingRate { get; set; }
        public int quarantine { get; set; }
        public double quarantineCounter { get; set; }

        /// <summary>
        /// The JSON key is given explicitly, so renaming the property keeps "myChannelInfo" in the
        /// JSON. The list is null until assigned.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("myChannelInfo")] public List<channelInfo> myChannelInfo { get; set; }

        public bool PEXO33Nor { get; set; }
        public TimeSpan tttAlarmNtc { get; set; }
        public TimeSpan tttAlarmRtd { get; set; }
        public TimeSpan timeRun { get; set; }
        public TimeSpan lowAlarmNtc { get; set; }
        public TimeSpan lowAlarmRtd { get; set; }
        public bool autoStart { get; set; }
        public DateTime startAt { get; set; }
        public bool versionHasAutoStart { get; set; }
        public bool removeIntervalInFirstData { get; set; }
        public DateTime startOfGraph { get; set; }
        public string loggerStt { get; set; }
        public byte pexo63Type { get; set; }
        public string location { get; set; }
        public bool autoCal { get; set; }


        /// <summary>
        /// A byte limits this value to 0 through 255.
        /// </summary>
        public byte duraMin { get; set; }
    }
}
