using System;
using System.Globalization;
using System.Windows.Forms;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.ExceptionServices;
using System.Text;
using System.Threading;
using Zalrorex;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Security;

namespace Zalrorex
{
    internal partial class GlobalFunction
    {
        public DateTime ReadCMDate(string devicePath, string deviceType)
        {
            byte[] array = new byte[64];
            // Each call opens the path into the shared device field and closes it in finally, so
            // only one call at a time can use the field.
            this.device = HIDAPI.hidOpenPath(devicePath);
            DateTime result;
            if (this.device != IntPtr.Zero)
            {
                try
                {
                    array[0] = 1;
                    array[1] = 191;
                    HIDAPI.hidWrite(this.device, array, 64);
                    Thread.Sleep(100);
                    HIDAPI.hidReadTimeout(this.device, array, 64, 5000);
                    Thread.Sleep(100);
                    // Reply layout: byte 1 is seconds, 2 is minutes, 3 is hours, 4 is the day, 5
                    // is the month and 6 is the year minus 2000. An out-of-range field throws, and
                    // the catch turns that into default(DateTime).
                    this.usbDevice.startOfGraph = new DateTime((int)((short)(array[6] + 2000)), (int)array[5], (int)array[4], (int)array[3], (int)array[2], (int)array[1]);
                    result = this.usbDevice.startOfGraph;
                    return result;
                }
                catch
                {
                    result = default(DateTime);
                    return result;
                }
                finally
                {
                    HIDAPI.hidClose(this.device);
                }
            }
            result = default(DateTime);
            return result;
        }

        public bool CheckRdsta_OK(string devicePath)
        {
            byte[] array = new byte[64];
            this.device = HIDAPI.hidOpenPath(devicePath);
            bool result;
            if (this.device != IntPtr.Zero)
            {
                try
                {
                    array[0] = 1;
                    array[1] = 192;
                    HIDAPI.hidWrite(this.device, array, 64);
                    HIDAPI.hidReadTimeout(this.device, array, 64, 3000);
                    string @string = Encoding.ASCII.GetString(array);
                    // If the marker is missing, control leaves the try and the method returns
                    // false. Any exception also gives false, without a message.
                    if (@string.Contains("rdsta"))
                    {
                        result = true;
                        return result;
                    }
                }
                catch
                {
                    result = false;
                    return result;
                }
                finally
                {
                    HIDAPI.hidClose(this.device);
                }
            }
            result = false;
            return result;
        }

        public bool CheckLN2Pexo33(string devicePath)
        {
            byte[] array = new byte[14];
            this.device = HIDAPI.hidOpenPath(devicePath);
            bool result;
            if (this.device != IntPtr.Zero)
            {
                try
                {
                    array[0] = 1;
                    array[1] = 52;
                    array[2] = 1;
                    array[3] = 14;
                    array[4] = 3;
                    HIDAPI.hidWrite(this.device, array, 14);
                    HIDAPI.hidReadTimeout(this.device, array, 14, 5000);
                    // The model is recognised only when reply byte 2 equals 68.
                    if (array[2] == 68)
                    {
                        result = true;
                        return result;
                    }
                    result = false;
                    return result;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                    result = false;
                    return result;
                }
                finally
                {
                    HIDAPI.hidClose(this.device);
                }
            }
            result = false;
            return result;
        }

        public bool CheckLN2Pexo65(string devicePath)
        {
            byte[] array = new byte[14];
            this.device = HIDAPI.hidOpenPath(devicePath);
            bool result;
            if (this.device != IntPtr.Zero)
            {
                try
                {
                    array[0] = 1;
                    array[1] = 52;
                    array[2] = 1;
                    array[3] = 14;
                    array[4] = 3;
                    HIDAPI.hidWrite(this.device, array, 10);
                    HIDAPI.hidReadTimeout(this.device, array, 10, 5000);
                    // Byte 2 equal to 34 identifies this model. As a side effect, deviceType is
                    // set to "PEXO65LN".
                    if (array[2] == 34)
                    {
                        this.usbDevice.deviceType = "PEXO65LN";
                        result = true;
                        return result;
                    }
                    result = false;
                    return result;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                    result = false;
                    return result;
                }
                finally
                {
                    HIDAPI.hidClose(this.device);
                }
            }
            result = false;
            return result;
        }

