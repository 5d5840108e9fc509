/*
 * Exchanges HID reports with data loggers through HIDAPI and turns the replies into channel
 * samples and settings. Most methods open the path into the shared device field, write a command
 * report, read the reply into a buffer with a timeout and close the handle in finally, showing any
 * exception in a message box; ReadDataPX64 instead works on a handle the caller keeps open. The
 * deviceType string chooses how many request bytes are sent, which report ID tags the reply, how
 * many leading bytes are stripped and which conversion turns each little-endian 16-bit word into a
 * sample. readData is called once per packet and appends to the lists in usbDevice.myChannelInfo;
 * at packet maxPacket it calls CheckDataAfterRead, which fills in unset timing fields and trims or
 * rotates the collected samples. The other methods read offsets, exchange email text, identify the
 * device type and send calibration and end-of-setting reports.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace Zalrorex
{
    partial class GlobalFunction
    {
        //Doc setting Px20RF
        public Tuple<decimal, decimal> ReadOffsetSetting(string devicePath, string deviceType, byte[] dataIn)
        {
            // Passes the buffer through dataRead and decodes bytes 1 and 2 of what comes back as
            // two offsets in tenths, sign-magnitude style. 255 means no value and gives 0, values
            // below 128 are positive (25 gives 2.5), and 128 and above carry the sign in the top
            // bit. Byte 0 is not used.
            dataIn = dataRead(devicePath, deviceType, dataIn);
            //Hoffset
            decimal offset1;
            if (dataIn[1] == 255)
            {
                offset1 = 0;
            }
            else if (dataIn[1] < 128)
            {
                offset1 = (dataIn[1]) / 10m;
            }
            else
            {
                // Clearing the top bit gives the magnitude: 133 (0x85) gives -(133 - 128) / 10 =
                // -0.5, and 128 itself gives 0.
                offset1 = -(dataIn[1] - 128) / 10m;
            }
            //Voffset
            decimal offset2;
            if (dataIn[2] == 255)
            {
                offset2 = 0;
            }
            else if (dataIn[2] < 128)
            {
                offset2 = (dataIn[2]) / 10m;
            }
            else
            {
                // Same decoding as the first offset, applied to byte 2.
                offset2 = -(dataIn[2] - 128) / 10m;
            }

            // Item1 holds the byte-1 offset and Item2 the byte-2 offset.
            return Tuple.Create(offset1, offset2);
        }

        /// <summary>
        /// Lets the catch block below receive corrupted-state exceptions such as access violations,
        /// which .NET Framework otherwise doesn't pass to managed catch blocks.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        public int writeEmail(string devicePath, string deviceType, byte[] email, int packet, int maxPacket)
        {
            // The handle goes into the shared device field, and the finally block closes it on
            // every path, the early returns included.
            device = HIDAPI.hidOpenPath(devicePath);
            byte[] dataIn = null;
            try
            {
                // Only these types exchange the email buffer; any other type skips all I/O and the
                // method still returns 1.
                if (deviceType == "PX27RTD" || deviceType == "PX27LN2" || deviceType == "PEXO-20" || deviceType == "27RTDRF" || deviceType == "27LN2RF" || deviceType == "27RTD8K" || deviceType == "27LN28K")
                {
                    dataIn = new byte[9];
                    // The whole caller buffer is written. Setting email[0] afterwards changes the
                    // caller's array, not the report that was already sent.
                    HIDAPI.hidWrite(device, email, email.Length);
                    email[0] = 0x03;
                    // Reads up to 9 bytes with a 3 second timeout; success is judged only by the
                    // ASCII text of those bytes containing WriteOk somewhere.
                    HIDAPI.hidReadTimeout(device, dataIn, dataIn.Length, 3000);

                    if (!Encoding.ASCII.GetString(dataIn).Contains("WriteOk"))
                    {
                        return 0;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception shows its message and reports failure as 0, the same value as a
                // reply without WriteOk.
                MessageBox.Show(ex.Message);
                return 0;
            }
            finally
            {
                HIDAPI.hidClose(device);
            }
            return 1;
        }


        [HandleProcessCorruptedStateExceptions]
        public string readEmail(string devicePath, string deviceType, byte[] command)
        {
            device = HIDAPI.hidOpenPath(devicePath);
            // Starts empty so that device types outside the list decode to an empty string at the
            // end.
            byte[] dataIn = new byte[0];
            try
            {
                if (deviceType == "PX27RTD" || deviceType == "PX27LN2" || deviceType == "PEXO-20" || deviceType == "27RTDRF" || deviceType == "27LN2RF" || deviceType == "27RTD8K" || deviceType == "27LN28K")
                {

                    dataIn = new byte[64];
                    HIDAPI.hidWrite(device, command, command.Length);

                    // Byte 0 is the report ID slot: it is set to 0x03 before the read and dropped
                    // afterwards by Skip(1), leaving a 63-byte payload.
                    dataIn[0] = 0x03;
                    HIDAPI.hidReadTimeout(device, dataIn, dataIn.Length, 3000);
                    dataIn = dataIn.Skip(1).ToArray();

                    // Every 0xFF byte is removed, wherever it sits, so padding between or after
                    // characters never reaches the string.
                    dataIn = dataIn.Where(b => b != 0xFF).ToArray();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return "";
            }
            finally
            {
                HIDAPI.hidClose(device);
            }
            // Zero bytes left in the payload stay in the string as NUL characters, and bytes above
            // 127 become question marks under ASCII decoding.
            return Encoding.ASCII.GetString(dataIn);
        }

        [HandleProcessCorruptedStateExceptions]
        public bool readData(string devicePath, string deviceType, int packet, byte[] command,double maxPacket)
        {
            device = HIDAPI.hidOpenPath(devicePath);
            // command_temp starts as a copy of the request, so if the read leaves the buffer
            // untouched the comparison further down sees the request again and rejects the packet.
            byte[] command_temp = new byte[command.Length];
            Array.Copy(command, command_temp, command.Length);

            // A path that can't be opened returns false before any channel data is touched.
            if (device != IntPtr.Zero)
            {
                try
                {
                    int i = 0;
                    // The do/while(false) body runs exactly once, so the counter printed below is
                    // always 1.
                    do
                    {
                        i++;
                        // Write %20x@ to rf module 
                        if (deviceType == "PX27RTD" || deviceType == "PX27LN2" || deviceType == "PEXO-20" || deviceType == "27RTDRF" || deviceType == "27LN2RF" || deviceType == "27RTD8K" || deviceType == "27LN28K")
                        {
                            // These types send the full request and tag the reply buffer with
                            // report ID 0x03.
                            HIDAPI.hidWrite(device, command, command.Length);
                            //check data read from usb device
                            command_temp[0] = 0x03;
                        }

                        // Write %20Cwan to usb device
                        else if (deviceType == "PEXO33N" || deviceType == "PEXO-41" || deviceType == "PEXO-65" || deviceType == "PEXO-65N" || deviceType == "PEXO-45" || deviceType == "PEXO65LN" || deviceType == "PEXO65LN2" || deviceType == "PEXO-59" || deviceType == "PEXO-47" || deviceType == "PEXO-48" || deviceType == "PEXO48RHBLE" || deviceType == "PEXO20NEW" || deviceType == "PEXO-53A" || deviceType == "PEXO-57" || deviceType == "PEXO-59T" || deviceType == "PEXO-63" || deviceType == "PEXO-48N_RTD2" || deviceType == "PEXO48B" || deviceType=="PEXO48LN2BLE" || deviceType=="PEXO48T")
                        {
                            // These types send only the first 20 bytes of the request and tag the
                            // reply buffer with report ID 0x02.
                            HIDAPI.hidWrite(device, command, 20);
                            //check data read from usb device
                            command_temp[0] = 0x02;
                        }

                        // The reply buffer has the same length as the request, and the read waits
                        // up to 3 seconds.
                        HIDAPI.hidReadTimeout(device, command_temp, command_temp.Length, 3000);
                        Console.WriteLine("So lan lap: " + i);
                        if (deviceType == "PX27RTD" || deviceType == "PX27LN2" || deviceType == "PEXO-45" || deviceType == "PEXO-20" || deviceType == "PEXO-47" || deviceType == "PEXO-48" || deviceType == "PEXO48RHBLE" || deviceType == "PEXO20NEW" || deviceType == "PEXO-53A" || deviceType == "27RTDRF" || deviceType == "27LN2RF" || deviceType == "PEXO-48N_RTD2" || deviceType == "27RTD8K" || deviceType == "27LN28K" || deviceType == "PEXO48B" || deviceType =="PEXO48T" || deviceType == "PEXO48LN2BLE" || deviceType == "PEXO-59" || deviceType == "PEXO-59T" || deviceType == "PEXO-63" || deviceType == "PEXO-57")
                        {
                            // Request and reply lose the same number of leading bytes (one here,
                            // two in the next branch) so their payloads line up for the comparison
                            // and for decoding.
                            command = command.Skip(1).ToArray();
                            command_temp = command_temp.Skip(1).ToArray();
                        }
                        else if (deviceType == "PEXO33N" || deviceType == "PEXO-41" || deviceType == "PEXO-65" || deviceType == "PEXO-65N" || deviceType == "PEXO65LN" || deviceType == "PEXO65LN2")
                        {
                            command = command.Skip(2).ToArray();
                            command_temp = command_temp.Skip(2).ToArray();
                        }

                        // A reply payload identical to the request payload means the device data
                        // never replaced the copy, so the packet fails; otherwise command takes
                        // the reply payload, which every decoder below reads.
                        if (command.SequenceEqual(command_temp))
                        {
                            return false;
                        }
                        else
                        {
                            command = command_temp;
                        }
                    }
                    while (false); 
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
            else
            {
                return false;
            }




            // Packet 0 is only checked for a reply; none of its bytes are added to channel data.
            if (packet == 0)
            {
                return true;
            }
            // This group decodes 4-byte records of two little-endian words, the first for channel
            // 0 and the second for channel 1. It decodes only up to packet maxPacket - 1, so the
            // packet equal to maxPacket triggers the post-processing below without adding samples.
            if ((deviceType == "PX27RTD" || deviceType == "PX27LN2" || deviceType == "PEXO-20" || deviceType == "PEXO-47" || deviceType == "PEXO-48" || deviceType == "PEXO48RHBLE" || deviceType == "27RTDRF" || deviceType == "27LN2RF" || deviceType == "27RTD8K" || deviceType == "27LN28K" || deviceType == "PEXO-48N_RTD2" || deviceType == "PEXO48B" || deviceType =="PEXO48LN2BLE") || deviceType == "PEXO-63" || deviceType == "PEXO-59" || deviceType=="PEXO48T")
            {
                if (packet <= maxPacket - 1)
                {
                    // i < Length - 3 keeps i + 3 inside the array: with a 63-byte payload i runs
                    // 0, 4, ..., 56, giving 15 records and leaving bytes 60 to 62 unused.
                    for (int i = 0; i < command.Length - 3; i += 4)
                    {
                        double temp1 = 0;
                        if (deviceType == "PEXO-47" || deviceType == "PEXO-48" || deviceType == "PEXO48RHBLE" || deviceType == "PEXO20NEW" || deviceType == "PEXO-48N_RTD2" || deviceType == "PEXO48B" || deviceType == "PEXO48LN2BLE"|| deviceType == "PEXO-63" || deviceType== "PEXO-59" || deviceType == "PEXO48T" || deviceType == "PEXO-59T")
                        {
                            // Words are low byte first: bytes 0x34, 0x12 give 0x34 + 0x12 * 256 =
                            // 4660, passed with the divisor argument 10.
                            temp1 = convertTemFrom15bit(command[i] + command[i + 1] * 256, 10);
                        }
                        else if (deviceType == "PEXO-20")
                        {
                            temp1 = convertTemFrom15bitPx20(command[i] + command[i + 1] * 256, 100);
                        }
                        else
                        {
                            // The remaining types in this group pass 100 instead of 10 for the
                            // first word.
                            temp1 = convertTemFrom15bit(command[i] + command[i + 1] * 256, 100);
                        }

                        double temp2 = 0;
                        if (deviceType == "PEXO-47" || deviceType == "PEXO-48" || deviceType == "PEXO48RHBLE" || deviceType == "PEXO20NEW" || deviceType == "PEXO-48N_RTD2" || deviceType == "PEXO48B" || deviceType == "PEXO48LN2BLE" || deviceType == "PEXO-63" || deviceType == "PEXO-59")
                        {
                            if(packet==0 &&( deviceType == "PEXO-47" || deviceType == "PEXO-48" || deviceType == "PEXO48RHBLE" || deviceType == "PEXO20NEW" || deviceType == "PEXO-48N_RTD2" || deviceType == "PEXO48B" || deviceType == "PEXO48LN2BLE" || deviceType == "PEXO-63" || deviceType == "PEXO-59"))
                            {
                                continue;
                            }
                            temp2 = convertTemFrom15bit(command[i + 2] + command[i + 3] * 256, 10);
                        }
                        else if (deviceType == "PEXO-20")
                        {
                            // In the 100 cases the converted second word is multiplied by 10
                            // afterwards.
                            temp2 = convertTemFrom15bitPx20(command[i + 2] + command[i + 3] * 256, 100) * 10;
                        }
                        else
                        {
                            temp2 = convertTemFrom15bit(command[i + 2] + command[i + 3] * 256, 100) * 10;
                        }
                        // Channel 0 always gets a sample; channel 1 only when more than one
                        // channel entry exists, so single-channel units ignore the second word.
                        usbDevice.myChannelInfo[0].channelData.Add((temp1));
                        if (usbDevice.myChannelInfo.Count > 1)
                        {
                            usbDevice.myChannelInfo[1].channelData.Add((temp2));
                        }
                    }
                }
            }
            else if((deviceType == "PEXO33N" && usbDevice.PEXO33Nor == false) || deviceType == "PEXO-41")
            {
                // Unlike the first group, these branches decode packets 1 through maxPacket
                // inclusive, so the last packet both adds samples and triggers post-processing.
                if (packet < maxPacket + 1 && packet > 0)
                {
                    // Two bytes per sample: with a 62-byte payload i runs 0 to 60 and yields 31
                    // samples.
                    for (int i = 0; i < command.Length - 1; i += 2)
                    {
                        double temp = convertTemFrom12bit(command[i] + command[i + 1] * 256, 10);
                        usbDevice.myChannelInfo[0].channelData.Add((temp));
                    }
                }
            }
            else if (deviceType == "PEXO-65")
            {
                if (packet < maxPacket + 1 && packet > 0)
                {
                    for (int i = 0; i < command.Length - 1; i += 2)
                    {
                        double temp = convertTemFrom16bit(command[i] + command[i + 1] * 256, 10);
                        usbDevice.myChannelInfo[0].channelData.Add((temp));
                    }
                }
            }

            else if(deviceType == "PEXO-65N")
            {
                if (packet < maxPacket + 1 && packet > 0)
                {
                    // The bound here is Length - 2, so with a 62-byte payload i stops at 58,
                    // yielding 30 samples and leaving the last two bytes unread.
                    for (int i = 0; i < command.Length - 2; i += 2)
                    {
                        double temp = convertTemFrom16bit(command[i] + command[i + 1] * 256, 10);
                        usbDevice.myChannelInfo[0].channelData.Add((temp));
                    }
                }
            }

            else if(deviceType == "PEXO65LN" || deviceType == "PEXO65LN2")
            {
                if (packet < maxPacket + 1 && packet > 0)
                {
                    // Each 4-byte record feeds channel 0 and channel 1, so these types need a
                    // second channel entry. With a 62-byte payload i runs 0 to 56 and gives 15
                    // records.
                    for (int i = 0; i < command.Length - 2; i += 4)
                    {
                        double temp1 = convertTemFrom16bit(command[i] + command[i + 1] * 256, 10);
                        double temp2 = convertTemFrom16bit(command[i + 2] + command[i + 3] * 256, 10);
                        usbDevice.myChannelInfo[0].channelData.Add((temp1));
                        usbDevice.myChannelInfo[1].channelData.Add((temp2));

                    }
                }
            }
            else if(deviceType == "PEXO-45" || deviceType=="PEXO-53A" || deviceType == "PEXO33N" && usbDevice.PEXO33Nor == true || deviceType == "PEXO-59T" || deviceType == "PEXO-57")
            {
                if (packet < maxPacket + 1 && packet > 0)
                {
                    for (int i = 0; i < command.Length - 1; i += 2)
                    {
                        double temp = convertTemFrom15bit(command[i] + command[i + 1] * 256, 10);
                        usbDevice.myChannelInfo[0].channelData.Add((temp));
                    }
                }
            }
            else if (deviceType == "PEXO20NEW")
            {
                if (packet <= maxPacket - 1)
                {
                    // Same record layout and packet range as the first group, but channel 0 uses
                    // the 16-bit conversion and channel 1 the 15-bit one, both with 10.
                    for (int i = 0; i < command.Length - 3; i += 4)
                    {
                        double temp1 = 0;

                        temp1 = convertTemFrom16bit(command[i] + command[i + 1] * 256, 10);

                        double temp2 = 0;

                        temp2 = convertTemFrom15bit(command[i + 2] + command[i + 3] * 256, 10);

                        usbDevice.myChannelInfo[0].channelData.Add((temp1));
                        if (usbDevice.myChannelInfo.Count > 1)
                        {
                            usbDevice.myChannelInfo[1].channelData.Add((temp2));
                        }
                    }
                }
            }
            // Every call with packet at or above maxPacket runs CheckDataAfterRead, which reshapes
            // the collected lists in place, so it belongs after the last data packet.
            if (packet < maxPacket)
            {
                return true;
            }
            //doc xong data 
            else if (packet >= maxPacket)
            {
                CheckDataAfterRead(deviceType);
            }
            return true;
        }

        public void CheckDataAfterRead(string deviceType)
        {
            ////xu ly chuoi du lieu
            //interval = chu ky
            if (usbDevice.interval.TotalSeconds == 0)
            {
                // Runs once all packets are in: it fills in the timing fields the device left
                // unset, then trims or reorders the channel data. A zero interval is rebuilt from
                // its parts, so 0 h, 5 min, 30 s gives 330 s.
                usbDevice.interval = TimeSpan.FromSeconds(usbDevice.intervalHour * 3600 + usbDevice.intervalMin * 60 + usbDevice.intervalSec);
            }
            //duration = tgdo
            if (usbDevice.duration.TotalSeconds < 2)
            {
                // A duration under 2 seconds counts as unset and is rebuilt in minutes: 1 day, 2
                // h, 15 min gives 1440 + 120 + 15 = 1575 minutes.
                usbDevice.duration = TimeSpan.FromMinutes(usbDevice.duraMin + usbDevice.durationDay * 24 * 60 + usbDevice.durationHour * 60);
            }
            //timeRun == thờigian do
            if (usbDevice.runtimeHour == 255 & usbDevice.runtimeMinute == 255 & usbDevice.runtimeSecond == 255)
            {
                // All three runtime bytes at 255 mean no stored run time. It is then stop minus
                // start when a stop time exists, or else the sample count times the interval, so
                // 100 samples at 60 s give 6000 s.
                if (usbDevice.stopTime != default(DateTime))
                {
                    usbDevice.timeRun = usbDevice.stopTime - usbDevice.startTime;
                }
                else
                {
                    usbDevice.timeRun = TimeSpan.FromSeconds(usbDevice.interval.TotalSeconds * usbDevice.myChannelInfo[0].channelData.Count);
                }
            }
            else if (usbDevice.timeRun == default(TimeSpan))
            {
                // Otherwise an unset run time is built from the stored day, hour, minute and
                // second fields; a timeRun that is already set is kept.
                usbDevice.timeRun = new TimeSpan(usbDevice.runtimeDay, usbDevice.runtimeHour, usbDevice.runtimeMinute, usbDevice.runtimeSecond);
            }
            //stopTime == thời gian
            if (usbDevice.stopTime == default(DateTime))
            {
                // A missing stop time becomes start plus run time plus the start delay: a start at
                // T, a 60 min run and a 10 min delay give T + 70 min.
                usbDevice.stopTime = (usbDevice.startTime + usbDevice.timeRun).AddMinutes(usbDevice.delayMinutes);
            }

            if (usbDevice.overMemory == "No")
            {
                // The expected sample count is the logging span after the delay divided by the
                // interval, truncated: a stop at T + 70 min, a 10 min delay and a 60 s interval
                // give 3600 / 60 = 60.
                int totalRead = (int)((usbDevice.stopTime - (usbDevice.startTime.AddMinutes(usbDevice.delayMinutes))).TotalSeconds / usbDevice.interval.TotalSeconds);
                if (deviceType.Contains("65") && usbDevice.firmWare > 7)
                {
                    // Types whose name contains 65, with firmware above 7, keep one extra sample.
                    totalRead = totalRead + 1;
                }
                for (int ch = 0; ch < usbDevice.myChannelInfo.Count; ch++)
                {
                    // Samples past totalRead are removed from each channel whose Sensor is
                    // non-zero; shorter lists stay as they are.
                    if (usbDevice.myChannelInfo[ch].Sensor != 0 && usbDevice.myChannelInfo[ch].channelData.Count > totalRead)
                        usbDevice.myChannelInfo[ch].channelData.RemoveRange(totalRead, usbDevice.myChannelInfo[ch].channelData.Count - totalRead);
                }
            }
            else
            {
                //over memory
                int count = usbDevice.myChannelInfo[0].channelData.Count;
                // Over-memory data is rotated around marker samples, the indices in channel 0
                // whose value is at least 57324. With fewer than two markers nothing is changed.
                List<int> kq = Enumerable.Range(0, count).Where(i => usbDevice.myChannelInfo[0].channelData[i] >= (ushort) 57324).ToList();

                List<double> buffer1 = new List<double>();
                List<double> buffer2 = new List<double>();
                List<double> buffer3 = new List<double>();
                List<double> buffer4 = new List<double>();

                if (kq.Count > 1)
                {
                    buffer1.Clear();
                    buffer2.Clear();
                    buffer3.Clear();
                    buffer4.Clear();
                    // When the first two markers are adjacent, the block runs from after the
                    // second marker up to the third, or to the end when there is no third.
                    if ((kq[0] + 1) == kq[1])
                    {
                        // Markers at 5 and 6 in 20 samples, with no third: buffer1 is samples 0 to
                        // 4 and buffer3 is samples 7 to 19, 20 - 6 - 1 = 13 values.
                        buffer1 = usbDevice.myChannelInfo[0].channelData.GetRange(0, kq[0]);
                        buffer3 = usbDevice.myChannelInfo[0].channelData.GetRange(kq[1] + 1, (kq.Count > 2 ? kq[2] : count) - kq[1] - 1);
                    }
                    else
                    {
                        buffer1 = usbDevice.myChannelInfo[0].channelData.GetRange(0, kq[0]);
                        // Markers at 5 and 12: buffer3 is samples 6 to 11, 12 - 5 - 1 = 6 values,
                        // and everything from index 12 onward is dropped.
                        buffer3 = usbDevice.myChannelInfo[0].channelData.GetRange(kq[0] + 1, kq[1] - kq[0] - 1);
                    }

                    // The list is rebuilt as the block after the markers followed by the block
                    // before them, so the marker values disappear; the adjacent example leaves 13
                    // + 5 = 18 samples.
                    usbDevice.myChannelInfo[0].channelData.Clear();
                    usbDevice.myChannelInfo[0].channelData.AddRange(buffer3);
                    usbDevice.myChannelInfo[0].channelData.AddRange(buffer1);
                    if (deviceType == "PX27RTD" || deviceType == "PX27LN2" || deviceType == "PEXO-20" || deviceType == "PEXO-47" || deviceType == "PEXO-48" || deviceType == "PEXO48RHBLE"  || deviceType == "PEXO20NEW" || deviceType == "27RTDRF" || deviceType == "27LN2RF" || deviceType == "27RTD8K" || deviceType == "27LN28K" || deviceType=="PEXO48T" || deviceType == "PEXO-48N_RTD2" || deviceType == "PEXO48B" || deviceType == "PEXO48LN2BLE" || deviceType == "PEXO-63" || deviceType == "PEXO-59")
                    {
                        // Channel 1 is cut with channel 0's marker indices and count, so both
                        // channels need at least as many samples as channel 0, or GetRange throws.
                        if ((kq[0] + 1) == kq[1])
                        {
                            buffer2 = usbDevice.myChannelInfo[1].channelData.GetRange(0, kq[0]);
                            buffer4 = usbDevice.myChannelInfo[1].channelData.GetRange(kq[1] + 1, (kq.Count > 2 ? kq[2] : count) - kq[1] - 1);
                        }
                        else
                        {
                            buffer2 = usbDevice.myChannelInfo[1].channelData.GetRange(0, kq[0]);
                            buffer4 = usbDevice.myChannelInfo[1].channelData.GetRange(kq[0] + 1, kq[1] - kq[0] - 1);
                        }
                        usbDevice.myChannelInfo[1].channelData.Clear();
                        usbDevice.myChannelInfo[1].channelData.AddRange(buffer4);
                        usbDevice.myChannelInfo[1].channelData.AddRange(buffer2);
                    }
                    //buffer3.Count la so data cua channel 0
                    if (usbDevice.versionHasAutoStart)
                    {
                        if (usbDevice.startOfGraph != default(DateTime))
                        {
                            // The graph start moves back by the length of the moved block: 13
                            // samples at a 60 s interval move it 780 s earlier.
                            double TimeOutGraph = buffer3.Count * usbDevice.interval.TotalSeconds;
                            usbDevice.startOfGraph = usbDevice.startOfGraph.AddSeconds(-TimeOutGraph);

                        }
                    }
                }
            }
            // fix data port 34
            if (deviceType == "PEXO33N")
            {
                // For PEXO33N each channel-0 value exactly equal to 1000 becomes NaN, after any
                // trimming or rotation.
                for (int i = 0; i < usbDevice.myChannelInfo[0].channelData.Count; i++)
                {
                    if (usbDevice.myChannelInfo[0].channelData[i] == 1000)
                        usbDevice.myChannelInfo[0].channelData[i] = double.NaN;
                }
            }
            // doc xong du lieu 
            //graph title can change
            usbDevice.graphTitle = "Zalrorex 2 Data Logger";
        }
       
        public bool ReadDataPexo48Crc(string devicePath, byte[] command)
        {
            // Reads one 64-byte report with up to five attempts and accepts it only when
            // CheckSumXor(buffer, 61) passes. The reply buffer starts zeroed with the request's
            // length and gets no report ID before reading.
            device = HIDAPI.hidOpenPath(devicePath);
            byte[] command_temp = new byte[command.Length];
            int repeat = 0;
            bool crc = false;
            if (device != IntPtr.Zero)
            {
                try
                {
                    do
                    {
                        repeat++;
                        // A read is tried only when the write reports 64, and the checksum only
                        // when the read returns 64; any other result leaves crc false and the loop
                        // tries again.
                        if (HIDAPI.hidWrite(device, command, 20) == 64)
                            if (HIDAPI.hidReadTimeout(device, command_temp, command_temp.Length, 1000) == 64)
                            {
                                crc = CheckSumXor(command_temp, 61);
                                Console.WriteLine("So lan lap: " + repeat);
                                if (crc == false)
                                {
                                    Console.WriteLine("check sum false.........");
                                }
                            }
                    }
                    while (repeat < 5 && crc == false);
                    // Byte 0 is dropped after the loop, whether or not the checksum passed.
                    command_temp = command_temp.Skip(1).ToArray();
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
            else
            {
                return false;
            }

            // Samples are added only when the checksum passed, but the method returns true
            // whenever the device opened and nothing threw, so a true result may add no data.
            if (crc == true)
            {
                // Each 4-byte record yields one channel 0 and one channel 1 sample, both through
                // the 15-bit conversion with 10.
                for (int i = 0; i < command_temp.Length - 3; i += 4)
                {
                    double temp1 = 0;
                    double temp2 = 0;
                    temp1 = convertTemFrom15bit(command_temp[i] + command_temp[i + 1] * 256, 10);
                    temp2 = convertTemFrom15bit(command_temp[i + 2] + command_temp[i + 3] * 256, 10);
                    usbDevice.myChannelInfo[0].channelData.Add((temp1));
                    usbDevice.myChannelInfo[1].channelData.Add((temp2));
                }
            }

            return true;
        }
        public bool ReadDataPexo48T(string devicePath, byte[] command)
        {
            // Same exchange as the checksum variant but with no checksum: up to five attempts
            // until a 64-byte result.
            device = HIDAPI.hidOpenPath(devicePath);
            byte[] command_temp = new byte[command.Length];
            int repeat = 0;
            int num_bye;
            if (device != IntPtr.Zero)
            {
                try
                {
                    do
                    {
                        repeat++;
                        // num_bye holds the write result when that isn't 64 and the read result
                        // otherwise, so the loop ends once both report 64 or five attempts are
                        // used.
                        num_bye = HIDAPI.hidWrite(device, command, 20);
                        if (num_bye == 64)
                        {
                            num_bye = HIDAPI.hidReadTimeout(device, command_temp, command_temp.Length, 1000);
                        }
                        Console.WriteLine("Len= " + num_bye + ", Repeat= " + repeat);


                    }
                    while (num_bye < 64 && repeat < 5);
                    if (num_bye < 64)
                    {
                        return false;
                    }
                    command_temp = command_temp.Skip(1).ToArray();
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
            else
            {
                return false;
            }

            // Only the first word of each 4-byte record is used, for channel 0; bytes i + 2 and i
            // + 3 are skipped. A 63-byte payload gives 15 samples.
            for (int i = 0; i < command_temp.Length - 3; i += 4)
            {
                double temp1 = 0;
                temp1 = convertTemFrom15bit(command_temp[i] + command_temp[i + 1] * 256, 10);
                usbDevice.myChannelInfo[0].channelData.Add((temp1));
            }
            return true;
        }
        public bool ReadDataPX64(IntPtr dev, byte[] command)
        {
            // Works on the caller's open handle and never closes it, so opening and closing stay
            // with the caller.
            device = dev;
            byte[] command_temp = new byte[65];
            try
            {
                int i = 0;
                HIDAPI.hidWrite(device, command, command.Length);
                // Report ID 0x02 goes in byte 0, and decoding starts at index 1.
                command_temp[0] = 0x02;
                HIDAPI.hidReadTimeout(device, command_temp, command_temp.Length,3000);
                if (command[3]==0x1a) Console.WriteLine(command);
                double sum = 0;
                // Decodes a delta stream: each byte adds one sample relative to the last sample of
                // channel 0, except the escape values 0x7F and 0x80.
                for (int j = 1; j < command_temp.Length; j++)
                {
                    // The previous sample is read fresh for each byte, so deltas chain: from 20.0,
                    // bytes 0x05 then 0xFB give 20.5 then 20.0. With channel 0 empty the index is
                    // -1 and the lookup throws, which the catch turns into false.
                    int index_temp = usbDevice.myChannelInfo[0].channelData.Count - 1;
                    if (command_temp[j]== 0x7F)
                    {
                        // 0x7F adds the fixed value 65535 in place of a delta.
                        sum = 65535;
                    }
                    else if (command_temp[j] == 0x80)
                    {
                        if (j >= command_temp.Length - 2)
                        {
                            // An 0x80 in the last two bytes leaves no room for its value bytes. Only
                            // the flag is set, and sum still holds the previous sample, which is
                            // added again.
                            this.lastpackethas0x80 = true;
                        }
                        else
                        {
                            // After 0x80 comes an absolute word, high byte first (j + 1 high, j +
                            // 2 low), the reverse of the other decoders. After j + 3 and the
                            // loop's j++, decoding resumes at j + 4, so byte j + 3 is passed over.
                            sum = convertTemFrom15bit(command_temp[j + 2] + command_temp[j + 1] * 256, 10);
                            j = j + 3;
                        }
                    }
                    else if (command_temp[j] > 128)
                    {
                        // Bytes 129 to 255 are negative deltas in tenths: 251 gives (251 - 256) /
                        // 10 = -0.5.
                        sum = usbDevice.myChannelInfo[0].channelData[index_temp] + (command_temp[j] - 256) / 10d;
                    }
                    else
                    {
                        // Bytes 0 to 126 are positive deltas in tenths: 5 gives +0.5.
                        sum = usbDevice.myChannelInfo[0].channelData[index_temp] + (command_temp[j]) / 10d;
                    }
                    usbDevice.myChannelInfo[0].channelData.Add(sum);
                }
                
            }

            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return false;
            }
            return true;
        }
        [HandleProcessCorruptedStateExceptions]
        public string getDeviceType(string devicePath)
        {
            device = HIDAPI.hidOpenPath(devicePath);
            // The placeholder is one NUL plus Capacity - 8 = 92 asterisks, 93 characters, and that
            // length is the buffer size given to hidGetProductString.
            StringBuilder str = new StringBuilder(100);
            str.Append('\0');
            str.Append('*', str.Capacity - 8); //buffer string
            string str_buffer = str.ToString();
            int count = str_buffer.Length;
            if (device != IntPtr.Zero)
            {
                try
                {
                    // hidapi returns 0 on success; the NUL and asterisk padding is then trimmed
                    // off the product string.
                    if (HIDAPI.hidGetProductString(device, str, count) == 0)
                    {
                        str_buffer = str.ToString().TrimEnd('\0', '*');
                        if (str_buffer.Contains("Pexo35"))
                        {
                            // Any product string containing Pexo35 becomes exactly Pexo35.
                            str_buffer = "Pexo35";
                        }
                        if (str_buffer == "PEXO48RHBLE")
                        {
                            // PEXO48RHBLE units are asked for a firmware name with a 10-byte
                            // report starting 1, 2, and the 10-byte reply overwrites the same
                            // array.
                            byte[] command = new byte[10];
                            command[0] = 1;
                            command[1] = 2;
                            if (device != IntPtr.Zero)
                            {
                                try
                                {
                                    if (HIDAPI.hidWrite(device, command, 10) > 0)
                                    {
                                        if (HIDAPI.hidReadTimeout(device, command, 10, 1000) > 0)
                                        {
                                            //Lay thong tin tu firmware
                                            string firmwareName = System.Text.Encoding.ASCII.GetString(command, 1, 7);
                                            // ASCII bytes 1 to 7 of the reply are compared, and
                                            // PEXO48T replaces the product string as the type.
                                            // Both returns also store the value in
                                            // usbDevice.deviceType, and the outer finally still
                                            // closes the handle.
                                            if (firmwareName == "PEXO48T")
                                            {
                                                this.usbDevice.deviceType = firmwareName;
                                                return this.usbDevice.deviceType = firmwareName;
                                            }
                                            else
                                            {
                                                this.usbDevice.deviceType = str_buffer;
                                                return this.usbDevice.deviceType = str_buffer;
                                            }
                                            
                                        }
                                    }
                                    
                                }
                                catch (Exception)
                                {
                                }
                            }
                        }
                    }
                    else
                    {
                        Console.WriteLine("Couldn't get product string");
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

            //Lay thong tin tu SerialCode
            this.usbDevice.deviceType = str_buffer;
            // Reached when no firmware name was returned, including when that query threw. If the
            // device never opened or the product string read failed, str_buffer still holds the
            // placeholder built at the top, and that is what gets stored and returned.
            return str_buffer;
        }
        [HandleProcessCorruptedStateExceptions]
        public bool CheckNewModulRH(string devicePath, out byte[] reply)
        {
            // Sends a 64-byte report with byte 0 = 1 and byte 1 = 220 and reads the reply into the
            // same array, after a 100 ms pause once the path is opened.
            byte[] command_temp = new byte[64];
            device = HIDAPI.hidOpenPath(devicePath);
            Thread.Sleep(100);
            if (device != IntPtr.Zero)
            {
                try
                {
                    command_temp[0] = 0x01;
                    command_temp[1] = 220;
                    HIDAPI.hidWrite(device, command_temp, 64);
                    HIDAPI.hidReadTimeout(device, command_temp, 64, 5000);
                    // Only bytes 1 and 2 equal to 0xBB, 0xCC give false. Any other content,
                    // including a buffer still holding the request, gives true and returns the
                    // whole 64-byte buffer through reply.
                    if (command_temp[1] == 0xbb && command_temp[2] == 0xcc)
                    {
                        reply = null;
                        return false;
                    }
                    else
                    {
                        reply = command_temp;
                        return true;
                    }
                }

                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                    reply = null;
                    return false;
                }
                finally
                {
                    HIDAPI.hidClose(device);
                }
            }
            reply = null;
            return false;
        }
        [HandleProcessCorruptedStateExceptions]
        public bool WriteDataCalibPx20(string devicePath, int rh, int temp)
        {
            byte[] command_temp = new byte[64];
            device = HIDAPI.hidOpenPath(devicePath);
            Thread.Sleep(100);
            if (device != IntPtr.Zero)
            {
                try
                {
                    command_temp[0] = 0x01;
                    command_temp[1] = 227;
                    command_temp[2] = 146;
                    // rh and temp go low byte first: rh 1234 gives 210 and 4, since 4 * 256 + 210
                    // = 1234. Values above 65535 lose their high bits in the byte cast.
                    command_temp[3] = (byte)(rh % 256);
                    command_temp[4] = (byte)(rh / 256);
                    command_temp[5] = (byte)(temp % 256);
                    command_temp[6] = (byte)(temp / 256);
                    HIDAPI.hidWrite(device, command_temp, 64);
                    HIDAPI.hidReadTimeout(device, command_temp, 64, 5000);
                    string status = Encoding.ASCII.GetString(command_temp);
                    // The first reply must contain the ASCII text wrok. After a 2 s pause the
                    // stored values are read back with request 211, 146 and compared.
                    if (status.Contains("wrok"))
                    {
                        Thread.Sleep(2000);
                        Array.Clear(command_temp, 0, 64);
                        command_temp[0] = 0x01;
                        command_temp[1] = 211;
                        command_temp[2] = 146;
                        HIDAPI.hidWrite(device, command_temp, 64);
                        HIDAPI.hidReadTimeout(device, command_temp, 64, 5000);
                        // The read-back words are also low byte first, rh at bytes 1 and 2 and
                        // temp at bytes 3 and 4, so true means the device reports exactly the
                        // values sent.
                        int rh1 = Convert.ToInt32(command_temp[2] * 256 + command_temp[1]);
                        int temp1 = Convert.ToInt32(command_temp[4] * 256 + command_temp[3]);
                        if (rh == rh1 && temp == temp1)
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }


                    }
                    else
                    {
                        return false;
                    }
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

        [HandleProcessCorruptedStateExceptions]
        public bool WriteEndSetting(string devicePath)
        {
            device = HIDAPI.hidOpenPath(devicePath);
            if (device != IntPtr.Zero)
            {
                try
                {
                    // Sends a 26-byte report with byte 1 = 252 and waits up to 4 s for a reply
                    // whose content isn't checked: any exchange that doesn't throw returns true.
                    byte[] command_temp = new byte[26];
                    command_temp[0] = 0x01;
                    command_temp[1] = 252;
                    HIDAPI.hidWrite(device, command_temp, command_temp.Length);
                    HIDAPI.hidReadTimeout(device, command_temp, command_temp.Length, 4000);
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
        [HandleProcessCorruptedStateExceptions]
        public byte[] ReadRHCalibPx20(string devicePath)
        {
            byte[] command_temp = new byte[64];
            device = HIDAPI.hidOpenPath(devicePath);
            Thread.Sleep(100);
            if (device != IntPtr.Zero)
            {
                try
                {
                    // Returns the raw 64-byte reply to request 211, 167, report byte included. If
                    // the path can't be opened the still-zeroed buffer is returned, and an
                    // exception gives null.
                    command_temp[0] = 0x01;
                    command_temp[1] = 211;
                    command_temp[2] = 167;
                    HIDAPI.hidWrite(device, command_temp, 64);
                    HIDAPI.hidReadTimeout(device, command_temp, 64, 5000);


                }

                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                    return null;
                }
                finally
                {
                    HIDAPI.hidClose(device);
                }
            }
            return command_temp;

        }
        [HandleProcessCorruptedStateExceptions]
        public bool ResetRHCalibPx20(string devicePath)
        {
            byte[] command_temp = new byte[64];
            device = HIDAPI.hidOpenPath(devicePath);
            Thread.Sleep(100);
            if (device != IntPtr.Zero)
            {
                try
                {
                    // Uses the same 227 code as the calibration write, with 3 in byte 2 in place
                    // of 146 and no values; success needs WriteOk in the reply text.
                    command_temp[0] = 0x01;
                    command_temp[1] = 227;
                    command_temp[2] = 3;
                    HIDAPI.hidWrite(device, command_temp, 64);
                    HIDAPI.hidReadTimeout(device, command_temp, 64, 5000);
                    //check Write Data success

                    if (Encoding.ASCII.GetString(command_temp).Contains("WriteOk"))
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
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
        public byte[] ReadWriteData(string devicePath, byte[] bufWrite)
        {
            device = HIDAPI.hidOpenPath(devicePath);
            if (device != IntPtr.Zero)
            {
                try
                {
                    // The reply overwrites the caller's own buffer, which is also the return
                    // value. An open failure returns it unchanged, and an exception returns it
                    // after the message box.
                    HIDAPI.hidWrite(device, bufWrite, bufWrite.Length);
                    HIDAPI.hidReadTimeout(device, bufWrite, bufWrite.Length, 3000);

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
            return bufWrite;


        }

    }
}
