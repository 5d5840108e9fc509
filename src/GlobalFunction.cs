/*
 * Collects helpers for a desktop tool that talks to temperature and humidity data loggers over USB
 * HID. It covers device discovery, per-model lookup tables, unit and raw-value conversion, JSON
 * file I/O and one-shot command exchanges. Each device command method opens the HID path into the
 * shared device field, writes a request whose byte 0 is 1 and byte 1 the command, and reads a
 * reply into a buffer, usually after setting byte 0 to 2 or 3. It then closes the handle in a
 * finally block and judges success by ASCII text in the reply. getDeviceList supplies the paths
 * those methods take, and the model string decides which command family each method uses; status,
 * channel setup and packet sizing write results into the shared usbDevice object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Security.Cryptography;
using System.IO;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using System.Security.Principal;
using System.Runtime.ExceptionServices;
using System.Security;
using System.Management;
using Newtonsoft.Json;

namespace Zalrorex
{
    [System.Security.SecurityCritical]
    partial class GlobalFunction
    {
        /// <summary>
        /// Native HID handle for the current exchange; every device method overwrites it with
        /// hidOpenPath and closes it in a finally block, so no device stays open between calls.
        /// </summary>
        public IntPtr device;
        public static string language;
        String strTimezoneEnd;
        bool lastpackethas0x80;
        /* gets the system timer */
        [DllImport("winmm.dll")]
        public static extern uint timeGetTime();
        public byte[] StringToByteArray(string hex)
        {
            // Takes each even index and parses the two characters there as one base-16 byte, so
            // "0AFF" gives {0x0A, 0xFF}; an odd-length string makes the last Substring run past
            // the end and throw, and a non-hex pair throws a FormatException.
            return Enumerable.Range(0, hex.Length)
                             .Where(x => x % 2 == 0)
                             .Select(x => Convert.ToByte(hex.Substring(x, 2), 16))
                             .ToArray();
        }

        public bool CheckTwoChannel(string deviceType)
        {
            // Matches the codes 20, 48, 27, 47 and 63 anywhere in the name, so PEXO20NEW, PEXO48B,
            // PX27RTD or 27LN28K all count as two-channel, while PEXO-59 and the PEXO65LN pair
            // need an exact match; PEXO-59T therefore returns false.
            if (deviceType.Contains("20") || deviceType.Contains("48") || deviceType == "PEXO-59" || deviceType.Contains("27") ||  deviceType.Contains("47") || deviceType.Contains("63") || deviceType == "PEXO65LN" || deviceType == "PEXO65LN2")
            {
                return true;
            }
            return false;
        }

        public void initlogChannel()
        {
            // Replaces the shared channel list rather than appending, so channel data already
            // collected is dropped; channel 1 always exists with sensor 1 and unit code 172.
            usbDevice.myChannelInfo = new List<channelInfo>();
            channelInfo tempChannel = new channelInfo();
            tempChannel.Sensor = 1;
            tempChannel.tempUnit = 172;
            usbDevice.myChannelInfo.Add(tempChannel);
            // PEXO48T passes CheckTwoChannel through its "48" substring but is kept to one channel
            // here; every other two-channel model gets a second entry.
            if (CheckTwoChannel(usbDevice.deviceType) && usbDevice.deviceType != "PEXO48T")
            {
                channelInfo Channel2 = new channelInfo();
                Channel2.tempUnit = 172;
                Channel2.Sensor = 1;
                // For these humidity-capable models the second channel switches to sensor 2, unit
                // code 0 and a %RH unit, replacing the temperature defaults set just above.
                if (usbDevice.deviceType == "PEXO48RHBLE" || usbDevice.deviceType == "PEXO20NEW" || usbDevice.deviceType == "PEXO-47")
                {
                    Channel2.tempUnit = 00;
                    Channel2.Sensor = 2;
                    Channel2.channelUnit = "%RH";
                }
                usbDevice.myChannelInfo.Add(Channel2);
            }
        }
        static public List<USBDeviceInfo> GetUSBDevices()
        {
            List<USBDeviceInfo> devices = new List<USBDeviceInfo>();

            ManagementObjectCollection collection;
            // Asks WMI for disk drives whose interface is USB; the searcher is disposed once Get
            // returns, and the returned collection is enumerated afterwards and disposed
            // separately at the end.
            using (var searcher = new ManagementObjectSearcher(@"SELECT * FROM Win32_DiskDrive WHERE InterfaceType='USB'"))
                collection = searcher.Get();

            foreach (var device in collection)
            {
                // Each property is cast straight to string, so a property that WMI reports as null
                // reaches the USBDeviceInfo constructor as null.
                devices.Add(new USBDeviceInfo(
                (string)device.GetPropertyValue("DeviceID"),
                (string)device.GetPropertyValue("PNPDeviceID"),
                (string)device.GetPropertyValue("Description"),
                (string)device.GetPropertyValue("Manufacturer"),
                (string)device.GetPropertyValue("SerialNumber"),
                (string)device.GetPropertyValue("MediaType"),
                (string)device.GetPropertyValue("Model")
                ));
            }
            collection.Dispose();
            return devices;
        }

        public void getTimeZone(System.Windows.Forms.ComboBox cb)
        {
            // Appends one item per system time zone, with the display name as text and the zone Id
            // as value; the list is not cleared first, so a second call adds duplicates.
            foreach (TimeZoneInfo z in TimeZoneInfo.GetSystemTimeZones())
            {
                ComboboxItem item = new ComboboxItem();
                item.Text = z.DisplayName;
                item.Value = z.Id;
                cb.Items.Add(item);
            }
        }
        public void getTimeZone(System.Windows.Forms.ToolStripComboBox cb)
        {
            // Same fill as the ComboBox overload; a separate overload is needed because
            // ToolStripComboBox is a tool strip host, not a ComboBox.
            foreach (TimeZoneInfo z in TimeZoneInfo.GetSystemTimeZones())
            {
                ComboboxItem item = new ComboboxItem();
                item.Text = z.DisplayName;
                item.Value = z.Id;
                cb.Items.Add(item);
            }
        }
        /// <summary>
        /// convert C to F
        /// </summary>
        /// <param name="number"></param>
        /// <returns></returns>
        public double ConvertC2F(double number)
        {
            // Rounds to one decimal after the standard conversion, so 37 becomes 98.6 and -40
            // stays -40.
            return Math.Round(number * 1.8 + 32, 1);
        }

        /// <summary>
        /// convert F to C
        /// </summary>
        /// <param name="number"></param>
        /// <returns></returns>
        public double ConvertF2C(double number)
        {
            // Inverse of ConvertC2F, rounded to one decimal, so 98.6 gives 37 and 212 gives 100;
            // because both directions round, a round trip can move a value by a tenth (36.95 goes
            // to 98.5 and back to 36.9).
            return Math.Round((number - 32) * 5 / 9, 1);
        }
        public double CalculateDewPoint(double Temperature, double RelativeHumidity, string TempUnit)
        {
            double e;
            double Numerator;
            double Denominator;

            // Magnus-type formula: e is the actual vapour pressure in hPa, the saturation pressure
            // at the temperature times humidity as a fraction. The fraction is ln(e/6.112)
            // rearranged: 440.1 is 243.12 times ln 6.112 and 19.43 is 17.62 plus ln 6.112. Any
            // unit string without "Celsius" is treated as Fahrenheit.
            if (TempUnit.Contains("Celsius"))
            {
                // Example: 25 degrees at 50 %RH gives e of about 15.8 and ln e about 2.76, so the
                // numerator is about 230.9, the denominator about 16.67 and the dew point about
                // 13.9. A humidity of 0 makes Math.Log return negative infinity and the result
                // NaN.
                e = RelativeHumidity * .01 * 6.112 * Math.Exp(17.62 * Temperature / (Temperature + 243.12));
                Numerator = 243.12 * Math.Log(e) - 440.1;
                Denominator = 19.43 - Math.Log(e);
                return Numerator / Denominator;
            }
            else
            {
                // Fahrenheit input is converted to Celsius, run through the same formula and
                // converted back, so the dew point comes out in the unit the caller passed.
                Temperature = (Temperature - 32) / 1.8;
                e = RelativeHumidity * .01 * 6.112 * Math.Exp(17.62 * Temperature / (Temperature + 243.12));
                Numerator = 243.12 * Math.Log(e) - 440.1;
                Denominator = 19.43 - Math.Log(e);
                return ((Numerator / Denominator) * 1.8) + 32;
            }
        }
        public double GetMaxPacket(string deviceType)
        {
            // Stays 0 for any model not listed, and usbDevice.maxDataPexo then keeps its previous
            // value.
            double temp = 0;
            // Each branch stores the model's data capacity in usbDevice.maxDataPexo as a side
            // effect and returns a packet count derived from it. Most groups divide by 15 values
            // per packet and the PEXO33N group by 64, and some groups add a few extra packets.
            if ((deviceType == "27RTDRF") || (deviceType == "27LN2RF") || (deviceType == "PX27RTD") || (deviceType == "PX27LN2"))
            {
                usbDevice.maxDataPexo = 65242;
                temp = Math.Ceiling(usbDevice.maxDataPexo / 15);
            }
            else if (deviceType == "27RTD8K" || deviceType == "27LN28K" || deviceType == "PEXO-47" || deviceType == "PEXO-48" || deviceType == "PEXO48RHBLE" || deviceType == "PEXO48T" || deviceType == "PEXO-48N_RTD2" || deviceType == "PEXO-59" || deviceType== "PEXO-59T")
            {
                usbDevice.maxDataPexo = 7833;
                temp = Math.Ceiling(usbDevice.maxDataPexo / 15);
            }
            else if (deviceType == "PEXO48B"  || deviceType == "PEXO-63" || deviceType == "PEXO48LN2BLE")
            {
                usbDevice.maxDataPexo = 32400;
                temp = Math.Ceiling(usbDevice.maxDataPexo / 15) + 2;
            }
            //32k commond all channel 
            else if (deviceType == "PEXO-20" || deviceType == "PEXO20NEW")
            {
                usbDevice.maxDataPexo = 32000;
                temp = Math.Ceiling(usbDevice.maxDataPexo / 15);
            }
            else if (deviceType == "PEXO33N" || deviceType == "PEXO-41" || deviceType == "PEXO-65"  || deviceType == "PEXO-65N")
            {
                usbDevice.maxDataPexo = 7788;
                temp = Math.Ceiling(usbDevice.maxDataPexo / 64)+1;
            }
            else if (deviceType == "PEXO65LN" || deviceType == "PEXO65LN2")
            {
                // Here the division is done in floating point over two channels of 7788 values:
                // 15576 / 64 is 243.375, rounded up to 244, plus 2 gives 246.
                temp = Math.Ceiling(7788 * 2 / 64.0) + 2;
                usbDevice.maxDataPexo = 7788;
            }
            else if (deviceType == "PEXO-45" || deviceType == "PEXO-53A" || deviceType == "PEXO-57")
            {
                // Halves the capacity before dividing by 15: 7788 / 2 is 3894, divided by 15 is
                // 259.6, rounded up to 260, plus 1 gives 261.
                temp = Math.Ceiling(7788 / 2.0 / 15) + 1;
                usbDevice.maxDataPexo = 7788;
            }
            return temp;
        }
        public string GetMemorySize(string deviceType)
        {
            // Returns a display string describing memory for each model; an unknown model yields a
            // single space rather than an empty string.
            if (deviceType == "PX27RTD" || deviceType == "PX27LN2" || deviceType == "27RTDRF" || deviceType == "27LN2RF")
            {
                return "64k data Thermistor, 64k data RTD";
            }
            else if (deviceType == "PEXO33N" || deviceType == "PEXO-41" || deviceType == "PEXO-65" || deviceType == "PEXO-65N" || deviceType == "PEXO-45" || deviceType == "PEXO-53A" || deviceType == "PEXO-57")
            {
                return "8k data Thermistor";
            }
            else if (deviceType == "PEXO-47" || deviceType == "PEXO-48" || deviceType == "PEXO48RHBLE" || deviceType == "PEXO48T" || deviceType == "PEXO-48N_RTD2" || deviceType == "PEXO-59" || deviceType == "PEXO-59T" || deviceType == "PEXO65LN" || deviceType=="PEXO65LN2")
            {
                return "8k data per channel";
            }
            else if (deviceType == "PEXO-20" || deviceType == "PEXO48B" || deviceType == "PEXO48LN2BLE" || deviceType == "PEXO-63" || deviceType == "PEXO20NEW")
            {
                return "32k data per channel";
            }
            else if (deviceType == "27RTD8K" || deviceType == "27LN28K")
            {
                return "8k data Thermistor, 8k data RTD";
            }
            else
            {
                return " ";
            }
        }
        public string getLoggerType(string deviceType)
        {
            // Maps a product code to its display name. Codes not listed here, such as PEXO-59,
            // PEXO-63 or PEXO-65, return an empty string even though getDeviceList gives them
            // labels. PX27RTD and 27RTDRF share one name, as do PX27LN2 and 27LN2RF.
            switch (deviceType)
            {
                case "PX27RTD":
                    return "EDL-RTD";
                case "27RTDRF":
                    return "EDL-RTD";
                case "PX27LN2":
                    return "EDL-LN2";
                case "27LN2RF":
                    return "EDL-LN2";
                case "27RTD8K":
                    return "EDL-RTD 8k";
                case "27LN28K":
                    return "EDL-LN2 8k";
                case "PEXO33N":
                    return "Maxilog";
                case "PEXO-41":
                    return "2C\\Temp LCD";
                case "PEXO-45":
                    return "3C\\TempUSB";
                case "PEXO-47":
                    return "3C\\TempRH";
                case "PEXO-20":
                    return "EDL-RH";
                case "Wifi Reader":
                    return "Wifi Reader";
                case "PEXO-48":
                    return "3C\\Temp LN2";
                case "PEXO-48N_RTD2":
                    return "3C\\Temp RTD2";
                case "PEXO48B":
                    return "3Ctemp LN2 Buzzer";
                case "PEXO-53A":
                    return "3C\\TempUSB NFC";
                case "PEXO-53RH":
                    return "3C\\TempRH NFC";
                case "PEXO-57":
                    return "Maxilog Temperature USB";
                case "Pexo35":
                    return "4S Logger";
                case "PEXO48RHBLE":
                    return "3CtempRH BLE";
                case "PEXO48LN2BLE":
                    return "3CtempLN2 BLE";
                case "PEXO48T":
                    return "3CtempUSB BLE";
                default:
                    return "";
            }
        }
        /// <summary>
        /// list all device connect to sfw
        /// </summary>
        /// <param name="cb"></param>
        public void getDeviceList(ComboBox cb)
        {
            // Clears the list first so it shows only the devices present now; each added item
            // carries the HID path as its value, which the other methods take as devicePath.
            cb.Items.Clear();
            // hidapi enumeration with vendor and product id 0 lists every HID device as a native
            // linked list; the head is kept so the whole list can be freed after the walk.
            IntPtr hidInfoPtr = HIDAPI.hidEnumerate(0, 0);
            IntPtr hidInfoHead = hidInfoPtr;
            while (hidInfoPtr != IntPtr.Zero)
            {
                // Copies the native node into a managed struct; its next pointer drives the loop
                // and its product string selects the label.
                HIDAPI.hid_device_info devInfo = (HIDAPI.hid_device_info)Marshal.PtrToStructure(hidInfoPtr, typeof(HIDAPI.hid_device_info));
                ComboboxItem item = new ComboboxItem();
                if (devInfo.product_string == "PX27RTD" || devInfo.product_string == "27RTDRF")
                {
                    item.Text = "EDL-RTD";
                }
                else if (devInfo.product_string == "PX27LN2" || devInfo.product_string == "27LN2RF")
                {
                    item.Text = "EDL-LN2";
                }
                else if (devInfo.product_string == "27RTD8K")
                {
                    item.Text = "EDL-RTD 8k";
                }
                else if (devInfo.product_string == "27LN28K")
                {
                    item.Text = "EDL-LN2 8k";
                }
                else if (devInfo.product_string == "PEXO33N")
                {
                    item.Text = "Maxilog";
                }
                else if (devInfo.product_string == "PEXO-41")
                {
                    item.Text = "2C\\Temp LCD";
                }
                else if (devInfo.product_string == "PEXO-65")
                {
                    item.Text = "PEXO-65";
                }
                else if (devInfo.product_string == "PEXO-65N")
                {
                    item.Text = "MicroDL2";
                }
                else if (devInfo.product_string == "PEXO65LN")
                {
                    item.Text = "PEXO65LN";
                }
                else if (devInfo.product_string == "PEXO-45")
                {
                    item.Text = "3C\\TempUSB";
                }
                else if (devInfo.product_string == "PEXO-47")
                {
                    item.Text = "3C\\TempRH";
                }
                else if (devInfo.product_string == "PEXO-20" || devInfo.product_string == "PEXO20NEW")
                {
                    item.Text = "EDL-RH";
                }
                else if (devInfo.product_string == "Wifi Reader")
                {
                    item.Text = "Wifi Reader";
                }
                else if (devInfo.product_string == "PEXO-48")
                {
                    item.Text = "3C\\Temp LN2";
                }
                else if (devInfo.product_string == "PEXO-48N_RTD2")
                {
                    item.Text = "3C\\Temp RTD2";
                }
                else if (devInfo.product_string == "PEXO48B")
                {
                    item.Text = " 3Ctemp LN2 Buzzer";
                }
                else if (devInfo.product_string == "PEXO-63")
                {
                    item.Text = "EDL-Lorawan";
                }
                else if (devInfo.product_string == "PEXO-53A")
                {
                    item.Text = "3C\\TempUSB NFC";
                }
                else if (devInfo.product_string == "PEXO-53RH")
                {
                    item.Text = "3C\\TempRH NFC";
                }
                else if (devInfo.product_string == "PEXO-57")
                {
                    item.Text = "Maxilog Temperature USB";
                }
                else if (devInfo.product_string == "PEXO-59")
                {
                    item.Text = "Maxilog RH USB";
                }
                else if (devInfo.product_string == "PEXO-59T")
                {
                    item.Text = "Maxilog Gen2";
                }
                else if (devInfo.product_string == "PEXO-64")
                {
                    item.Text = "Maxilog Hx";
                }
                else if (devInfo.product_string == "Pexo35 Custm HID")
                {
                    item.Text = "4S Logger";
                }
                else if (devInfo.product_string == "PEXO48LN2BLE")
                {
                    item.Text = "3CtempLN2 BLE";
                }
                else if (devInfo.product_string == "PEXO48RHBLE")
                {
                    // The label for this product string is decided by opening the device through
                    // ReadDevicePEXO48 during enumeration: a PEXO48T reply gets the USB
                    // temperature label and anything else the RH label.
                    item.Text = devInfo.product_string;
                    if (ReadDevicePEXO48(devInfo.path) == "PEXO48T")
                    {
                        item.Text = "3CtempUSB BLE";
                    }
                    else
                    {
                        item.Text = "3CtempRH BLE";
                    }
                }
                else if (devInfo.product_string == "PEXO-71")
                {
                    item.Text = "PEXO-71";
                }
                else
                {
                    // Unrecognised devices are skipped, but the pointer must still advance before
                    // continue, or the loop would revisit the same node forever.
                    hidInfoPtr = devInfo.next;
                    continue;
                }
                item.Value = devInfo.path;
                cb.Items.Add(item);
                hidInfoPtr = devInfo.next;
            }
            // Frees from the saved head, not from hidInfoPtr, which is IntPtr.Zero by the time the
            // loop ends.
            HIDAPI.hidFreeEnumeration(hidInfoHead);
        }

        /// <summary>
        /// The attribute lets the catch below receive corrupted-state exceptions, such as access
        /// violations raised inside the native HID calls, instead of the process ending outright.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        public string getDeviceWifiReader(string devicePath)
        {
            // Eight bytes: byte 0 is report id 1, bytes 1 and 2 carry the request, and the same
            // buffer receives the reply.
            byte[] packetData = new byte[8];
            device = HIDAPI.hidOpenPath(devicePath);
            if (device != IntPtr.Zero)
            {
                try
                {
                    packetData[0] = 0x01;
                    packetData[1] = 0xDA;
                    packetData[2] = 0x34;
                    HIDAPI.hidWrite(device, packetData, packetData.Length);
                    // Byte 0 is set to 2 before reading; Skip(1) drops it afterwards, so only the
                    // seven bytes after it form the returned text.
                    packetData[0] = 2;
                    HIDAPI.hidReadTimeout(device, packetData, packetData.Length, 3000);

                }
                catch (Exception ex)
                {
                    // Errors are shown to the user and swallowed, and finally still closes the
                    // handle, so the method returns whatever the buffer holds.
                    MessageBox.Show(ex.Message);

                }
                finally
                {
                    HIDAPI.hidClose(device);
                }
            }

            // If the path could not be opened the buffer is still all zero, so the result is seven
            // NUL characters rather than an error.
            packetData = packetData.Skip(1).ToArray();
            return System.Text.Encoding.ASCII.GetString(packetData);
        }

        public int DurationToInterval(int memory, int duration)
        {
            // Ceiling division giving the interval needed to spread duration over memory samples:
            // memory 100 and duration 250 give 2 with remainder 50, so 3; a memory of 0 throws
            // DivideByZeroException.
            if (duration % memory == 0)
                return duration / memory;
            else
            {
                return (duration / memory + 1);
            }
        }
        public int IntervalToDuration(int memory, int interval)
        {
            // Plain product: memory 100 and interval 3 give 300, so converting back from
            // DurationToInterval can exceed the original duration (250 in that example).
            return memory * interval;
        }

        /// <summary>
        /// convert temperature Celsius to 15bit
        /// </summary>
        /// <param name="num"></param>
        /// <param name="coefficient"></param>
        /// <returns></returns>
        public double convertTempTo15bit(double num, int coefficient)
        {
            // Scales to a fixed-point count and stores negatives as 15-bit two's complement: 25.3
            // at coefficient 10 gives 253, and -5 gives -50, stored as 32768 - 50 = 32718. Values
            // above 16383 saturate to 16383, and values below -16384 return 16384, the 15-bit
            // pattern of -16384. Results are not rounded, so 25.34 gives 253.4.
            num = num * coefficient;
            if (num > 16383) return 16383;
            else if (num < -16384) return 16384;
            else if (num < 0)
            {
                return (32768 + num);
            }
            else
                return num;
        }
        /// <summary>
        /// convert temperature Celsius to 16bit
        /// </summary>
        /// <param name="num"></param>
        /// <param name="coefficient"></param>
        /// <returns></returns>
        public double convertTempTo16bit(double num, int coefficient)
        {
            // 16-bit counterpart: -5 at coefficient 10 gives -50, stored as 65536 - 50 = 65486;
            // out-of-range values saturate to 32767 or to 32768, the 16-bit pattern of -32768.
            num = num * coefficient;
            if (num > 32767) return 32767;
            else if (num < -32768) return 32768;
            else if (num < 0)
            {
                return (65536 + num);
            }
            else
                return num;

        }
        /// <summary>
        ///  convert temperature 15bit to Celsius 
        /// </summary>
        /// <param name="num"></param>
        /// <param name="coefficient"></param>
        /// <returns></returns>
        public double convertTemFrom15bit(double num, int coefficient)
        {
            // Decodes the pattern written by convertTempTo15bit: up to 16383 is positive and
            // anything above has 32768 subtracted, so 32718 at coefficient 10 gives -5.0. Inputs
            // above 32767 are returned unchanged and negative inputs give 0.
            if (num > 32767) return num;
            else if (num < 0) return 0;
            else if (num <= 16383)
            {
                return (num / coefficient);
            }
            else
                return ((num - 32768) / coefficient);
        }

        /// <summary>
        /// convert temperature 16bit to Celsius 
        /// </summary>
        /// <param name="num"></param>
        /// <param name="coefficient"></param>
        /// <returns></returns>
        public double convertTemFrom16bit(double num, int coefficient)
        {
            // Decodes the 16-bit pattern: 65486 at coefficient 10 gives (65486 - 65536) / 10 =
            // -5.0. Values of 65535 or more come back unchanged, so 65535 passes through rather
            // than being read as -0.1.
            if (num >= 65535) return num;
            else if (num < 0) return 0;
            else if (num <= 32767)
            {
                return (num / coefficient);
            }
            else
                return ((num - 65536) / coefficient);
        }

        public double convertTemFrom15bitPx20(double num, int coefficient)
        {
            // Above 32767, values over 65280 other than 65534 are read against 65535, so 65530 at
            // coefficient 10 gives -0.5. Values up to 32868 are read against 32768, so 32800 gives
            // 3.2, and the rest, 65534 included, are returned unchanged. At or below 32767 it
            // behaves like convertTemFrom15bit.
            if (num > 32767)
            {
                if (num > 65280 && num != 65534)
                    return ((num - 65535) / coefficient);
                else if (num <= 32868)
                    return ((num - 32768) / coefficient);
                else
                    return num;
            }
            else if (num < 0) return 0;
            else if (num <= 16383)
            {
                return (num / coefficient);
            }
            else
                return ((num - 32768) / coefficient);
        }
        /// <summary>
        /// convert temperature Celsius to 12bit
        /// </summary>
        /// <param name="num"></param>
        /// <param name="coefficient"></param>
        /// <returns></returns>
        public double convertTempTo12bit(double num, int coefficient)
        {
            // 12-bit counterpart: -5 at coefficient 10 gives -50, stored as 4096 - 50 = 4046;
            // out-of-range values saturate to 2047 or to 2048, the 12-bit pattern of -2048.
            num = num * coefficient;
            if (num > 2047) return 2047;
            else if (num < -2048) return 2048;
            else if (num < 0)
            {
                return (4096 + num);
            }
            else
                return num;
        }
        /// <summary>
        /// convert two 12bit data from EDL Shipper Temp
        /// </summary>
        /// <param name="num"></param>
        /// <param name="coefficient"></param>
        /// <returns></returns>
        public double convertTemFrom12bit(double num, int coefficient)
        {
            // 10000 and 14096 are returned unchanged before any range test; any other value above
            // 4095 becomes 65535 and negatives become 0. Otherwise 4046 at coefficient 10 decodes
            // to (4046 - 4096) / 10 = -5.0.
            if (num == 10000 || num == 14096) return num;
            else if (num > 4095) return 65535;
            else if (num < 0) return 0;
            else if (num <= 2047)
            {
                return (num / coefficient);
            }
            else
                return ((num - 4096) / coefficient);
        }

        /// <summary>
        /// write data to file, overwrite or append data to file
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="filePath"></param>
        /// <param name="objectToWrite"></param>
        /// <param name="append"></param>
        public void WriteToJsonFile<T>(string filePath, T objectToWrite, bool append = false)
        {
            // Create mode truncates an existing file; append mode writes another JSON value after
            // the existing content with no separator between them.
            using (Stream stream = File.Open(filePath, append ? FileMode.Append : FileMode.Create))
            using (var streamWriter = new StreamWriter(stream))
            using (var jsonWriter = new JsonTextWriter(streamWriter))
            {
                var serializer = new JsonSerializer();
                serializer.Serialize(jsonWriter, objectToWrite);
            }
        }
        public T ReadFromJsonFile<T>(string filePath)
        {
            // Opens an existing file only, so a missing path throws FileNotFoundException; the
            // file stays open until deserialization with default Newtonsoft.Json settings
            // finishes.
            using (Stream stream = File.Open(filePath, FileMode.Open))
            using (var streamReader = new StreamReader(stream))
            using (var jsonReader = new JsonTextReader(streamReader))
            {
                var serializer = new JsonSerializer();
                return serializer.Deserialize<T>(jsonReader);
            }
        }

        public string CheckStatusPx64(string devicePath)
        {
            // One 60-byte buffer holds both the 0xA7 request and its reply. Byte 0 is not changed
            // before the read, and the whole buffer, byte 0 included, is returned as ASCII, so an
            // unopened device gives 60 NUL characters.
            byte[] feedbackData = new byte[60];
            device = HIDAPI.hidOpenPath(devicePath);
            if (device != IntPtr.Zero)
            {
                try
                {
                    feedbackData[0] = 0x1;
                    feedbackData[1] = 0xA7;
                    HIDAPI.hidWrite(device, feedbackData, feedbackData.Length);
                    HIDAPI.hidReadTimeout(device, feedbackData, feedbackData.Length, 3000);

                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
                finally
                {
                    HIDAPI.hidClose(device);
                }
            }
            return System.Text.Encoding.ASCII.GetString(feedbackData);
        }
        /// <summary>
        /// get device status
        /// </summary>
        /// <param name="devicePath"></param>
        /// <returns></returns>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        public string readStatusMCU(string devicePath, string deviceType)
        {
            // Ten bytes: byte 0 is the report id, byte 1 the command, and the reply overwrites the
            // same array.
            byte[] feedbackData = new byte[10];
            
            device = HIDAPI.hidOpenPath(devicePath);
            if (device != IntPtr.Zero)
            {
                try
                {
                    // The 27-series and PEXO-20 use command 0xD8 and read after byte 0 is set to
                    // 3; the longer PEXO list below uses 0xA7 with byte 0 set to 2. A model in
                    // neither list sends nothing, so the buffer stays zero.
                    if (deviceType == "PX27RTD" || deviceType == "PX27LN2" || deviceType == "PEXO-20" || deviceType == "27RTDRF" || deviceType == "27LN2RF" || deviceType == "27RTD8K" || deviceType == "27LN28K")
                    {
                        feedbackData[0] = 0x1;
                        feedbackData[1] = 0xD8;
                        feedbackData[2] = 0x0;
                        HIDAPI.hidWrite(device, feedbackData, feedbackData.Length);

                        feedbackData[0] = 3;
                        HIDAPI.hidReadTimeout(device, feedbackData, feedbackData.Length, 3000);
                    }
                    else if (deviceType == "PEXO33N" || deviceType == "PEXO-41" || deviceType == "PEXO-65" || deviceType == "PEXO-65N" || deviceType == "PEXO-45" 
                        || deviceType == "PEXO-47" || deviceType == "PEXO-48" || deviceType == "PEXO48RHBLE" || deviceType == "PEXO20NEW" || deviceType == "PEXO-53A"
                        || deviceType == "PEXO-48N_RTD2" || deviceType == "PEXO48B" || deviceType == "PEXO48LN2BLE" || deviceType == "PEXO-63" || deviceType == "PEXO-57"
                        || deviceType == "PEXO-59" || deviceType == "PEXO-59T" || deviceType == "PEXO-64" || deviceType == "PEXO65LN" || deviceType == "PEXO65LN2" 
                        || deviceType == "PEXO48T")
                    {
                        feedbackData[0] = 0x1;
                        feedbackData[1] = 0xA7;
                        HIDAPI.hidWrite(device, feedbackData, feedbackData.Length);
                        feedbackData[0] = 2;
                        HIDAPI.hidReadTimeout(device, feedbackData, feedbackData.Length, 3000);
                    }

                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);

                }
                finally
                {
                    HIDAPI.hidClose(device);
                }
            }

            // Skips byte 0 and strips backspace and NUL characters before matching; with no reply
            // this gives an empty string, which is then stored as the status.
            var result = System.Text.Encoding.ASCII.GetString(feedbackData, 1, feedbackData.Length - 1).Replace("\b", "").Replace("\0", "");
            
            // Order matters: a reply containing both "stop" or "end" and "run" is reported as
            // Stop, because this test comes first. All tests are substring matches, so any reply
            // containing "set" maps to installed unless an earlier keyword also appears.
            if (result.Contains("stop") || result.Contains("end"))
            {
                usbDevice.loggerStt = "Stop";
            }
            else if (result.Contains("run") || result.Contains("rem") || result.Contains("busy"))
            {
                usbDevice.loggerStt = "Running";
            }
            else if (result.Contains("set"))
            {
                usbDevice.loggerStt = "installed";
            }
            else if (result.Contains("idle"))
            {
                usbDevice.loggerStt = "Idle";
            }
            else
            {
                // Unrecognised replies are stored verbatim, so loggerStt can hold raw device text
                // as well as the four fixed labels.
                usbDevice.loggerStt = result;
            }
            return result;
        }
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        public string writeExtraSetting(string devicePath, string deviceType, byte[] extra)
        {
            // Sends the caller's buffer as it is, so it must already hold the report id and
            // command bytes; the reply is then read into the same array, replacing the caller's
            // data, and the whole buffer is returned as ASCII.
            device = HIDAPI.hidOpenPath(devicePath);
            if (device != IntPtr.Zero)
            {
                try
                {
                    HIDAPI.hidWrite(device, extra, extra.Length);

                    // Byte 0 is set to 3 before reading, the same reply convention readStatusMCU
                    // uses for the 27-series.
                    extra[0] = 3;
                    HIDAPI.hidReadTimeout(device, extra, extra.Length, 3000);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);

                }
                finally
                {
                    HIDAPI.hidClose(device);
                }
            }
            
            return System.Text.Encoding.ASCII.GetString(extra);
        }
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        void ReadAllEeprom(string devicePath, string deviceType)
        {
            device = HIDAPI.hidOpenPath(devicePath);
            byte[] feedbackData = new byte[64];
            if (device != IntPtr.Zero)
            {
                try
                {
                    // Walks addresses 0, 62, 124 and so on while they stay below 16383, which is
                    // 265 requests; each asks for 62 bytes and yields 31 values, 8215 in all,
                    // appended to channel 0.
                    for (int address = 0; address < 16383; address += 62)
                    {
                        // The request starts at byte 1: bytes 1 and 2 hold 0x01 and 0xBC, bytes 3
                        // and 4 the address low byte first, and byte 5 the length. Byte 0 is not
                        // set here, so after the first pass it holds whatever the previous reply
                        // left.
                        feedbackData[1] = 0x1;
                        feedbackData[2] = 0xBC;
                        feedbackData[3] = (byte)address;
                        feedbackData[4] = (byte)(address >> 8);
                        feedbackData[5] = 62;
                        HIDAPI.hidWrite(device, feedbackData, feedbackData.Length);
                        HIDAPI.hidReadTimeout(device, feedbackData, feedbackData.Length, 3000);

                        // Reads bytes 1 to 62 as little-endian pairs through the 15-bit decoder at
                        // coefficient 10, so bytes 0x32 and 0x00 give 50 and then 5.0.
                        // usbDevice.myChannelInfo must already contain channel 0 with a
                        // channelData list, or this throws into the catch.
                        for (int i = 1; i < 63; i += 2)
                        {
                            var temp = convertTemFrom15bit(feedbackData[i] + (feedbackData[i + 1] * 256), 10);
                            usbDevice.myChannelInfo[0].channelData.Add(temp);
                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
                finally
                {
                    HIDAPI.hidClose(device);
                }
            }
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        public int eraseLogger(string devicePath, string deviceType)
        {
            device = HIDAPI.hidOpenPath(devicePath);
            byte[] feedbackData = null;
            if (device != IntPtr.Zero)
            {
                try
                {
                    // 27-series and PEXO-20 erase with command 0xD1 in a 64-byte report and
                    // succeed when the reply within 5 seconds contains MRsOk; a half-second pause
                    // follows before 1 is returned.
                    if (deviceType == "PX27RTD" || deviceType == "PX27LN2" || deviceType == "PEXO-20" || deviceType == "27RTDRF" || deviceType == "27LN2RF" || deviceType == "27RTD8K" || deviceType == "27LN28K")
                    {
                        feedbackData = new byte[64];
                        feedbackData[0] = 0x1;
                        feedbackData[1] = 0xD1;
                        feedbackData[2] = 0x0;
                        HIDAPI.hidWrite(device, feedbackData, feedbackData.Length);

                        feedbackData[0] = 3;
                        HIDAPI.hidReadTimeout(device, feedbackData, feedbackData.Length, 5000);
                        if (System.Text.Encoding.ASCII.GetString(feedbackData).Contains("MRsOk"))
                        {
                            Thread.Sleep(500);
                            return 1;
                        }
                        else
                        {
                            return 0;
                        }
                    }
                    else if (deviceType == "PEXO33N" || deviceType == "PEXO-41" || deviceType == "PEXO-65" || deviceType == "PEXO-65N" || deviceType == "PEXO-45" || deviceType == "PEXO-47"
                        || deviceType == "PEXO-48" || deviceType == "PEXO48RHBLE" || deviceType == "PEXO20NEW" || deviceType == "PEXO-53A" || deviceType == "PEXO-48N_RTD2" 
                        || deviceType == "PEXO48B" || deviceType == "PEXO48LN2BLE" || deviceType == "PEXO-63" || deviceType == "PEXO48T" || deviceType == "PEXO-57" || deviceType == "PEXO-59" || deviceType=="PEXO-59T"
                        || deviceType=="PEXO65LN" || deviceType=="PEXO65LN2")
                    {
                        // The other PEXO models use a 10-byte 0xA0 request; the PEXO33N, PEXO-41
                        // and PEXO-65 groups also send 0x02 in byte 2, while the rest leave it 0.
                        feedbackData = new byte[10];
                        feedbackData[0] = 0x1;
                        feedbackData[1] = 0xA0;

                        if (deviceType == "PEXO33N" || deviceType == "PEXO-41" || deviceType == "PEXO-65" || deviceType == "PEXO-65N" || deviceType == "PEXO65LN" || deviceType == "PEXO65LN2")
                            feedbackData[2] = 0x02;
                        HIDAPI.hidWrite(device, feedbackData, feedbackData.Length);
                        // Waits a second after the request, then allows up to 10 seconds for the
                        // reply, which must contain mresetok for the method to return 1.
                        Thread.Sleep(1000);
                        feedbackData[0] = 2;
                        HIDAPI.hidReadTimeout(device, feedbackData, feedbackData.Length, 10000);
                        if (System.Text.Encoding.ASCII.GetString(feedbackData).Contains("mresetok"))
                        {
                            return 1;
                        }
                        else
                        {
                            return 0;
                        }
                    }

                }
                catch (Exception ex)
                {
                    // A failure shows the message and returns 0; finally still closes the handle
                    // before the return completes.
                    MessageBox.Show(ex.Message);
                    return 0;
                }
                finally
                {
                    HIDAPI.hidClose(device);
                }
            }
            // Reached when the path cannot be opened or the model is in neither list, because the
            // try then ends without returning; 0 therefore means failure or an unsupported model.
            return 0;
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        public int writeSetting(string devicePath, string deviceType, byte[] setting)
        {
            device = HIDAPI.hidOpenPath(devicePath);
            byte[] feedbackData = null;
            if (device != IntPtr.Zero)
            {
                try
                {
                    // There are three protocols. This first group reads the reply into the
                    // caller's setting array and looks for WriteOk; a Wifi Reader counts as
                    // written whatever comes back.
                    if (deviceType == "PX27RTD" || deviceType == "PX27LN2" || deviceType == "Wifi Reader" || deviceType == "PEXO-20" || deviceType == "27RTDRF" || deviceType == "27LN2RF" || deviceType == "27RTD8K" || deviceType == "27LN28K")
                    {
                        // setting is sent unchanged, so the caller builds the full report
                        // including byte 0; afterwards the array holds the device reply, not the
                        // original bytes.
                        HIDAPI.hidWrite(device, setting, setting.Length);

                        setting[0] = 3;
                        HIDAPI.hidReadTimeout(device, setting, setting.Length, 3000);
                        if (System.Text.Encoding.ASCII.GetString(setting).Contains("WriteOk") || deviceType == "Wifi Reader")
                        {
                            return 1;
                        }
                        else
                        {
                            return 0;
                        }
                    }
                    else if (deviceType == "PEXO33N" || deviceType == "PEXO-41" || deviceType == "PEXO-65" || deviceType == "PEXO-65N" || deviceType == "PEXO-45" || deviceType == "PEXO-48" 
                        || deviceType == "PEXO48RHBLE" || deviceType == "PEXO20NEW" || deviceType == "PEXO-53A" || deviceType == "PEXO-47" 
                        || deviceType == "PEXO-48N_RTD2" || deviceType == "PEXO48B" || deviceType == "PEXO48LN2BLE" || deviceType == "PEXO-63" || deviceType == "PEXO-57" 
                        || deviceType == "PEXO65LN" || deviceType == "PEXO65LN2" || deviceType == "PEXO48T" || deviceType == "PEXO-59" || deviceType == "PEXO-59T")
                    {
                        // Other PEXO models get their reply in a separate 10-byte buffer after a
                        // one-second pause and up to 4 seconds of waiting; success needs write_ok
                        // in it.
                        feedbackData = new byte[10];
                        HIDAPI.hidWrite(device, setting, setting.Length);
                        Thread.Sleep(1000);
                        feedbackData[0] = 2;
                        HIDAPI.hidReadTimeout(device, feedbackData, feedbackData.Length, 4000);
                        if (System.Text.Encoding.ASCII.GetString(feedbackData).Contains("write_ok"))
                        {
                            return 1;
                        }
                        else
                        {
                            return 0;
                        }
                    }else if (deviceType == "PEXO-71")
                    {
                        // PEXO-71 reads its reply into setting with byte 0 set to 2 and returns 1
                        // without checking the reply content.
                        HIDAPI.hidWrite(device, setting, setting.Length);
                        setting[0] = 2;
                        HIDAPI.hidReadTimeout(device, setting, setting.Length, 3000);
                        return 1;
                    }

                }
                finally
                {
                    // There is no catch here, so an exception from the HID calls reaches the
                    // caller after the handle is closed, unlike the other device methods, which
                    // show a message box.
                    HIDAPI.hidClose(device);
                }
            }
            // 0 when the path cannot be opened or the model matches none of the three branches.
            return 0;
        }
        /* call this function to delay execution of your code
         * by the amount of milliseconds specified
         */
        public static void delay(uint delayms)
        {
            /* get the system timer value and add our delay to it*/
            uint endTime;
            /*  loop until we pass our end time value */
            /*  also use Application.DoEvents to process other */
            /* window events while we are delaying         */

            endTime = timeGetTime() + delayms;
            // timeGetTime counts milliseconds as a uint; if adding delayms wraps past
            // uint.MaxValue, endTime is below the current time and the loop ends after a single
            // pass.
            do
            {
                // Keeps pumping window messages while waiting, so the UI stays responsive, but
                // other event handlers can run in the middle of the delay.
                System.Windows.Forms.Application.DoEvents();
            } while (timeGetTime() <= endTime);
        }
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        public bool stopLogger(string devicePath, string deviceType)
        {
            device = HIDAPI.hidOpenPath(devicePath);
            byte[] feedbackData = new byte[10];
            if (device != IntPtr.Zero)
            {
                try
                {
                    // The PEXO family stops with 0xA6 and byte 0 set to 2 before reading; the
                    // 27-series and PEXO-20 use 0x54 with a zero argument; Pexo35 uses 0xC9 and
                    // reads without resetting byte 0.
                    if (deviceType == "PEXO33N" || deviceType == "PEXO-41" || deviceType == "PEXO-65" || deviceType == "PEXO-65N" || deviceType == "PEXO-45" || deviceType == "PEXO65LN" || deviceType == "PEXO65LN2"
                        || deviceType == "PEXO-47" || deviceType == "PEXO-48" || deviceType == "PEXO48RHBLE" || deviceType == "PEXO20NEW" || deviceType=="PEXO48T" || deviceType == "PEXO-53A"
                        || deviceType == "PEXO-48N_RTD2" || deviceType == "PEXO48B" || deviceType == "PEXO48LN2BLE" || deviceType == "PEXO-63" || deviceType == "PEXO-57"
                        || deviceType == "PEXO-59" || deviceType == "PEXO-59T" || deviceType == "PEXO-64")
                    {
                        feedbackData[0] = 0x1;
                        feedbackData[1] = 0xA6;
                        HIDAPI.hidWrite(device, feedbackData, feedbackData.Length);

                        feedbackData[0] = 2;
                        HIDAPI.hidReadTimeout(device, feedbackData, feedbackData.Length, 5000);
                    }
                    else if (deviceType == "PX27RTD" || deviceType == "PX27LN2" || deviceType == "PEXO-20" || deviceType == "27RTDRF" || deviceType == "27LN2RF" || deviceType == "27RTD8K" || deviceType == "27LN28K")
                    {
                        feedbackData[0] = 0x1;
                        feedbackData[1] = 0x54;
                        feedbackData[2] = 0x0;
                        HIDAPI.hidWrite(device, feedbackData, feedbackData.Length);

                        feedbackData[0] = 0x2;
                        HIDAPI.hidReadTimeout(device, feedbackData, feedbackData.Length, 5000);
                    }else if(deviceType == "Pexo35")
                    {
                        feedbackData[0] = 0x1;
                        feedbackData[1] = 0xC9;
                        feedbackData[2] = 0x0;
                        HIDAPI.hidWrite(device, feedbackData, feedbackData.Length);

                        HIDAPI.hidReadTimeout(device, feedbackData, feedbackData.Length, 5000);
                    }
                    // A model outside the three lists sends nothing, so the zero buffer matches no
                    // success test and false is returned.
                    string result = System.Text.Encoding.ASCII.GetString(feedbackData);
                    // Pexo35 success is judged from bytes rather than text: byte 2 and byte 3 both
                    // equal to 0xC9 count as success by substituting the stopgood marker.
                    if(deviceType == "Pexo35" && feedbackData[2]==0xC9 && feedbackData[3] == 0xC9)
                        result = "stopgood";
                    // The PEXO family confirms with stopgood and the 27-series with WriteOk;
                    // either text anywhere in the 10 bytes counts.
                    if (result.Contains("stopgood") || result.Contains("WriteOk"))
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }


                } catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                    return false;
                } finally
                {
                    HIDAPI.hidClose(device);
                }
            }
            return false;
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        public string checkBeforeRead(string devicePath)
        {
            device = HIDAPI.hidOpenPath(devicePath);
            byte[] feedbackData = new byte[10];
            if (device != IntPtr.Zero)
            {
                try
                {
                    //get data from device
                    feedbackData[0] = 0x1;
                    // Command 0xC1 with argument 1, read back with byte 0 set to 2 and up to 5
                    // seconds of waiting. The raw 10 bytes, byte 0 included, are returned as ASCII
                    // for the caller to interpret, and an unopened device gives ten NUL
                    // characters.
                    feedbackData[1] = 0xC1;
                    feedbackData[2] = 0x1;
                    HIDAPI.hidWrite(device, feedbackData, feedbackData.Length);

                    feedbackData[0] = 0x2;
                    HIDAPI.hidReadTimeout(device, feedbackData, feedbackData.Length, 5000);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);

                }
                finally
                {
                    HIDAPI.hidClose(device);
                }
            }

            return System.Text.Encoding.ASCII.GetString(feedbackData);
        }
    }
}