        /// <summary>
        /// Compares the XOR of data[1] through data[length - 1] with the byte at data[length]. Byte
        /// 0 is not included. For example, with length 3, bytes 0x12 and 0x34 XOR to 0x26, so
        /// data[3] must be 0x26. The method returns false when the buffer has no byte at index
        /// length.
        /// </summary>
        public bool CheckSumXor(byte[] data, int length)
        {
            int num = 0;
            bool result;
            if (data.Length <= length)
            {
                result = false;
            }
            else
            {
                for (int i = 1; i < length; i++)
                {
                    num ^= (int)data[i];
                }

                num &= 255;
                if (num == (int)data[length])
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

        [HandleProcessCorruptedStateExceptions]
        public bool CheckConnect(string devicePath)
        {
            byte[] array = new byte[64];
            this.device = HIDAPI.hidOpenPath(devicePath);
            Thread.Sleep(100);
            bool result;
            if (this.device != IntPtr.Zero)
            {
                try
                {
                    array[0] = 1;
                    array[1] = 168;
                    HIDAPI.hidWrite(this.device, array, 64);
                    HIDAPI.hidReadTimeout(this.device, array, 64, 5000);
                    string @string = Encoding.ASCII.GetString(array);
                    // The logger is accepted only when its ASCII reply contains "PEXO-41".
                    if (@string.Contains("PEXO-41"))
                    {
                        result = true;
                        return result;
                    }
                    result = false;
                    return result;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                    result = false;
                    return result;
                }
                finally
                {
                    HIDAPI.hidClose(this.device);
                }
            }
            result = false;
            return result;
        }

        /// <summary>
        /// Keeps the first 15 and the last 3 characters and drops the middle, giving exactly 18
        /// characters. For example, a 30-character ID loses 12 characters starting at index 15. The
        /// ID must be at least 18 characters long, or Remove throws ArgumentOutOfRangeException.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        public static string Get18bytesTimezone(string timezoneID)
        {
            return timezoneID.Remove(15, timezoneID.Length - 15 - 3);
        }

        public bool checkTheEnd(string devicePath, string deviceType)
        {
            this.device = HIDAPI.hidOpenPath(devicePath);
            bool result;
            if (this.device != IntPtr.Zero)
            {
                try
                {
                    byte[] array = new byte[60];
                    array[0] = 1;
                    // Each group of models uses its own command and its own reply test for a
                    // finished recording. Any model not listed returns false.
                    if (deviceType == "PX27RTD" || deviceType == "PX27LN2" || deviceType == "PEXO-20" || deviceType == "27RTDRF" || deviceType == "27LN2RF" || deviceType == "27RTD8K" || deviceType == "27LN28K")
                    {
                        array[1] = 216;
                        array[2] = 0;
                        HIDAPI.hidWrite(this.device, array, array.Length);
                        HIDAPI.hidReadTimeout(this.device, array, array.Length, 3000);
                        string @string = Encoding.ASCII.GetString(array);
                        if (@string.Contains("THE END"))
                        {
                            result = true;
                            return result;
                        }
                        result = false;
                        return result;
                    }
                    else if (deviceType == "PEXO-45" || deviceType == "PEXO-47" || deviceType == "PEXO-48N_RTD2" || deviceType == "PEXO48B" || deviceType == "PEXO-63" || deviceType == "PEXO-48" || deviceType == "PEXO48RHBLE" || deviceType == "PEXO20NEW" || deviceType == "PEXO-53A" || deviceType == "PEXO53RH" || deviceType == "PEXO-57" || deviceType == "PEXO48T" || deviceType == "PEXO-59" || deviceType == "PEXO-59T" || deviceType == "PEXO48LN2BLE")
                    {
                        array[1] = 208;
                        HIDAPI.hidWrite(this.device, array, array.Length);
                        HIDAPI.hidReadTimeout(this.device, array, array.Length, 3000);
                        // This group reports a finished recording only when bytes 1 and 2 are both
                        // 16.
                        if ((int)array[1] == 16 && (int)array[2] == 16)
                        {
                            result = true;
                            return result;
                        }
                        result = false;
                        return result;
                    }
                    else if (deviceType == "PEXO33N" || deviceType == "PEXO-41" || deviceType == "PEXO-65" || deviceType == "PEXO-65N" || deviceType == "PEXO65LN" || deviceType == "PEXO65LN2")
                    {
                        array[0] = 1;
                        array[1] = 194;
                        array[2] = 1;
                        array[3] = 2;
                        HIDAPI.hidWrite(this.device, array, 10);
                        array[0] = 2;
                        HIDAPI.hidReadTimeout(this.device, array, array.Length, 3000);
                        string string2 = Encoding.ASCII.GetString(array);
                        // In this two-step exchange, the first reply must say the logger is
                        // present. Only then is the second command sent, and its bytes 2 and 3
                        // must both be 16.
                        if (string2.Contains("rdlogerr") && string2.Contains("nodevice"))
                        {
                            result = false;
                            return result;
                        }
                        // If the first reply has neither marker, control falls out of the branch
                        // and the method returns false.
                        if (string2.Contains("pexo run") || string2.Contains("deviceok"))
                        {
                            Thread.Sleep(300);
                            array[0] = 1;
                            array[1] = 194;
                            array[2] = 2;
                            array[3] = 1;
                            HIDAPI.hidWrite(this.device, array, 10);
                            Thread.Sleep(20);
                            array[0] = 2;
                            HIDAPI.hidReadTimeout(this.device, array, array.Length, 5000);
                            if ((int)array[3] == 16 && (int)array[2] == 16)
                            {
                                result = true;
                                return result;
                            }
                            result = false;
                            return result;
                        }
                    }
                    else if (deviceType == "PEXO-64")
                    {
                        array[1] = 209;
                        HIDAPI.hidWrite(this.device, array, 10);
                        Thread.Sleep(20);
                        array[0] = 2;
                        HIDAPI.hidReadTimeout(this.device, array, array.Length, 5000);
                        // PEXO-64 signals a finished recording with byte 15 equal to 17.
                        if (array[15] == 17)
                        {
                            result = true;
                            return result;
                        }
                        result = false;
                        return result;
                    }
                    result = false;
                    return result;
                }
                catch
                {
                    result = false;
                    return result;
                }
                finally
                {
                    HIDAPI.hidClose(this.device);
                }
            }
            result = false;
            return result;
        }

        public void readSettingPx64(string devicePath)
        {
            this.device = HIDAPI.hidOpenPath(devicePath);
            if (this.device != IntPtr.Zero)
            {
                try
                {
                    this.initlogChannel();
                    // This method uses a 65-byte buffer, while the other commands use 64 or fewer
                    // bytes.
                    byte[] array = new byte[65];
                    array[0] = 1;
                    array[1] = 208;
                    HIDAPI.hidWrite(this.device, array, array.Length);
                    array[0] = 2;
                    HIDAPI.hidReadTimeout(this.device, array, array.Length, 3000);
                    this.usbDevice.UsageMode = "Multiple Use";
                    // A unit code other than 172 or 175 leaves channel 0 with whatever
                    // initlogChannel set.
                    if (array[1] == 172)
                    {
                        this.usbDevice.myChannelInfo[0].channelUnit = "Celsius";
                        this.usbDevice.myChannelInfo[0].Sensor = 1;
                        this.usbDevice.myChannelInfo[0].tempUnit = 172;
                    }
                    else if (array[1] == 175)
                    {
                        this.usbDevice.myChannelInfo[0].channelUnit = "Fahrenheit";
                        this.usbDevice.myChannelInfo[0].Sensor = 1;
                        this.usbDevice.myChannelInfo[0].tempUnit = 175;
                    }
                    if (array[2] == 2)
                    {
                        this.usbDevice.stopKey = "Yes";
                    }
                    else
                    {
                        this.usbDevice.stopKey = "No";
                    }
                    this.usbDevice.myChannelInfo[0].channelName = "Ambient Temperature";
                    // The alarm limits are 16-bit little-endian values, so bytes 0xFA, 0x00 give a
                    // raw value of 250 before conversion.
                    this.usbDevice.myChannelInfo[0].channelHA = (double)this.convertTemFrom16bit(array[3] + array[4] * 256, 10);
                    this.usbDevice.myChannelInfo[0].channelLA = (double)this.convertTemFrom16bit(array[5] + array[6] * 256, 10);
                    // A high alarm of exactly 200.0 marks the channel as having no alarm.
                    if (this.usbDevice.myChannelInfo[0].channelHA == 200.0)
                    {
                        this.usbDevice.myChannelInfo[0].hasAlarm = false;
                    }
                    else
                    {
                        this.usbDevice.myChannelInfo[0].hasAlarm = true;
                    }
                    this.usbDevice.delayMinutes = (int)array[7];
                    this.usbDevice.durationDay = (int)array[8];
                    this.usbDevice.durationHour = (int)array[9];
                    // Days and hours add into a single span, so 2 days and 5 hours become 53
                    // hours.
                    this.usbDevice.duration = TimeSpan.FromHours((double)(this.usbDevice.durationDay * 24 + this.usbDevice.durationHour));
                    this.usbDevice.intervalHour = 0;
                    this.usbDevice.intervalMin = (int)array[10];
                    this.usbDevice.intervalSec = (int)array[11];
                    string text = array[17].ToString() + "-" + array[16].ToString() + "-" + array[15].ToString() + " " + array[14].ToString() + ":" + array[13].ToString() + ":" + array[12].ToString();
                    // Parsing is skipped when the month is 0 or the year byte is 255, and
                    // settingTime then keeps its previous value. A combination that DateTime
                    // cannot represent is caught and becomes default(DateTime).
                    if (array[16] > 0 && array[17] != 255)
                    {
                        try
                        {
                            // "yy" resolves the century through the invariant calendar's
                            // two-digit-year rule, not by adding 2000.
                            this.usbDevice.settingTime = DateTime.ParseExact(text, "yy-M-d H:m:s", CultureInfo.InvariantCulture);
                        }
                        catch
                        {
                            this.usbDevice.settingTime = default(DateTime);
                        }
                    }
                    // Bytes 18 to 35 hold an 18-character zone text, the same length that
                    // Get18bytesTimezone produces. Trailing NULs are trimmed before the search,
                    // and the first system zone whose Id contains the text wins.
                    string @string = Encoding.ASCII.GetString(array, 18, 18).Trim('\0');
                    TimeZoneInfo[] systemTimeZones = TimeZoneInfo.GetSystemTimeZones().ToArray();
                    for (int j = 0; j < systemTimeZones.Length; j++)
                    {
                        TimeZoneInfo timeZoneInfo = systemTimeZones[j];
                        if (@string.Length > 0 && timeZoneInfo.Id.Contains(@string))
                        {
                            this.usbDevice.timezoneID = timeZoneInfo.Id;
                            break;
                        }
                    }
                    // The local zone is used only when timezoneID is still null, so a value left
                    // by an earlier read is kept.
                    if (this.usbDevice.timezoneID == null)
                    {
                        this.usbDevice.timezoneID = TimeZoneInfo.Local.Id;
                    }
                    // The description takes a fixed 20 bytes and is not trimmed, so trailing NULs
                    // stay in the string.
                    this.usbDevice.description = Encoding.ASCII.GetString(array, 36, 20);
                    // The serial counter is a 24-bit little-endian value in bytes 59 to 61, padded
                    // to at least five digits. For example, byte 62 = 65 ('A'), byte 58 = 3, byte
                    // 57 = 12 and bytes 59 to 61 = 0x39, 0x30, 0x00 give 12345 and the serial
                    // "A031212345".
                    double num = (double)array[61] * Math.Pow(2.0, 16.0) + (double)array[60] * Math.Pow(2.0, 8.0) + (double)array[59];
                    string text2 = num.ToString("00000");
                    this.usbDevice.serialNumber = ((char)array[62]).ToString() + array[58].ToString("00") + array[57].ToString("00") + text2;
                    // Byte 56 becomes the major number, so 3 gives "v3.0".
                    this.usbDevice.firmwareString = "v" + array[56].ToString() + ".0";
                    array[0] = 1;
                    // The second command reuses the same buffer. Its reply carries the start time
                    // in bytes 1 to 6, the stop time in bytes 7 to 12 and a count in byte 13, all
                    // guarded the same way as the setting time.
                    array[1] = 209;
                    HIDAPI.hidWrite(this.device, array, array.Length);
                    array[0] = 2;
                    HIDAPI.hidReadTimeout(this.device, array, array.Length, 3000);
                    if (array[5] > 0 && array[6] != 255)
                    {
                        try
                        {
                            text = array[6].ToString() + "-" + array[5].ToString() + "-" + array[4].ToString() + " " + array[3].ToString() + ":" + array[2].ToString() + ":" + array[1].ToString();
                            this.usbDevice.startTime = DateTime.ParseExact(text, "yy-M-d H:m:s", CultureInfo.InvariantCulture);
                        }
                        catch
                        {
                            this.usbDevice.startTime = default(DateTime);
                        }
                    }
                    if (array[11] > 0 && array[12] != 255)
                    {
                        try
                        {
                            text = array[12].ToString() + "-" + array[11].ToString() + "-" + array[10].ToString() + " " + array[9].ToString() + ":" + array[8].ToString() + ":" + array[7].ToString();
                            this.usbDevice.stopTime = DateTime.ParseExact(text, "yy-M-d H:m:s", CultureInfo.InvariantCulture);
                        }
                        catch
                        {
                            this.usbDevice.stopTime = default(DateTime);
                        }
                    }
                    this.usbDevice.maxDataPexo = (int)array[13];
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
