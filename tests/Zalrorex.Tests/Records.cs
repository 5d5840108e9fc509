/*
 * Builds the sample PEXO-20 record used by the graph, report and print tests. Write saves a record
 * to a unique .hidmpl file in the temp folder through GlobalFunction.WriteToJsonFile. Pexo20
 * returns a new object on every call, with channel lists copied from the shared arrays, so a test
 * can change readings without affecting other tests.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Zalrorex.Tests
{
    /// <summary>
    /// Saved records (.hidmpl) for the tests, written the way ReadLogger saves them.
    /// </summary>
    static class Records
    {
        /// <summary>
        /// Twelve values each; ReportTests expects row 3, at 08:15, to show 8.5 and 62, the third
        /// value of each array.
        /// </summary>
        public static readonly double[] Temperatures = { 4.5, 5.0, 8.5, 6.0, 5.5, 1.5, 4.0, 4.5, 5.0, 5.5, 6.0, 6.5 };
        public static readonly double[] Humidity = { 60, 61, 62, 63, 64, 65, 64, 63, 62, 61, 60, 59 };

        /// <summary>
        /// A PEXO-20 record of twelve readings five minutes apart, from 08:00 Paris time.
        /// </summary>
        public static USBDevice Pexo20()
        {
            // The temperature channel's alarm limits are 2 and 8, so the readings 8.5 and 1.5 fall
            // outside them.
            return new USBDevice
            {
                deviceType = "PEXO-20",
                serialNumber = "H261100042",
                description = "Cold room RH",
                timezoneID = "Europe/Paris",
                runMode = "Record to End",
                UsageMode = "Multiple Use",
                overMemory = "No",
                firmwareString = "v2.3",
                intervalMin = 5,
                durationDay = 30,
                settingTime = new DateTime(2026, 12, 1, 7, 50, 0),
                startTime = new DateTime(2026, 12, 1, 8, 0, 0),
                stopTime = new DateTime(2026, 12, 1, 9, 0, 0),
                runtimeHour = 1,
                graphComment = "door left open",
                myChannelInfo = new List<channelInfo>
                {
                    new channelInfo { channelName = "Ambient Temperature", channelUnit = "Celsius", hasAlarm = true, channelLA = 2, channelHA = 8, channelData = new List<double>(Temperatures) },
                    new channelInfo { channelName = "Humidity", channelUnit = "%RH", channelData = new List<double>(Humidity) }
                }
            };
        }

        /// <summary>
        /// Returns the path of a new temp file that holds the record.
        /// </summary>
        public static string Write(USBDevice device)
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".hidmpl");
            new GlobalFunction().WriteToJsonFile(path, device);
            return path;
        }
    }
}
