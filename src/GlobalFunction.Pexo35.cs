/*
 * Reads and writes the settings, identity and recorded samples of USB HID data loggers through the
 * HIDAPI wrapper, keeping the open handle in the shared `device` field and storing decoded values
 * in the shared `usbDevice` object. Every exchange builds a request report whose byte 0 is 0x01
 * and byte 1 is a command code, writes it, then usually reads the reply back into the same array,
 * so the request bytes are overwritten. ReadSNPexo33, ReadInfor35, ReadDevicePEXO48 and
 * CheckPexo63DeviceType open `device` from a path and close it in a finally block, and
 * CheckNewVersion does the same when it needs the device. ScanAndOpenDevice35 and OpenDevice35
 * open `device` and leave it open, and the remaining request methods use it without opening it, so
 * one of the openers must run first. ReadInfor35 runs the individual reads in a fixed order
 * because later reads and calculations build on fields set by earlier ones.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Runtime.ExceptionServices;
using System.Security;

namespace Zalrorex
{
    partial class GlobalFunction
    {
        /// <summary>
        /// Builds a serial number from the reply to an 0xA1 request. The attribute lets the catch
        /// block receive corrupted-state exceptions, such as access violations raised in native
        /// code, which .NET Framework does not otherwise pass to managed catch blocks.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        public bool ReadSNPexo33(string devicePath)
        {
            byte[] buf = new byte[64];

            device = HIDAPI.hidOpenPath(devicePath);

            if (device != IntPtr.Zero)
            {
                try
                {
                    buf[0] = 0x01;
                    buf[1] = 0xA1;
                    buf[2] = 0x01;

                    HIDAPI.hidWrite(device, buf, 64);

                    HIDAPI.hidReadTimeout(device, buf, 64, 5000);

                    string yyStr;
                    // Bytes 4 to 6 form a little-endian 24-bit number padded to at least five
                    // digits. For example, bytes 57, 48 and 0 give 48*256+57 = 12345, which
                    // becomes "12345", and values above 99999 simply produce more digits.
                    string iStr = (buf[6] * Math.Pow(2, 16) + buf[5] * Math.Pow(2, 8) + buf[4]).ToString("00000");
                    // A byte above 6 is used as the letter itself, so 0x4B gives "K". Bytes 0 to 6
                    // fall back to "G".
                    if (buf[7] > 6)
                    {
                        yyStr = Convert.ToChar(buf[7]).ToString();
                    }
                    else
                    {
                        yyStr = "G";
                    }
                    // Letter, then bytes 3 and 2 as two-digit numbers, then the five-digit number.
                    // For example, "K", 21, 7 and "12345" give "K210712345".
                    usbDevice.serialNumber = yyStr + buf[3].ToString("00") + buf[2].ToString("00") + iStr;
                    return true;
                }
                catch (Exception ex)
                {
                    // Any exception, including one caught through the attribute above, is shown to
                    // the user and reported as false. The finally block closes the handle on both
                    // the success and failure paths.
                    MessageBox.Show(ex.Message);
                    return false;
                }
                finally
                {
                    HIDAPI.hidClose(device);
                }
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Opens the device and fills `usbDevice` through a chain of reads, then derives duration,
        /// interval and capacity figures from them. The bool results of the individual reads are
        /// not checked, so the method returns true whenever no exception is thrown. The order
        /// matters: readSerial35 sets firmWare before the firmware test, readSettingDevice sets the
        /// delay and day count that ReadDelayDayHour and ReadDurationByUser then adjust or replace,
        /// and readSettingChannel rebuilds myChannelInfo before the channel loop below reads it.
        /// </summary>
        public bool ReadInfor35(string devicePath)
        {
            device = HIDAPI.hidOpenPath(devicePath);
            if (device != IntPtr.Zero)
            {
                try
                {
                    readSerial35();
                    System.Threading.Thread.Sleep(5);
                    readDescription();
                    System.Threading.Thread.Sleep(5);
                    ReadLocation();
                    System.Threading.Thread.Sleep(5);
                    readSettingDevice();
                    System.Threading.Thread.Sleep(5);
                    ReadDurationHourAndMinute();
                    System.Threading.Thread.Sleep(5);
                    readSettingChannel();
                    // Firmware 18 or newer gets the auto-start, delay and user-duration reads.
                    // Older firmware skips them, so autoCal and the interval keep whatever values
                    // they already held.
                    if (usbDevice.firmWare > 17)
                    {
                        usbDevice.versionHasAutoStart = true;
                        ReadAutoStarttime();
                        ReadDelayDayHour();
                        ReadDurationByUser();
                    }
                    else
                    {
                        usbDevice.versionHasAutoStart = false;
                    }
                    // Weighs the four channels: sensor 0 adds nothing, sensor 3 adds three and any
                    // other sensor adds one. For example, sensors 1, 2, 0 and 3 give 5. If
                    // readSettingChannel stopped early, the list has fewer than four entries, and
                    // the indexing here throws, so the catch below reports false.
                    int channels = 0;
                    for (int i = 0; i < 4; i++)
                    {
                        if (usbDevice.myChannelInfo[i].Sensor == 0)
                            channels = channels + 0;
                        else if (usbDevice.myChannelInfo[i].Sensor == 3)
                            channels = channels + 3;
                        else
                            channels = channels + 1;
                    }
                    // Divides the sample capacity by the channel weight using integer division.
                    // For example, a weight of 5 gives 130048/5 = 26009. A weight of zero keeps
                    // the whole 130048.
                    int sampleRecords = 0;
                    if (channels != 0)
                        sampleRecords = 130048 / channels;
                    else
                        sampleRecords = 130048;

                    // For example, 2 days, 3 hours and 30 minutes give (48+3)*3600 + 30*60 =
                    // 185400 seconds. The arithmetic is int, so the result only stays in range up
                    // to about 24855 days; beyond that, default unchecked arithmetic wraps.
                    int secDuration = (usbDevice.durationDay * 24 + usbDevice.durationHour) * 3600 + usbDevice.duraMin * 60;
                    usbDevice.duration = TimeSpan.FromSeconds(secDuration);
                    if (usbDevice.autoCal == true)
                    {
                        // Only when ReadDurationByUser found an all-zero user duration is the
                        // interval computed from capacity and duration; otherwise the interval it
                        // read is kept. The split uses TimeSpan.Hours, which runs 0 to 23, so any
                        // whole days in the interval are not reflected in intervalHour.
                        usbDevice.interval = TimeSpan.FromSeconds(DurationToInterval(sampleRecords, secDuration));
                        usbDevice.intervalHour = usbDevice.interval.Hours;
                        usbDevice.intervalMin = usbDevice.interval.Minutes;
                        usbDevice.intervalSec = usbDevice.interval.Seconds;
                    }
                    // Estimates the samples recorded so far and the packets needed to fetch them,
                    // at 31 values per packet, which is what ReadEepromData35 decodes from one
                    // reply. For example, 3600 s of runtime at a 60 s interval gives 60 samples
                    // and floor(60/31)+2 = 3 packets. This is double division, so a zero interval
                    // gives infinity rather than an exception.
                    if (usbDevice.timeRun.TotalSeconds > 2)
                    {
                        usbDevice.maxDataPexo = Math.Floor(usbDevice.timeRun.TotalSeconds / usbDevice.interval.TotalSeconds);
                        usbDevice.maxPacketPexo = Math.Floor(usbDevice.maxDataPexo / 31) + 2;
                    }

                    // These four settings are fixed for this model whatever the device reported.
                    usbDevice.stopKey = "Yes";
                    usbDevice.runMode = "Record to End";
                    usbDevice.UsageMode = "Multiple Use";
                    usbDevice.removeIntervalInFirstData = true;

                    return true;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                    return false;
                }
                finally
                {
                    HIDAPI.hidClose(device);
                }
            }
            return false;
        }
        /// <summary>
        /// Enumerates every HID device (vendor and product id 0 match all in hidapi) and opens the
        /// first whose product string matches exactly. The handle is left open in `device` for
        /// later calls. The enumeration list is freed on every exit, after the path has been used
        /// to open the device.
        /// </summary>
        public bool ScanAndOpenDevice35()
        {
            HIDAPI.hid_device_info device_info;
            IntPtr device_info_ptr = HIDAPI.hidEnumerate(0x0000, 0x0000);
            IntPtr device_info_list = device_info_ptr;
            // Walks the native linked list through each entry's next pointer. The head is kept
            // separately because the free call needs the start of the list, not the current entry.
            while (device_info_ptr != IntPtr.Zero)
            {
                device_info = (HIDAPI.hid_device_info)Marshal.PtrToStructure(device_info_ptr, typeof(HIDAPI.hid_device_info));
                if (device_info.product_string == "Pexo35 Custm HID")
                {
                    device = HIDAPI.hidOpenPath(device_info.path);
                    HIDAPI.hidFreeEnumeration(device_info_list);
                    if (device != IntPtr.Zero)
                        return true;
                    else
                        return false;
                }
                device_info_ptr = device_info.next;
            }
            HIDAPI.hidFreeEnumeration(device_info_list);
            return false;
        }
        /// <summary>
        /// Opens the device at the given path and leaves the handle in `device` for the data and
        /// channel methods that use it without opening it.
        /// </summary>
        public bool OpenDevice35(string devicePath)
        {
            device = HIDAPI.hidOpenPath(devicePath);
            if(device != IntPtr.Zero)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Sends a 10-byte 0xC1 0x3E request for the given channel with byte 4 set to 0x01. It
        /// waits 5 ms, then waits up to 5 s for the reply. It succeeds only when some bytes come
        /// back and bytes 2 and 3 are not both 0xEE.
        /// </summary>
        public bool ReadDataStart35(byte channel)
        {
            byte[] buf = new byte[65];
            buf[0] = 0x01; buf[1] = 0xC1; buf[2] = 0x3E;
            buf[3] = channel; buf[4] = 0x01;
            if (HIDAPI.hidWrite(device, buf, 10) > 0)
            {
                System.Threading.Thread.Sleep(5);
                if (HIDAPI.hidReadTimeout(device, buf, 64, 5000) > 0)
                {
                    if (buf[2] == 0xEE && buf[3] == 0xEE)
                    {
                        return false;
                    }
                    else
                    {
                        buf[0] = 0x01; buf[1] = 0xC1; buf[2] = 0x3E;
                        buf[3] = channel; buf[4] = 0x01;
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Same exchange as ReadDataStart35, but with byte 4 set to 0x02. It has the same success
        /// rule: a non-empty reply that is not 0xEE 0xEE.
        /// </summary>
        public bool ReadDataStop35(byte channel)
        {
            byte[] buf = new byte[65];
            buf[0] = 0x01; buf[1] = 0xC1; buf[2] = 0x3E;
            buf[3] = channel; buf[4] = 0x02;
            if (HIDAPI.hidWrite(device, buf, 10) > 0)
            {
                System.Threading.Thread.Sleep(5);
                if (HIDAPI.hidReadTimeout(device, buf, 64, 5000) > 0)
                {
                    if (buf[2] == 0xEE && buf[3] == 0xEE)
                    {
                        return false;
                    }
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Reads one packet of samples for a 1-based channel number and appends them to that
        /// channel's data list. Channel 0 would index entry -1 and throw. The first attempt sends
        /// 0x00 in byte 5; every retry sends 0x01, which is the request ReadPacket1Data35 uses.
        /// hidRead is called without a timeout, so how long it waits depends on the handle's
        /// blocking mode.
        /// </summary>
        public bool ReadEepromData35(byte channel)
        {
            int i = 0;
            byte[] buf = new byte[64];
            buf[0] = 0x01; buf[1] = 0xC1; buf[2] = 0x3E;
            buf[3] = channel; buf[4] = 0x00; buf[5] = 0x00;
            while (i < 10)  //Retry 10 times
            {
                if (HIDAPI.hidWrite(device, buf, 6) > 0)
                {
                    if (HIDAPI.hidRead(device, buf, 64) > 0)
                    {
                        // A reply with byte 1 equal to 3, or with 0xEE 0xEE, counts as a failed
                        // attempt. The header must be rewritten before retrying because the reply
                        // has overwritten the request in the shared array.
                        if (buf[1] == 3 || (buf[2] == 0xEE && buf[3] == 0xEE))
                        {
                            System.Threading.Thread.Sleep(5);
                            buf[0] = 0x01; buf[1] = 0xC1; buf[2] = 0x3E;
                            buf[3] = channel; buf[4] = 0x00; buf[5] = 0x01;
                            i = i + 1;
                            continue;
                        }
                        else
                        {
                            // Decodes 31 big-endian 16-bit values from bytes 2 to 63 and stores
                            // each in tenths. For example, bytes 0x01 and 0x2C give 300, stored as
                            // 30.0.
                            for (int j = 2; j < 64; j = j + 2)
                            {
                                double channelData;
                                channelData = buf[j] * 256 + buf[j + 1];
                                usbDevice.myChannelInfo[channel - 1].channelData.Add(channelData / 10);
                            }
                            return true;
                        }
                    }
                    else
                    {
                        System.Threading.Thread.Sleep(1);
                    }
                }
                // Reached when the write fails or the read returns nothing. After an empty read,
                // the pause happens twice before the request is rebuilt and the attempt counted.
                System.Threading.Thread.Sleep(1);
                buf[0] = 0x01; buf[1] = 0xC1; buf[2] = 0x3E;
                buf[3] = channel; buf[4] = 0x00; buf[5] = 0x01;
                i = i + 1;
            }
            return false;
        }
        /// <summary>
        /// Single-attempt form of the packet read, always sending 0x01 in byte 5. Because j is
        /// always even, the bound of 63 visits the same offsets 2 to 62 as the bound of 64 in
        /// ReadEepromData35, and yields the same 31 values.
        /// </summary>
        public bool ReadPacket1Data35(byte channel)
        {
            byte[] buf = new byte[64];
            buf[0] = 0x01; buf[1] = 0xC1; buf[2] = 0x3E;
            buf[3] = channel; buf[4] = 0x00; buf[5] = 0x01;
            if (HIDAPI.hidWrite(device, buf, 6) > 0)
            {
                if (HIDAPI.hidRead(device, buf, 64) > 0)
                {
                    // Either mark rejects the packet, with no retry.
                    if (buf[1] == 3 || (buf[2] == 0xEE && buf[3] == 0xEE))
                    {
                        return false;
                    }
                    else
                    {
                        for (int j = 2; j < 63; j = j + 2)
                        {
                            double channelData;
                            channelData = buf[j] * 256 + buf[j + 1];
                            usbDevice.myChannelInfo[channel - 1].channelData.Add(channelData / 10);
                        }
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Sends command 0xD2 with byte 2 left at 0x00. That is the same command byte
        /// readSettingChannel uses for its second channel, which sends 0x01 there. Succeeds only
        /// when the reply's byte 1 is 0x02.
        /// </summary>
        public bool ReadSetting3()
        {
            byte[] buf = new byte[64];
            buf[0] = 0x01; buf[1] = 0xD2;
            if (HIDAPI.hidWrite(device, buf, 6) > 0)
            {
                if (HIDAPI.hidRead(device, buf, 64) > 0)
                {
                    if (buf[1] == 0x02)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Sends a channel, a value byte and a sign byte, waits 20 ms, then reads up to 20 bytes
        /// within 5 s. It fails on an empty write or read, or on 0xEE 0xEE. The last test fails
        /// only when neither byte 2 nor byte 3 is 0x91, so one matching byte is enough.
        /// </summary>
        public bool writeCalibOffset(byte channel, byte data, byte sign)
        {
            byte[] buf = new byte[64];
            buf[0] = 0x01;
            buf[1] = 0x91;
            buf[2] = channel;
            buf[3] = data;
            buf[4] = sign;

            if (HIDAPI.hidWrite(device, buf, 10) < 1)
            {
                return false;
            }
            System.Threading.Thread.Sleep(20);
            if (HIDAPI.hidReadTimeout(device, buf, 20, 5000) < 1)
            {
                return false;
            }
            if (buf[2] == 0xEE && buf[3] == 0xEE)
            {
                return false;
            }
            if (buf[2] != 0x91 && buf[3] != 0x91)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Same exchange and checks as writeCalibOffset, but the caller builds the whole report,
        /// including report id and command. The caller's array is reused for the reply, so after
        /// the call it holds the device's answer rather than the request.
        /// </summary>
        public bool writeCalibTempNew(byte[] buf)
        {
            if (HIDAPI.hidWrite(device, buf, 10) < 1)
            {
                return false;
            }
            System.Threading.Thread.Sleep(20);
            if (HIDAPI.hidReadTimeout(device, buf, 20, 5000) < 1)
            {
                return false;
            }
            if (buf[2] == 0xEE && buf[3] == 0xEE)
            {
                return false;
            }
            if (buf[2] != 0x91 && buf[3] != 0x91)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Decodes the 0xA1 reply: the serial is 10 ASCII bytes at offsets 2 to 11, hardware is
        /// byte 12 and firmware is byte 13. Firmware is stored both as a number and as its decimal
        /// text. The write and read results are not checked; only the 0xEE 0xEE marker makes it
        /// return false.
        /// </summary>
        public bool readSerial35()
        {
            byte[] buf = new byte[65];
            buf[0] = 0x01; buf[1] = 0xA1; buf[2] = 0x01;
            HIDAPI.hidWrite(device, buf, 64);
            System.Threading.Thread.Sleep(5);
            HIDAPI.hidReadTimeout(device, buf, 64, 5000);

            if (buf[2] == 0xEE && buf[3] == 0xEE)
            {
                return false;
            }
            else
            {
                usbDevice.serialNumber = System.Text.Encoding.ASCII.GetString(buf, 2, 10);
                usbDevice.firmwareString = buf[13].ToString();
                usbDevice.firmWare = buf[13];
                usbDevice.hardWare = buf[12];
            }
            return true;
        }
        /// <summary>
        /// Decodes the general settings reply: start, stop and setting times, logger status,
        /// runtime, time zone, delay and day count. Only a negative write or read result, 0xEE
        /// 0xEE, or a byte 1 other than 0x30 returns false, and those paths leave `usbDevice`
        /// unchanged.
        /// </summary>
        public bool readSettingDevice()
        {
            byte[] buf = new byte[65];
            buf[0] = 0x01; buf[1] = 0xB1; buf[2] = 0x01;
            if (HIDAPI.hidWrite(device, buf, 64) < 0)
            {
                return false;
            }
            System.Threading.Thread.Sleep(5);

            if (HIDAPI.hidReadTimeout(device, buf, 64, 3000) < 0)
            {
                return false;
            }
            else
            {
                if (buf[2] == 0xEE && buf[3] == 0xEE)
                {
                    return false;
                }
                if (buf[1] != 0x30)
                {
                    return false;
                }
                else
                {
                    try
                    {
                        // Dates are stored seconds first, with the year counted from 2000. For
                        // example, bytes 2 to 7 of 30, 15, 9, 1, 6 and 24 give 2024-06-01
                        // 09:15:30. An impossible value such as month 0 or 0xFF throws, and the
                        // catch substitutes DateTime's default value.
                        usbDevice.startTime = new DateTime(buf[7] + 2000, buf[6], buf[5], buf[4], buf[3], buf[2]);
                    }
                    catch
                    {
                        usbDevice.startTime =new DateTime();
                    }
                    try
                    {
                        usbDevice.stopTime = new DateTime(buf[13] + 2000, buf[12], buf[11], buf[10], buf[9], buf[8]);
                    }
                    catch
                    {
                        usbDevice.stopTime = new DateTime();
                    }
                    // Status byte 18 maps to a text. 0x11 and any unlisted value both become
                    // "installed".
                    switch (buf[18])
                    {
                        case 0x44: usbDevice.loggerStt = "Running"; break;
                        case 0xAA: usbDevice.loggerStt = "Stop"; break;
                        case 0xFF: usbDevice.loggerStt = "Idle"; break;
                        case 0x11: usbDevice.loggerStt = "installed"; break;
                        default: usbDevice.loggerStt = "installed"; break;
                    }
                    // Runtime is kept only for running or stopped loggers. The TimeSpan
                    // constructor normalises overflow, so 90 minutes becomes 1 hour 30 minutes.
                    // The split below therefore always uses normalised parts.
                    if (usbDevice.loggerStt == "Running" || usbDevice.loggerStt == "Stop")
                    {
                        try
                        {
                            usbDevice.timeRun = new TimeSpan(buf[17], buf[16], buf[15], buf[14]);
                        }
                        catch
                        {
                            usbDevice.timeRun = new TimeSpan();
                        }
                    }
                    else
                    {
                        usbDevice.timeRun = new TimeSpan();
                    }
                    usbDevice.runtimeDay = usbDevice.timeRun.Days;
                    usbDevice.runtimeHour = usbDevice.timeRun.Hours;
                    usbDevice.runtimeMinute = usbDevice.timeRun.Minutes;
                    usbDevice.runtimeSecond = usbDevice.timeRun.Seconds;

                    // Takes up to 22 ASCII bytes from offset 19 and removes NULs. It then picks
                    // the first system zone whose Id contains that text. The length test is needed
                    // because every Id contains the empty string, so an empty name would otherwise
                    // match the first zone.
                    string timeZones = System.Text.Encoding.ASCII.GetString(buf, 19, 22).Replace("\0", "");
                    foreach (TimeZoneInfo tz in TimeZoneInfo.GetSystemTimeZones())
                    {
                        if (timeZones.Length > 0 && tz.Id.Contains(timeZones))
                        {
                            usbDevice.timezoneID = tz.Id;
                            break;
                        }
                    }
                    // The local zone is used only when timezoneID is still null. A value left from
                    // an earlier call survives when no zone matches.
                    if (usbDevice.timezoneID == null)
                    {
                        usbDevice.timezoneID = TimeZoneInfo.Local.Id;
                    }

                    try
                    {
                        usbDevice.settingTime = new DateTime(buf[46] + 2000, buf[45], buf[44], buf[43], buf[42], buf[41]);
                    }
                    catch
                    {
                        usbDevice.settingTime = new DateTime();
                    }

                    // Byte 47 gives 0 to 255 minutes of delay; ReadDelayDayHour later adds hours
                    // and days to this. The day count is big-endian in bytes 48 and 49, so 1 and
                    // 44 give 300 days.
                    usbDevice.delayMinutes = buf[47];
                    usbDevice.delaytime = TimeSpan.FromMinutes(usbDevice.delayMinutes);
                    usbDevice.durationDay = buf[48] * 256 + buf[49];
                }
            }
            return true;
        }
        /// <summary>
        /// Reads 40 ASCII bytes starting at offset 2 as the description and strips NULs. A reply
        /// starting 0xFF 0xFF is treated as an empty description. On 0xEE 0xEE it returns false and
        /// leaves the previous description in place.
        /// </summary>
        public bool readDescription()
        {
            byte[] buf = new byte[65];
            buf[0] = 0x01; buf[1] = 0xB2; buf[2] = 0x01;
            if (HIDAPI.hidWrite(device, buf, 64) < 0)
            {
                return false;
            }
            System.Threading.Thread.Sleep(5);

            if (HIDAPI.hidReadTimeout(device, buf, 64, 5000) < 0)
            {
                return false;
            }
            if (buf[2] == 0xEE && buf[3] == 0xEE)
            {
                return false;
            }
            if (buf[2] == 0xFF && buf[3] == 0xFF)
            {
                usbDevice.description = "";
            }
            else
            {
                usbDevice.description = System.Text.Encoding.ASCII.GetString(buf, 2, 40).Replace("\0", "");
            }
            return true;
        }
        /// <summary>
        /// Same layout as readDescription, but for the location. Unlike readDescription, the 0xEE
        /// 0xEE path clears the location before returning false.
        /// </summary>
        public bool ReadLocation()
        {
            byte[] buf = new byte[65];
            buf[0] = 0x01; buf[1] = 0xB3; buf[2] = 0x01;

            if (HIDAPI.hidWrite(device, buf, 64) < 0)
            {
                return false;
            }
            System.Threading.Thread.Sleep(5);

            if (HIDAPI.hidReadTimeout(device, buf, 64, 3000) < 0)
            {
                return false;
            }
            else
            {
                if (buf[2] == 0xEE && buf[3] == 0xEE)
                {
                    usbDevice.location = "";
                    return false;
                }
                else
                {
                    if (buf[2] == 0xFF && buf[3] == 0xFF)
                    {
                        usbDevice.location = "";
                    }
                    else
                    {
                        usbDevice.location = System.Text.Encoding.ASCII.GetString(buf, 2, 40).Replace("\0", "");
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// Replaces myChannelInfo with a new list and queries channels 1 to 4 with commands 0xD1 to
        /// 0xD4. Each entry is added before its request is sent, so an early false leaves a shorter
        /// list whose last entry holds only default values. Reply layout: sensor at 16, unit at 17,
        /// alarm flag at 18, high and low limits at 19 to 22, description from 23.
        /// </summary>
        public bool readSettingChannel()
        {
            usbDevice.myChannelInfo = new List<channelInfo>();
            for (int i = 0; i < 4; i++)
            {
                channelInfo madtTemp = new channelInfo();
                usbDevice.myChannelInfo.Add(madtTemp);
                byte[] buf = new byte[64];
                buf[0] = 0x01;
                switch (i)
                {
                    case 0: buf[1] = 0xD1; break;
                    case 1: buf[1] = 0xD2; break;
                    case 2: buf[1] = 0xD3; break;
                    case 3: buf[1] = 0xD4; break;
                }
                buf[2] = 0x01;
                if (HIDAPI.hidWrite(device, buf, 64) < 0)
                {
                    return false;
                }

                System.Threading.Thread.Sleep(5);

                if (HIDAPI.hidReadTimeout(device, buf, 64, 3000) < 0)
                {
                    return false;
                }
                else
                {
                    if (buf[2] == 0xEE && buf[3] == 0xEE)
                    {
                        return false;
                    }
                    else
                    {
                        usbDevice.myChannelInfo[i].Sensor = buf[16];
                        usbDevice.myChannelInfo[i].tempUnit = buf[17];
                        // Sensor 1 is the only one whose unit byte is checked: 0xAF means
                        // Fahrenheit, and anything else means Celsius. All other sensors take
                        // their unit text from IntToUnit35.
                        if (buf[16] == 0x01)
                        {
                            if (buf[17] == 0xAF)
                                usbDevice.myChannelInfo[i].channelUnit = "Fahrenheit";
                            else
                                usbDevice.myChannelInfo[i].channelUnit = "Celsius";
                        }
                        else
                            usbDevice.myChannelInfo[i].channelUnit = IntToUnit35(buf[16]);
                        usbDevice.myChannelInfo[i].channelName = "Channel " + (i + 1) + "(" + usbDevice.myChannelInfo[i].channelUnit + ")";
                        // A flag of 0x00 means the alarm is on; writeSettingChannel sends 0x00 for
                        // on and 0xF0 for off.
                        if (buf[18] == 0x00)
                            usbDevice.myChannelInfo[i].hasAlarm = true;
                        else
                            usbDevice.myChannelInfo[i].hasAlarm = false;
                        // Limits are big-endian tenths read as unsigned values, so bytes 0x01 and
                        // 0xF4 give 500, stored as 50.0.
                        usbDevice.myChannelInfo[i].channelHA = ((buf[19] * 256 + buf[20]))/10.0;
                        usbDevice.myChannelInfo[i].channelLA = ((buf[21] * 256 + buf[22]))/10.0;
                        if (buf[23] == 0xFF && buf[24] == 0xFF)
                            usbDevice.myChannelInfo[i].channelDescription = "";
                        else
                            usbDevice.myChannelInfo[i].channelDescription = System.Text.Encoding.ASCII.GetString(buf, 23, 40).Replace("\0", "");
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// Maps sensor codes 2 to 5 to unit text. Every other code, including 0 and 1, gives "Not
        /// Use". readSettingChannel never passes code 1 here because it handles that sensor itself.
        /// </summary>
        public string IntToUnit35(byte iUnit)
        {
            string unit = null;
            switch (iUnit)
            {
                case 2: unit = "%RH"; break;
                case 3: unit = "G"; break;
                case 4: unit = "ppm"; break;
                case 5: unit = "%O2"; break;
                default: unit = "Not Use"; break;
            }
            return unit;
        }
        /// <summary>
        /// Adds reply byte 2 as hours and byte 3 as days to the minute delay from
        /// readSettingDevice. For example, 30 minutes plus 2 hours and 1 day gives 30+120+1440 =
        /// 1590 minutes. Because it adds rather than assigns, it must run once after
        /// readSettingDevice, or the extra time is counted twice.
        /// </summary>
        public bool ReadDelayDayHour()
        {
            byte[] buf = new byte[65];
            buf[0] = 0x01; buf[1] = 0xCB; buf[2] = 0x01;
            if (HIDAPI.hidWrite(device, buf, 64) < 0)
            {
                return false;
            }
            System.Threading.Thread.Sleep(5);

            if (HIDAPI.hidReadTimeout(device, buf, 64, 3000) < 0)
            {
                return false;
            }
            else
            {
                if (buf[2] == 0xEE && buf[3] == 0xEE)
                {
                    return false;
                }
                else
                {
                    usbDevice.delayMinutes = usbDevice.delayMinutes + buf[2] * 60 + buf[3] * 24 * 60;
                    usbDevice.delaytime = TimeSpan.FromMinutes(usbDevice.delayMinutes);
                }
            }
            return true;
        }
        /// <summary>
        /// If bytes 2 to 5 are all zero, the user set no duration and autoCal is switched on; a
        /// zero sum can only come from four zero bytes. Otherwise it reads days (big-endian in
        /// bytes 2 and 3), hour, minute and the interval. For example, interval bytes 0, 5 and 30
        /// give 330 seconds.
        /// </summary>
        public bool ReadDurationByUser()
        {
            byte[] buf = new byte[65];
            buf[0] = 0x01; buf[1] = 0xCC; buf[2] = 0x01;
            if (HIDAPI.hidWrite(device, buf, 64) < 0)
            {
                return false;
            }
            System.Threading.Thread.Sleep(5);

            if (HIDAPI.hidReadTimeout(device, buf, 64, 3000) < 0)
            {
                return false;
            }
            else
            {
                if (buf[2] == 0xEE && buf[3] == 0xEE)
                {
                    return false;
                }
                else
                {
                    if ((buf[2] + buf[3] + buf[4] + buf[5]) == 0)
                    {
                        usbDevice.autoCal = true;
                    }
                    else
                    {
                        usbDevice.autoCal = false;
                        usbDevice.durationDay = buf[2] * 256 + buf[3];
                        usbDevice.durationHour = buf[4];
                        usbDevice.duraMin = buf[5];
                        usbDevice.interval = TimeSpan.FromSeconds(buf[6] * 3600 + buf[7] * 60 + buf[8]);
                        usbDevice.intervalHour = buf[6];
                        usbDevice.intervalMin = buf[7];
                        usbDevice.intervalSec = buf[8];
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// Sets only the hour and minute parts of the duration, from bytes 2 and 3. The day part
        /// comes from readSettingDevice.
        /// </summary>
        public bool ReadDurationHourAndMinute()
        {
            byte[] buf = new byte[65];
            buf[0] = 0x01; buf[1] = 0xB4; buf[2] = 0x01;
            if (HIDAPI.hidWrite(device, buf, 64) < 0)
            {
                return false;
            }
            System.Threading.Thread.Sleep(5);

            if (HIDAPI.hidReadTimeout(device, buf, 64, 3000) < 0)
            {
                return false;
            }
            else
            {
                if (buf[2] == 0xEE && buf[3] == 0xEE)
                {
                    return false;
                }
                else
                {
                    usbDevice.durationHour = buf[2];
                    usbDevice.duraMin = buf[3];
                }
            }
            return true;
        }
        /// <summary>
        /// All-zero bytes 2 to 5 (seconds to day) mean no auto start. Otherwise bytes 2 to 7 are
        /// decoded with the same layout as the start time. An impossible date also turns auto start
        /// off. The month and year bytes are not part of the zero test.
        /// </summary>
        public bool ReadAutoStarttime()
        {
            byte[] buf = new byte[65];
            buf[0] = 0x01; buf[1] = 0xCD; buf[2] = 0x01;
            if (HIDAPI.hidWrite(device, buf, 64) < 0)
            {
                return false;
            }
            System.Threading.Thread.Sleep(5);

            if (HIDAPI.hidReadTimeout(device, buf, 64, 3000) < 0)
            {
                return false;
            }
            else
            {
                if (buf[2] == 0xEE && buf[3] == 0xEE)
                {
                    return false;
                }
                else
                {
                    if ((buf[2] + buf[3] + buf[4] + buf[5]) == 0)
                    {
                        usbDevice.autoStart = false;
                        usbDevice.startAt = new DateTime();
                    }
                    else
                    {
                        usbDevice.autoStart = true;
                        try
                        {
                            usbDevice.startAt = new DateTime(buf[7] + 2000, buf[6], buf[5], buf[4], buf[3], buf[2]);
                        }
                        catch
                        {
                            usbDevice.autoStart = false;
                            usbDevice.startAt = new DateTime();
                        }
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// Sends command 0x45 without reading a reply. Version 1 puts 0xFF in byte 2; any other
        /// version sends the report with bytes 2 and 3 still zero.
        /// </summary>
        public bool writeFirmVer()
        {
            byte[] buf = new byte[65];
            buf[0] = 0x01; buf[1] = 0x45;
            if (usbDevice.version == 1)
                buf[2] = 0xff;
            else
                buf[3] = 0x00;

            if (HIDAPI.hidWrite(device, buf, 64) < 0)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Opens the path, sends a 10-byte 0x02 query, and reads up to 10 bytes within 1 s. It
        /// returns the type text only when bytes 1 to 7 read "PEXO48T", and stores it in deviceType
        /// in that case. Every other outcome, including an exception, returns an empty string. The
        /// handle is closed in every case.
        /// </summary>
        public string ReadDevicePEXO48(string devicePath)
        {
            byte[] buf = new byte[10];

            buf[0] = 0x01; buf[1] = 0x02;

            device = HIDAPI.hidOpenPath(devicePath);

            if (device != IntPtr.Zero)
            {
                try
                {
                    if (HIDAPI.hidWrite(device, buf, 10) > 0)
                    {
                        if (HIDAPI.hidReadTimeout(device, buf, 10, 1000) > 0)
                        {
                            string deviceString;
                            deviceString = System.Text.Encoding.ASCII.GetString(buf, 1, 7);

                            if (deviceString == "PEXO48T")
                            {
                                usbDevice.deviceType  = deviceString;
                                return deviceString;
                            }

                        }
                    }
                }
                catch (Exception)
                {
                    return "";
                }
                finally
                {
                    HIDAPI.hidClose(device);
                }
            }
            return "";
        }

        /// <summary>
        /// Copies up to the first 10 serial characters into bytes 3 to 12, after the 0x00 in byte
        /// 2. This is one byte later than the offset readSerial35 decodes from the reply. Shorter
        /// serials leave the remaining bytes zero. Characters outside ASCII are sent as '?', and a
        /// null serial throws.
        /// </summary>
        public bool writeSerial()
        {
            byte[] buf = new byte[65];
            buf[0] = 0x01; buf[1] = 0xA1; buf[2] = 0x00;
            for (int i = 0; i < usbDevice.serialNumber.Length; i++)
            {
                if (i < 10)
                    buf[i + 3] = System.Text.Encoding.ASCII.GetBytes(usbDevice.serialNumber.Substring(i, 1))[0];
            }
            if (HIDAPI.hidWrite(device, buf, 64) < 0)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Sends up to 40 location characters in bytes 3 to 42 behind command 0xB3 and flag 0x00.
        /// Longer text is cut off, and non-ASCII characters become '?'.
        /// </summary>
        public bool writeLocation()
        {
            byte[] buf = new byte[65];
            buf[0] = 0x01; buf[1] = 0xB3; buf[2] = 0x00;
            for (int i = 0; i < usbDevice.location.Length; i++)
            {
                if (i < 40)
                    buf[i + 3] = System.Text.Encoding.ASCII.GetBytes(usbDevice.location.Substring(i, 1))[0];
            }
            if (HIDAPI.hidWrite(device, buf, 64) < 0)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Same layout as writeLocation, but with command 0xB2 for the description that
        /// readDescription reads back.
        /// </summary>
        public bool writeDescription()
        {
            byte[] buf = new byte[65];
            buf[0] = 0x01; buf[1] = 0xB2; buf[2] = 0x00;
            for (int i = 0; i < usbDevice.description.Length; i++)
            {
                if (i < 40)
                    buf[i + 3] = System.Text.Encoding.ASCII.GetBytes(usbDevice.description.Substring(i, 1))[0];
            }
            if (HIDAPI.hidWrite(device, buf, 64) < 0)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Builds the general settings write: the time zone name in bytes 3 to 24, the logger time
        /// in 25 to 30, the delay in 31 and the day count in 32 and 33. A null timezoneID throws.
        /// </summary>
        public bool writeSettingDevice(DateTime LoggerTime, String timezoneID)
        {
            byte[] buf = new byte[65];
            buf[0] = 0x01; buf[1] = 0xB1; buf[2] = 0x00;

            // The 22-character cap matches the 22 bytes readSettingDevice reads back. It also
            // keeps the copy from running into the time bytes at offset 25.
            if (timezoneID.Length > 22)
                timezoneID = timezoneID.Substring(0, 22);
            byte[] timeZoneBuf = System.Text.Encoding.ASCII.GetBytes(timezoneID);
            Array.Copy(timeZoneBuf, 0, buf, 3, timeZoneBuf.Length);

            byte dd = 0, MM = 0, yy = 0, HH = 0, mm = 0, ss = 0;
            dd = Convert.ToByte(LoggerTime.ToString("dd"));
            MM = Convert.ToByte(LoggerTime.ToString("MM"));
            yy = Convert.ToByte(LoggerTime.ToString("yy"));
            HH = Convert.ToByte(LoggerTime.ToString("HH"));
            mm = Convert.ToByte(LoggerTime.ToString("mm"));
            ss = Convert.ToByte(LoggerTime.ToString("ss"));

            // The time is written seconds first with a two-digit year, mirroring the layout
            // readSettingDevice decodes. For example, 2024-06-01 09:15:30 becomes 30, 15, 9, 1, 6
            // and 24.
            buf[25] = ss;
            buf[26] = mm;
            buf[27] = HH;
            buf[28] = dd;
            buf[29] = MM;
            buf[30] = yy;
            // Only one byte of delay is sent. The cast keeps the low 8 bits, so 1590 minutes goes
            // out as 54.
            buf[31] = (byte)usbDevice.delayMinutes;
            // The day count goes out big-endian. For example, 300 days gives 1 and 44.
            buf[32] = (byte)(usbDevice.durationDay / 256);
            buf[33] = byte.Parse((Math.Truncate((double)(usbDevice.durationDay % 256))).ToString());
            if (HIDAPI.hidWrite(device, buf, 64) < 0)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Writes the four channel records with commands 0xD1 to 0xD4, pausing 100 ms before each
        /// one. It needs myChannelInfo to hold four entries with non-null descriptions. A sensor of
        /// 0 gets 0xFF in the unit, alarm and limit bytes instead of its stored values.
        /// </summary>
        public bool writeSettingChannel()
        {
            for (int i = 0; i < 4; i++)
            {
                System.Threading.Thread.Sleep(100);
                byte[] buf = new byte[65];
                buf[0] = 0x01;
                switch (i)
                {
                    case 0: buf[1] = 0xD1; break;
                    case 1: buf[1] = 0xD2; break;
                    case 2: buf[1] = 0xD3; break;
                    case 3: buf[1] = 0xD4; break;
                }
                buf[2] = 0x00;
                buf[3] = usbDevice.myChannelInfo[i].Sensor;
                if (usbDevice.myChannelInfo[i].Sensor == 0x00)
                {
                    buf[4] = 0xFF; buf[5] = 0xFF; buf[6] = 0xFF; buf[7] = 0xFF; buf[8] = 0xFF; buf[9] = 0xFF;
                }
                else
                {
                    buf[4] = usbDevice.myChannelInfo[i].tempUnit;
                    if (usbDevice.myChannelInfo[i].hasAlarm == false)
                        buf[5] = 0xF0;
                    else
                        buf[5] = 0x00;

                    double channelHA = usbDevice.myChannelInfo[i].channelHA * 10, channelLA = usbDevice.myChannelInfo[i].channelLA * 10;
                    if (channelHA < 0) channelHA = 65536 + channelHA;
                    if (channelLA < 0) channelLA = 65536 + channelLA;
                    // Limits are sent as big-endian 16-bit tenths. For example, 50.0 gives 500,
                    // sent as bytes 1 and 244, and -5.0 gives 65486, sent as bytes 255 and 206.
                    buf[6] = (byte)(channelHA / 256);
                    buf[7] = (byte)(channelHA % 256);
                    buf[8] = (byte)(channelLA / 256);
                    buf[9] = (byte)(channelLA % 256);
                }
                // The description is copied from offset 10 without a length cap. The 65-byte array
                // leaves room for 55 bytes, and Array.Copy throws ArgumentException for anything
                // longer.
                if (usbDevice.myChannelInfo[i].channelDescription.Length > 0)
                {
                    byte[] channelDescriptionBuf = System.Text.Encoding.ASCII.GetBytes(usbDevice.myChannelInfo[i].channelDescription);
                    Array.Copy(channelDescriptionBuf, 0, buf, 10, channelDescriptionBuf.Length);
                }
                if (HIDAPI.hidWrite(device, buf, 64) < 0)
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Sends a caller-built 64-byte report as is. It turns a negative write result or any
        /// exception into false, and does not read a reply.
        /// </summary>
        public bool writeBuffer35(byte[] buf)
        {
            try
            {
                if (HIDAPI.hidWrite(device, buf, 64) < 0)
                {
                    return false;
                }
                return true;
            }
            catch { return false; }
        }
        /// <summary>
        /// Sends command 0xE1, waits 3 s, and then reads with a 3 s timeout. It succeeds only when
        /// bytes 2 and 3 both echo 0xE1. The handle stays in non-blocking mode afterwards, which
        /// affects any later hidRead on it.
        /// </summary>
        public bool eraseSetting()
        {
            byte[] buf = new byte[100];
            buf[0] = 0x01; buf[1] = 0xE1;

            HIDAPI.hidWrite(device, buf, 64);
            System.Threading.Thread.Sleep(3000);
            HIDAPI.hidSetNonblocking(device, 1);
            HIDAPI.hidReadTimeout(device, buf, 64, 3000);

            if (buf[2] == 0xE1 && buf[3] == 0xE1)
                return true;
            else
                return false;

        }
        /// <summary>
        /// Sets the auto-start and first-interval flags for a device type. Types in the first list,
        /// and PEXO-64, are decided by name alone without opening the device. Other types are asked
        /// with command 0x44, and reply bytes 1 and 2 are compared with per-type thresholds.
        /// Unknown types and failed opens set versionHasAutoStart to false, leave
        /// removeIntervalInFirstData unchanged, and return false.
        /// </summary>
        public bool CheckNewVersion(string devicePath, string deviceType)
        {
            byte[] buf = new byte[64];
            if (deviceType == "PEXO-59" || deviceType == "PEXO-59T" || deviceType == "PEXO48B" || deviceType == "PEXO48LN2BLE" || deviceType == "PEXO-63" || deviceType == "PEXO48T"
                || deviceType == "PEXO48RHBLE" || deviceType =="PEXO-71")
            {
                usbDevice.versionHasAutoStart = true;
                usbDevice.removeIntervalInFirstData = true;
                return true;
            }
            else if (deviceType == "PEXO-64")
            {
                usbDevice.versionHasAutoStart = false;
                usbDevice.removeIntervalInFirstData = true;
                return true;
            }
            device = HIDAPI.hidOpenPath(devicePath);
            if (device != IntPtr.Zero)
            {
                try
                {
                    buf[0] = 0x01; buf[1] = 0x44;
                    HIDAPI.hidWrite(device, buf, 64);
                    HIDAPI.hidReadTimeout(device, buf, 64, 5000);

                    if (deviceType == "PEXO-48N_RTD2")
                    {
                        // For this type, byte 1 of at least 1 and byte 2 of at least 5 enable auto
                        // start. A byte 2 of 6 or more also removes the interval from the first
                        // data point. For example, a reply of 1 and 5 enables auto start but keeps
                        // the interval.
                        if (buf[1] >= 0x01 && buf[2] >= 0x05)
                        {
                            usbDevice.versionHasAutoStart = true;
                            if (buf[2] >= 0x06)
                            {
                                usbDevice.removeIntervalInFirstData = true;
                            }
                            else
                            {
                                usbDevice.removeIntervalInFirstData = false;
                            }
                            return true;
                        }
                    }
                    else if (deviceType == "PEXO-48" || deviceType == "PEXO48RHBLE" || deviceType == "PEXO20NEW")
                    {
                        // For example, a reply of 1 and 4 enables auto start without removing the
                        // interval, 1 and 5 enables both, and 1 and 3 falls through to return
                        // false.
                        if (buf[1] >= 0x01 && buf[2] >= 0x04)
                        {
                            usbDevice.versionHasAutoStart = true;
                            if (buf[2] >= 0x05)
                            {
                                usbDevice.removeIntervalInFirstData = true;
                            }
                            else
                            {
                                usbDevice.removeIntervalInFirstData = false;
                            }
                            return true;
                        }
                    }                    
                    else if (deviceType == "PEXO-47")
                    {
                        // A byte is never below zero, so for this type and the next two, auto
                        // start depends only on byte 1 being at least 1. Byte 2 then decides
                        // whether the first interval is removed.
                        if (buf[1] >= 0x01 && buf[2] >= 0x00)
                        {
                            usbDevice.versionHasAutoStart = true;
                            if (buf[2] >= 0x02)
                            {
                                usbDevice.removeIntervalInFirstData = true;
                            }
                            else
                            {
                                usbDevice.removeIntervalInFirstData = false;
                            }
                            return true;
                        }
                    }
                    else if (deviceType == "PEXO-45")
                    {
                        if (buf[1] >= 0x01 && buf[2] >= 0x00)
                        {
                            usbDevice.versionHasAutoStart = true;
                            if (buf[2] >= 0x02)
                            {
                                usbDevice.removeIntervalInFirstData = true;
                            }
                            else
                            {
                                usbDevice.removeIntervalInFirstData = false;
                            }
                            return true;
                        }
                    }

                    else if (deviceType == "PEXO-53A")
                    {
                        if (buf[1] >= 0x01 && buf[2] >= 0x00)
                        {
                            usbDevice.versionHasAutoStart = true;
                            if (buf[2] >= 0x01)
                            {
                                usbDevice.removeIntervalInFirstData = true;
                            }
                            else
                            {
                                usbDevice.removeIntervalInFirstData = false;
                            }
                            return true;
                        }
                    }

                    // Reached when the type is not listed or the reply is below its threshold. The
                    // handle is still closed by the finally block.
                    usbDevice.versionHasAutoStart = false;
                    return false;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                    usbDevice.versionHasAutoStart = false;
                    return false;
                }
                finally
                {
                    HIDAPI.hidClose(device);
                }
            }
            usbDevice.versionHasAutoStart = false;
            return false;
        }
        /// <summary>
        /// Sends command 0x35 with bytes 0x00 and 0xF0, with 100 ms pauses around a read of up to 3
        /// s. It stores reply byte 1 as pexo63Type and returns it. A failed open or an exception
        /// returns 0 and leaves pexo63Type unchanged.
        /// </summary>
        public byte CheckPexo63DeviceType(string devicePath, string deviceType)
        {
            byte[] buf = new byte[64];
            device = HIDAPI.hidOpenPath(devicePath);
            if (device != IntPtr.Zero)
            {
                try
                {
                    buf[0] = 0x01; buf[1] = 0x35; buf[2] = 0x00; buf[3] = 0xF0;
                    HIDAPI.hidWrite(device, buf, 64);
                    System.Threading.Thread.Sleep(100);
                    HIDAPI.hidReadTimeout(device, buf, 64, 3000);
                    System.Threading.Thread.Sleep(100);
                    usbDevice.pexo63Type = buf[1];
                    return usbDevice.pexo63Type;
                }
                catch
                {
                    return 0;
                }
                finally
                {
                    HIDAPI.hidClose(device);
                }
            }
            return 0;
        }
        /// <summary>
        /// Maps the seven type codes 0x11 to 0x77 to sensor pair names. Any other code, including
        /// the 0 that CheckPexo63DeviceType returns on failure, gets the same text as 0x11.
        /// </summary>
        public string GetPexo63StringType(byte devType)
        {
            switch (devType)
            {
                case 0x11: return "Humidity, Room temperature";
                case 0x22: return "Humidity, LN2";
                case 0x33: return "Humidity, RTD2";
                case 0x44: return "LN2, Room Temperature";
                case 0x55: return "RTD2, Room temperature";
                case 0x66: return "Humidity, Thermal couple";
                case 0x77: return "Thermal couple, Room temperature";
                default: return "Humidity, Room temperature";
            }
        }
    }
}
