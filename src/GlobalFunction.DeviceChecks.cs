/*
 * Talks to USB HID data-logger devices through HIDAPI, one short request/reply exchange per
 * method. Each method opens the device path into the shared `this.device` handle and writes a
 * command report with 1 in byte 0 and a command code in byte 1. It then reads the reply into the
 * same buffer with a timeout and closes the handle in `finally`. Replies are judged by fixed byte
 * values or by ASCII substrings, and decoded settings are written into the shared `this.usbDevice`
 * object. Because every method reuses `this.device`, calls on one instance must not overlap.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Text;
using System.Threading;

namespace Zalrorex
{
    internal partial class GlobalFunction
    {
        /// <summary>
        /// Sends command 191 and builds a DateTime from reply bytes 1 to 6, read as second, minute,
        /// hour, day, month and year minus 2000 (byte 6 = 7 gives year 2007). The result is also
        /// kept in `usbDevice.startOfGraph`. Out-of-range fields make the constructor throw, which
        /// yields `default(DateTime)`, and so does a failed open.
        /// </summary>
        public DateTime ReadCMDate(string devicePath, string deviceType)
        {
            byte[] buf = new byte[64];
            this.device = HIDAPI.hidOpenPath(devicePath);
            if (this.device != IntPtr.Zero)
            {
                try
                {
                    buf[0] = 1;
                    buf[1] = 191;
                    HIDAPI.hidWrite(this.device, buf, 64);
                    Thread.Sleep(100);
                    HIDAPI.hidReadTimeout(this.device, buf, 64, 5000);
                    Thread.Sleep(100);
                    this.usbDevice.startOfGraph = new DateTime(buf[6] + 2000, buf[5], buf[4], buf[3], buf[2], buf[1]);
                    return this.usbDevice.startOfGraph;
                }
                catch
                {
                    return default(DateTime);
                }
                finally
                {
                    HIDAPI.hidClose(this.device);
                }
            }
            return default(DateTime);
        }

        /// <summary>
        /// Sends command 192 and decodes the whole 64-byte reply buffer as ASCII. The result is
        /// true only when the substring `rdsta` appears anywhere in it. A failed open, an exception
        /// or a missing substring all give false.
        /// </summary>
        public bool CheckRdsta_OK(string devicePath)
        {
            byte[] buf = new byte[64];
            this.device = HIDAPI.hidOpenPath(devicePath);
            if (this.device != IntPtr.Zero)
            {
                try
                {
                    buf[0] = 1;
                    buf[1] = 192;
                    HIDAPI.hidWrite(this.device, buf, 64);
                    HIDAPI.hidReadTimeout(this.device, buf, 64, 3000);
                    string reply = Encoding.ASCII.GetString(buf);
                    if (reply.Contains("rdsta"))
                    {
                        return true;
                    }
                }
                catch
                {
                    return false;
                }
                finally
                {
                    HIDAPI.hidClose(this.device);
                }
            }
            return false;
        }

        /// <summary>
        /// Writes and reads a 14-byte report whose bytes 0 to 4 are 1, 52, 1, 14, 3. Succeeds only
        /// when byte 2 of the reply is 68. Exceptions are shown in a message box and then reported
        /// as false.
        /// </summary>
        public bool CheckLN2Pexo33(string devicePath)
        {
            byte[] buf = new byte[14];
            this.device = HIDAPI.hidOpenPath(devicePath);
            if (this.device != IntPtr.Zero)
            {
                try
                {
                    buf[0] = 1;
                    buf[1] = 52;
                    buf[2] = 1;
                    buf[3] = 14;
                    buf[4] = 3;
                    HIDAPI.hidWrite(this.device, buf, 14);
                    HIDAPI.hidReadTimeout(this.device, buf, 14, 5000);
                    if (buf[2] == 68)
                    {
                        return true;
                    }
                    return false;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                    return false;
                }
                finally
                {
                    HIDAPI.hidClose(this.device);
                }
            }
            return false;
        }

        /// <summary>
        /// Uses the same five request bytes as `CheckLN2Pexo33`, but writes and reads only 10
        /// bytes. It expects reply byte 2 to be 34 instead. On a match it also overwrites
        /// `usbDevice.deviceType` as a side effect before returning true.
        /// </summary>
        public bool CheckLN2Pexo65(string devicePath)
        {
            byte[] buf = new byte[14];
            this.device = HIDAPI.hidOpenPath(devicePath);
            if (this.device != IntPtr.Zero)
            {
                try
                {
                    buf[0] = 1;
                    buf[1] = 52;
                    buf[2] = 1;
                    buf[3] = 14;
                    buf[4] = 3;
                    HIDAPI.hidWrite(this.device, buf, 10);
                    HIDAPI.hidReadTimeout(this.device, buf, 10, 5000);
                    if (buf[2] == 34)
                    {
                        this.usbDevice.deviceType = "PEXO65LN";
                        return true;
                    }
                    return false;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                    return false;
                }
                finally
                {
                    HIDAPI.hidClose(this.device);
                }
            }
            return false;
        }

        /// <summary>
        /// XORs `data[1]` through `data[length-1]`, leaving out byte 0, and compares the result
        /// with `data[length]`. Example: {1, 0x12, 0x34, 0x26} with length 3 gives 0x12^0x34 =
        /// 0x26, which matches, so the result is true. The array must be longer than `length`,
        /// otherwise the result is false. With length 0 or 1 the loop does not run, so the checksum
        /// byte must be 0.
        /// </summary>
        public bool CheckSumXor(byte[] data, int length)
        {
            int checksum = 0;
            bool result;
            if (data.Length <= length)
            {
                result = false;
            }
            else
            {
                for (int i = 1; i < length; i++)
                {
                    checksum ^= data[i];
                }

                checksum &= 255;
                if (checksum == data[length])
                {
                    result = true;
                }
                else
                {
                    result = false;
                }
            }

            return result;
        }

        /// <summary>
        /// The attribute lets the `catch` below receive corrupted-state exceptions raised inside
        /// the native HID calls on .NET Framework. Sends command 168 and succeeds only when the
        /// ASCII reply contains the expected model text. The 100 ms pause comes right after
        /// opening, before the handle is tested.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        public bool CheckConnect(string devicePath)
        {
            byte[] buf = new byte[64];
            this.device = HIDAPI.hidOpenPath(devicePath);
            Thread.Sleep(100);
            if (this.device != IntPtr.Zero)
            {
                try
                {
                    buf[0] = 1;
                    buf[1] = 168;
                    HIDAPI.hidWrite(this.device, buf, 64);
                    HIDAPI.hidReadTimeout(this.device, buf, 64, 5000);
                    string reply = Encoding.ASCII.GetString(buf);
                    if (reply.Contains("PEXO-41"))
                    {
                        return true;
                    }
                    return false;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                    return false;
                }
                finally
                {
                    HIDAPI.hidClose(this.device);
                }
            }
            return false;
        }

        /// <summary>
        /// Keeps the first 15 characters and the last 3 characters. A 25-character ID gives
        /// `Remove(15, 7)`, so 18 characters remain, and an ID of exactly 18 characters comes back
        /// unchanged. An ID shorter than 18 makes the count negative, and `Remove` throws
        /// `ArgumentOutOfRangeException`.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        public static string Get18bytesTimezone(string timezoneID)
        {
            return timezoneID.Remove(15, timezoneID.Length - 15 - 3);
        }

        /// <summary>
        /// Picks a command and a success test from the device-type string; any type not listed in
        /// the four groups returns false. The 60-byte buffer starts with byte 0 = 1 for every
        /// group.
        /// </summary>
        public bool checkTheEnd(string devicePath, string deviceType)
        {
            this.device = HIDAPI.hidOpenPath(devicePath);
            if (this.device != IntPtr.Zero)
            {
                try
                {
                    byte[] buf = new byte[60];
                    buf[0] = 1;
                    if (deviceType == "PX27RTD" || deviceType == "PX27LN2" || deviceType == "PEXO-20" || deviceType == "27RTDRF" || deviceType == "27LN2RF" || deviceType == "27RTD8K" || deviceType == "27LN28K")
                    {
                        // First group: command 216 with byte 2 cleared, and success only when the
                        // ASCII reply contains "THE END".
                        buf[1] = 216;
                        buf[2] = 0;
                        HIDAPI.hidWrite(this.device, buf, buf.Length);
                        HIDAPI.hidReadTimeout(this.device, buf, buf.Length, 3000);
                        string reply = Encoding.ASCII.GetString(buf);
                        if (reply.Contains("THE END"))
                        {
                            return true;
                        }
                        return false;
                    }
                    else if (deviceType == "PEXO-45" || deviceType == "PEXO-47" || deviceType == "PEXO-48N_RTD2" || deviceType == "PEXO48B" || deviceType == "PEXO-63" || deviceType == "PEXO-48" || deviceType == "PEXO48RHBLE" || deviceType == "PEXO20NEW" || deviceType == "PEXO-53A" || deviceType == "PEXO53RH" || deviceType == "PEXO-57" || deviceType == "PEXO48T" || deviceType == "PEXO-59" || deviceType == "PEXO-59T" || deviceType == "PEXO48LN2BLE")
                    {
                        // Second group: command 208, and success only when reply bytes 1 and 2 are
                        // both 16.
                        buf[1] = 208;
                        HIDAPI.hidWrite(this.device, buf, buf.Length);
                        HIDAPI.hidReadTimeout(this.device, buf, buf.Length, 3000);
                        if (buf[1] == 16 && buf[2] == 16)
                        {
                            return true;
                        }
                        return false;
                    }
                    else if (deviceType == "PEXO33N" || deviceType == "PEXO-41" || deviceType == "PEXO-65" || deviceType == "PEXO-65N" || deviceType == "PEXO65LN" || deviceType == "PEXO65LN2")
                    {
                        // Third group uses two exchanges on the same handle. The first request has
                        // bytes 1 to 3 set to 194, 1, 2, and only 10 bytes are written.
                        buf[0] = 1;
                        buf[1] = 194;
                        buf[2] = 1;
                        buf[3] = 2;
                        HIDAPI.hidWrite(this.device, buf, 10);
                        buf[0] = 2;
                        HIDAPI.hidReadTimeout(this.device, buf, buf.Length, 3000);
                        string reply = Encoding.ASCII.GetString(buf);
                        // A reply holding both `rdlogerr` and `nodevice` fails at once. A reply
                        // with neither of the texts checked at the next step falls through to the
                        // final false.
                        if (reply.Contains("rdlogerr") && reply.Contains("nodevice"))
                        {
                            return false;
                        }
                        if (reply.Contains("pexo run") || reply.Contains("deviceok"))
                        {
                            // After a 300 ms pause the second request (194, 2, 1) is sent. Success
                            // requires reply bytes 2 and 3 both to equal 16.
                            Thread.Sleep(300);
                            buf[0] = 1;
                            buf[1] = 194;
                            buf[2] = 2;
                            buf[3] = 1;
                            HIDAPI.hidWrite(this.device, buf, 10);
                            Thread.Sleep(20);
                            buf[0] = 2;
                            HIDAPI.hidReadTimeout(this.device, buf, buf.Length, 5000);
                            if (buf[3] == 16 && buf[2] == 16)
                            {
                                return true;
                            }
                            return false;
                        }
                    }
                    else if (deviceType == "PEXO-64")
                    {
                        // Fourth group: command 209, and success only when reply byte 15 is 17.
                        buf[1] = 209;
                        HIDAPI.hidWrite(this.device, buf, 10);
                        Thread.Sleep(20);
                        buf[0] = 2;
                        HIDAPI.hidReadTimeout(this.device, buf, buf.Length, 5000);
                        if (buf[15] == 17)
                        {
                            return true;
                        }
                        return false;
                    }
                    // Reached for unknown device types and for third-group replies without any of
                    // the expected texts.
                    return false;
                }
                catch
                {
                    return false;
                }
                finally
                {
                    HIDAPI.hidClose(this.device);
                }
            }
            return false;
        }

        /// <summary>
        /// Reads the device settings with two commands on one open handle, 208 and then 209, and
        /// decodes them into `usbDevice` and its channel 0. Errors show a message box, and fields
        /// already written before the failure keep their new values.
        /// </summary>
        public void readSettingPx64(string devicePath)
        {
            this.device = HIDAPI.hidOpenPath(devicePath);
            if (this.device != IntPtr.Zero)
            {
                try
                {
                    // Called before any write to `myChannelInfo[0]`.
                    this.initlogChannel();
                    byte[] buf = new byte[65];
                    buf[0] = 1;
                    buf[1] = 208;
                    HIDAPI.hidWrite(this.device, buf, buf.Length);
                    buf[0] = 2;
                    HIDAPI.hidReadTimeout(this.device, buf, buf.Length, 3000);
                    // Usage mode here, and run mode at the end, are fixed values and do not come
                    // from the reply.
                    this.usbDevice.UsageMode = "Multiple Use";
                    // Byte 1 selects the unit: 172 is Celsius and 175 is Fahrenheit. Any other
                    // value leaves channel 0's unit fields untouched.
                    if (buf[1] == 172)
                    {
                        this.usbDevice.myChannelInfo[0].channelUnit = "Celsius";
                        this.usbDevice.myChannelInfo[0].Sensor = 1;
                        this.usbDevice.myChannelInfo[0].tempUnit = 172;
                    }
                    else if (buf[1] == 175)
                    {
                        this.usbDevice.myChannelInfo[0].channelUnit = "Fahrenheit";
                        this.usbDevice.myChannelInfo[0].Sensor = 1;
                        this.usbDevice.myChannelInfo[0].tempUnit = 175;
                    }
                    // The stop key is "Yes" only when byte 2 equals 2.
                    if (buf[2] == 2)
                    {
                        this.usbDevice.stopKey = "Yes";
                    }
                    else
                    {
                        this.usbDevice.stopKey = "No";
                    }
                    this.usbDevice.myChannelInfo[0].channelName = "Ambient Temperature";
                    // Each alarm limit is a little-endian 16-bit value, low byte first. Bytes 3 =
                    // 250 and 4 = 1 give 506, which is passed with 10 to `convertTemFrom16bit`.
                    this.usbDevice.myChannelInfo[0].channelHA = this.convertTemFrom16bit(buf[3] + buf[4] * 256, 10);
                    this.usbDevice.myChannelInfo[0].channelLA = this.convertTemFrom16bit(buf[5] + buf[6] * 256, 10);
                    // An upper limit of exactly 200.0 is taken to mean the channel has no alarm.
                    if (this.usbDevice.myChannelInfo[0].channelHA == 200.0)
                    {
                        this.usbDevice.myChannelInfo[0].hasAlarm = false;
                    }
                    else
                    {
                        this.usbDevice.myChannelInfo[0].hasAlarm = true;
                    }
                    this.usbDevice.delayMinutes = buf[7];
                    this.usbDevice.durationDay = buf[8];
                    this.usbDevice.durationHour = buf[9];
                    // The duration in hours is days × 24 + hours, so 2 days and 5 hours give 53
                    // hours.
                    this.usbDevice.duration = TimeSpan.FromHours(this.usbDevice.durationDay * 24 + this.usbDevice.durationHour);
                    // Only minutes (byte 10) and seconds (byte 11) come from the device; the
                    // interval hour is always 0.
                    this.usbDevice.intervalHour = 0;
                    this.usbDevice.intervalMin = buf[10];
                    this.usbDevice.intervalSec = buf[11];
                    // Bytes 17 down to 12 form a "yy-M-d H:m:s" string. Parsing runs only when the
                    // month byte 16 is nonzero and the year byte 17 is not 255. Otherwise
                    // `settingTime` keeps whatever it already held, and a failed parse resets it
                    // to `default(DateTime)`.
                    string timeText = buf[17].ToString() + "-" + buf[16].ToString() + "-" + buf[15].ToString() + " " + buf[14].ToString() + ":" + buf[13].ToString() + ":" + buf[12].ToString();
                    if (buf[16] > 0 && buf[17] != 255)
                    {
                        try
                        {
                            this.usbDevice.settingTime = DateTime.ParseExact(timeText, "yy-M-d H:m:s", CultureInfo.InvariantCulture);
                        }
                        catch
                        {
                            this.usbDevice.settingTime = default(DateTime);
                        }
                    }
                    // The zone name is the 18 bytes from offset 18 with NULs trimmed. The first
                    // system zone whose Id contains that text is chosen. Empty text matches
                    // nothing.
                    string zoneText = Encoding.ASCII.GetString(buf, 18, 18).Trim('\0');
                    foreach (TimeZoneInfo timeZoneInfo in TimeZoneInfo.GetSystemTimeZones())
                    {
                        if (zoneText.Length > 0 && timeZoneInfo.Id.Contains(zoneText))
                        {
                            this.usbDevice.timezoneID = timeZoneInfo.Id;
                            break;
                        }
                    }
                    // Falls back to the local zone only while `timezoneID` is still null, so a
                    // value already stored on `usbDevice` survives a failed match.
                    if (this.usbDevice.timezoneID == null)
                    {
                        this.usbDevice.timezoneID = TimeZoneInfo.Local.Id;
                    }
                    // The 20 description bytes at offset 36 are not trimmed, so trailing NULs
                    // remain in the string.
                    this.usbDevice.description = Encoding.ASCII.GetString(buf, 36, 20);
                    // The counter is 24 bits, with byte 59 lowest and byte 61 highest: 61 = 0, 60
                    // = 1, 59 = 2 gives 258. The serial is then the character from byte 62, then
                    // bytes 58 and 57 as two digits each, then the counter padded to five digits.
                    // For example 'X', 3, 12 and 258 give "X0312" followed by "00258".
                    double counter = buf[61] * Math.Pow(2.0, 16.0) + buf[60] * Math.Pow(2.0, 8.0) + buf[59];
                    this.usbDevice.serialNumber = ((char)buf[62]).ToString() + buf[58].ToString("00") + buf[57].ToString("00") + counter.ToString("00000");
                    // Firmware byte 3 is shown as "v3.0".
                    this.usbDevice.firmwareString = "v" + buf[56].ToString() + ".0";
                    // The second command, 209, reuses the same buffer. Its reply is decoded with
                    // the same validity checks and layout as the setting time: start time in bytes
                    // 6 down to 1, stop time in bytes 12 down to 7.
                    buf[0] = 1;
                    buf[1] = 209;
                    HIDAPI.hidWrite(this.device, buf, buf.Length);
                    buf[0] = 2;
                    HIDAPI.hidReadTimeout(this.device, buf, buf.Length, 3000);
                    if (buf[5] > 0 && buf[6] != 255)
                    {
                        try
                        {
                            timeText = buf[6].ToString() + "-" + buf[5].ToString() + "-" + buf[4].ToString() + " " + buf[3].ToString() + ":" + buf[2].ToString() + ":" + buf[1].ToString();
                            this.usbDevice.startTime = DateTime.ParseExact(timeText, "yy-M-d H:m:s", CultureInfo.InvariantCulture);
                        }
                        catch
                        {
                            this.usbDevice.startTime = default(DateTime);
                        }
                    }
                    if (buf[11] > 0 && buf[12] != 255)
                    {
                        try
                        {
                            timeText = buf[12].ToString() + "-" + buf[11].ToString() + "-" + buf[10].ToString() + " " + buf[9].ToString() + ":" + buf[8].ToString() + ":" + buf[7].ToString();
                            this.usbDevice.stopTime = DateTime.ParseExact(timeText, "yy-M-d H:m:s", CultureInfo.InvariantCulture);
                        }
                        catch
                        {
                            this.usbDevice.stopTime = default(DateTime);
                        }
                    }
                    // Byte 13 of the second reply holds the `maxDataPexo` value.
                    this.usbDevice.maxDataPexo = buf[13];
                    this.usbDevice.runMode = "Record to End";
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
                finally
                {
                    HIDAPI.hidClose(this.device);
                }
            }
        }
    }
}
