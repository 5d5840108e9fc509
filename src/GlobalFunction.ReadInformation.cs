/*
 * Reads a logger's stored settings and counters over HID and copies them into usbDevice. The
 * device is opened by path, and the deviceType string picks a protocol family. Each family sends
 * one or more command reports, keeps the replies in a buffer or in a List<byte> that joins several
 * replies, and decodes fixed byte offsets into settings, times, timezone, serial, firmware and the
 * derived counts maxDataPexo and maxPacketPexo. The device handle, usbDevice and strTimezoneEnd
 * are class state; strTimezoneEnd is set by the PEXO-45/47 branch and read wherever 18-character
 * timezone names are matched. Shared steps then settle timeRun and interval, and a finally block
 * sets version and closes the handle.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Globalization;

namespace Zalrorex
{
    partial class GlobalFunction
    {
        //Function Read Logger
        public bool readInformation(String devicePath, String deviceType)
        {
            // One buffer is reused for each command and its reply. Every reply overwrites the
            // command bytes, so each branch rewrites the command bytes before every write. Byte 0
            // follows hidapi's convention of carrying the report number, which is why it is set
            // before each write and again before most reads.
            byte[] dataNew = null;
            // The handle is stored in a class field. Every write and read below uses it, and the
            // finally block closes it whether decoding succeeds, returns false early or throws.
            device = HIDAPI.hidOpenPath(devicePath);
            if (device != IntPtr.Zero)
            {
                // Everything from here to the shared tail runs inside one try. A short reply, an
                // index past the end of a List<byte>, or a TimeSpan or DateTime argument out of
                // range sends control to the catch. The catch shows the message and returns false.
                try
                {
                  // Each branch writes into usbDevice.myChannelInfo[0], and most also write into
                  // [1]. Those entries must therefore exist once this call returns, or the
                  // indexing below throws and ends up in the catch.
                  initlogChannel();
                    // First family, covering the PX27 models, the RF and 8K variants and PEXO-20.
                    // Two commands are sent, and their replies are joined into data. Models other
                    // than PX27RTD and PX27LN2 send a third command later to read the timezone.
                    if (deviceType.Equals("PX27RTD")|| deviceType.Equals("PX27LN2") || deviceType.Equals("PEXO-20") || deviceType.Equals("27RTDRF") || deviceType.Equals("27LN2RF") || deviceType.Equals("27RTD8K") || deviceType.Equals("27LN28K"))
                    {    
                        // data receives bytes 1 to 60 of the first reply as data[0..59], then
                        // bytes 1 to 50 of the second reply as data[60..109]. Every offset used
                        // below is counted in this joined list, not in either raw reply.
                        List<byte> data = new List<byte>();
                        dataNew = new byte[64];
                        // The command report is 0x01 followed by the command byte and a zero. The
                        // rest of the 64-byte buffer goes out as it is.
                        dataNew[0] = 0x01;
                        dataNew[1] = 0xD5;
                        dataNew[2] = 0x00;

                        // The full 64 bytes are written. The read that follows uses the same
                        // buffer and waits up to 3000 ms for the reply.
                        HIDAPI.hidWrite(device, dataNew, dataNew.Length);
                        // Byte 0 is set to 0x03 before the read. The reply then replaces the
                        // buffer contents, including the command bytes just sent.
                        dataNew[0] = 0x03;
                        HIDAPI.hidReadTimeout(device, dataNew, dataNew.Length, 3000);
                        // If bytes 3, 4 and 5 of the reply are all 0xEE, the method returns false
                        // before anything is decoded. The finally block still closes the handle.
                        // The single & evaluates all three comparisons, which gives the same
                        // result as && here.
                        if (dataNew[3] == 0xEE & dataNew[4] == 0xEE & dataNew[5] == 0xEE) return false;
                        // Byte 0 of the reply is skipped. Bytes 1 to 60 become data[0..59].
                        for (int i = 1; i < 61; i++)
                        {
                            data.Add(dataNew[i]);
                        }

                        // The device gets 20 ms before the second command is sent.
                        Thread.Sleep(20);
                        dataNew[0] = 0x01;
                        dataNew[1] = 0xD4;
                        dataNew[2] = 0x00;
                        // The second command reuses the same buffer, setting only the first three
                        // bytes. Any reply bytes left past index 2 go out with it.
                        HIDAPI.hidWrite(device, dataNew, dataNew.Length);
                        dataNew[0] = 0x03;
                        HIDAPI.hidReadTimeout(device, dataNew, dataNew.Length, 3000);
                        // The same check of three 0xEE bytes applies to the second reply, and it
                        // also returns false before anything is decoded.
                        if (dataNew[3] == 0xEE & dataNew[4] == 0xEE & dataNew[5] == 0xEE) return false;
                        // Only bytes 1 to 50 of the second reply are kept, so data holds 110
                        // entries. Every later index in this branch is below 110.
                        for (int i = 1; i < 51; i++)
                        {
                            data.Add(dataNew[i]);
                        }
                        // In this family, 0x63 in data[1] selects Multiple Use and any other value
                        // gives Single Use. Most other families test the same position against
                        // 0xEE instead.
                        if (data[1] == 0x63)

                            usbDevice.UsageMode = "Multiple Use";
                        else
                            usbDevice.UsageMode = "Single Use";
                        // data[2] chooses the unit of channel 0. A value that is neither 0xAC nor
                        // 0xAF leaves the unit, Sensor and tempUnit as they were before this call.
                        if (data[2] == 0xac)
                        {
                            usbDevice.myChannelInfo[0].channelUnit = "Celsius";
                            usbDevice.myChannelInfo[0].Sensor = 1;
                            usbDevice.myChannelInfo[0].tempUnit = 0xac;

                        }
                        else if (data[2] == 0xaf)
                        {
                            usbDevice.myChannelInfo[0].channelUnit = "Fahrenheit";
                            usbDevice.myChannelInfo[0].Sensor = 1;
                            usbDevice.myChannelInfo[0].tempUnit = 0xaf;
                        }
                        usbDevice.myChannelInfo[0].channelName = "Ambient Temperature";
                        // Each limit is a little-endian 16-bit word: the low byte comes first and
                        // the high byte is multiplied by 256. For example, data[4]=0x34 and
                        // data[5]=0x12 give 0x1234 = 4660. The ambient limits pass 100 as the
                        // second argument of convertTemFrom15bit, while the probe limits below
                        // pass 10.
                        usbDevice.myChannelInfo[0].channelHA = convertTemFrom15bit(data[4] + data[5] * 256, 100);
                        usbDevice.myChannelInfo[0].channelLA = convertTemFrom15bit(data[6] + data[7] * 256, 100);
                        // A converted high limit equal to exactly 160 is treated as "no alarm set"
                        // for the ambient channel. Any other value turns the alarm on.
                        if (usbDevice.myChannelInfo[0].channelHA == 160)
                            usbDevice.myChannelInfo[0].hasAlarm = false;
                        else usbDevice.myChannelInfo[0].hasAlarm = true;
                        usbDevice.myChannelInfo[1].channelName = "Probe Temperature";
                        // The probe limits sit in data[8..11] in the same low-byte-first layout,
                        // but they are converted with 10 instead of 100.
                        usbDevice.myChannelInfo[1].channelHA = convertTemFrom15bit(data[8] + data[9] * 256, 10);
                        usbDevice.myChannelInfo[1].channelLA = convertTemFrom15bit(data[10] + data[11] * 256, 10);
                        // The probe channel has two no-alarm values, 160 and 1600. The alarm is
                        // turned on only when the converted high limit matches neither.
                        if (usbDevice.myChannelInfo[1].channelHA == 160 || usbDevice.myChannelInfo[1].channelHA == 1600)
                            usbDevice.myChannelInfo[1].hasAlarm = false;
                        else usbDevice.myChannelInfo[1].hasAlarm = true;
                        // PEXO-20 reuses channel 1 for humidity, so it gets %RH and its own name.
                        // Every other model in this family copies channel 0's unit to the probe.
                        if (deviceType == "PEXO-20")
                        {
                            usbDevice.myChannelInfo[1].channelUnit = "%RH";
                            usbDevice.myChannelInfo[1].channelName = "Humidity";
                        }
                        else
                        {
                            usbDevice.myChannelInfo[1].channelUnit = usbDevice.myChannelInfo[0].channelUnit;
                            usbDevice.myChannelInfo[1].channelName = "Probe";
                        }
                        //Setting time
                        string settingTimenow = data[19] + "-" + data[18] + "-" + data[17] + " " + data[16] + ":" + data[15] + ":" + data[14];

                        // The string is built from data[19] down to data[14] as plain decimal
                        // numbers in the order year-month-day hour:minute:second, matching the
                        // "yy-M-d H:m:s" pattern. A zero month or day, or an hour above 23, makes
                        // ParseExact throw, and the catch stores a default DateTime.
                        try
                        {
                            usbDevice.settingTime = DateTime.ParseExact(settingTimenow, "yy-M-d H:m:s", CultureInfo.InvariantCulture);
                        }
                        catch
                        {
                            // The default DateTime (MinValue) doubles as the "not set" marker.
                            // Later steps compare start and stop times against new DateTime() for
                            // that reason.
                            usbDevice.settingTime = new DateTime();
                        }
                        // PX27RTD and PX27LN2 keep a 16-byte timezone name in data[20..35]. It is
                        // read as ASCII and trailing NULs are trimmed. The first system zone whose
                        // Id contains that text is chosen. The length check matters because every
                        // Id contains the empty string, so an empty name would otherwise match the
                        // first zone in the list.
                        if (deviceType == "PX27RTD" || deviceType == "PX27LN2")
                        {
                            byte[] n = new byte[16];
                            for (int i = 0; i < 16; i++)
                            {
                                n[i] = data[i + 20];
                            }
                            string tempTimezone = System.Text.Encoding.ASCII.GetString(n).Trim('\0');
                            var timezone = TimeZoneInfo.GetSystemTimeZones();
                            foreach (var item in timezone)
                            {
                                if (tempTimezone.Length > 0 && item.Id.Contains(tempTimezone))
                                {
                                    usbDevice.timezoneID = item.Id;
                                    break;
                                }
                            }
                        }
                        else
                        {
                            // The other models in this family send a third command that returns
                            // the timezone name as its own report. The 20 ms sleep here falls
                            // between the write and the read, not before the write.
                            dataNew[0] = 0x01;
                            dataNew[1] = 0xD6;
                            dataNew[2] = 0x00;
                            HIDAPI.hidWrite(device, dataNew, dataNew.Length);
                            Thread.Sleep(20);
                            dataNew[0] = 0x03;
                            HIDAPI.hidReadTimeout(device, dataNew, dataNew.Length, 3000);
                            // Skip(1) drops the report byte and makes a new array one byte
                            // shorter. From here on, dataNew refers to that copy and not to the
                            // 64-byte buffer.
                            dataNew = dataNew.Skip(1).ToArray();
                            // The whole reply is decoded as ASCII, and only trailing NULs are
                            // trimmed. Bytes after the name's own terminator stay in the string
                            // and make the exact match below fail.
                            String stringTimeZone = System.Text.Encoding.ASCII.GetString(dataNew).Trim('\0');
                            var timelist = TimeZoneInfo.GetSystemTimeZones();
                            foreach (var item in timelist)
                            {
                                // This match is exact, unlike the PX27 path, which uses Contains.
                                if (item.Id.Equals(stringTimeZone))
                                {
                                    usbDevice.timezoneID = item.Id;
                                    break;
                                }
                            }
                            // When the exact match found nothing, the code falls back to the
                            // 16-byte name in data[20..35], matched by Contains in the same way as
                            // the PX27 path.
                            if (usbDevice.timezoneID == null)
                            {
                                byte[] n = new byte[16];

                                for (int i = 0; i < 16; i++)
                                {
                                    n[i] = data[i + 20];
                                }
                                stringTimeZone = System.Text.Encoding.ASCII.GetString(n).Trim('\0');
                                foreach (var item in timelist)
                                {
                                    if (stringTimeZone.Length > 0 && item.Id.Contains(stringTimeZone))
                                    {
                                        usbDevice.timezoneID = item.Id;
                                        break;
                                    }
                                }
                            }
                        }
                        //Neu timeZone van null thi set theo mat dinh khi doc device
                        if (usbDevice.timezoneID == null)
                            usbDevice.timezoneID = TimeZoneInfo.Local.Id;
                        // The delay is stored as days, hours and minutes in data[36..38] and
                        // converted to whole minutes. For example, 0, 2 and 15 give 0*1440 + 120 +
                        // 15 = 135.
                        usbDevice.delayMinutes = data[36] * 24 * 60 + data[37] * 60 + data[38];

                        // data[39] selects both stop-key behaviour and run mode. 0 and 2 allow the
                        // stop key, 0 and 1 record to the end, and any value above 2 falls into
                        // the last case.
                        if (data[39] == 0)
                        {
                            usbDevice.stopKey = "Yes";
                            usbDevice.runMode = "Record to End";
                        }
                        else if (data[39] == 1)
                        {
                            usbDevice.stopKey = "No";
                            usbDevice.runMode = "Record to End";
                        }
                        else if (data[39] == 2)
                        {
                            usbDevice.stopKey = "Yes";
                            usbDevice.runMode = "Continuous";
                        }
                        else
                        {
                            usbDevice.stopKey = "No";
                            usbDevice.runMode = "Continuous";
                        }

                        //Description
                        byte[] strName = new byte[20];
                        // The description is a fixed 20-byte field at data[40..59]. NULs are
                        // removed anywhere in it, not only at the end, and the result is trimmed.
                        for (int i = 0; i < 20; i++)
                        {
                            strName[i] = data[i + 40];
                        }
                        usbDevice.description = System.Text.Encoding.ASCII.GetString(strName).Replace("\0", "").Trim();

                        //Memory Duration
                        usbDevice.durationDay = data[98] + data[99] * 256;
                        // The duration is built from the day count (a low-byte-first word in
                        // data[98..99]) and an hour byte. For example, day 3 and hour 5 give 3*24
                        // + 5 = 77 hours.
                        usbDevice.durationHour = data[100];
                        usbDevice.duration = TimeSpan.FromHours((usbDevice.durationDay * 24) + (usbDevice.durationHour));
                        //Interval
                        usbDevice.intervalHour = data[101];
                        // The interval is kept as three separate byte fields in this family.
                        // usbDevice.interval is not set in this branch; the shared step after the
                        // branches builds it from these fields when it still holds less than one
                        // second.
                        usbDevice.intervalMin = data[102];
                        usbDevice.intervalSec = data[103];
                        // Memory is flagged as overrun only when the word at data[96..97] equals
                        // 0xDFEC, which means data[96]=0xEC and data[97]=0xDF. No other value
                        // counts.
                        if (data[96] + data[97] * 256 == 0xDFEC)
                            usbDevice.overMemory = "Yes";
                        else usbDevice.overMemory = "No";

                        //Get start time
                        try
                        {
                            // The start time is laid out the same way as the setting time, using
                            // data[65] down to data[60]. These bytes come from the second reply.
                            string startTime = data[65] + "-" + data[64] + "-" + data[63] + " " + data[62] + ":" + data[61] + ":" + data[60];
                            usbDevice.startTime = DateTime.ParseExact(startTime, "yy-M-d H:m:s", CultureInfo.InvariantCulture);
                        }
                        catch
                        {
                            usbDevice.startTime = new DateTime();
                        }
                        // Get stop time
                        try
                        {

                            // The stop time follows at data[71] down to data[66]. If it fails to
                            // parse it stays at MinValue, which makes the elapsed time below very
                            // large and negative.
                            string stopTime = data[71] + "-" + data[70] + "-" + data[69] + " " + data[68] + ":" + data[67] + ":" + data[66];
                            usbDevice.stopTime = DateTime.ParseExact(stopTime, "yy-M-d H:m:s", CultureInfo.InvariantCulture);
                        }
                        catch
                        {
                            usbDevice.stopTime = new DateTime();
                        }

                        //Memory Used
                        double timereal = (usbDevice.stopTime - usbDevice.startTime).TotalSeconds - usbDevice.delayMinutes * 60;
                        // The interval is turned into seconds. Because every value here is a
                        // double, a zero interval does not throw: the division below yields
                        // infinity or NaN.
                        double interval = usbDevice.intervalHour * 3600 + usbDevice.intervalMin * 60 + usbDevice.intervalSec;
                        // The reading count is the recorded time after the delay, divided by the
                        // interval and floored. For example, 3600 s between start and stop with a
                        // 10-minute delay leaves 3000 s. At a 60 s interval that gives 50
                        // readings, and the packet count is ceil(3000/60*4/60)+1 = ceil(3.33)+1 =
                        // 5.
                        double MaxDataLog = Math.Floor(timereal / interval);
                        // Readings are decoded from packets 1 to maxPacketPexo - 1, so one packet
                        // more than the readings fill is asked for, as in the over-memory branch.
                        double MaxPacketPexo = Math.Ceiling(timereal / interval * 4.0 / 60.0) + 1;

                        // When memory has overrun, the elapsed time is ignored and each model gets
                        // a fixed reading cap. The packet count is that cap divided by 15, rounded
                        // up, plus one. For 65242 that is ceil(4349.47)+1 = 4351, and for 7833 it
                        // is 523+1 = 524.
                        if (usbDevice.overMemory == "Yes")
                        {
                            // This branch tests usbDevice.deviceType, not the deviceType argument.
                            // Both must hold the same text for one of these cases to apply.
                            if (usbDevice.deviceType == "PX27RTD" || usbDevice.deviceType == "PX27LN2")
                            {
                                usbDevice.maxDataPexo = 65242;
                                usbDevice.maxPacketPexo = Math.Ceiling(65242 / 15.0) + 1;
                            }
                            else if (usbDevice.deviceType == "27RTDRF" || usbDevice.deviceType == "27LN2RF")
                            {
                                usbDevice.maxDataPexo = 65177;
                                usbDevice.maxPacketPexo = Math.Ceiling(65177 / 15.0) + 1;
                            }
                            else if (usbDevice.deviceType == "27RTD8K" || usbDevice.deviceType == "27LN28K")
                            {
                                usbDevice.maxDataPexo = 7833;
                                usbDevice.maxPacketPexo = Math.Ceiling(7833 / 15.0) + 1;
                            }
                            else if (usbDevice.deviceType == "PEXO-20")
                            {
                                // PEXO-20 adds 27 packets instead of 1 when it records to the end.
                                // With 32000 readings the result is 2134+27 = 2161 in that mode
                                // and 2135 otherwise.
                                usbDevice.maxDataPexo = 32000;
                                if (usbDevice.runMode == "Record to End")
                                    usbDevice.maxPacketPexo = Math.Ceiling(32000 / 15.0) + 27.0;
                                else
                                    usbDevice.maxPacketPexo = Math.Ceiling(32000 / 15.0) + 1.0;
                            }
                        }
                        else
                        {
                            // Without an overrun, the computed counts are used as they are. A
                            // negative reading count, for example from a stop time left at
                            // MinValue, is replaced by the same fixed caps as above. In this path
                            // PEXO-20 always adds 1.
                            usbDevice.maxDataPexo = MaxDataLog;
                            usbDevice.maxPacketPexo = MaxPacketPexo;
                            if (MaxDataLog < 0)
                            {
                                if (usbDevice.deviceType == "PX27RTD" || usbDevice.deviceType == "PX27LN2")
                                {
                                    usbDevice.maxDataPexo = 65242;
                                    usbDevice.maxPacketPexo = Math.Ceiling(65242 / 15.0) + 1;
                                }
                                else if (usbDevice.deviceType == "27RTDRF" || usbDevice.deviceType == "27LN2RF")
                                {
                                    usbDevice.maxDataPexo = 65177;
                                    usbDevice.maxPacketPexo = Math.Ceiling(65177 / 15.0) + 1;
                                }
                                else if (usbDevice.deviceType == "27RTD8K" || usbDevice.deviceType == "27LN28K")
                                {
                                    usbDevice.maxDataPexo = 7833;
                                    usbDevice.maxPacketPexo = Math.Ceiling(7833 / 15.0) + 1;
                                }
                                else if (usbDevice.deviceType == "PEXO-20")
                                {
                                    usbDevice.maxDataPexo = 32000;
                                    usbDevice.maxPacketPexo = Math.Ceiling(32000 / 15.0) + 1.0;
                                }
                            }
                        }

                        //time run
                        usbDevice.runtimeDay = data[75] + data[76] * 256;
                        // The run time is stored as a low-byte-first day word in data[75..76],
                        // followed by hour, minute and second in descending byte order. The
                        // TimeSpan constructor adds the parts together without limiting hours to
                        // 23 or minutes to 59. The shared step after the branches may replace this
                        // timeRun.
                        usbDevice.runtimeHour = data[74];
                        usbDevice.runtimeMinute = data[73];
                        usbDevice.runtimeSecond = data[72];
                        usbDevice.timeRun = new TimeSpan(usbDevice.runtimeDay, usbDevice.runtimeHour, usbDevice.runtimeMinute, usbDevice.runtimeSecond);
                        //Tong thoi gian trong trang thai alarm                  
                        usbDevice.totalAlarmDay = data[80] + data[81] * 256;
                        // The total alarm time and the low alarm time use the same
                        // day-word-plus-bytes layout, at data[77..81] and data[82..86].
                        usbDevice.totalAlarmHour = data[79];
                        usbDevice.totalAlarmMinute = data[78];
                        usbDevice.totalAlarmSecond = data[77];

                        //Tong thoi gian trong trang thai Low alarm           
                        usbDevice.belowAlarmDay = data[85] + data[86] * 256;
                        usbDevice.belowAlarmHour = data[84];
                        usbDevice.belowAlarmMinute = data[83];
                        usbDevice.belowAlarmSecond = data[82];

                        //Save time out of range (Only kind of RTD has)
                        if (usbDevice.myChannelInfo[0].hasAlarm)
                        {
                            // The high alarm time is not read from the device. It is derived as
                            // total minus low. For example, 2 h in alarm with 30 min low leaves 1
                            // h 30 min high.
                            usbDevice.myChannelInfo[0].timesAlarm = TimeSpan.FromSeconds(usbDevice.totalAlarmDay * 86400 + usbDevice.totalAlarmHour * 3600 + usbDevice.totalAlarmMinute * 60 + usbDevice.totalAlarmSecond);
                            usbDevice.myChannelInfo[0].timesLowAlarm = TimeSpan.FromSeconds(usbDevice.belowAlarmDay * 86400 + usbDevice.belowAlarmHour * 3600 + usbDevice.belowAlarmMinute * 60 + usbDevice.belowAlarmSecond);
                            usbDevice.myChannelInfo[0].timesHighAlarm = usbDevice.myChannelInfo[0].timesAlarm - usbDevice.myChannelInfo[0].timesLowAlarm;
                        }
                        else
                        {
                            // With no alarm on channel 0, all three spans are set to zero, so
                            // later code does not show totals left over from a previous device.
                            usbDevice.myChannelInfo[0].timesAlarm = TimeSpan.FromSeconds(0);
                            usbDevice.myChannelInfo[0].timesLowAlarm = TimeSpan.FromSeconds(0);
                            usbDevice.myChannelInfo[0].timesHighAlarm = new TimeSpan();
                        }
                        //Save time out of range ( Only kind of Probe has)                        
                        if (data[95] > 4)
                        {
                            try
                            {
                                // The low alarm span uses a day word with data[29] as the high
                                // byte and data[28] as the low byte, followed by hour, minute and
                                // second in descending order. The TimeSpan constructor throws only
                                // if the total overflows, and in that case the catch stores zero.
                                usbDevice.lowAlarmRtd = new System.TimeSpan(data[29] * 256 + data[28], data[27], data[26], data[25]);
                            }
                            catch
                            {
                                usbDevice.lowAlarmRtd = new TimeSpan();
                            }
                            try
                            {
                                // The stored span in data[20..24] has the low span added to it to
                                // form the total. The high span computed below as total minus low
                                // therefore equals exactly what data[20..24] held. The same total
                                // also replaces channel 0's alarm time.
                                usbDevice.tttAlarmRtd = new System.TimeSpan(data[24] * 256 + data[23], data[22], data[21], data[20]) + usbDevice.lowAlarmRtd;
                                usbDevice.myChannelInfo[0].timesAlarm = usbDevice.tttAlarmRtd;
                            }
                            catch
                            {
                                usbDevice.tttAlarmRtd = new TimeSpan();
                            }
                            //Save time out of range ( Only kind of Probe has)  
                            if (usbDevice.myChannelInfo[1].hasAlarm)
                            {
                                usbDevice.myChannelInfo[1].timesAlarm = usbDevice.tttAlarmRtd;
                                usbDevice.myChannelInfo[1].timesLowAlarm = usbDevice.lowAlarmRtd;
                                usbDevice.myChannelInfo[1].timesHighAlarm = usbDevice.tttAlarmRtd - usbDevice.lowAlarmRtd;
                            }
                            else
                            {
                                usbDevice.myChannelInfo[1].timesAlarm = TimeSpan.FromSeconds(0);
                                usbDevice.myChannelInfo[1].timesLowAlarm = TimeSpan.FromSeconds(0);
                                usbDevice.myChannelInfo[1].timesHighAlarm = new TimeSpan();
                            }
                        }
                        else
                        {
                            // With older firmware both probe spans are zeroed. Channel 1's own
                            // alarm fields are not touched on this path.
                            usbDevice.lowAlarmRtd = new TimeSpan();
                            usbDevice.tttAlarmRtd = new TimeSpan();
                        }
                        //Serial Number
                        if (deviceType == "27RTD8K" || deviceType == "27LN28K")
                        {
                            // The serial's numeric part is a 24-bit value: data[92] is the high
                            // byte and data[90] the low byte. For example, 0x01, 0x02 and 0x03
                            // give 65536+512+3 = 66051. The 8K models pad it to six digits
                            // ("066051") and print data[88] with at least one digit. The other
                            // models pad to five digits and print data[88] with two.
                            string strSerial = ((data[92] * Math.Pow(2, 16) + data[91] * Math.Pow(2, 8) + data[90])).ToString("000000");
                            // The serial is formed as the character from data[93], then data[89]
                            // as two digits, then data[88], then the numeric part.
                            usbDevice.serialNumber = ((char)data[93]).ToString() + data[89].ToString("00") + data[88].ToString("0") + strSerial;
                        }
                        else
                        {
                            string strSerial = ((data[92] * Math.Pow(2, 16) + data[91] * Math.Pow(2, 8) + data[90])).ToString("00000");
                            usbDevice.serialNumber = ((char)data[93]).ToString() + data[89].ToString("00") + data[88].ToString("00") + strSerial;
                        }
                        // If data[93] is zero, the leading character is NUL. It is removed here,
                        // so the serial starts with the digits.
                        usbDevice.serialNumber = usbDevice.serialNumber.Replace("\0", "").Trim();

                        // Get Firmware String from device
                        usbDevice.firmwareString = "v" + data[94].ToString() + '.' + data[95].ToString();
                        // End
                    }
                    //Read PEXO 33n
                    else if (deviceType == "PEXO33N" || deviceType == "PEXO-41" || deviceType == "PEXO-65" || deviceType == "PEXO-65N" || deviceType == "PEXO65LN" || deviceType == "PEXO65LN2")
                    {
                        // Second family. A 128-byte buffer holds the reply, but only the first 10
                        // bytes are written with each command. Offsets in this branch index the
                        // raw reply directly, with no list and no shift.
                        dataNew = new byte[128];
                        //Step 1: Send data Command
                        dataNew[0] = 0x01;
                        dataNew[1] = 0xc2;
                        dataNew[2] = 0x01;

                        // The first command (0x01, 0xC2, 0x01) asks for status. The reply is read
                        // 200 ms later, with up to 3000 ms to arrive.
                        HIDAPI.hidWrite(device, dataNew, 10);
                        dataNew[0] = 0x02;
                        Thread.Sleep(200);
                        HIDAPI.hidReadTimeout(device, dataNew, dataNew.Length, 3000);

                        // The whole 128-byte reply is searched as ASCII text. A reply containing
                        // both "rdlogerr" and "nodevice" returns false. A reply containing "pexo
                        // run" or "deviceok" continues. Any other reply reaches the closing else
                        // and also returns false.
                        String result = System.Text.Encoding.ASCII.GetString(dataNew);
                        if (result.Contains("rdlogerr")&&result.Contains("nodevice"))
                            return false;
                        if (result.Contains("pexo run") || result.Contains("deviceok"))
                        {
                            // The second command (0x01, 0xC2, 0x02, 0x01) fetches the settings
                            // block. It waits 300 ms before the write and 200 ms before the read,
                            // and the read timeout is 5000 ms.
                            Thread.Sleep(300);
                            dataNew[0] = 0x01;
                            dataNew[1] = 0xc2;
                            dataNew[2] = 0x02;
                            dataNew[3] = 0x01;
                            HIDAPI.hidWrite(device, dataNew, 10);
                            // Chỉ nhận phản hồi sau một quãng delay 0.2s
                            Thread.Sleep(200);
                            dataNew[0] = 0x02;
                            HIDAPI.hidReadTimeout(device, dataNew, dataNew.Length, 5000);
                            // PEXO-65N and PEXO65LN2 need a further block. Its reply is read into
                            // a separate 64-byte buffer.
                            if (deviceType == "PEXO-65N" || deviceType == "PEXO65LN2")
                            {
                                // Ap dung command riêng
                                Thread.Sleep(200);
                                byte[] dataNew2 = new byte[64];
                                dataNew2[0] = 0x01;
                                dataNew2[1] = 0xc2;
                                dataNew2[2] = 0x02;
                                dataNew2[3] = 0x04;
                                // The extra command is 0x01, 0xC2, 0x02, 0x04. No pause separates
                                // this write from its read.
                                HIDAPI.hidWrite(device, dataNew2, 10);

                                dataNew[0] = 0x02;
                                HIDAPI.hidReadTimeout(device, dataNew2, dataNew2.Length, 5000);

                                // Sixty bytes from offset 2 of the extra reply overwrite
                                // dataNew[64..123]. For these two models, the description,
                                // counters and probe fields read later from that range come from
                                // the extra reply, not from the main one.
                                Array.Copy(dataNew2, 2, dataNew, 64, 60);


                            }
                            //usage mode
                            if ((dataNew[3] / 16) == 1)
                                usbDevice.UsageMode = "Single Use";
                            else if ((dataNew[3] / 16) == 14)
                                usbDevice.UsageMode = "Multiple Use";
                            // Just above, usage mode was taken from the high nibble of byte 3:
                            // 0x1? gives Single Use, 0xE? gives Multiple Use, and other values
                            // leave UsageMode as it was. Byte 4 picks channel 0's unit with the
                            // same 0xAC/0xAF codes as the other families.
                            if (dataNew[4] == 0xac)
                            {
                                usbDevice.myChannelInfo[0].channelUnit = "Celsius";
                                usbDevice.myChannelInfo[0].Sensor = 1;
                                usbDevice.myChannelInfo[0].tempUnit = 0xac;
                            }
                            else if (dataNew[4] == 0xaf)
                            {
                                usbDevice.myChannelInfo[0].channelUnit = "Fahrenheit";
                                usbDevice.myChannelInfo[0].Sensor = 1;
                                usbDevice.myChannelInfo[0].tempUnit = 0xaf;
                            }
                            // This flag decides how the rest of the block is decoded. When true,
                            // fields are taken as plain binary bytes. When false, they go through
                            // ByteFromBCD or are parsed from hex digits.
                            bool isSensorExitNTC = false;
                            usbDevice.PEXO33Nor = false;
                            //Neu byte[19] la ky tu thu 13 cua Serial
                            if (dataNew[19] > 65 && dataNew[19] != 0x65 && dataNew[19] != 0x4b && dataNew[19] != 0x4c)
                            {
                                isSensorExitNTC = true;
                                usbDevice.PEXO33Nor = true;
                            }
                            // For PEXO-65 and PEXO-65N, byte 110 equal to 0x22 switches the model
                            // to its LN name. Both the argument and usbDevice.deviceType are
                            // renamed, so every later string test in this call follows the LN
                            // path.
                            if (deviceType == "PEXO-65" || deviceType == "PEXO-65N")
                            {
                                if (dataNew[110] == 0x22)
                                {
                                    if (deviceType == "PEXO-65") { usbDevice.deviceType = "PEXO65LN"; deviceType = "PEXO65LN"; }
                                    else
                                    {
                                        usbDevice.deviceType = "PEXO65LN2"; deviceType = "PEXO65LN2";
                                    }
                                    // A new channel is appended and then addressed as
                                    // myChannelInfo[1]. That index reaches the new entry only when
                                    // the list held exactly one channel before this Add.
                                    channelInfo channel = new channelInfo();
                                    channel.tempUnit = 0xac;
                                    channel.Sensor = 1;

                                    usbDevice.myChannelInfo.Add(channel);

                                    usbDevice.myChannelInfo[1].tempUnit = usbDevice.myChannelInfo[0].tempUnit;
                                    usbDevice.myChannelInfo[1].channelUnit = usbDevice.myChannelInfo[0].channelUnit;
                                    usbDevice.myChannelInfo[1].Sensor = 1;
                                    // The probe limits are low-byte-first words at bytes 111..114,
                                    // converted with convertTemFrom16bit and 10.
                                    usbDevice.myChannelInfo[1].channelHA = convertTemFrom16bit(dataNew[111] + dataNew[112] * 256, 10);
                                    usbDevice.myChannelInfo[1].channelLA = convertTemFrom16bit(dataNew[113] + dataNew[114] * 256, 10);
                                    //Xac dinh neu channel co alarm hay ko ?
                                    if (dataNew[63] > 6)
                                    {
                                        if (usbDevice.myChannelInfo[1].channelHA == 1000)
                                        {
                                            usbDevice.myChannelInfo[1].hasAlarm = false;
                                        }
                                        else
                                        {
                                            usbDevice.myChannelInfo[1].hasAlarm = true;
                                        }
                                    }
                                    else
                                    {
                                        if (usbDevice.myChannelInfo[1].channelHA == 150)
                                        {
                                            usbDevice.myChannelInfo[1].hasAlarm = false;
                                        }
                                        else
                                        {
                                            usbDevice.myChannelInfo[1].hasAlarm = true;
                                        }
                                    }
                                    usbDevice.myChannelInfo[1].channelUnit = usbDevice.myChannelInfo[0].channelUnit;
                                    usbDevice.myChannelInfo[1].Sensor = 1;
                                    usbDevice.myChannelInfo[1].tempUnit = usbDevice.myChannelInfo[0].tempUnit;
                                    usbDevice.myChannelInfo[1].channelName = "Probe Temperature";
                                    // Time out of range
                                    if (usbDevice.myChannelInfo[1].hasAlarm)
                                    {
                                        try
                                        {
                                            // The day count is ByteFromBCD of the top two bits of
                                            // byte 117 plus ByteFromBCD of byte 118. The hours
                                            // come from the low six bits of byte 117, and the
                                            // minutes and seconds from bytes 116 and 115. C#
                                            // shifts before it masks, so the first term is (byte
                                            // >> 6) & 3.
                                            usbDevice.myChannelInfo[1].timesAlarm = new TimeSpan(ByteFromBCD(dataNew[117] >> 6 & 0x03) + ByteFromBCD(dataNew[118]), ByteFromBCD(dataNew[117] & 0x3f), ByteFromBCD(dataNew[116]), ByteFromBCD(dataNew[115]));
                                        }
                                        catch
                                        {
                                            usbDevice.myChannelInfo[1].timesAlarm = new TimeSpan();
                                        }
                                        try
                                        {
                                            // The low alarm span uses the same layout at bytes
                                            // 119..122. A TimeSpan that overflows falls back to
                                            // zero in its own catch, so the high span below is
                                            // still computed.
                                            usbDevice.myChannelInfo[1].timesLowAlarm = new TimeSpan(ByteFromBCD(dataNew[121] >> 6 & 0x03) + ByteFromBCD(dataNew[122]), ByteFromBCD(dataNew[121] & 0x3f), ByteFromBCD(dataNew[120]), ByteFromBCD(dataNew[119]));
                                        }
                                        catch
                                        {
                                            usbDevice.myChannelInfo[1].timesLowAlarm = new TimeSpan();

                                        }
                                        // As in the other families, the high span is total minus
                                        // low. If only one of the two fell back to zero, the
                                        // result may be negative.
                                        usbDevice.myChannelInfo[1].timesHighAlarm = usbDevice.myChannelInfo[1].timesAlarm - usbDevice.myChannelInfo[1].timesLowAlarm;
                                    }
                                    else
                                    {
                                        usbDevice.myChannelInfo[1].timesAlarm = new TimeSpan();
                                        usbDevice.myChannelInfo[1].timesHighAlarm = new TimeSpan();
                                        usbDevice.myChannelInfo[1].timesLowAlarm = new TimeSpan();
                                    }
                                }
                                // PEXO-65 and PEXO-65N always take the non-binary decoding below,
                                // whatever byte 19 held.
                                isSensorExitNTC = false; // Ở bước trên xác định có chân cắm probe và có Alarm hay ko ?
                                // Firmware byte 63 above 7 sets removeIntervalInFirstData. It is
                                // not cleared here when the byte is lower.
                                if (dataNew[63] > 7)
                                {
                                    usbDevice.removeIntervalInFirstData = true;
                                }
                            }
                            // Byte 5 selects stop key and run mode with codes 0 to 3. Unlike the
                            // other families there is no final else, so any other value leaves
                            // both fields unchanged.
                            if (dataNew[5] == 0)
                            {
                                usbDevice.stopKey = "Yes";
                                usbDevice.runMode = "Record to End";
                            }
                            else if (dataNew[5] == 1)
                            {
                                usbDevice.stopKey = "No";
                                usbDevice.runMode = "Record to End";
                            }
                            else if (dataNew[5] == 2)
                            {
                                usbDevice.stopKey = "Yes";
                                usbDevice.runMode = "Continuous";
                            }
                            else if (dataNew[5] == 3)
                            {
                                usbDevice.stopKey = "No";
                                usbDevice.runMode = "Continuous";
                            }
                            if (isSensorExitNTC)
                            {
                                // On the binary path the delay byte is already in minutes. The
                                // duration's day count is byte 21 times 100 plus byte 20; for
                                // example, 1 and 25 give 125 days.
                                usbDevice.delayMinutes = dataNew[10];
                                usbDevice.durationDay = dataNew[21] * 100 + dataNew[20];
                                usbDevice.durationHour = dataNew[22];
                                usbDevice.duration = TimeSpan.FromHours((usbDevice.durationDay * 24) + (usbDevice.durationHour));

                                usbDevice.intervalHour = dataNew[23];
                                usbDevice.intervalMin = dataNew[24];
                                usbDevice.intervalSec = dataNew[25];
                                // The setting time and the start time share one try. If the
                                // setting time fails to parse, the start time is not attempted and
                                // is set to MinValue. If only the start time fails, the setting
                                // time keeps its parsed value.
                                try
                                {
                                    string settingTimenow = dataNew[31].ToString() + "-" + dataNew[30].ToString() + "-" + dataNew[29].ToString() + " " + dataNew[28].ToString() + ":" + dataNew[27].ToString() + ":" + dataNew[26].ToString();
                                    usbDevice.settingTime = DateTime.ParseExact(settingTimenow, "yy-M-d H:m:s", CultureInfo.InvariantCulture);


                                    settingTimenow = dataNew[55].ToString() + "-" + dataNew[54].ToString() + "-" + dataNew[53].ToString() + " " + dataNew[52].ToString() + ":" + dataNew[51].ToString() + ":" + dataNew[50].ToString();
                                    usbDevice.startTime = DateTime.ParseExact(settingTimenow, "yy-M-d H:m:s", CultureInfo.InvariantCulture);

                                }
                                catch
                                {
                                    usbDevice.startTime = new DateTime();

                                }

                                try
                                {
                                    string stopTimenow = dataNew[61].ToString() + "-" + dataNew[60].ToString() + "-" + dataNew[59].ToString() + " " + dataNew[58].ToString() + ":" + dataNew[57].ToString() + ":" + dataNew[56].ToString();
                                    usbDevice.stopTime = DateTime.ParseExact(stopTimenow, "yy-M-d H:m:s", CultureInfo.InvariantCulture);

                                }
                                catch
                                {
                                    usbDevice.stopTime = new DateTime();
                                }
                                // The interval in seconds is stored as usbDevice.interval. The
                                // same double then divides the recorded time to count readings.
                                double n = 0, p = 0, x = 0;
                                // Calculate memory used

                                n = usbDevice.intervalHour * 3600 + usbDevice.intervalMin * 60 + usbDevice.intervalSec;
                                usbDevice.interval = TimeSpan.FromSeconds(n);
                                // A negative recorded time, such as a stop time left at MinValue,
                                // is replaced by 7788 intervals. For example, at 300 s that is
                                // 2,336,400 s, which gives exactly 7788 readings.
                                double timereal = (usbDevice.stopTime - usbDevice.startTime).TotalSeconds - usbDevice.delayMinutes * 60;
                                //Truong hop dac biet
                                if (timereal < 0)
                                    timereal = 7788 * (usbDevice.interval).TotalSeconds;

                                p = Math.Floor(timereal / n);
                                // The reading count is capped at 7788, and a negative count is
                                // also set to 7788.
                                if (p > 7788 || p < 0) usbDevice.maxDataPexo = 7788;
                                else
                                    usbDevice.maxDataPexo = p;
                                // Less than one interval of recording gives 2 packets. Otherwise
                                // the count is the readings times 2, divided by 128, rounded up,
                                // plus 2. For example, 1000 readings give ceil(15.625)+2 = 18.
                                if (timereal < n)
                                {
                                    usbDevice.maxPacketPexo = 2;
                                }

                                else
                                {
                                    x = Math.Ceiling(timereal / n * 2.0 / 128.0) + 2;
                                    usbDevice.maxPacketPexo = x;
                                }
                                // ceil(121.6875) is 122. Any count above it becomes 123. For
                                // example, 7788 readings give 122+2 = 124, which is reduced to
                                // 123.
                                if (usbDevice.maxPacketPexo > Math.Ceiling(121.6875))
                                {
                                    usbDevice.maxPacketPexo = Math.Ceiling(121.6875) + 1;
                                }
                                // A stop time that never parsed sets the reading count to 7788
                                // whatever p came to.
                                if (usbDevice.stopTime == new DateTime())
                                {
                                    usbDevice.maxDataPexo = 7788;
                                }
                            }
                            else if (!isSensorExitNTC)
                            {
                                // On this path byte 10 is a code, not a number of minutes: 0 means
                                // 5, 1 means 15, 2 means 30, 3 means 60 and 4 means no delay. Any
                                // other code leaves delayMinutes unchanged.
                                switch (dataNew[10])
                                {
                                    case 0:
                                        usbDevice.delayMinutes = 5;
                                        break;
                                    case 1:
                                        usbDevice.delayMinutes = 15;
                                        break;
                                    case 2:
                                        usbDevice.delayMinutes = 30;
                                        break;
                                    case 3:
                                        usbDevice.delayMinutes = 60;
                                        break;
                                    case 4:
                                        usbDevice.delayMinutes = 0;
                                        break;
                                    default:
                                        break;

                                }
                                // The day byte 20 and hour byte 22 go through ByteFromBCD, but
                                // byte 21 is multiplied by 100 as a raw byte. The interval bytes
                                // 23..25 also go through ByteFromBCD.
                                usbDevice.durationDay = ByteFromBCD(dataNew[20]) + dataNew[21] * 100;
                                usbDevice.durationHour = ByteFromBCD(dataNew[22]);
                                usbDevice.duration = TimeSpan.FromHours((usbDevice.durationDay * 24) + (usbDevice.durationHour));

                                usbDevice.intervalHour = ByteFromBCD(dataNew[23]);
                                usbDevice.intervalMin = ByteFromBCD(dataNew[24]);
                                usbDevice.intervalSec = ByteFromBCD(dataNew[25]);
                                double n = 0, p = 0, x = 0;
                                // Calculate memory used

                                n = usbDevice.intervalHour * 3600 + usbDevice.intervalMin * 60 + usbDevice.intervalSec;
                                usbDevice.interval = TimeSpan.FromSeconds(n);
                                DateTime parsedTime;
                                // Each time byte is printed in hex, so a byte whose two nibbles
                                // are decimal digits reads as that number: 0x24 becomes "24". A
                                // nibble above 9, such as 0x1A, makes the text invalid.
                                // TryParseExact then fails and the field keeps its previous value;
                                // it is not reset to MinValue.
                                if (DateTime.TryParseExact(dataNew[31].ToString("X") + "-" + dataNew[30].ToString("X") + "-" + dataNew[29].ToString("X") + " " + dataNew[28].ToString("X") + ":" + dataNew[27].ToString("X") + ":" + dataNew[26].ToString("X"), "yy-M-d H:m:s", CultureInfo.InvariantCulture,
                    DateTimeStyles.None, out parsedTime))
                                    usbDevice.settingTime = parsedTime;
                                if (DateTime.TryParseExact(dataNew[55].ToString("X") + "-" + dataNew[54].ToString("X") + "-" + dataNew[53].ToString("X") + " " + dataNew[52].ToString("X") + ":" + dataNew[51].ToString("X") + ":" + dataNew[50].ToString("X"), "yy-M-d H:m:s", CultureInfo.InvariantCulture,
                    DateTimeStyles.None, out parsedTime))
                                    usbDevice.startTime = parsedTime;
                                if ((DateTime.TryParseExact(dataNew[61].ToString("X") + "-" + dataNew[60].ToString("X") + "-" + dataNew[59].ToString("X") + " " + dataNew[58].ToString("X") + ":" + dataNew[57].ToString("X") + ":" + dataNew[56].ToString("X"), "yy-M-d H:m:s", CultureInfo.InvariantCulture,
                    DateTimeStyles.None, out parsedTime)))
                                    usbDevice.stopTime = parsedTime;
                                // The recorded time is elapsed time minus the delay, and a
                                // negative result is replaced by 7788 intervals, as on the binary
                                // path.
                                double timereal = (usbDevice.stopTime - usbDevice.startTime).TotalSeconds - usbDevice.delayMinutes * 60;
                                //Truong hop dac biet
                                if (timereal < 0)
                                    timereal = 7788 * (usbDevice.interval).TotalSeconds;

                                p = Math.Floor(timereal / n);
                                // Models whose current type name contains "65" cap readings at
                                // 7788, and the others at 16000. There is no separate check for a
                                // negative count here, because a negative recorded time has
                                // already been replaced.
                                if (usbDevice.deviceType.Contains("65"))
                                {
                                    if (p > 7788)
                                    {
                                        usbDevice.maxDataPexo = 7788;
                                    }
                                    else usbDevice.maxDataPexo = p;
                                }
                                else
                                {
                                    if (p > 16000)
                                    {
                                        usbDevice.maxDataPexo = 16000;
                                    }
                                    else usbDevice.maxDataPexo = p;
                                }
                                // Only a recorded time strictly between zero and one interval
                                // gives 2 packets. Every other case takes the fixed
                                // ceil(121.6875)+2 = 124, whatever the reading count.
                                if (timereal < n && timereal > 0)
                                {
                                    usbDevice.maxPacketPexo = 2;

                                }
                                else

                                {
                                    x = Math.Ceiling(121.6875) + 2;
                                    usbDevice.maxPacketPexo = x;
                                }
                            }
                            // PEXO-41's single channel is named as a probe, and the rest of the
                            // family names channel 0 as ambient. The LN names appear here because
                            // the renaming above has already happened.
                            if (deviceType == "PEXO33N" || deviceType == "PEXO-65" || deviceType == "PEXO-65N" || deviceType == "PEXO65LN" || deviceType == "PEXO65LN2")
                                usbDevice.myChannelInfo[0].channelName = "Ambient Temperature";
                            else if (deviceType == "PEXO-41")
                                usbDevice.myChannelInfo[0].channelName = "Probe Temperature";
                            if (isSensorExitNTC)
                            {
                                // The binary path converts the limits with convertTemFrom15bit. A
                                // high limit of 200 means no alarm.
                                usbDevice.myChannelInfo[0].channelHA = convertTemFrom15bit(dataNew[6] + dataNew[7] * 256, 10);
                                usbDevice.myChannelInfo[0].channelLA = convertTemFrom15bit(dataNew[8] + dataNew[9] * 256, 10);

                                if (usbDevice.myChannelInfo[0].channelHA == 200)
                                {
                                    usbDevice.myChannelInfo[0].hasAlarm = false;

                                }
                                else usbDevice.myChannelInfo[0].hasAlarm = true;
                            }
                            else
                            {
                                //Get channel HA and channe LA
                                usbDevice.myChannelInfo[0].channelHA = convertTemFrom12bit(dataNew[6] + dataNew[7] * 256, 10);
                                // Otherwise convertTemFrom12bit is used. The no-alarm value is
                                // 0x3710 (14096) above firmware 6 and 150 otherwise, the same
                                // firmware split used for the probe channel.
                                usbDevice.myChannelInfo[0].channelLA = convertTemFrom12bit(dataNew[8] + dataNew[9] * 256, 10);

                                //Xac dinh neu channel co alarm hay ko ?
                                if (dataNew[63] > 6)
                                {
                                    if (usbDevice.myChannelInfo[0].channelHA == 0x3710)
                                    {
                                        usbDevice.myChannelInfo[0].hasAlarm = false;
                                    }
                                    else
                                    {
                                        usbDevice.myChannelInfo[0].hasAlarm = true;
                                    }
                                }
                                else
                                {
                                    if (usbDevice.myChannelInfo[0].channelHA == 150)
                                    {
                                        usbDevice.myChannelInfo[0].hasAlarm = false;
                                    }
                                    else
                                    {
                                        usbDevice.myChannelInfo[0].hasAlarm = true;
                                    }
                                }
                            }
                            if (deviceType == "PEXO-41" || deviceType == "PEXO-65" || deviceType == "PEXO-65N" || deviceType == "PEXO65LN" || deviceType == "PEXO65LN2")
                            {
                                // For these models byte 11 holds two decimal digits, one per
                                // nibble. 0x23 becomes 2*10 + 3 = 23. PEXO33N uses the raw byte
                                // instead, so the same 0x23 would be 35.
                                int qua1 = (dataNew[11] >> 4);
                                int qua0 = (dataNew[11] & 0xF);
                                usbDevice.quarantine = 10 * qua1 + qua0;
                            }
                            else
                                usbDevice.quarantine = dataNew[11];
                            //Create Serial Number

                            string name = "";
                            // The serial's leading character follows the model. PEXO-41 uses "1"
                            // when byte 19 is 0x65 and "A" otherwise. The other models use byte 19
                            // as a character when it is above 6, and "G" otherwise.
                            if (deviceType == "PEXO-41")
                            {
                                if (dataNew[19] == 0x65) name = "1";
                                else name = "A";
                            }
                            else
                            {
                                if (dataNew[19] > 0x06)
                                {
                                    name = Convert.ToChar(dataNew[19]).ToString();
                                }
                                else name = "G";
                            }
                            // The numeric part is the 24-bit value in bytes 16..18, high byte
                            // last, padded to at least five digits. For example, prefix "G", byte
                            // 15 = 3, byte 14 = 7 and value 1234 give "G030701234".
                            string positionNumber = (dataNew[18] * Math.Pow(2, 16) + dataNew[17] * Math.Pow(2, 8) + dataNew[16]).ToString("00000");
                            usbDevice.serialNumber = name + dataNew[15].ToString("00") + dataNew[14].ToString("00") + positionNumber;

                            // The timezone name occupies bytes 32..49. After trailing NULs are
                            // trimmed, a name shorter than 18 characters must equal a system zone
                            // Id exactly.
                            byte[] strTimezone = new byte[18];
                            for (int i = 0; i < 18; i++)
                            {
                                strTimezone[i] = dataNew[i + 32];
                            }
                            string stringfilter = System.Text.Encoding.ASCII.GetString(strTimezone).Trim('\0');
                            var listtimezone = TimeZoneInfo.GetSystemTimeZones();
                            if (stringfilter.Length < 18)
                            {
                                foreach (var item in listtimezone)
                                {
                                    if (item.Id.Equals(stringfilter))
                                    {
                                        usbDevice.timezoneID = item.Id;
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                // A full 18-character name may be a cut-off Id, so two extra
                                // characters from strTimezoneEnd are appended. Each Id longer than
                                // 18 characters is reduced to its first 18 and last 2 characters
                                // before the Contains test. strTimezoneEnd is not set in this
                                // branch, so it carries whatever value was last stored in it.
                                string timezoneKey = stringfilter + strTimezoneEnd;
                                foreach (var item in listtimezone)
                                {
                                    if (item.Id.Length > 18 && (item.Id.Substring(0, 18) + item.Id.Substring(item.Id.Length - 2, 2)).Contains(timezoneKey))
                                       
                                    {
                                        usbDevice.timezoneID = item.Id;
                                        break;
                                    }
                                }
                            }


                            // The first fallback is any Id that contains the trimmed name. An
                            // empty name is skipped, since every Id would contain it.
                            if (usbDevice.timezoneID == null)
                            {
                                foreach (var item in listtimezone)
                                {
                                    if (stringfilter.Length > 0 && item.Id.Contains(stringfilter))
                                    {
                                        usbDevice.timezoneID = item.Id;
                                        break;
                                    }
                                }
                            }
                            // The last fallback compares the name with Get18bytesTimezone of each
                            // Id longer than 18 characters. If none of the three searches matches,
                            // timezoneID stays as it was when this branch began.
                            if (usbDevice.timezoneID == null)
                            {
                                foreach (var item in listtimezone)
                                {
                                    if ((item.Id.Length > 18 && Get18bytesTimezone(item.Id) == stringfilter))
                                    {
                                        usbDevice.timezoneID = item.Id;
                                        break;
                                    }
                                }
                            }

                            // Get Firmware String from device
                            usbDevice.firmwareString = "v" + dataNew[62].ToString() + "." + dataNew[63].ToString();
                            // firmWare keeps only byte 63, the second number of the version
                            // string. In this family, numeric firmware checks elsewhere see that
                            // byte alone, unlike PEXO-45/47, which parse both numbers.
                            usbDevice.firmWare = dataNew[63];
                            // End

                            // Get description
                            byte[] description = new byte[20];
                            // The description is bytes 64..83, taken without trimming, so padding
                            // NULs stay in the string. For PEXO-65N and PEXO65LN2 these bytes came
                            // from the extra reply.
                            for (int i = 0; i < 20; i++)
                            {
                                description[i] = dataNew[i + 64];
                            }
                            usbDevice.description = System.Text.Encoding.ASCII.GetString(description);



                            // When byte 19 is 0x47, each counter's day and hour share one
                            // low-byte-first word: the low 5 bits are the hour and the rest is the
                            // day. For example, 0x45 and 0x00 give 69, so hour 69 & 31 = 5 and day
                            // 69 >> 5 = 2. Minutes and seconds are plain bytes.
                            if (dataNew[19] == 0x47)
                            {
                                int total_alarm = dataNew[88] | dataNew[89] << 8;
                                usbDevice.totalAlarmHour = (total_alarm & 0x1F);
                                usbDevice.totalAlarmDay = (total_alarm >> 5);
                                usbDevice.totalAlarmMinute = dataNew[87];
                                usbDevice.totalAlarmSecond = dataNew[86];

                                //RUN Time
                                total_alarm = dataNew[92] | dataNew[93] << 8;
                                usbDevice.runtimeDay = (total_alarm >> 5);
                                usbDevice.runtimeHour = (total_alarm & 0x1F);
                                usbDevice.runtimeMinute = dataNew[91];
                                usbDevice.runtimeSecond = dataNew[90];
                                // Under Time
                                total_alarm = dataNew[96] | dataNew[97] << 8;
                                usbDevice.belowAlarmDay = (total_alarm >> 5);
                                usbDevice.belowAlarmHour = (total_alarm & 0x1F);
                                usbDevice.belowAlarmMinute = dataNew[95];
                                usbDevice.belowAlarmSecond = dataNew[94];

                            }
                            else
                            {
                                // Total Alarm
                                usbDevice.totalAlarmDay = ((dataNew[88] >> 6) & 0x03) * 100 + ByteFromBCD(dataNew[89]);
                                usbDevice.totalAlarmHour = ByteFromBCD(dataNew[88] & 0x3f);
                                usbDevice.totalAlarmMinute = ByteFromBCD(dataNew[87]);
                                usbDevice.totalAlarmSecond = ByteFromBCD(dataNew[86]);
                                // RUN Time

                                usbDevice.runtimeDay = ((dataNew[92] >> 6) & 0x03) * 100 + ByteFromBCD(dataNew[93]);
                                usbDevice.runtimeHour = ByteFromBCD(dataNew[92] & 0x3f);
                                usbDevice.runtimeMinute = ByteFromBCD(dataNew[91]);
                                usbDevice.runtimeSecond = ByteFromBCD(dataNew[90]);


                                // Under Time

                                usbDevice.belowAlarmDay = ((dataNew[96] >> 6) & 0x03) * 100 + ByteFromBCD(dataNew[97]);
                                usbDevice.belowAlarmHour = ByteFromBCD(dataNew[96] & 0x3f);
                                usbDevice.belowAlarmMinute = ByteFromBCD(dataNew[95]);
                                usbDevice.belowAlarmSecond = ByteFromBCD(dataNew[94]);

                            }
                            // Quarantine
                            if (deviceType == "PEXO-41" || deviceType == "PEXO-65" || deviceType == "PEXO-65N" || deviceType == "PEXO65LN" || deviceType == "PEXO65LN2")
                                usbDevice.quarantineCounter = ((dataNew[98] >> 4) * 10 + (dataNew[98] & 0xF)) + ((dataNew[99] >> 4) * 10 + (dataNew[99] & 0xF)) * 100;

                            // Save time out of range
                            {

                                // The quarantine counter above reads bytes 98 and 99 as two-digit
                                // numbers: 0x45 and 0x12 give 45 + 12*100 = 1245. Here the run
                                // time in seconds becomes timeRun, which the shared step after the
                                // branches may replace.
                                double temp = usbDevice.runtimeDay * 24 * 3600 + usbDevice.runtimeHour * 3600 + usbDevice.runtimeMinute * 60 + usbDevice.runtimeSecond;
                                usbDevice.timeRun = TimeSpan.FromSeconds(temp);

                                // For the "65" models, a stop time later than start plus run time
                                // is moved back to start plus run time.
                                if (usbDevice.deviceType.Contains("65")) { if (usbDevice.startTime.AddSeconds(temp) < usbDevice.stopTime) usbDevice.stopTime = usbDevice.startTime.AddSeconds(temp); }
                                // The duration in seconds counts whole days and hours only. The
                                // run time exceeding it sets overMemory to Yes.
                                double temp2 = usbDevice.durationDay * 24 * 3600 + usbDevice.durationHour * 3600;
                                if (temp > temp2) usbDevice.overMemory = "Yes";
                                else usbDevice.overMemory = "No";

              
              
                              
                                //If device is LN2 type then config maxPacketPexo
                                if (deviceType == "PEXO65LN")
                                {
                                    // PEXO65LN always uses ceil(243.375)+2 = 246 packets, whatever
                                    // was computed earlier.
                                    usbDevice.maxPacketPexo = Math.Ceiling(243.375) + 2;
                                }
                                if (deviceType == "PEXO-65N")
                                {
                                    // PEXO-65N counts packets from the run time: readings times 2
                                    // divided by 60, rounded up, plus 3. For example, 86400 s at a
                                    // 600 s interval gives 144 readings, so 288/60 = 4.8, which
                                    // rounds up to 5, and 5+3 = 8.
                                    usbDevice.maxPacketPexo = Math.Ceiling(temp / usbDevice.interval.TotalSeconds * 2.0 / 60.0) + 3;
                                }
                                else if (deviceType == "PEXO65LN2")
                                {
                                    // PEXO65LN2 divides by 30 instead, so the same case gives
                                    // ceil(9.6)+3 = 13.
                                    usbDevice.maxPacketPexo = Math.Ceiling(temp / usbDevice.interval.TotalSeconds * 2.0 / 30.0) + 3;
                                }
                                // Channel 0's spans follow the same rule as the other families:
                                // total and low come from the counters, high is total minus low,
                                // and all three are zero when the alarm is off.
                                if (usbDevice.myChannelInfo[0].hasAlarm)
                                {
                                    usbDevice.myChannelInfo[0].timesAlarm = TimeSpan.FromSeconds(usbDevice.totalAlarmDay * 86400 + usbDevice.totalAlarmHour * 3600 + usbDevice.totalAlarmMinute * 60 + usbDevice.totalAlarmSecond);
                                    usbDevice.myChannelInfo[0].timesLowAlarm = TimeSpan.FromSeconds(usbDevice.belowAlarmDay * 86400 + usbDevice.belowAlarmHour * 3600 + usbDevice.belowAlarmMinute * 60 + usbDevice.belowAlarmSecond);
                                    usbDevice.myChannelInfo[0].timesHighAlarm = usbDevice.myChannelInfo[0].timesAlarm - usbDevice.myChannelInfo[0].timesLowAlarm;
                                }
                                else
                                {
                                    usbDevice.myChannelInfo[0].timesAlarm = TimeSpan.FromSeconds(0);
                                    usbDevice.myChannelInfo[0].timesLowAlarm = TimeSpan.FromSeconds(0);
                                    usbDevice.myChannelInfo[0].timesHighAlarm = new TimeSpan();
                                }
                            }
                        }
                        else
                            return false;
                    }
                    //Read PEXO 45 47
                    else if (deviceType == "PEXO-45" || deviceType == "PEXO-47")
                    {
                        // Third family, PEXO-45 and PEXO-47. dataNew1 receives bytes 1..60 of the
                        // first reply as [0..59] and bytes 1..59 of the second reply as [60..118].
                        // The timezone tail goes to its own 10-byte buffer and is not added to the
                        // list.
                        List<byte> dataNew1 = new List<byte>();
                        byte[] dataTim = new byte[10];
                        dataNew = new byte[61];
                        //Step 1: Send data Command
                        //1 Part send command B0 Read Information logger -> Time Set-Duration.....
                        dataNew[0] = 0x01;
                        // Only the first two bytes are set for this command. The rest of the
                        // freshly allocated 61-byte buffer is zero.
                        dataNew[1] = 0xD0;
                        HIDAPI.hidWrite(device, dataNew, dataNew.Length); //61 Byte
                        dataNew[0] = 0x02;
                        // Byte 0 is set to 0x02 before each read in this family. The reply
                        // overwrites the 61-byte buffer.
                        HIDAPI.hidReadTimeout(device, dataNew, dataNew.Length, 3000);
                        for (int i = 1; i < 61; i++)
                        {
                            dataNew1.Add(dataNew[i]);
                        }

                        Thread.Sleep(20);
                        //2 Part send command B1 Read Time begin and end log
                        dataNew[0] = 0x01;
                        dataNew[1] = 0xD1;
                        HIDAPI.hidWrite(device, dataNew, dataNew.Length);
                        dataNew[0] = 0x02;
                        HIDAPI.hidReadTimeout(device, dataNew, dataNew.Length, 3000);
                        // The second reply stays in dataNew during this exchange. The timezone
                        // command uses dataTim, so copying the second reply after it still sees
                        // the right bytes.
                        Thread.Sleep(50);
                        //3 Part Command read Timezone String              
                        dataTim[0] = 0x01;
                        // The tail command is 0x01, 0x34, 0x00, 0x08. Its reply is read into the
                        // same 10-byte buffer without resetting byte 0.
                        dataTim[1] = 0x34;
                        dataTim[2] = 0x00;
                        dataTim[3] = 0x08;
                        HIDAPI.hidWrite(device, dataTim, dataTim.Length);
                        HIDAPI.hidReadTimeout(device, dataTim, dataTim.Length, 5000);
                        // Bytes 1 and 2 of the tail reply, with NULs removed, become
                        // strTimezoneEnd. This class field completes 18-character timezone names
                        // in this branch and in the PEXO33N branch.
                        strTimezoneEnd = System.Text.Encoding.UTF8.GetString(dataTim, 1, 2).Trim('\0');
                        strTimezoneEnd = strTimezoneEnd.Replace("\0", "");

                        // Only 59 bytes of the second reply are kept, so the list holds 119
                        // entries. The highest index used in this branch is 111.
                        for (int i = 1; i < 60; i++)
                        {
                            dataNew1.Add(dataNew[i]);
                        }

                        // 0xEE in dataNew1[1] selects Multiple Use, and anything else gives Single
                        // Use.
                        if (dataNew1[1] == 0xee)
                            usbDevice.UsageMode = "Multiple Use";
                        else
                            usbDevice.UsageMode = "Single Use";
                        if (dataNew1[2] == 0xac)
                        {
                            usbDevice.myChannelInfo[0].channelUnit = "Celsius";
                            usbDevice.myChannelInfo[0].Sensor = 1;
                            usbDevice.myChannelInfo[0].tempUnit = 0xac;
                        }
                        else if (dataNew1[2] == 0xaf)
                        {
                            usbDevice.myChannelInfo[0].channelUnit = "Fahrenheit";
                            usbDevice.myChannelInfo[0].Sensor = 1;
                            usbDevice.myChannelInfo[0].tempUnit = 0xaf;
                        }
                        // dataNew1[3] selects stop key and run mode: 0 and 2 allow the stop key, 0
                        // and 1 record to the end, and any value above 2 takes the last case.
                        if (dataNew1[3] == 0)
                        {
                            usbDevice.stopKey = "Yes";
                            usbDevice.runMode = "Record to End";
                        }
                        else if (dataNew1[3] == 1)
                        {
                            usbDevice.stopKey = "No";
                            usbDevice.runMode = "Record to End";
                        }
                        else if (dataNew1[3] == 2)
                        {
                            usbDevice.stopKey = "Yes";
                            usbDevice.runMode = "Continuous";
                        }
                        else
                        {
                            usbDevice.stopKey = "No";
                            usbDevice.runMode = "Continuous";
                        }
                        usbDevice.myChannelInfo[0].channelName = "Ambient Temperature";
                        // The limits are low-byte-first words at [4..7], converted with 10. A high
                        // limit of 200 means no alarm.
                        usbDevice.myChannelInfo[0].channelHA = convertTemFrom15bit(dataNew1[4] + dataNew1[5] * 256, 10);
                        usbDevice.myChannelInfo[0].channelLA = convertTemFrom15bit(dataNew1[6] + dataNew1[7] * 256, 10);
                        if (usbDevice.myChannelInfo[0].channelHA == 200)
                        {
                            usbDevice.myChannelInfo[0].hasAlarm = false;
                        }
                        else usbDevice.myChannelInfo[0].hasAlarm = true;
                        // Delay and quarantine are raw bytes. The duration's day count puts the
                        // low part first: [10] + [11]*100, so 25 and 1 give 125 days.
                        usbDevice.delayMinutes = dataNew1[8];
                        usbDevice.quarantine = dataNew1[9];
                        usbDevice.durationDay = dataNew1[10] + dataNew1[11] * 100;
                        usbDevice.durationHour = dataNew1[12];
                        usbDevice.duration = TimeSpan.FromHours((usbDevice.durationDay * 24) + (usbDevice.durationHour));
                        usbDevice.intervalHour = dataNew1[13];
                        usbDevice.intervalMin = dataNew1[14];
                        usbDevice.intervalSec = dataNew1[15];
                        string settingTimenow = dataNew1[21] + "-" + dataNew1[20] + "-" + dataNew1[19] + " " + dataNew1[18] + ":" + dataNew1[17] + ":" + dataNew1[16];

                        // The setting time is parsed only when the year byte is neither 0 nor
                        // 0xFF. Otherwise settingTime keeps the value it had before this call.
                        if (dataNew1[21] > 0 && dataNew1[21] != 0xff)
                        {
                            try
                            {
                                usbDevice.settingTime = DateTime.ParseExact(settingTimenow, "yy-M-d H:m:s", CultureInfo.InvariantCulture);
                            }
                            catch
                            {
                                usbDevice.settingTime = new DateTime();
                            }
                        }

                        //Read Timezone
                        // Get Timezone Id

                        byte[] strTimezone = new byte[18];
                        // The timezone name is dataNew1[22..39]. Matching follows the PEXO33N
                        // branch: an exact Id for a shorter name, or the first-18-plus-last-2
                        // comparison with strTimezoneEnd for a full 18-character name.
                        for (int i = 0; i < 18; i++)
                        {
                            strTimezone[i] = dataNew1[i + 22];
                        }
                        String strTimezone2 = System.Text.Encoding.ASCII.GetString(strTimezone).Trim('\0');
                        var listtimezone = TimeZoneInfo.GetSystemTimeZones();
                        List<string> lst = new List<string>();
                        foreach (var item in listtimezone)
                        {
                            lst.Add(item.Id);
                        }
                        if (strTimezone2.Length < 18)
                        {
                            foreach (var item in listtimezone)
                            {
                                if (item.Id == strTimezone2)
                                {
                                    usbDevice.timezoneID = item.Id;
                                    break;
                                }
                            }
                        }
                        else
                        {
                            string timezoneKey = strTimezone2 + strTimezoneEnd;
                            foreach (var item in listtimezone)
                            {
                                if (item.Id.Length > 18 && (item.Id.Substring(0, 18) + item.Id.Substring(item.Id.Length - 2, 2)).Contains(timezoneKey))
                                {
                                    usbDevice.timezoneID = item.Id;
                                    break;
                                }
                            }
                        }
                        // The Contains fallback has no length check here. An empty name matches
                        // the first zone returned, because every string contains the empty string.
                        if (usbDevice.timezoneID == null)
                        {
                            foreach (var item in listtimezone)
                            {
                                if (item.Id.Contains(strTimezone2))
                                {
                                    usbDevice.timezoneID = item.Id;
                                    break;
                                }
                            }
                        }

                        byte[] description = new byte[20];
                        for (int i = 0; i < 20; i++)
                        {
                            description[i] = dataNew1[i + 40];
                        }
                        // The description at [40..59] is kept with its NUL padding.
                        usbDevice.description = System.Text.Encoding.ASCII.GetString(description);
                        //Time start
                        try
                        {
                            // Start and stop times come from the second reply at [65..60] and
                            // [71..66]. A parse failure stores MinValue.
                            string temp1 = dataNew1[65] + "-" + dataNew1[64] + "-" + dataNew1[63] + " " + dataNew1[62] + ":" + dataNew1[61] + ":" + dataNew1[60];
                            usbDevice.startTime = DateTime.ParseExact(temp1, "yy-M-d H:m:s", CultureInfo.InvariantCulture);
                        }
                        catch
                        {
                            usbDevice.startTime = new DateTime();
                        }
                        //Time stop known last time when device stop
                        try
                        {
                            string temp1 = dataNew1[71] + "-" + dataNew1[70] + "-" + dataNew1[69] + " " + dataNew1[68] + ":" + dataNew1[67] + ":" + dataNew1[66];
                            usbDevice.stopTime = DateTime.ParseExact(temp1, "yy-M-d H:m:s", CultureInfo.InvariantCulture);
                        }
                        catch
                        {
                            usbDevice.stopTime = new DateTime();
                        }
                        // Calculate memory used

                        double timereal;
                        // When versionHasAutoStart is set, the delay is not subtracted from the
                        // recorded time. That flag is read as it stands; the autoStart byte is
                        // decoded further down in this branch.
                        if (usbDevice.versionHasAutoStart)
                        {
                            timereal = (usbDevice.stopTime - usbDevice.startTime).TotalSeconds;
                        }
                        else timereal = (usbDevice.stopTime - usbDevice.startTime).TotalSeconds - usbDevice.delayMinutes * 60;
                        double n = usbDevice.intervalHour * 3600 + usbDevice.intervalMin * 60 + usbDevice.intervalSec;
                        usbDevice.interval = TimeSpan.FromSeconds(n);
                        //Truong hop dac biet
                        if (timereal < 0)
                            timereal = 7788 * n;

                        double p = Math.Floor(timereal / n);
                        if (p > 7788) usbDevice.maxDataPexo = 7788;
                        else
                            usbDevice.maxDataPexo = p;
                        // Less than one interval gives 2 packets. Otherwise PEXO-45 uses
                        // ceil(p/30)+3 and PEXO-47 uses ceil(p/15)+4. The switch tests
                        // usbDevice.deviceType, so any other name leaves maxPacketPexo unchanged.
                        if (timereal < n)
                        {
                            usbDevice.maxPacketPexo = 2;

                        }

                        else
                        {
                            switch (usbDevice.deviceType)
                            {
                                case "PEXO-45":
                                    usbDevice.maxPacketPexo = Math.Ceiling(p / 30.0) + 3;
                                    break;
                                case "PEXO-47":
                                    usbDevice.maxPacketPexo = Math.Ceiling(p / 15.0) + 4;
                                    break;

                            }

                        }
                        //max packet pexo:
                        if (usbDevice.deviceType == "PEXO-45")
                        {
                            // The caps equal ceil(7788/30) = 260 and ceil(7788/15) = 520. For
                            // example, 7788 readings on a PEXO-45 first give 260+3 = 263, which is
                            // reduced to 260.
                            if (usbDevice.maxPacketPexo > Math.Ceiling(259.6))
                            {
                                usbDevice.maxPacketPexo = Math.Ceiling(259.6);
                            }
                        }
                        else if (usbDevice.deviceType == "PEXO-47")
                        {
                            if (usbDevice.maxPacketPexo > Math.Ceiling(519.2))
                            {
                                usbDevice.maxPacketPexo = Math.Ceiling(519.2);
                            }
                        }
                        //memory used
                        usbDevice.runtimeDay = dataNew1[80] + dataNew1[81] * 256;
                        // The run time is a day word at [80..81] followed by hour, minute and
                        // second in descending order. It is compared against the duration to set
                        // overMemory.
                        usbDevice.runtimeHour = dataNew1[79];
                        usbDevice.runtimeMinute = dataNew1[78];
                        usbDevice.runtimeSecond = dataNew1[77];
                        double temp = usbDevice.runtimeDay * 24 * 3600 + usbDevice.runtimeHour * 3600 + usbDevice.runtimeMinute * 60 + usbDevice.runtimeSecond;
                        double temp2 = usbDevice.durationDay * 24 * 3600 + usbDevice.durationHour * 3600;
                        if (temp > temp2)
                            usbDevice.overMemory = "Yes";
                        else usbDevice.overMemory = "No";
                        // The total alarm counters are at [72..76] and the low alarm counters at
                        // [82..86], in the same layout as the run time.
                        usbDevice.totalAlarmDay = dataNew1[75] + dataNew1[76] * 256;
                        usbDevice.totalAlarmHour = dataNew1[74];
                        usbDevice.totalAlarmMinute = dataNew1[73];
                        usbDevice.totalAlarmSecond = dataNew1[72];
                        usbDevice.belowAlarmDay = dataNew1[85] + dataNew1[86] * 256;
                        usbDevice.belowAlarmHour = dataNew1[84];
                        usbDevice.belowAlarmMinute = dataNew1[83];
                        usbDevice.belowAlarmSecond = dataNew1[82];
                        if (usbDevice.myChannelInfo[0].hasAlarm)
                        {
                            usbDevice.myChannelInfo[0].timesAlarm = TimeSpan.FromSeconds(usbDevice.totalAlarmDay * 86400 + usbDevice.totalAlarmHour * 3600 + usbDevice.totalAlarmMinute * 60 + usbDevice.totalAlarmSecond);
                            usbDevice.myChannelInfo[0].timesLowAlarm = TimeSpan.FromSeconds(usbDevice.belowAlarmDay * 86400 + usbDevice.belowAlarmHour * 3600 + usbDevice.belowAlarmMinute * 60 + usbDevice.belowAlarmSecond);
                            usbDevice.myChannelInfo[0].timesHighAlarm = usbDevice.myChannelInfo[0].timesAlarm - usbDevice.myChannelInfo[0].timesLowAlarm;
                        }
                        else
                        {
                            usbDevice.myChannelInfo[0].timesAlarm = TimeSpan.FromSeconds(0);
                            usbDevice.myChannelInfo[0].timesLowAlarm = TimeSpan.FromSeconds(0);
                            usbDevice.myChannelInfo[0].timesHighAlarm = new TimeSpan();
                        }
                        //Serial Number
                        string strSerial;

                        // The serial's numeric part is the 24-bit value in [91..93], high byte
                        // last, padded to five digits. The prefix character is [94], followed by
                        // [90] and [89] as two digits each.
                        strSerial = ((dataNew1[93] * Math.Pow(2, 16) + dataNew1[92] * Math.Pow(2, 8) + dataNew1[91])).ToString("00000");
                        usbDevice.serialNumber = ((char)dataNew1[94]).ToString() + dataNew1[90].ToString("00") + dataNew1[89].ToString("00") + strSerial;
                        // Get Firmware String from device
                        usbDevice.firmwareString = "v" + dataNew1[99].ToString() + '.' + dataNew1[100].ToString();
                        // The two firmware bytes are joined as text and parsed with the invariant
                        // culture, so 2 and 1 give 2.1. The quarantine counter after it is a
                        // 32-bit little-endian value in [101..104].
                        usbDevice.firmWare = double.Parse(dataNew1[99].ToString() + '.' + dataNew1[100].ToString(), CultureInfo.InvariantCulture);

                        // Quarantine                      
                        usbDevice.quarantineCounter = dataNew1[101] + dataNew1[102] * 256 + dataNew1[103] * 65536 + dataNew1[104] * 16777216;

                        //Auto start
                        if (dataNew1[105] == 0xae) { usbDevice.autoStart = true; }
                        else
                            usbDevice.autoStart = false;

                        //Read startat
                        try
                        {
                            // The start-at time is at [111..106]. The autoStart flag just above is
                            // true only when [105] is 0xAE.
                            string startAtStr = dataNew1[111] + "-" + dataNew1[110] + "-" + dataNew1[109] + " " + dataNew1[108] + ":" + dataNew1[107] + ":" + dataNew1[106];
                            usbDevice.startAt = DateTime.ParseExact(startAtStr, "yy-M-d H:m:s", CultureInfo.InvariantCulture);
                        }
                        catch
                        {
                            usbDevice.startAt = new DateTime();
                        }
                        // PEXO-47 always labels channel 1 as humidity. Its alarm data is read only
                        // when the parsed firmware is at least 2.1.
                        if (deviceType == "PEXO-47")
                        {
                            usbDevice.myChannelInfo[1].channelName = "Humidity";
                            usbDevice.myChannelInfo[1].Sensor = 2; // fix 1 sensor
                            usbDevice.myChannelInfo[1].channelUnit = "%RH";
                            if (usbDevice.firmWare >= 2.1)
                            {
                                dataNew[0] = 0x01;
                                dataNew[1] = 0xd2;
                                dataNew[2] = 0x00;
                                // The command 0x01, 0xD2, 0x00 reuses the 61-byte buffer. Byte 0
                                // is not reset before the read, and offsets below index the raw
                                // reply.
                                HIDAPI.hidWrite(device, dataNew, dataNew.Length);
                                HIDAPI.hidReadTimeout(device, dataNew, dataNew.Length, 3000);
                                // The humidity limits are at reply bytes 11..14, converted with
                                // 10. A high limit of 200 means no alarm.
                                usbDevice.myChannelInfo[1].channelHA = convertTemFrom15bit(dataNew[11] + dataNew[12] * 256, 10);
                                usbDevice.myChannelInfo[1].channelLA = convertTemFrom15bit(dataNew[13] + dataNew[14] * 256, 10);
                                if (usbDevice.myChannelInfo[1].channelHA == 200)
                                {
                                    usbDevice.myChannelInfo[1].hasAlarm = false;
                                }
                                else
                                {
                                    usbDevice.myChannelInfo[1].hasAlarm = true;
                                }

                                if (usbDevice.myChannelInfo[1].hasAlarm)
                                {
                                    // The total span uses a day word at bytes 4..5 with hour,
                                    // minute and second at 3, 2 and 1. The low span uses bytes
                                    // 6..10 in the same order. The high span is total minus low.
                                    usbDevice.myChannelInfo[1].timesAlarm = TimeSpan.FromSeconds((dataNew[4] + dataNew[5] * 256) * 24 * 3600 + dataNew[3] * 3600 + dataNew[2] * 60 + dataNew[1]);
                                    usbDevice.myChannelInfo[1].timesLowAlarm = TimeSpan.FromSeconds((dataNew[9] + dataNew[10] * 256) * 24 * 3600 + dataNew[8] * 3600 + dataNew[7] * 60 + dataNew[6]);
                                    usbDevice.myChannelInfo[1].timesHighAlarm = usbDevice.myChannelInfo[1].timesAlarm - usbDevice.myChannelInfo[1].timesLowAlarm;
                                }
                                else
                                {
                                    usbDevice.myChannelInfo[1].hasAlarm = false;
                                    usbDevice.myChannelInfo[1].timesAlarm = TimeSpan.FromSeconds(0);
                                    usbDevice.myChannelInfo[1].timesLowAlarm = TimeSpan.FromSeconds(0);
                                    usbDevice.myChannelInfo[1].timesHighAlarm = new TimeSpan();
                                }
                            }
                            else
                            {
                                // With firmware below 2.1, only the three spans are zeroed.
                                // Channel 1's limits and alarm flag stay as they were.
                                usbDevice.myChannelInfo[1].timesAlarm = TimeSpan.FromSeconds(0);
                                usbDevice.myChannelInfo[1].timesLowAlarm = TimeSpan.FromSeconds(0);
                                usbDevice.myChannelInfo[1].timesHighAlarm = new TimeSpan();
                            }
                        }
                    }
                    //Read PEXO 48 20NEW 63
                    else if (deviceType == "PEXO-48" || deviceType == "PEXO48RHBLE" || deviceType == "PEXO20NEW"
                    || deviceType == "PEXO-48N_RTD2" || deviceType == "PEXO48B" || deviceType == "PEXO48LN2BLE" || deviceType == "PEXO-63")
                    {
                        // Fourth family. data receives bytes 1..60 of the D0 reply as [0..59],
                        // bytes 1..59 of the D1 reply as [60..118] and bytes 1..47 of the D2 reply
                        // as [119..165]. For example, the timezone at [119..158] is D2 bytes
                        // 1..40, and the start-at time at [160..165] is D2 bytes 42..47.
                        List<byte> data = new List<byte>();
                        dataNew = new byte[61];
                        //Step 1: Send data Command
                        //1 Part send command B0 Read Information logger -> Time Set-Duration.....
                        dataNew[0] = 0x01;
                        dataNew[1] = 0xD0;
                        HIDAPI.hidWrite(device, dataNew, dataNew.Length); //61 Byte
                        dataNew[0] = 0x02;
                        HIDAPI.hidReadTimeout(device, dataNew, dataNew.Length, 3000);
                        for (int i = 1; i < 61; i++)
                        {
                            data.Add(dataNew[i]);
                        }

                        Thread.Sleep(20);
                        //2 Part send command B1 Read Time begin and end log
                        dataNew[0] = 0x01;
                        dataNew[1] = 0xD1;
                        HIDAPI.hidWrite(device, dataNew, dataNew.Length);
                        dataNew[0] = 0x02;
                        HIDAPI.hidReadTimeout(device, dataNew, dataNew.Length, 3000);
                        for (int i = 1; i < 60; i++)
                        {
                            data.Add(dataNew[i]);
                        }
                        //3 Part send command D2 Read information alarm cho probe - Only have at probe and 48
                        dataNew[0] = 0x01;
                        dataNew[1] = 0xD2;
                        HIDAPI.hidWrite(device, dataNew, dataNew.Length);
                        dataNew[0] = 0x02;
                        // Each of the three reads uses report byte 0x02 and a 3000 ms timeout.
                        // Only the first and second commands are separated by a pause.
                        HIDAPI.hidReadTimeout(device, dataNew, dataNew.Length, 3000);
                        for (int i = 1; i < 48; i++)
                        {
                            data.Add(dataNew[i]);
                        }

                        // Usage mode, stop key and run mode use the same positions and codes as
                        // PEXO-45/47. Only channel 0's unit text is set; Sensor and tempUnit are
                        // not set here.
                        if (data[1] == 0xee)
                            usbDevice.UsageMode = "Multiple Use";
                        else
                            usbDevice.UsageMode = "Single Use";
                        if (data[2] == 0xac)
                        {
                            usbDevice.myChannelInfo[0].channelUnit = "Celsius";
                        }
                        else if (data[2] == 0xaf)
                        {
                            usbDevice.myChannelInfo[0].channelUnit = "Fahrenheit";
                        }
                        // Channel 1 shows %RH for PEXO48RHBLE, PEXO20NEW or when
                        // CheckPexo63HasHumidSensor returns true. Otherwise it copies channel 0's
                        // unit when a second channel exists. The code below indexes [1] without
                        // checking, so it needs two channels.
                        if (CheckPexo63HasHumidSensor() || (usbDevice.deviceType == "PEXO48RHBLE") || (usbDevice.deviceType == "PEXO20NEW"))
                        {
                            usbDevice.myChannelInfo[1].channelUnit = "%RH";
                        }
                        else if (usbDevice.myChannelInfo.Count()>1)
                        {
                            usbDevice.myChannelInfo[1].channelUnit = usbDevice.myChannelInfo[0].channelUnit;
                        }
                        if (data[3] == 0)
                        {
                            usbDevice.stopKey = "Yes";
                            usbDevice.runMode = "Record to End";
                        }
                        else if (data[3] == 1)
                        {
                            usbDevice.stopKey = "No";
                            usbDevice.runMode = "Record to End";
                        }
                        else if (data[3] == 2)
                        {
                            usbDevice.stopKey = "Yes";
                            usbDevice.runMode = "Continuous";
                        }
                        else
                        {
                            usbDevice.stopKey = "No";
                            usbDevice.runMode = "Continuous";
                        }
                        usbDevice.myChannelInfo[0].channelName = "Ambient Temperature";
                        usbDevice.myChannelInfo[0].channelHA = convertTemFrom15bit(data[4] + data[5] * 256, 10);
                        usbDevice.myChannelInfo[0].channelLA = convertTemFrom15bit(data[6] + data[7] * 256, 10);
                        // Either 200 or 1000 as the converted high limit means no alarm on channel
                        // 0.
                        if (usbDevice.myChannelInfo[0].channelHA == 200 || usbDevice.myChannelInfo[0].channelHA == 1000)
                        {
                            usbDevice.myChannelInfo[0].hasAlarm = false;
                        }
                        else usbDevice.myChannelInfo[0].hasAlarm = true;
                        if (usbDevice.deviceType == "PEXO-63")
                        {
                            // The text from GetPexo63StringType must contain at least one comma.
                            // Its second part names channel 0 and its first part names channel 1.
                            string[] name = GetPexo63StringType(usbDevice.pexo63Type).Split(',');
                            usbDevice.myChannelInfo[0].channelName = name[1];
                            usbDevice.myChannelInfo[1].channelName = name[0];
                        }
                        else if (usbDevice.deviceType == "PEXO48RHBLE" || usbDevice.deviceType == "PEXO20NEW")
                        {
                            usbDevice.myChannelInfo[1].channelName = "Humidity";
                        }
                        else
                        {
                            usbDevice.myChannelInfo[1].channelName = "Probe Temperature";
                        }

                        if (usbDevice.deviceType == "PEXO20NEW")
                        {
                            // PEXO20NEW gets fixed limits of 1000, so the check below always turns
                            // channel 1's alarm off for it.
                            usbDevice.myChannelInfo[1].channelHA = 1000;
                            usbDevice.myChannelInfo[1].channelLA = 1000;
                        }
                        else
                        {
                            // Other models read channel 1's limits from [115..118], which are the
                            // last bytes kept from the D1 reply.
                            usbDevice.myChannelInfo[1].channelHA = convertTemFrom15bit(data[115] + data[116] * 256, 10);
                            usbDevice.myChannelInfo[1].channelLA = convertTemFrom15bit(data[117] + data[118] * 256, 10);
                        }
                        if (usbDevice.myChannelInfo[1].channelHA == 200 || usbDevice.myChannelInfo[1].channelHA == 1000)
                        {
                            usbDevice.myChannelInfo[1].hasAlarm = false;
                        }
                        else usbDevice.myChannelInfo[1].hasAlarm = true;
                        // The delay, quarantine, duration and interval layout matches PEXO-45/47:
                        // day count [10] + [11]*100, hour [12], interval bytes [13..15].
                        usbDevice.delayMinutes = data[8];
                        usbDevice.quarantine = data[9];
                        usbDevice.durationDay = data[10] + data[11] * 100;
                        usbDevice.durationHour = data[12];
                        usbDevice.duration = TimeSpan.FromHours((usbDevice.durationDay * 24) + (usbDevice.durationHour));
                        usbDevice.intervalHour = data[13];
                        usbDevice.intervalMin = data[14];
                        usbDevice.intervalSec = data[15];
                        string settingTimenow = data[21] + "-" + data[20] + "-" + data[19] + " " + data[18] + ":" + data[17] + ":" + data[16];

                        try
                        {
                            usbDevice.settingTime = DateTime.ParseExact(settingTimenow, "yy-M-d H:m:s", CultureInfo.InvariantCulture);
                        }
                        catch
                        {
                            usbDevice.settingTime = new DateTime();
                        }

                        if (deviceType == "PEXO20NEW")
                        {
                            // For PEXO20NEW, bytes [22..24] are minutes, hours and days and
                            // replace the one-byte delay. For example, 30, 2 and 1 give 30 + 120 +
                            // 1440 = 1590 minutes.
                            usbDevice.delaytime = TimeSpan.FromMinutes(data[22] + data[23] * 60 + data[24] * 60 * 24);
                            usbDevice.delayMinutes = (int)usbDevice.delaytime.TotalMinutes;
                        }

                        byte[] description = new byte[20];
                        for (int i = 0; i < 20; i++)
                        {
                            description[i] = data[i + 40];
                        }
                        usbDevice.description = System.Text.Encoding.ASCII.GetString(description);
                        //Memory used
                        usbDevice.runtimeDay = data[80] + data[81] * 256;
                        usbDevice.runtimeHour = data[79];
                        usbDevice.runtimeMinute = data[78];
                        usbDevice.runtimeSecond = data[77];
                        // The run time in seconds is compared with the duration in whole hours to
                        // set overMemory. It is also used as the recorded time when no stop time
                        // was parsed.
                        double temp = usbDevice.runtimeDay * 24 * 3600 + usbDevice.runtimeHour * 3600 + usbDevice.runtimeMinute * 60 + usbDevice.runtimeSecond;
                        double temp2 = usbDevice.durationDay * 24 * 3600 + usbDevice.durationHour * 3600;
                        if (temp > temp2)
                            usbDevice.overMemory = "Yes";
                        else usbDevice.overMemory = "No";

                        try
                        {
                            string temp1 = data[65] + "-" + data[64] + "-" + data[63] + " " + data[62] + ":" + data[61] + ":" + data[60];
                            usbDevice.startTime = DateTime.ParseExact(temp1, "yy-M-d H:m:s", CultureInfo.InvariantCulture);
                        }
                        catch
                        {

                        }
                        try
                        {
                            string temp1 = data[71] + "-" + data[70] + "-" + data[69] + " " + data[68] + ":" + data[67] + ":" + data[66];
                            usbDevice.stopTime = DateTime.ParseExact(temp1, "yy-M-d H:m:s", CultureInfo.InvariantCulture);
                        }
                        catch
                        {
                            usbDevice.stopTime = new DateTime();
                        }
                        // Calculate memory used
                        double timereal;
                        // With a parsed stop time, the recorded time is stop minus start minus the
                        // delay; otherwise it is the run time. The delay used is the one read
                        // before the PEXO20NEW recomputation that follows.
                        if (usbDevice.stopTime != new DateTime())
                            timereal = (usbDevice.stopTime - usbDevice.startTime).TotalSeconds - usbDevice.delayMinutes * 60;
                        else timereal = temp;
                        double n = usbDevice.intervalHour * 3600 + usbDevice.intervalMin * 60 + usbDevice.intervalSec;

                        usbDevice.interval = TimeSpan.FromSeconds(n);
                        if (deviceType == "PEXO20NEW")
                        {
                            usbDevice.delaytime = TimeSpan.FromMinutes(data[22] + data[23] * 60 + data[24] * 60 * 24);
                            usbDevice.delayMinutes = (int)usbDevice.delaytime.TotalMinutes;
                        }

                        // When memory has overrun, PEXO20NEW counts packets as duration over
                        // interval over 30. For example, 10 days at 300 s gives 2880 readings and
                        // 96 packets. Other models take GetMaxPacket. maxDataPexo is not assigned
                        // on this path and keeps its earlier value.
                        if (usbDevice.overMemory == "Yes")
                        {
                            if (deviceType == "PEXO20NEW")
                            {
                                usbDevice.maxPacketPexo = Math.Ceiling(usbDevice.duration.TotalSeconds / usbDevice.interval.TotalSeconds / 30d);
                            }
                            else
                            {
                                usbDevice.maxPacketPexo = GetMaxPacket(deviceType);
                            }
                        }
                        else
                        {
                            // Otherwise readings are recorded time over interval, floored, and
                            // packets are that count over 15, rounded up, plus 2. For example,
                            // 1000 readings give 67+2 = 69.
                            usbDevice.maxDataPexo = Math.Floor(timereal / n);
                            usbDevice.maxPacketPexo = Math.Ceiling(usbDevice.maxDataPexo / 15.0) + 2;
                        }
                        usbDevice.totalAlarmDay = data[75] + data[76] * 256;
                        usbDevice.totalAlarmHour = data[74];
                        usbDevice.totalAlarmMinute = data[73];
                        usbDevice.totalAlarmSecond = data[72];
                        usbDevice.belowAlarmDay = data[85] + data[86] * 256;
                        usbDevice.belowAlarmHour = data[84];
                        usbDevice.belowAlarmMinute = data[83];
                        usbDevice.belowAlarmSecond = data[82];
                        // Channel 0's spans come from the shared counters. The high span is total
                        // minus low, and all three are zero when the alarm is off.
                        if (usbDevice.myChannelInfo[0].hasAlarm)
                        {
                            usbDevice.myChannelInfo[0].timesAlarm = TimeSpan.FromSeconds(usbDevice.totalAlarmDay * 86400 + usbDevice.totalAlarmHour * 3600 + usbDevice.totalAlarmMinute * 60 + usbDevice.totalAlarmSecond);
                            usbDevice.myChannelInfo[0].timesLowAlarm = TimeSpan.FromSeconds(usbDevice.belowAlarmDay * 86400 + usbDevice.belowAlarmHour * 3600 + usbDevice.belowAlarmMinute * 60 + usbDevice.belowAlarmSecond);
                            usbDevice.myChannelInfo[0].timesHighAlarm = usbDevice.myChannelInfo[0].timesAlarm - usbDevice.myChannelInfo[0].timesLowAlarm;
                        }
                        else
                        {
                            usbDevice.myChannelInfo[0].timesAlarm = TimeSpan.FromSeconds(0);
                            usbDevice.myChannelInfo[0].timesLowAlarm = TimeSpan.FromSeconds(0);
                            usbDevice.myChannelInfo[0].timesHighAlarm = new TimeSpan();
                        }
                        // Save time out of range ( Only kind of Probe has)                                                                 
                        try
                        {
                            // The probe's total span is the day word in [108..109] with hour,
                            // minute and second at [107], [106] and [105]. It is used as stored
                            // and is not added to the low span as in the first family.
                            usbDevice.tttAlarmRtd = new System.TimeSpan(data[109] * 256 + data[108], data[107], data[106], data[105]);
                        }
                        catch
                        {
                            usbDevice.tttAlarmRtd = new TimeSpan();
                        }
                        try
                        {
                            // The low span follows at [110..114]. Each span falls back to zero in
                            // its own catch if the TimeSpan overflows.
                            usbDevice.lowAlarmRtd = new System.TimeSpan(data[114] * 256 + data[113], data[112], data[111], data[110]);
                        }
                        catch
                        {
                            usbDevice.lowAlarmRtd = new TimeSpan();

                        }
                        if (usbDevice.myChannelInfo[1].hasAlarm)
                        {
                            usbDevice.myChannelInfo[1].timesAlarm = usbDevice.tttAlarmRtd;
                            usbDevice.myChannelInfo[1].timesLowAlarm = usbDevice.lowAlarmRtd;
                            usbDevice.myChannelInfo[1].timesHighAlarm = usbDevice.tttAlarmRtd - usbDevice.lowAlarmRtd;
                        }
                        else
                        {
                            usbDevice.myChannelInfo[1].timesAlarm = TimeSpan.FromSeconds(0);
                            usbDevice.myChannelInfo[1].timesLowAlarm = TimeSpan.FromSeconds(0);
                            usbDevice.myChannelInfo[1].timesHighAlarm = new TimeSpan();
                        }
                        //Serial Number
                        string strSerial = ((data[93] * Math.Pow(2, 16) + data[92] * Math.Pow(2, 8) + data[91])).ToString("00000");
                        usbDevice.serialNumber = ((char)data[94]).ToString() + data[90].ToString("00") + data[89].ToString("00") + strSerial;
                        // Get Firmware String from device
                        usbDevice.firmwareString = "v" + data[99].ToString() + '.' + data[100].ToString();
                        // Quarantine
                        usbDevice.quarantineCounter = data[101] + data[102] * 256 + data[103] * 65536 + data[104] * 16777216;

                        //Get Timezone
                        // Get Timezone Id
                        byte[] strTimezone = new byte[40];
                        // The timezone is 40 bytes at [119..158]. A trimmed name shorter than 40
                        // characters must match an Id exactly. A full 40-character name is matched
                        // with Contains. If neither finds a zone, the local zone is used, which
                        // also covers an empty name.
                        for (int i = 0; i < 40; i++)
                        {
                            strTimezone[i] = data[i + 119];
                        }
                        String strTimezone2 = System.Text.Encoding.ASCII.GetString(strTimezone).Trim('\0');
                        var listtimezone = TimeZoneInfo.GetSystemTimeZones();
                        if (strTimezone2.Length < 40)
                        {
                            foreach (var item in listtimezone)
                            {
                                if (item.Id == strTimezone2)
                                {
                                    usbDevice.timezoneID = item.Id;
                                    break;
                                }
                            }
                        }
                        else
                        {
                            foreach (var item in listtimezone)
                            {
                                if (item.Id.Contains(strTimezone2))
                                {
                                    usbDevice.timezoneID = item.Id;
                                    break;
                                }
                            }
                        }
                        if (usbDevice.timezoneID == null)
                            usbDevice.timezoneID = TimeZoneInfo.Local.Id;
                        //Auto start
                        if (data[159] == 0xae) { usbDevice.autoStart = true; }
                        else
                            usbDevice.autoStart = false;

                        //Read startat
                        try
                        {
                            // The start-at time is D2 bytes 42..47 in the list. autoStart above is
                            // true only when [159] is 0xAE.
                            string startAtStr = data[165] + "-" + data[164] + "-" + data[163] + " " + data[162] + ":" + data[161] + ":" + data[160];
                            usbDevice.startAt = DateTime.ParseExact(startAtStr, "yy-M-d H:m:s", CultureInfo.InvariantCulture);
                        }
                        catch
                        {
                            usbDevice.startAt = new DateTime();
                        }
                    }
                    //Read PEXO-53A,57,59,59T
                    else if (deviceType == "PEXO-53A" || deviceType == "PEXO-57" || deviceType == "PEXO-59" || deviceType == "PEXO-59T")
                    {
                        // Fifth family. It uses the same three-command list layout as the fourth,
                        // plus a fourth command whose reply is not added to the list.
                        List<byte> data = new List<byte>();
                        dataNew = new byte[61];
                        //Step 1: Send data Command
                        //1 Part send command B0 Read Information logger -> Time Set-Duration.....
                        dataNew[0] = 0x01;
                        dataNew[1] = 0xD0;
                        HIDAPI.hidWrite(device, dataNew, dataNew.Length); //61 Byte
                        dataNew[0] = 0x02;
                        HIDAPI.hidReadTimeout(device, dataNew, dataNew.Length, 3000);
                        for (int i = 1; i < 61; i++)
                        {
                            data.Add(dataNew[i]);
                        }

                        Thread.Sleep(20);
                        //2 Part send command B1 Read Time begin and end log
                        dataNew[0] = 0x01;
                        dataNew[1] = 0xD1;
                        HIDAPI.hidWrite(device, dataNew, dataNew.Length);
                        dataNew[0] = 0x02;
                        HIDAPI.hidReadTimeout(device, dataNew, dataNew.Length, 3000);
                        for (int i = 1; i < 60; i++)
                        {
                            data.Add(dataNew[i]);
                        }
                        //3 Part send command D2 Read information alarm cho probe - Only have at probe and 48
                        dataNew[0] = 0x01;
                        dataNew[1] = 0xD2;
                        HIDAPI.hidWrite(device, dataNew, dataNew.Length);
                        dataNew[0] = 0x02;
                        HIDAPI.hidReadTimeout(device, dataNew, dataNew.Length, 3000);
                        for (int i = 1; i < 48; i++)
                        {
                            data.Add(dataNew[i]);
                        }
                        //4 Part send command F1 Read Time Alarm cho channel
                        dataNew[0] = 0x01;
                        // The F1 reply is read into dataNew with byte 0 left at 0x01. It stays
                        // there untouched until the serial number is built from it further down.
                        dataNew[1] = 0xF1;
                        HIDAPI.hidWrite(device, dataNew, dataNew.Length);
                        HIDAPI.hidReadTimeout(device, dataNew, dataNew.Length, 3000);
                        if (data[1] == 0xee)
                            usbDevice.UsageMode = "Multiple Use";
                        else
                            usbDevice.UsageMode = "Single Use";
                        if (data[2] == 0xac)
                        {
                            usbDevice.myChannelInfo[0].channelUnit = "Celsius";
                        }
                        else if (data[2] == 0xaf)
                        {
                            usbDevice.myChannelInfo[0].channelUnit = "Fahrenheit";
                        }
                        if (data[3] == 0)
                        {
                            usbDevice.stopKey = "Yes";
                            usbDevice.runMode = "Record to End";
                        }
                        else if (data[3] == 1)
                        {
                            usbDevice.stopKey = "No";
                            usbDevice.runMode = "Record to End";
                        }
                        else if (data[3] == 2)
                        {
                            usbDevice.stopKey = "Yes";
                            usbDevice.runMode = "Continuous";
                        }
                        else
                        {
                            usbDevice.stopKey = "No";
                            usbDevice.runMode = "Continuous";
                        }
                        usbDevice.myChannelInfo[0].channelName = "Ambient Temperature";
                        usbDevice.myChannelInfo[0].channelHA = convertTemFrom15bit(data[4] + data[5] * 256, 10);
                        usbDevice.myChannelInfo[0].channelLA = convertTemFrom15bit(data[6] + data[7] * 256, 10);
                        if (usbDevice.myChannelInfo[0].channelHA == 200)
                        {
                            usbDevice.myChannelInfo[0].hasAlarm = false;
                        }
                        else usbDevice.myChannelInfo[0].hasAlarm = true;
                        usbDevice.delayMinutes = data[8];
                        usbDevice.quarantine = data[9];
                        usbDevice.durationDay = data[10] + data[11] * 100;
                        usbDevice.durationHour = data[12];
                        usbDevice.duration = TimeSpan.FromHours((usbDevice.durationDay * 24) + (usbDevice.durationHour));
                        usbDevice.intervalHour = data[13];
                        usbDevice.intervalMin = data[14];
                        usbDevice.intervalSec = data[15];
                        string settingTimenow = data[21] + "-" + data[20] + "-" + data[19] + " " + data[18] + ":" + data[17] + ":" + data[16];
                        // As in PEXO-45/47, each time is parsed only when its year byte is neither
                        // 0 nor 0xFF. A skipped field keeps its previous value.
                        if (data[21] > 0 && data[21] != 0xff)
                        {
                            try
                            {
                                usbDevice.settingTime = DateTime.ParseExact(settingTimenow, "yy-M-d H:m:s", CultureInfo.InvariantCulture);
                            }
                            catch
                            {
                                usbDevice.settingTime = new DateTime();
                            }
                        }
                        byte[] description = new byte[20];
                        for (int i = 0; i < 20; i++)
                        {
                            description[i] = data[i + 40];
                        }
                        usbDevice.description = System.Text.Encoding.ASCII.GetString(description);
                        if (data[65] > 0 && data[65] != 0xff)
                        {
                            try
                            {
                                string temp1 = data[65] + "-" + data[64] + "-" + data[63] + " " + data[62] + ":" + data[61] + ":" + data[60];
                                usbDevice.startTime = DateTime.ParseExact(temp1, "yy-M-d H:m:s", CultureInfo.InvariantCulture);
                            }
                            catch
                            {
                                usbDevice.startTime = new DateTime();
                            }
                        }
                        if (data[71] > 0 && data[71] != 0xff)
                        {
                            try
                            {
                                string temp1 = data[71] + "-" + data[70] + "-" + data[69] + " " + data[68] + ":" + data[67] + ":" + data[66];
                                usbDevice.stopTime = DateTime.ParseExact(temp1, "yy-M-d H:m:s", CultureInfo.InvariantCulture);
                            }
                            catch
                            {
                                usbDevice.stopTime = new DateTime();
                            }
                        }
                        //Memory used
                        usbDevice.runtimeDay = data[80] + data[81] * 256;
                        usbDevice.runtimeHour = data[79];
                        usbDevice.runtimeMinute = data[78];
                        usbDevice.runtimeSecond = data[77];
                        // The run time in seconds sets overMemory. It also serves as the recorded
                        // time when the stop time equals MinValue.
                        double temp = usbDevice.runtimeDay * 24 * 3600 + usbDevice.runtimeHour * 3600 + usbDevice.runtimeMinute * 60 + usbDevice.runtimeSecond;
                        double temp2 = usbDevice.durationDay * 24 * 3600 + usbDevice.durationHour * 3600;
                        if (temp > temp2)
                            usbDevice.overMemory = "Yes";
                        else usbDevice.overMemory = "No";
                        // Calculate memory used
                        double timereal;
                        if (usbDevice.stopTime != new DateTime())
                            timereal = (usbDevice.stopTime - usbDevice.startTime).TotalSeconds - usbDevice.delayMinutes * 60;
                        else timereal = temp;
                        double n = usbDevice.intervalHour * 3600 + usbDevice.intervalMin * 60 + usbDevice.intervalSec;
                        usbDevice.interval = TimeSpan.FromSeconds(n);
                        //Truong hop dac biet
                        if (timereal < 0)
                            timereal = 7788 * usbDevice.interval.TotalSeconds;

                        // Readings are capped at 7788. A negative recorded time has already been
                        // replaced by 7788 intervals.
                        double p = Math.Floor(timereal / n);
                        if (p > 7788) usbDevice.maxDataPexo = 7788;
                        else
                            usbDevice.maxDataPexo = p;
                        // This check uses the run time, not the recorded time: under one interval
                        // gives 2 packets. An overrun gives 522 packets for PEXO-59 and PEXO-59T
                        // and 262 for the others. Otherwise the packet count is readings over 15
                        // or over 30, rounded up, plus 2.
                        if (temp < n)
                        {
                            usbDevice.maxPacketPexo = 2;

                        }
                        else if (usbDevice.overMemory == "Yes")
                        {
                            if (usbDevice.deviceType == "PEXO-59" || (deviceType == "PEXO-59T"))
                            {
                                usbDevice.maxPacketPexo = Math.Ceiling(519.2) + 2;
                            }
                            else
                            {
                                usbDevice.maxPacketPexo = Math.Ceiling(259.6) + 2;
                            }
                        }
                        else
                        {
                            if (usbDevice.deviceType == "PEXO-59" || (deviceType == "PEXO-59T"))
                            {
                                usbDevice.maxPacketPexo = Math.Ceiling(p / 15.0) + 2;
                            }
                            else
                            {
                                usbDevice.maxPacketPexo = Math.Ceiling(p / 30.0) + 2;
                            }
                        }
                        usbDevice.totalAlarmDay = data[75] + data[76] * 256;
                        usbDevice.totalAlarmHour = data[74];
                        usbDevice.totalAlarmMinute = data[73];
                        usbDevice.totalAlarmSecond = data[72];
                        // In this family channel 0's spans are filled even when its alarm is off.
                        // The high span is total minus low.
                        usbDevice.myChannelInfo[0].timesAlarm = TimeSpan.FromSeconds(usbDevice.totalAlarmDay * 86400 + usbDevice.totalAlarmHour * 3600 + usbDevice.totalAlarmMinute * 60 + usbDevice.totalAlarmSecond);
                        usbDevice.belowAlarmDay = data[85] + data[86] * 256;
                        usbDevice.belowAlarmHour = data[84];
                        usbDevice.belowAlarmMinute = data[83];
                        usbDevice.belowAlarmSecond = data[82];
                        usbDevice.myChannelInfo[0].timesLowAlarm = TimeSpan.FromSeconds(usbDevice.belowAlarmDay * 86400 + usbDevice.belowAlarmHour * 3600 + usbDevice.belowAlarmMinute * 60 + usbDevice.belowAlarmSecond);
                        usbDevice.myChannelInfo[0].timesHighAlarm = usbDevice.myChannelInfo[0].timesAlarm - usbDevice.myChannelInfo[0].timesLowAlarm;
                        //Serial Number
                        string strSerial;

                        // The serial comes from the F1 reply, not from the list. The 24-bit number
                        // is in bytes 3..5, the prefix character is byte 6, followed by bytes 2
                        // and 1 as two digits each.
                        strSerial = ((dataNew[5] * Math.Pow(2, 16) + dataNew[4] * Math.Pow(2, 8) + dataNew[3])).ToString("00000");
                        usbDevice.serialNumber = ((char)dataNew[6]).ToString() + dataNew[2].ToString("00") + dataNew[1].ToString("00") + strSerial;


                        // Get Firmware String from device
                        usbDevice.firmwareString = "v" + data[99].ToString() + '.' + data[100].ToString();
                        // Quarantine
                        usbDevice.quarantineCounter = data[101] + data[102] * 256 + data[103] * 65536 + data[104] * 16777216;
                        // Only PEXO-59 clears quarantine and relabels channel 1 as humidity.
                        // PEXO-59T keeps the values read above.
                        if (usbDevice.deviceType == "PEXO-59")
                        {
                            usbDevice.quarantine = 0;
                            usbDevice.quarantineCounter = 0;
                            usbDevice.myChannelInfo[1].channelName = "Humidity";
                            usbDevice.myChannelInfo[1].channelUnit = "%RH";
                        }

                        //Get Timezone
                        // Get Timezone Id

                        byte[] strTimezone = new byte[40];
                        // The timezone uses the same 40-byte field and matching rules as the
                        // fourth family, including the local-zone fallback.
                        for (int i = 0; i < 40; i++)
                        {
                            strTimezone[i] = data[i + 119];
                        }
                        String strTimezone2 = System.Text.Encoding.ASCII.GetString(strTimezone).Trim('\0');
                        var listtimezone = TimeZoneInfo.GetSystemTimeZones();
                        if (strTimezone2.Length < 40)
                        {
                            foreach (var item in listtimezone)
                            {
                                if (item.Id == strTimezone2)
                                {
                                    usbDevice.timezoneID = item.Id;
                                    break;
                                }
                            }
                        }
                        else
                        {
                            foreach (var item in listtimezone)
                            {
                                if (item.Id.Contains(strTimezone2))
                                {
                                    usbDevice.timezoneID = item.Id;
                                    break;
                                }
                            }
                        }
                        if (usbDevice.timezoneID == null)
                            usbDevice.timezoneID = TimeZoneInfo.Local.Id;


                        // autoStart is true only when [159] is 0xAE. The start-at time follows at
                        // [165..160].
                        if (data[159] == 0xae) { usbDevice.autoStart = true; }
                        else
                            usbDevice.autoStart = false;

                        //Read startat
                        try
                        {
                            string startAtStr = data[165] + "-" + data[164] + "-" + data[163] + " " + data[162] + ":" + data[161] + ":" + data[160];
                            usbDevice.startAt = DateTime.ParseExact(startAtStr, "yy-M-d H:m:s", CultureInfo.InvariantCulture);
                        }
                        catch
                        {
                            usbDevice.startAt = new DateTime();
                        }
                    }
                    else if (deviceType == "PEXO-64")
                    {
                        // PEXO-64 uses a 65-byte buffer and reads fields straight from the D0
                        // reply by raw index. There is no joined list.
                        dataNew = new byte[65];
                        dataNew[0] = 0x01;
                        dataNew[1] = 0xD0;
                        HIDAPI.hidWrite(device, dataNew, dataNew.Length); //61 Byte
                        dataNew[0] = 0x02;
                        HIDAPI.hidReadTimeout(device, dataNew, dataNew.Length, 3000);

                        // Byte 1 selects the unit, and byte 2 equal to 2 allows the stop key. This
                        // model always records to the end, as set further down.
                        if (dataNew[1] == 0xac)
                        {
                            usbDevice.myChannelInfo[0].channelUnit = "Celsius";
                        }
                        else if (dataNew[1] == 0xaf)
                        {
                            usbDevice.myChannelInfo[0].channelUnit = "Fahrenheit";
                        }
                        if (dataNew[2] == 0x02)
                        { usbDevice.stopKey = "Yes"; }
                        else
                            usbDevice.stopKey = "No";
                        usbDevice.myChannelInfo[0].channelName = "Ambient Temperature";
                        // The limits are low-byte-first words at bytes 3..6, converted with
                        // convertTemFrom16bit and 10. A high limit of 200 means no alarm.
                        usbDevice.myChannelInfo[0].channelHA = convertTemFrom16bit(dataNew[3] + dataNew[4] * 256, 10);
                        usbDevice.myChannelInfo[0].channelLA = convertTemFrom16bit(dataNew[5] + dataNew[6] * 256, 10);
                        // The alarm counters are not read for this model. They are set to 0 when
                        // the alarm is off and to 0xFF when it is on.
                        if (usbDevice.myChannelInfo[0].channelHA == 200)
                        {
                            usbDevice.myChannelInfo[0].hasAlarm = false;
                            usbDevice.totalAlarmHour = 0;
                            usbDevice.totalAlarmMinute = 0;
                            usbDevice.totalAlarmSecond = 0;
                        }
                        else
                        {
                            usbDevice.myChannelInfo[0].hasAlarm = true;
                            usbDevice.totalAlarmHour = 0xff;
                            usbDevice.totalAlarmMinute = 0xff;
                            usbDevice.totalAlarmSecond = 0xff;
                        }
                        // Delay, duration day, duration hour and interval minutes and seconds are
                        // single raw bytes 7..11. For example, 2 and 30 give a 150 s interval.
                        usbDevice.delayMinutes = dataNew[7];
                        usbDevice.delaytime = TimeSpan.FromMinutes(dataNew[7]);
                        usbDevice.durationDay = dataNew[8];
                        usbDevice.durationHour = dataNew[9];
                        usbDevice.duration = TimeSpan.FromHours((usbDevice.durationDay * 24) + (usbDevice.durationHour));
                        usbDevice.intervalHour = 0;
                        usbDevice.intervalMin = dataNew[10];
                        usbDevice.intervalSec = dataNew[11];
                        usbDevice.interval = TimeSpan.FromSeconds(dataNew[11] + dataNew[10] * 60);
                        // Bytes 17..12 hold the setting time in the usual year-first order. They
                        // are parsed only when the month byte is above 0 and the year byte is not
                        // 0xFF.
                        string startat = dataNew[17] + "-" + dataNew[16] + "-" + dataNew[15] + " " + dataNew[14] + ":" + dataNew[13] + ":" + dataNew[12];
                        if (dataNew[16] > 0 && dataNew[17] != 0xff)
                        {
                            try
                            {
                                usbDevice.settingTime = DateTime.ParseExact(startat, "yy-M-d H:m:s", CultureInfo.InvariantCulture);
                            }
                            catch
                            {
                                usbDevice.settingTime = new DateTime();
                            }
                        }
                        // The 18-byte name at offset 18 is matched with Contains when shorter than
                        // 18 characters. A full 18-character name is compared with each Id's first
                        // 16 plus last 2 characters, for Ids of at least 18 characters. The local
                        // zone is the fallback.
                        String strTimezone2 = System.Text.Encoding.ASCII.GetString(dataNew, 18, 18).Trim('\0');
                        var listtimezone = TimeZoneInfo.GetSystemTimeZones();
                        if (strTimezone2.Length < 18)
                        {
                            foreach (var item in listtimezone)
                            {
                                if (strTimezone2.Length > 0 && item.Id.Contains(strTimezone2))
                                {
                                    usbDevice.timezoneID = item.Id;
                                    break;
                                }
                            }
                        }
                        else
                        {
                            foreach (var item in listtimezone)
                            {
                                if (item.Id.Length >= 18 && (item.Id.Substring(0, 16) + item.Id.Substring(item.Id.Length - 2, 2)).Contains(strTimezone2))
                                {
                                    usbDevice.timezoneID = item.Id;
                                    break;
                                }
                            }
                        }
                        if (usbDevice.timezoneID == null)
                            usbDevice.timezoneID = TimeZoneInfo.Local.Id;

                        // The description is bytes 36..55 with padding kept. The serial's 24-bit
                        // number is in bytes 59..61, the prefix character is byte 62, followed by
                        // bytes 58 and 57. The firmware string has a single number followed by
                        // ".0".
                        usbDevice.description = System.Text.Encoding.ASCII.GetString(dataNew, 36, 20);
                        string strSerial = ((dataNew[61] * Math.Pow(2, 16) + dataNew[60] * Math.Pow(2, 8) + dataNew[59])).ToString("00000");
                        usbDevice.serialNumber = ((char)dataNew[62]).ToString() + dataNew[58].ToString("00") + dataNew[57].ToString("00") + strSerial;
                        usbDevice.firmwareString = "v" + dataNew[56].ToString() + ".0";
                        //Read Start Time , Stop Time                   
                        dataNew[0] = 0x01;
                        dataNew[1] = 0xD1;
                        HIDAPI.hidWrite(device, dataNew, dataNew.Length);
                        dataNew[0] = 0x02;
                        HIDAPI.hidReadTimeout(device, dataNew, dataNew.Length, 3000);
                        if (dataNew[5] > 0 && dataNew[6] != 0xff)
                        {
                            try
                            {
                                string startTime = dataNew[6] + "-" + dataNew[5] + "-" + dataNew[4] + " " + dataNew[3] + ":" + dataNew[2] + ":" + dataNew[1];
                                usbDevice.startTime = DateTime.ParseExact(startTime, "yy-M-d H:m:s", CultureInfo.InvariantCulture);
                            }
                            catch
                            {
                                usbDevice.startTime = new DateTime();
                            }
                        }
                        if (dataNew[11] > 0 && dataNew[12] != 0xff)
                        {
                            try
                            {
                                string stopTime = dataNew[12] + "-" + dataNew[11] + "-" + dataNew[10] + " " + dataNew[9] + ":" + dataNew[8] + ":" + dataNew[7];
                                usbDevice.stopTime = DateTime.ParseExact(stopTime, "yy-M-d H:m:s", CultureInfo.InvariantCulture);
                            }
                            catch
                            {
                                usbDevice.stopTime = new DateTime();
                            }
                        }
                        // Tinh scan number
                        if (dataNew[13] < 2)
                            usbDevice.maxPacketPexo = 2;
                        else usbDevice.maxPacketPexo = dataNew[13] + 2;


                        // Above, byte 13 of the D1 reply gave packets: 2 when below 2, otherwise
                        // byte 13 plus 2. Readings are 63 per unit of byte 13, with 0 counted as
                        // 63. For example, 5 gives 7 packets and 315 readings.
                        usbDevice.runMode = "Record to End";
                        if (dataNew[13] == 0)
                        {
                            usbDevice.maxDataPexo = 63;
                        }
                        else
                            usbDevice.maxDataPexo = dataNew[13] * 63;
                        // Lay trang thai
                        switch (dataNew[14])
                        {
                            // Byte 14 holds the status code 0 to 4. Any other value leaves
                            // loggerStt unchanged.
                            case 0:
                                usbDevice.loggerStt = "Idle";
                                break;
                            case 1:
                                usbDevice.loggerStt = "installed";
                                break;
                            case 2:
                                usbDevice.loggerStt = "Running";
                                break;
                            case 3:
                                usbDevice.loggerStt = "Stop";
                                break;
                            case 4:
                                usbDevice.loggerStt = "Delaying";
                                break;
                            default:
                                break;
                        }

                        // Byte 15 selects one of three usage-mode texts. Any other value leaves
                        // UsageMode unchanged.
                        if (dataNew[15] == 0x11)
                            usbDevice.UsageMode = "Single use";
                        else if (dataNew[15] == 0x10)
                            usbDevice.UsageMode = "Single end";
                        else if (dataNew[15] == 0xee)
                            usbDevice.UsageMode = "Multiple Use";

                        // Interval and duration are rebuilt from the stored fields, and startAt
                        // copies startTime, because this model has no separate start-at field.
                        usbDevice.interval = new TimeSpan(0, usbDevice.intervalMin, usbDevice.intervalSec);
                        usbDevice.graphTitle = "Maxilog Hx Data Logger";
                        usbDevice.duration = new TimeSpan(usbDevice.durationDay, usbDevice.durationHour, 0, 0);
                        usbDevice.startAt = usbDevice.startTime;
                    }
                    else if(deviceType == "PEXO48T")
                    {
                            // PEXO48T repeats the fourth family's three-command layout and
                            // offsets. It handles channel 0 only, and an overrun takes its packet
                            // count from GetMaxPacket.
                            List<byte> data = new List<byte>();
                            dataNew = new byte[61];
                            //Step 1: Send data Command
                            //1 Part send command B0 Read Information logger -> Time Set-Duration.....
                            dataNew[0] = 0x01;
                            dataNew[1] = 0xD0;
                            HIDAPI.hidWrite(device, dataNew, dataNew.Length); //61 Byte
                            dataNew[0] = 0x02;
                            HIDAPI.hidReadTimeout(device, dataNew, dataNew.Length, 3000);
                            for (int i = 1; i < 61; i++)
                            {
                                data.Add(dataNew[i]);
                            }

                            Thread.Sleep(20);
                            //2 Part send command B1 Read Time begin and end log
                            dataNew[0] = 0x01;
                            dataNew[1] = 0xD1;
                            HIDAPI.hidWrite(device, dataNew, dataNew.Length);
                            dataNew[0] = 0x02;
                            HIDAPI.hidReadTimeout(device, dataNew, dataNew.Length, 3000);
                            for (int i = 1; i < 60; i++)
                            {
                                data.Add(dataNew[i]);
                            }
                            //3 Part send command D2 Read information alarm cho probe - Only have at probe and 48
                            dataNew[0] = 0x01;
                            dataNew[1] = 0xD2;
                            HIDAPI.hidWrite(device, dataNew, dataNew.Length);
                            dataNew[0] = 0x02;
                            HIDAPI.hidReadTimeout(device, dataNew, dataNew.Length, 3000);
                            for (int i = 1; i < 48; i++)
                            {
                                data.Add(dataNew[i]);
                            }
                            // 0xEE gives Multiple Use. Stop key and run mode follow the codes 0 to
                            // 3 at [3], and any value above 2 takes the last case.
                            if (data[1] == 0xee)
                                usbDevice.UsageMode = "Multiple Use";
                            else
                                usbDevice.UsageMode = "Single Use";
                            if (data[2] == 0xac)
                            {
                                usbDevice.myChannelInfo[0].channelUnit = "Celsius";
                            }
                            else if (data[2] == 0xaf)
                            {
                                usbDevice.myChannelInfo[0].channelUnit = "Fahrenheit";
                            }
                            if (data[3] == 0)
                            {
                                usbDevice.stopKey = "Yes";
                                usbDevice.runMode = "Record to End";
                            }
                            else if (data[3] == 1)
                            {
                                usbDevice.stopKey = "No";
                                usbDevice.runMode = "Record to End";
                            }
                            else if (data[3] == 2)
                            {
                                usbDevice.stopKey = "Yes";
                                usbDevice.runMode = "Continuous";
                            }
                            else
                            {
                                usbDevice.stopKey = "No";
                                usbDevice.runMode = "Continuous";
                            }
                            usbDevice.myChannelInfo[0].channelName = "Ambient Temperature";
                            usbDevice.myChannelInfo[0].channelHA = convertTemFrom15bit(data[4] + data[5] * 256, 10);
                            usbDevice.myChannelInfo[0].channelLA = convertTemFrom15bit(data[6] + data[7] * 256, 10);
                            // Either 200 or 1000 as the converted high limit means no alarm on
                            // channel 0.
                            if (usbDevice.myChannelInfo[0].channelHA == 200 || usbDevice.myChannelInfo[0].channelHA == 1000)
                            {
                                usbDevice.myChannelInfo[0].hasAlarm = false;
                            }
                            else usbDevice.myChannelInfo[0].hasAlarm = true;
                            usbDevice.delayMinutes = data[8];
                            usbDevice.quarantine = data[9];
                            usbDevice.durationDay = data[10] + data[11] * 100;
                            usbDevice.durationHour = data[12];
                            usbDevice.duration = TimeSpan.FromHours((usbDevice.durationDay * 24) + (usbDevice.durationHour));
                            usbDevice.intervalHour = data[13];
                            usbDevice.intervalMin = data[14];
                            usbDevice.intervalSec = data[15];
                            string settingTimenow = data[21] + "-" + data[20] + "-" + data[19] + " " + data[18] + ":" + data[17] + ":" + data[16];

                            try
                            {
                                usbDevice.settingTime = DateTime.ParseExact(settingTimenow, "yy-M-d H:m:s", CultureInfo.InvariantCulture);
                            }
                            catch
                            {
                                usbDevice.settingTime = new DateTime();
                            }
                            if (deviceType == "PEXO20NEW")
                            {
                                usbDevice.delaytime = TimeSpan.FromMinutes(data[22] + data[23] * 60 + data[24] * 60 * 24);
                                usbDevice.delayMinutes = (int)usbDevice.delaytime.TotalMinutes;
                            }
                            byte[] description = new byte[20];
                            for (int i = 0; i < 20; i++)
                            {
                                description[i] = data[i + 40];
                            }
                            usbDevice.description = System.Text.Encoding.ASCII.GetString(description);
                            //memory used
                            usbDevice.runtimeDay = data[80] + data[81] * 256;
                            usbDevice.runtimeHour = data[79];
                            usbDevice.runtimeMinute = data[78];
                            usbDevice.runtimeSecond = data[77];
                            // The run time in seconds sets overMemory and is the recorded time
                            // when no stop time was parsed.
                            double temp = usbDevice.runtimeDay * 24 * 3600 + usbDevice.runtimeHour * 3600 + usbDevice.runtimeMinute * 60 + usbDevice.runtimeSecond;
                            double temp2 = usbDevice.durationDay * 24 * 3600 + usbDevice.durationHour * 3600;
                            if (temp > temp2)
                                usbDevice.overMemory = "Yes";
                            else usbDevice.overMemory = "No";

                            try
                            {
                                string temp1 = data[65] + "-" + data[64] + "-" + data[63] + " " + data[62] + ":" + data[61] + ":" + data[60];
                                usbDevice.startTime = DateTime.ParseExact(temp1, "yy-M-d H:m:s", CultureInfo.InvariantCulture);
                            }
                            catch
                            {

                            }
                            try
                            {
                                string temp1 = data[71] + "-" + data[70] + "-" + data[69] + " " + data[68] + ":" + data[67] + ":" + data[66];
                                usbDevice.stopTime = DateTime.ParseExact(temp1, "yy-M-d H:m:s", CultureInfo.InvariantCulture);
                            }
                            catch
                            {
                                usbDevice.stopTime = new DateTime();
                            }
                            // Calculate memory used
                            double timereal;
                            // The recorded time is stop minus start minus the delay when a stop
                            // time exists.
                            if (usbDevice.stopTime != new DateTime())
                                timereal = (usbDevice.stopTime - usbDevice.startTime).TotalSeconds - usbDevice.delayMinutes * 60;
                            else timereal = temp;
                            double n = usbDevice.intervalHour * 3600 + usbDevice.intervalMin * 60 + usbDevice.intervalSec;
                            usbDevice.interval = TimeSpan.FromSeconds(n);

                            // On overrun only maxPacketPexo changes. Otherwise readings are the
                            // floored recorded time over interval, and packets are readings over
                            // 15, rounded up, plus 2.
                            if (usbDevice.overMemory == "Yes")
                            {
                                usbDevice.maxPacketPexo = GetMaxPacket(deviceType);
                            }
                            else
                            {
                                usbDevice.maxDataPexo = Math.Floor(timereal / n);
                                usbDevice.maxPacketPexo = Math.Ceiling(usbDevice.maxDataPexo / 15.0) + 2;
                            }
                            usbDevice.totalAlarmDay = data[75] + data[76] * 256;
                            usbDevice.totalAlarmHour = data[74];
                            usbDevice.totalAlarmMinute = data[73];
                            usbDevice.totalAlarmSecond = data[72];
                            usbDevice.belowAlarmDay = data[85] + data[86] * 256;
                            usbDevice.belowAlarmHour = data[84];
                            usbDevice.belowAlarmMinute = data[83];
                            usbDevice.belowAlarmSecond = data[82];
                            if (usbDevice.myChannelInfo[0].hasAlarm)
                            {
                                // Channel 0's spans come from the shared counter offsets; the high
                                // span is total minus low.
                                usbDevice.myChannelInfo[0].timesAlarm = TimeSpan.FromSeconds(usbDevice.totalAlarmDay * 86400 + usbDevice.totalAlarmHour * 3600 + usbDevice.totalAlarmMinute * 60 + usbDevice.totalAlarmSecond);
                                usbDevice.myChannelInfo[0].timesLowAlarm = TimeSpan.FromSeconds(usbDevice.belowAlarmDay * 86400 + usbDevice.belowAlarmHour * 3600 + usbDevice.belowAlarmMinute * 60 + usbDevice.belowAlarmSecond);
                                usbDevice.myChannelInfo[0].timesHighAlarm = usbDevice.myChannelInfo[0].timesAlarm - usbDevice.myChannelInfo[0].timesLowAlarm;
                            }
                            else
                            {
                                usbDevice.myChannelInfo[0].timesAlarm = TimeSpan.FromSeconds(0);
                                usbDevice.myChannelInfo[0].timesLowAlarm = TimeSpan.FromSeconds(0);
                                usbDevice.myChannelInfo[0].timesHighAlarm = new TimeSpan();
                            }
                            //Serial Number
                            string strSerial = ((data[93] * Math.Pow(2, 16) + data[92] * Math.Pow(2, 8) + data[91])).ToString("00000");
                            usbDevice.serialNumber = ((char)data[94]).ToString() + data[90].ToString("00") + data[89].ToString("00") + strSerial;
                            // Get Firmware String from device
                            usbDevice.firmwareString = "v" + data[99].ToString() + '.' + data[100].ToString();
                            // Quarantine
                            usbDevice.quarantineCounter = data[101] + data[102] * 256 + data[103] * 65536 + data[104] * 16777216;
                            //Get Timezone
                            // Get Timezone Id
                            byte[] strTimezone = new byte[40];
                            // The 40-byte timezone at [119..158] is matched exactly or by
                            // Contains, with the local zone as the fallback.
                            for (int i = 0; i < 40; i++)
                            {
                                strTimezone[i] = data[i + 119];
                            }
                            String strTimezone2 = System.Text.Encoding.ASCII.GetString(strTimezone).Trim('\0');
                            var listtimezone = TimeZoneInfo.GetSystemTimeZones();
                            if (strTimezone2.Length < 40)
                            {
                                foreach (var item in listtimezone)
                                {
                                    if (item.Id == strTimezone2)
                                    {
                                        usbDevice.timezoneID = item.Id;
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                foreach (var item in listtimezone)
                                {
                                    if (item.Id.Contains(strTimezone2))
                                    {
                                        usbDevice.timezoneID = item.Id;
                                        break;
                                    }
                                }
                            }
                            if (usbDevice.timezoneID == null)
                                usbDevice.timezoneID = TimeZoneInfo.Local.Id;
                            //Auto start
                            if (data[159] == 0xae) { usbDevice.autoStart = true; }
                            else
                                usbDevice.autoStart = false;

                            //Read startat
                            try
                            {
                                // The start-at time is [165..160]. autoStart above depends on
                                // [159] being 0xAE.
                                string startAtStr = data[165] + "-" + data[164] + "-" + data[163] + " " + data[162] + ":" + data[161] + ":" + data[160];
                                usbDevice.startAt = DateTime.ParseExact(startAtStr, "yy-M-d H:m:s", CultureInfo.InvariantCulture);
                            }
                            catch
                            {
                                usbDevice.startAt = new DateTime();
                            }
                    }

                    // These shared steps run after whichever branch matched. A deviceType matching
                    // no branch sends nothing and comes straight here. When both times are set,
                    // timeRun becomes stop minus start and replaces any run time decoded earlier.
                    // If either the run-time seconds or minutes are 255, timeRun is zero.
                    // Otherwise timeRun is built from the run-time fields.
                    if (usbDevice.stopTime != new DateTime() && usbDevice.startTime != new DateTime())
                        usbDevice.timeRun = (usbDevice.stopTime - usbDevice.startTime); //Tính thời gian chạy logger
                    else if ((usbDevice.runtimeSecond == 255 || usbDevice.runtimeMinute == 255))
                        usbDevice.timeRun = new TimeSpan();
                    else usbDevice.timeRun = new TimeSpan(usbDevice.runtimeDay, usbDevice.runtimeHour, usbDevice.runtimeMinute, usbDevice.runtimeSecond);
                    // An interval under one second, including one never assigned in this call, is
                    // rebuilt from the hour, minute and second fields. For example, 0, 5 and 0
                    // give 300 s.
                    if (usbDevice.interval.TotalSeconds < 1)// Check again if interval valid
                        usbDevice.interval = TimeSpan.FromSeconds(usbDevice.intervalSec + usbDevice.intervalMin * 60 + usbDevice.intervalHour * 3600);
                }
                catch (Exception e)
                {
                    // Any exception from decoding, a TimeSpan or DateTime constructor or the HID
                    // calls ends up here. Its message is shown in a message box and the method
                    // returns false.
                    MessageBox.Show(e.Message); return false;
                }
                finally
                {
                    // The finally block runs on every exit from the try, including the early
                    // returns of false. It sets version to 2 and closes the handle opened at the
                    // top.
                    usbDevice.version = 2;
                    HIDAPI.hidClose(device);
                }
            }
            return true;
        }
    }
}
