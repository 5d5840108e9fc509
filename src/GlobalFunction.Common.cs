/*
 * Sends command reports to HID data loggers and checks their replies, and also holds numeric and
 * image helpers. Each device method opens a handle for the given path through HIDAPI and stores it
 * in the shared device field. It then writes a buffer, reads the reply back into a buffer with a
 * timeout, and closes the handle in a finally block. The deviceType string picks the report ID,
 * the command bytes and the ASCII text that marks success, and each method tests that string
 * against its own list of types. Because one field holds the handle, calls on the same instance
 * must not overlap. The other helpers compute sample standard deviation, median and MKT, rotate
 * images, convert signed offsets to bytes and back, and convert bytes to BCD and back.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using System.Linq;


namespace Zalrorex
{
    partial class GlobalFunction
    {
        /// <summary>
        /// Created along with the object; only its deviceType and pexo63Type are read in this file,
        /// by CheckPexo63HasHumidSensor.
        /// </summary>
        public USBDevice usbDevice = new USBDevice();

        #region Common Method

        /// <summary>
        /// True only when the current device type is exactly "PEXO-63" and pexo63Type is one of 17,
        /// 34, 51 or 102; any other type or sub-type gives false.
        /// </summary>
        public bool CheckPexo63HasHumidSensor()
        {
            if (usbDevice.deviceType == "PEXO-63")
            {
                if (usbDevice.pexo63Type == 17 || usbDevice.pexo63Type == 34 || usbDevice.pexo63Type == 51 || usbDevice.pexo63Type == 102)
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

        /// <summary>
        /// The attribute lets the catch block below also receive corrupted-state exceptions, such
        /// as access violations raised inside the native HID calls, on .NET Framework.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        public bool writeSerial(string devicePath, string deviceType, byte[] data)
        {
            // The handle goes into the shared field, so a second call starting before this one
            // closes the handle would overwrite it.
            device = HIDAPI.hidOpenPath(devicePath);

            bool state = false;

            if (device != default(IntPtr))
            {
                try
                {
                    // These types expect the reply to contain "WrEOk" and allow a 3000 ms read;
                    // all the other families allow 5000 ms.
                    if (deviceType == "PX27RTD" || deviceType == "PX27LN2" || deviceType == "PEXO-20" 
                        || deviceType == "27RTDRF" || deviceType == "27LN2RF" || deviceType == "27RTD8K"
                        || deviceType == "27LN28K")
                    {
                        HIDAPI.hidWrite(device, data, data.Length);

                        // The reply is read into the caller's array, so after the call data holds
                        // the device's answer rather than the bytes that were sent.
                        HIDAPI.hidReadTimeout(device, data, data.Length, 3000);

                        string checkWriteOk = System.Text.Encoding.ASCII.GetString(data);

                        if (checkWriteOk.Contains("WrEOk"))
                        {
                            state = true;
                        }
                    }

                    else if (deviceType == "PEXO33N" || deviceType == "PEXO-41" || deviceType == "PEXO-65" 
                        || deviceType == "PEXO-65N" || deviceType == "PEXO65LN" || deviceType == "PEXO65LN2")
                    {
                        HIDAPI.hidWrite(device, data, data.Length);

                        HIDAPI.hidReadTimeout(device, data, data.Length, 5000);

                        // Only the 7 bytes starting at index 2 are decoded, so the marker has to
                        // sit exactly at that offset in the reply.
                        string checkWriteOk = System.Text.Encoding.ASCII.GetString(data, 2, 7);

                        if (checkWriteOk.Contains("rwserio"))
                        {
                            state = true;
                        }
                        else
                        {
                            state = false;
                        }
                    }

                    else if (deviceType == "PEXO-45" || deviceType == "PEXO-47" 
                        || deviceType == "PEXO-48" || deviceType == "PEXO48RHBLE" || deviceType == "PEXO20NEW"
                        || deviceType == "PEXO-53A" || deviceType == "PEXO-48N_RTD2" 
                        || deviceType == "PEXO48B" || deviceType == "PEXO48LN2BLE" || deviceType == "PEXO-63" 
                        || deviceType == "PEXO-57" || deviceType == "PEXO-59" || deviceType == "PEXO-59T" 
                        || deviceType == "PEXO48T")
                    {
                        HIDAPI.hidWrite(device, data, data.Length);

                        // The report ID is changed only after the write, so the sent report keeps
                        // the caller's first byte and only the read uses report 0x02.
                        data[0] = 0x02;
                        HIDAPI.hidReadTimeout(device, data, data.Length, 5000);

                        string checkWriteOk = System.Text.Encoding.ASCII.GetString(data);

                        if (checkWriteOk.Contains("rwseriok"))
                        {
                            state = true;
                        }
                    }
                    else if (deviceType == "PEXO-64")
                    {
                        // PEXO-64 has its own branch because its success marker is "write_ok"
                        // rather than "rwseriok".
                        HIDAPI.hidWrite(device, data, data.Length);

                        data[0] = 0x02;
                        HIDAPI.hidReadTimeout(device, data, data.Length, 5000);

                        string checkWriteOk = System.Text.Encoding.ASCII.GetString(data);

                        if (checkWriteOk.Contains("write_ok"))
                        {
                            state = true;
                        }
                    }
                }

                catch (Exception err)
                {
                    MessageBox.Show(err.Message);
                }
                finally
                {                    
                    // Runs on every path once the handle was opened, including after an exception
                    // has been shown.
                    HIDAPI.hidClose(device);
                }
            }

            // False when the handle did not open, when the type is in no list, when the marker is
            // missing or when an exception was caught.
            return state;
        }

        #region Timezone
        /// <summary>
        /// Sends two timezone bytes in a 10-byte report whose ID is 0x01, and the layout depends on
        /// the model family. Types in none of the lists, such as PEXO-57, PEXO-59 and PEXO-64,
        /// return false.
        /// </summary>
        public bool write2ByteTimezone(string devicePath, string deviceType, byte timezone1, byte timezone2)
        {
            device = HIDAPI.hidOpenPath(devicePath);

            byte[] WriteData = new byte[10];
            WriteData[0] = 0x01;

            bool state = false;

            if (device != default(IntPtr))
            {
                try
                {
                    if (deviceType == "PX27RTD" || deviceType == "PX27LN2" || deviceType == "PEXO-20"
                        || deviceType == "27RTDRF" || deviceType == "27LN2RF" || deviceType == "27RTD8K" 
                        || deviceType == "27LN28K")
                    {
                        // Returning inside try still runs the finally block, so the handle opened
                        // above is closed even though nothing is sent.
                        return true;
                    }
                    else if (deviceType == "PEXO33N" || deviceType == "PEXO-41" || deviceType == "PEXO-65" 
                        || deviceType == "PEXO-65N" || deviceType == "PEXO65LN" || deviceType == "PEXO65LN2"
                        )
                    {
                        // Here the four command bytes come first and the timezone bytes go at
                        // indexes 5 and 6.
                        WriteData[1] = 0x34; 
                        WriteData[2] = 0x00;
                        WriteData[3] = 0x02;
                        WriteData[4] = 0xfc;
                        WriteData[5] = timezone1;
                        WriteData[6] = timezone2;
                        HIDAPI.hidWrite(device, WriteData, WriteData.Length);

                        HIDAPI.hidReadTimeout(device, WriteData, WriteData.Length, 5000);
                        string checkWriteOk = System.Text.Encoding.ASCII.GetString(WriteData);

                        if (checkWriteOk.Contains("write_ok"))
                        {
                            state = true;
                        }
                        else
                        {
                            state = false;
                        }

                    }
                    else if (deviceType == "PEXO-45" || deviceType == "PEXO-47" 
                        || deviceType == "PEXO-48" || deviceType == "PEXO48RHBLE" || deviceType == "PEXO20NEW" 
                        || deviceType == "PEXO-53A" || deviceType == "PEXO-48N_RTD2" || deviceType == "PEXO48B"
                        || deviceType == "PEXO48LN2BLE" || deviceType == "PEXO-63" || deviceType == "PEXO48T")
                    {                        
                        // This family uses a three-byte command, so the timezone bytes shift to
                        // indexes 4 and 5.
                        WriteData[1] = 0x35; 
                        WriteData[2] = 0x00;
                        WriteData[3] = 0x08;
                        WriteData[4] = timezone1; 
                        WriteData[5] = timezone2; 
                        HIDAPI.hidWrite(device, WriteData, WriteData.Length);

                        // The reply overwrites WriteData, and the "write_ok" search covers the
                        // whole 10-byte buffer.
                        HIDAPI.hidReadTimeout(device, WriteData, WriteData.Length, 5000);
                        string checkWriteOk = System.Text.Encoding.ASCII.GetString(WriteData);

                        if (checkWriteOk.Contains("write_ok"))
                        {
                            state = true;
                        }
                        else
                        {
                            state = false;
                        }
                    }
                }

                catch (Exception err)
                {
                    MessageBox.Show(err.Message);
                }
                finally
                {
                    HIDAPI.hidClose(device);                    
                }
            }

            return state;
        }

        /// <summary>
        /// Asks the device for its two timezone bytes and returns them decoded as a two-character
        /// ASCII string; the byte 0x01 at index 0 is the report ID.
        /// </summary>
        public string Read2ByteTimezone(string devicePath, string deviceType)
        {
            device = HIDAPI.hidOpenPath(devicePath);

            byte[] WriteData = new byte[10];

            WriteData[0] = 0x01;
            if (device != default(IntPtr))
            {
                try
                {
                    if (deviceType == "PX27RTD" || deviceType == "PX27LN2" || deviceType == "PEXO-20"
                        || deviceType == "27RTDRF" || deviceType == "27LN2RF" || deviceType == "27RTD8K"
                        || deviceType == "27LN28K")
                    {
                        // Types in this family have no timezone query, so they get an empty
                        // string, which callers can tell apart from the null failure result.
                        return "";
                    }
                    else if (deviceType == "PEXO33N" || deviceType == "PEXO-41" || deviceType == "PEXO-65"
                         || deviceType == "PEXO-65N" || deviceType == "PEXO65LN" || deviceType == "PEXO65LN2")
                    {
                        WriteData[1] = 0x34;
                        WriteData[2] = 0x01;
                        WriteData[3] = 0x02;
                        WriteData[4] = 0xfc;

                        HIDAPI.hidWrite(device, WriteData, WriteData.Length);

                        HIDAPI.hidReadTimeout(device, WriteData, WriteData.Length, 5000);
                        // In this family the two timezone bytes sit at reply indexes 2 and 3.
                        string t = System.Text.Encoding.ASCII.GetString(WriteData, 2, 2);
                        return t;
                    }
                    else if (deviceType == "PEXO-45" || deviceType == "PEXO-47" 
                        || deviceType == "PEXO-48" || deviceType == "PEXO48RHBLE"
                        || deviceType == "PEXO20NEW" || deviceType == "PEXO-53A" 
                        || deviceType == "PEXO-48N_RTD2" || deviceType == "PEXO48B"
                        || deviceType == "PEXO48LN2BLE" || deviceType == "PEXO-63" || deviceType == "PEXO-57"
                        || deviceType == "PEXO-59" || deviceType == "PEXO-59T" || deviceType == "PEXO48T")
                    {
                        WriteData[1] = 0x35;
                        WriteData[2] = 0x00;
                        WriteData[3] = 0x08;
                        HIDAPI.hidWrite(device, WriteData, WriteData.Length);

                        HIDAPI.hidReadTimeout(device, WriteData, WriteData.Length, 5000);
                        // In this family the two timezone bytes sit at reply indexes 1 and 2.
                        string rt = System.Text.Encoding.ASCII.GetString(WriteData, 1, 2);
                        return rt;
                    }
                }

                catch (Exception err)
                {
                    MessageBox.Show(err.Message);
                }
                finally
                {
                    HIDAPI.hidClose(device);                    
                }
            }

            // Null means the handle did not open, the type is in no list, or an exception was
            // caught.
            return null;
        }
        #endregion

        /// <summary>
        /// Sample standard deviation, dividing by n minus 1; lists with fewer than two values
        /// return 0 instead of dividing by zero.
        /// </summary>
        public double StandardDeviation(List<double> valueList)
        {
            if (valueList.Count < 2)
            {
                return 0;
            }
            double mean = 0.0;
            double sum_deviation = 0.0;
            mean = valueList.Average();

            foreach (double item in valueList)
                sum_deviation += (item - mean) * (item - mean);

            // For example {2, 4}: the mean is 3, the squared deviations sum to 2, 2 / 1 = 2, and
            // the square root is about 1.414.
            return Math.Sqrt(sum_deviation / (valueList.Count - 1));
        }


        #region Temperature Mean Method

        /// <summary>
        /// Draws img turned by rotationAngle degrees about its centre onto a new bitmap of the same
        /// size, so corners that turn past the edges are cut off. The caller owns both the returned
        /// bitmap and img, which is not disposed.
        /// </summary>
        public static Image RotateImage(Image img, float rotationAngle)
        {

            //create an empty Bitmap image
            Bitmap bmp = new Bitmap(img.Width, img.Height);

            //turn the Bitmap into a Graphics object
            Graphics gfx = Graphics.FromImage(bmp);

            //now we set the rotation point to the center of our image
            gfx.TranslateTransform((float)bmp.Width / 2, (float)bmp.Height / 2);

            //now rotate the image
            gfx.RotateTransform(rotationAngle);

            // Moving back by half the size makes the rotation pivot on the image centre rather
            // than on the top-left corner.
            gfx.TranslateTransform(-(float)bmp.Width / 2, -(float)bmp.Height / 2);

            //set the InterpolationMode to HighQualityBicubic so to ensure a high
            //quality image once it is transformed to the specified size
            gfx.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;

            //now draw our new image onto the graphics object
            gfx.DrawImage(img, new Point(0, 0));

            //dispose of our Graphics object
            gfx.Dispose();

            //return the image
            return bmp;
        }

        /// <summary>
        /// Turns the chart image at input a quarter turn, so that its long side runs down the
        /// report page, and saves it back in place as a bitmap.
        /// </summary>
        public void RotateAndSaveImage(string input)
        {
            Image image;
            // Image.FromFile keeps the file locked until it is disposed, so the pixels are copied
            // into a separate Bitmap first, which allows saving over the same path afterwards.
            using (Image saved = Image.FromFile(input))
            {
                image = new Bitmap(saved);
            }
            image.RotateFlip(RotateFlipType.Rotate90FlipNone);
            image.Save(input, System.Drawing.Imaging.ImageFormat.Bmp);
            image.Dispose();
        }

        #region MKT

        /// <summary>
        /// Sorts a copy of the values so the caller's sequence is left unchanged. An empty input
        /// throws InvalidOperationException.
        /// </summary>
        public double GetMedian(IEnumerable<double> source)
        {
            // Create a copy of the input, and sort the copy
            double[] temp = source.ToArray();
            Array.Sort(temp);

            int count = temp.Length;
            if (count == 0)
            {
                throw new InvalidOperationException("Empty collection");
            }
            else if (count % 2 == 0)
            {
                // count is even, average two middle elements
                double a = temp[count / 2 - 1];
                // For example, sorted {1, 2, 3, 4} gives count 4, so indexes 1 and 2 are used and
                // the result is (2 + 3) / 2 = 2.5.
                double b = temp[count / 2];
                return (a + b) / 2;
            }
            else
            {
                // count is odd, return the middle element
                return temp[count / 2];
            }
        }

        /// <summary>
        /// Takes Celsius readings, converts each to kelvin, averages exp(-83.144 / (R * T)) over
        /// them, and turns the negative log of that average back into a temperature rounded to two
        /// decimals.
        /// </summary>
        public double GetMKTinC(IEnumerable<double> source)
        {
            double MKT = 0;
            double temp = 0;
            double R = 8.3144 * Math.Pow(10, -3);
            double[] tempMean = source.ToArray();

            for (int i = 0; i < tempMean.Length; i++)
            {
                temp += (Math.Exp((-83.144) / (R * (tempMean[i] + 273.15))));
            }
            // source is enumerated a second time here, so it must give the same items again. An
            // empty source gives 0 / 0, which is NaN, and the result is then NaN.
            MKT = -Math.Log((temp / source.Count()));
            double denoMkt = 83.144 / R;
            // 83.144 / R equals 10000, so a single reading of 25 gives T = 298.15, MKT = 10000 /
            // 298.15, and the result is 298.15 - 273.15 = 25.
            double res = (denoMkt / MKT) - 273.15;
            return Math.Round(res, 2);
        }

        /// <summary>
        /// Works like GetMKTinC, except that each Fahrenheit reading is converted to Celsius first
        /// and the result is converted back to Fahrenheit.
        /// </summary>
        public double GetMKTinF(IEnumerable<double> source)
        {
            double MKT = 0;
            double temp = 0;
            double R = 8.3144 * Math.Pow(10, -3);
            double[] tempMean = source.ToArray();
            double tempCel;
            for (int i = 0; i < tempMean.Length; i++)
            {
                // For example, 77 F becomes (77 - 32) * 5 / 9 = 25 C; a single reading of 77
                // therefore comes back as 77.
                tempCel = ((tempMean[i] - 32) * 5 / 9);
                temp += (Math.Exp((-83.144) / (R * (tempCel + 273.15))));
            }
            MKT = -Math.Log((temp / source.Count()));
            double denoMkt = 83.144 / R;
            double resCel = (denoMkt / MKT) - 273.15;
            double res = (resCel * 9 / 5) + 32;
            return Math.Round(res, 2);
        }

        #endregion

        #region Checks

        #region Check Offset

        #region Offset Detect Read
        /// <summary>
        /// Sends an offset report and returns whether it was accepted. PEXO-47 and PEXO-59 succeed
        /// only if the reply contains "write_ok", PEXO-20 always returns true, and every other type
        /// returns false.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        public bool writeOffsetFactory(string devicePath, string deviceType, byte[] offset)
        {

            device = HIDAPI.hidOpenPath(devicePath);

            if (device != default(IntPtr))
            {
                try
                {
                    // pBuffer is the same array as offset, so the reply is written into the
                    // caller's array.
                    byte[] pBuffer = offset;
                    HIDAPI.hidWrite(device, offset, offset.Length);

                    if (deviceType == "PEXO-47" || deviceType == "PEXO-59")
                    {
                        pBuffer[0] = 0x02;
                    }
                    else if (deviceType == "PEXO-20")
                    {
                        pBuffer[0] = 0x03;
                    }

                    HIDAPI.hidReadTimeout(device, pBuffer, pBuffer.Length, 3000);
                    offset = pBuffer;

                }

                catch (Exception err)
                {
                    MessageBox.Show(err.Message);
                }
                finally
                {
                    HIDAPI.hidClose(device);
                }
            }

            // This check runs even when the handle failed to open; offset then still holds the
            // bytes that were sent.
            if (deviceType == "PEXO-47" || deviceType == "PEXO-59")
            {
                if (System.Text.Encoding.ASCII.GetString(offset).Contains("write_ok"))
                {
                    return true;
                }
            }
            else if (deviceType == "PEXO-20")
            {
                // PEXO-20 returns true without looking at the reply, and even when the handle did
                // not open.
                return true;
            }

            return false;
        }

        /// <summary>
        /// Sends the request in offset and returns that same array, now holding the reply. If the
        /// handle does not open, the request bytes come back unchanged.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        public byte[] readOffsetFactory(string devicePath, string deviceType, byte[] offset)
        {

            device = HIDAPI.hidOpenPath(devicePath);

            if (device != default(IntPtr))
            {
                try
                {
                    byte[] pBuffer = offset;
                    HIDAPI.hidWrite(device, offset, offset.Length);
                    // Only PEXO-47 gets report ID 0x02 and PEXO-20 gets 0x03; every other type
                    // keeps the byte 0 it was sent with.
                    if (deviceType == "PEXO-47")
                    {
                        pBuffer[0] = 0x02;
                    }
                    else if (deviceType == "PEXO-20")
                    {
                        pBuffer[0] = 0x03;
                    }

                    HIDAPI.hidReadTimeout(device, pBuffer, pBuffer.Length, 3000);
                    offset = pBuffer;

                }

                catch (Exception err)
                {

                    MessageBox.Show(err.Message);
                }
                finally
                {
                    HIDAPI.hidClose(device);
                }
            }

            return offset;
        }
        #endregion


        /// <summary>
        /// Scales num by coefficient and stores negative results as 256 + value, the way a signed
        /// byte is stored. For example, -0.5 with coefficient 10 gives -5, then 251.
        /// </summary>
        public double convertWriteOffset(double num, int coefficient)
        {
            num = num * coefficient;
            if (num < 0)
            {
                return 256 + num;

            }
            else
            {
                return num;
            }

        }

        /// <summary>
        /// Reverses convertWriteOffset. Raw values of 206 and above count as negative, so 251
        /// becomes -5 and then -0.5 with coefficient 10. A value only comes back unchanged if its
        /// scaled form lies between -50 and 205.
        /// </summary>
        public double convertReadOffset(double num, int coefficient)
        {

            if (num >= 206)
            {
                num = (num - 256);
            }
            num /= coefficient;
            return num;
        }


        #endregion

        #region DATA READ/WRITE

        /// <summary>
        /// Sets the reply report ID in report[0] for the listed types and returns the same array.
        /// For any other type, PEXO-64 among them, byte 0 is left as it is.
        /// </summary>
        public byte[] getReportID(string deviceType, byte[] report)
        {
            if (deviceType == "PX27RTD" || deviceType == "PX27LN2" || deviceType == "27RTDRF"
                || deviceType == "27LN2RF" || deviceType == "PEXO-20" || deviceType == "27RTD8K"
                || deviceType == "27LN28K")
            {
                report[0] = 0x03; //Report ID
            }
            else if (deviceType == "PEXO33N" || deviceType == "PEXO-41" || deviceType == "PEXO-65" || deviceType == "PEXO-65N"
                || deviceType == "PEXO-45" || deviceType == "PEXO-47" || deviceType == "PEXO-48" 
                || deviceType == "PEXO48RHBLE" || deviceType == "PEXO20NEW"
                || deviceType == "PEXO-53A" || deviceType == "PEXO48T" || deviceType == "PEXO-48N_RTD2"
                || deviceType == "PEXO48B" || deviceType == "PEXO48LN2BLE" || deviceType == "PEXO-63" 
                || deviceType == "PEXO-57" || deviceType == "PEXO-59" || deviceType == "PEXO-59T"
                || deviceType == "PEXO65LN" || deviceType == "PEXO65LN2")
            {
                report[0] = 0x02; //Report ID
            }

            return report;
        }

        /// <summary>
        /// Writes dataIn, sets its report ID for the type, and reads the reply back into the same
        /// array with a 4000 ms timeout. It returns that array, and if the handle does not open,
        /// dataIn comes back as it was given.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        public byte[] dataRead(string devicePath, string deviceType, byte[] dataIn)
        {
            device = HIDAPI.hidOpenPath(devicePath);

            if (device != default(IntPtr))
            {
                try
                {
                    HIDAPI.hidWrite(device, dataIn, dataIn.Length);

                    // getReportID runs after the write, so the request is sent with the caller's
                    // byte 0 and only the read uses the changed ID.
                    HIDAPI.hidReadTimeout(device, getReportID(deviceType,dataIn), dataIn.Length, 4000);
                }

                catch (Exception err)
                {
                    MessageBox.Show(err.Message);
                }
                finally
                {
                    HIDAPI.hidClose(device);
                }
            }
            return dataIn;
        }

        /// <summary>
        /// Does the same steps as dataRead: write, set the report ID, then read the reply into
        /// dataIn with a 4000 ms timeout.
        /// </summary>
        public byte[] dataWrite(string devicePath, string deviceType, byte[] dataIn)
        {
            device = HIDAPI.hidOpenPath(devicePath);
            if (device != default(IntPtr))
            {
                try
                {
                    HIDAPI.hidWrite(device, dataIn, dataIn.Length);
                    HIDAPI.hidReadTimeout(device, getReportID(deviceType,dataIn), dataIn.Length, 4000);
                }

                catch (Exception err)
                {
                    MessageBox.Show(err.Message);
                }
                finally
                {
                    HIDAPI.hidClose(device);
                }
            }

            return dataIn;
        }
        #endregion

        #endregion

        #region COMBO BOX ITEM
        /// <summary>
        /// A ComboBox with no DisplayMember shows each item's ToString, so the list displays Text
        /// while Value carries the data that goes with it.
        /// </summary>
        public class ComboboxItem
        {
            public string Text { get; set; }
            public object Value { get; set; }
            public override string ToString()
            {
                return Text;
            }
        }
        #endregion

        #region BCD
        /// <summary>
        /// Puts the tens digit in the high nibble and the units digit in the low nibble, so 42
        /// becomes 0x42 (66). Inputs of 160 or more go past 255, which makes Convert.ToByte throw
        /// OverflowException.
        /// </summary>
        public byte Byte2BCD(byte value)
        {
            return Convert.ToByte((value % 10) + ((value / 10) * 16));
        }

        /// <summary>
        /// Reads the high nibble as tens and the low nibble as units, so 0x42 (66) gives 42. A
        /// negative value makes Convert.ToByte throw OverflowException.
        /// </summary>
        public byte ByteFromBCD(int value)
        {
            return Convert.ToByte((value % 16) + (value / 16) * 10);
        }
        #endregion


        #endregion

        #endregion
    }
}
