/*
 * Downloads the recorded data from a logger. The user scans for connected loggers and picks one.
 * Read then checks the logger's status, runs the information read and starts a BackgroundWorker.
 * The worker chooses a packet protocol by device type, requests packets in order through
 * GlobalFunction or HIDAPI, reports progress and honours cancellation. When the worker ends, the
 * completion handler either sends a closing request after a cancel or failed transfer, or cleans
 * outlying samples, offers to save the result as a .hidmpl JSON file and opens a Graph window. All
 * steps share the GlobalFunction instance and its usbDevice, so btnRead_Click must fill that state
 * before the worker runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Threading;
using System.ComponentModel;


namespace Zalrorex
{
    public partial class ReadLogger : Form
    {
        /// <summary>
        /// Holds the GlobalFunction instance whose usbDevice state is filled by btnRead_Click,
        /// appended to by the worker thread and read again in RunWorkerCompleted; the form uses
        /// this one instance for every call.
        /// </summary>
        GlobalFunction gf = new GlobalFunction();
        public ReadLogger()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Refills the logger list and selects the first entry, so Read can start without a manual
        /// choice; ReadLogger_Load relies on this to decide whether to read automatically.
        /// </summary>
        private void btnScan_Click(object sender, EventArgs e)
        {
            cbDeviceList.Text = "";
            gf.getDeviceList(cbDeviceList);
            if (cbDeviceList.Items.Count > 0)
            {
                cbDeviceList.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Scans as soon as the form opens, and starts reading at once when exactly one logger is
        /// listed; with none or several, the user must choose and press Read.
        /// </summary>
        private void ReadLogger_Load(object sender, EventArgs e)
        {
            CenterToScreen();
            btnScan_Click(null, null);
            if (cbDeviceList.Items.Count == 1)
            {
                btnRead_Click(null, null);
            }
        }

        private void btnRead_Click(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when no logger is chosen, and the as-cast of SelectedItem below
            // would then give null and throw on .Value.
            if (cbDeviceList.SelectedIndex == -1)
            {
                MessageBox.Show("Please scan and choose your logger");
                return;
            }
            Cursor.Current = Cursors.WaitCursor;
            // The combo box items are GlobalFunction.ComboboxItem objects; their Value string
            // identifies the device and is passed to every later read call and to the worker.
            string device = (cbDeviceList.SelectedItem as GlobalFunction.ComboboxItem).Value.ToString();
            string deviceType = gf.getDeviceType(device);

            // These four controls are disabled together, and each early return below that follows
            // this point re-enables the same four, so an aborted read leaves the form usable
            // again.
            btnRead.Enabled = false;
            btnCancelRead.Enabled = true;
            btnScan.Enabled = false;
            cbDeviceList.Enabled = false;

            progressBar1.Value = 0;
            progressBar1.Step = 1;
            // Both flags must be set before RunWorkerAsync; otherwise ReportProgress and
            // CancelAsync throw InvalidOperationException.
            backgroundWorker1.WorkerReportsProgress = true;
            backgroundWorker1.WorkerSupportsCancellation = true;

            // Pexo35 loggers skip the status check, the stop prompt and the version check; they
            // only get their own information read below.
            if (deviceType != "Pexo35")
            {
                string status = gf.readStatusMCU(device, deviceType);
                // Only PEXO33N and PEXO-41 loggers that report busy must be stopped before
                // download; declining the prompt aborts the read and restores the controls.
                if ((status.Contains("pexobusy")) && ((deviceType == "PEXO33N") || deviceType == "PEXO-41"))
                {
                    DialogResult result1 = MessageBox.Show("Need to stop before extracting data. Would you like to stop?", "Warning!", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                    if (result1 == DialogResult.Yes)
                    {
                        if (!gf.stopLogger(device, deviceType))
                        {
                            MessageBox.Show("Stop logger fail. Please try again");
                            btnRead.Enabled = true;
                            btnCancelRead.Enabled = false;
                            btnScan.Enabled = true;
                            cbDeviceList.Enabled = true;
                            return;
                        }
                        this.BringToFront();       //Force form to the top so that the message below appears in the foreground.
                        Application.DoEvents();    //Make sure the window is redrawn BEFORE you do the async MessageBox.Show stuff
                        // Waits half a second after a successful stop before the version check and
                        // information read continue.
                        Thread.Sleep(500);
                    }
                    else
                    {
                        btnRead.Enabled = true;
                        btnCancelRead.Enabled = false;
                        btnScan.Enabled = true;
                        cbDeviceList.Enabled = true;
                        return;
                    }
                }
                // A status containing nodevice aborts the read before any further device calls are
                // made.
                if (status.Contains("nodevice"))
                {
                    MessageBox.Show("Can not detect logger! Please check your cable or contact pin.", "Connection errors", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    btnRead.Enabled = true;
                    btnCancelRead.Enabled = false;
                    btnScan.Enabled = true;
                    cbDeviceList.Enabled = true;
                    return;
                }
                
                // Runs for every type except Pexo35; PEXO-63 loggers also get the extra device
                // type check before the information read.
                gf.CheckNewVersion(device, deviceType);
                if (deviceType == "PEXO-63")
                {
                    gf.CheckPexo63DeviceType(device,deviceType);
                }
            }

            bool resultInfo;
            // Pexo35 uses its own information read, and every other type goes through
            // readInformation with the detected type; a false result restores the controls in the
            // else branch and nothing is downloaded.
            if (deviceType == "Pexo35")
            {
                resultInfo = gf.ReadInfor35(device);
            }
            else
            {
                resultInfo = gf.readInformation(device, deviceType);
            }

            if (resultInfo)
            {
                // The type is taken again from usbDevice after the information read, and that
                // value, not the one from getDeviceType, selects the worker's protocol branch.
                deviceType = gf.usbDevice.deviceType;

                // Treats the logger as empty when maxDataPexo is negative or the stop time is not
                // later than start plus delay. For example, start 10:00, delay 30 minutes and stop
                // 10:20 gives 10:20 <= 10:30, so the form shows No data and closes without
                // starting the worker.
                if ((gf.usbDevice.maxDataPexo < 0) || (gf.usbDevice.stopTime <= gf.usbDevice.startTime.AddMinutes(gf.usbDevice.delayMinutes)))
                {
                    // Calling btnCancelRead_Click here only requests cancellation and disables
                    // Cancel; the worker has not been started at this point.
                    btnCancelRead_Click(null, null);
                    MessageBox.Show("No data");
                    backgroundWorker1.CancelAsync();
                    this.Close();
                    return;
                }

                // The worker receives the device id at index 0 and the type at index 1, the order
                // in which backgroundWorker1_DoWork unpacks them.
                List<string> arg = new List<string>();
                arg.Add(device);
                arg.Add(deviceType);

                // Gives each channel a fresh empty list, so the worker only appends this
                // download's samples and RunWorkerCompleted counts only those.
                for (int i = 0; i < gf.usbDevice.myChannelInfo.Count; i++)
                {
                    gf.usbDevice.myChannelInfo[i].channelData = new List<double>();
                }
                // The extra date read runs only for non-Pexo35 loggers in Continuous mode whose
                // overMemory is Yes and whose version has auto start; it runs on the UI thread
                // before the worker starts.
                if ((deviceType != "Pexo35") && (gf.usbDevice.runMode == "Continuous") && (gf.usbDevice.overMemory == "Yes") && (gf.usbDevice.versionHasAutoStart) )
                {
                    gf.ReadCMDate(device, deviceType);
                }
                backgroundWorker1.RunWorkerAsync(arg);
            }
            else
            {
                btnCancelRead.Enabled = false;
                btnRead.Enabled = true;
                btnScan.Enabled = true;
                cbDeviceList.Enabled = true;
                return;
            }
        }

        /// <summary>
        /// This only requests cancellation. DoWork stops at its next CancellationPending check,
        /// and the buttons are released when the worker has ended.
        /// </summary>
        private void btnCancelRead_Click(object sender, EventArgs e)
        {
            backgroundWorker1.CancelAsync();
            btnCancelRead.Enabled = false;
        }

        /// <summary>
        /// Runs on the worker thread. Each branch below handles one group of device types: it sends
        /// a header request as packet 0, requests the data packets in order, then sends a closing
        /// request. A failed request or a user cancel sets e.Cancel, and RunWorkerCompleted treats
        /// both alike by sending the closing request for the type.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            Application.DoEvents();
            List<string> arg = e.Argument as List<string>;
            string device = arg[0];
            string deviceType = arg[1];
            // packetCount is a double taken from maxPacketPexo; each branch derives its loop
            // bounds and progress denominators from it.
            double packetCount = gf.usbDevice.maxPacketPexo;

#region read data for pexo27
            // PX27 types read packets 1 through packetCount inclusive, and each packet is
            // requested repeatedly until readData returns true. Progress is i / packetCount, so
            // the last packet reports 100; for example, packet 25 of 50 reports 50.
            if ((deviceType == "PX27RTD") || (deviceType == "PX27LN2") )
            {
                byte[] databyte = new byte[64];
                databyte[0] = 0x01;
                databyte[1] = 0xD2;
                databyte[2] = 0x0B;
                gf.readData(device, deviceType, 0, databyte, packetCount);
                for (int i = 1; i <= packetCount; i++)
                {
                    bool status = false;
                    while (!status)
                    {
                        databyte[0] = 0x01;
                        databyte[1] = 0xD2;
                        databyte[2] = 0x0C;
                        status = gf.readData(device, deviceType, i, databyte, packetCount);
                    }
                    int progressPercentage = Convert.ToInt32(((double)(i) / (double)(packetCount)) * 100);
                    backgroundWorker1.ReportProgress(progressPercentage);
                    if (backgroundWorker1.CancellationPending)
                    {
                        e.Cancel = true;
                        return;
                    }
                }
                databyte[0] = 0x01;
                databyte[1] = 0xD2;
                databyte[2] = 0x0D;
                // The closing request uses packetCount itself as the packet index, the same index
                // as the last data packet.
                gf.readData(device, deviceType, (int)packetCount, databyte, packetCount);
            }
            else if ((deviceType == "PEXO33N") || (deviceType == "PEXO-41") || (deviceType == "PEXO-65") || (deviceType == "PEXO-65N") || (deviceType == "PEXO65LN") || (deviceType == "PEXO65LN2"))
            {
                // Most types in this group use a 130-byte buffer, while PEXO-65N and PEXO65LN2 use
                // 64 bytes; any false result from readData ends the transfer with e.Cancel.
                byte[] databyte = new byte[130];
                if ((deviceType == "PEXO-65N") || (deviceType == "PEXO65LN2"))
                {
                    databyte = new byte[64];
                }
                databyte[0] = 0x01;
                databyte[1] = 0xC2;
                databyte[2] = 0x01;
                if (!gf.readData(device, deviceType, 0, databyte, packetCount))
                {
                    e.Cancel = true;
                    return;
                }
                // Data packets run from 1 to packetCount + 1, and progress divides by packetCount
                // + 1, so the last packet reports 100; byte 3 is 0x02 for data packets and 0x03
                // for the closing request.
                for (int i = 1; i < packetCount + 2; i++)
                {
                    databyte[0] = 0x01;
                    databyte[1] = 0xC2;
                    databyte[2] = 0x02;
                    databyte[3] = 0x02;
                    if (!gf.readData(device, deviceType, i, databyte, packetCount))
                    {
                        e.Cancel = true;
                        return;
                    }
                    // 20141217 Add delay time after read a packet on pexo33 to avoid impact CPU
                    Thread.Sleep(10);// 10ms
                    int progressPercentage = Convert.ToInt32(((double)(i) / (double)(packetCount + 1)) * 100);
                    backgroundWorker1.ReportProgress(progressPercentage);

					if (backgroundWorker1.CancellationPending)
					{
						e.Cancel = true;
						return;
					}
				}
                databyte[0] = 0x01;
                databyte[1] = 0xC2;
                databyte[2] = 0x02;
                databyte[3] = 0x03;
                if (!gf.readData(device, deviceType, (int)packetCount + 1, databyte, packetCount))
                {
                    e.Cancel = true;
                    return;
                }
            }
            else if ((deviceType == "PEXO-45") || (deviceType == "PEXO-47") || (deviceType == "PEXO-53A")  || (deviceType == "PEXO-57") || (deviceType == "PEXO-59") || (deviceType == "PEXO-59T"))
            {
                // This group uses a 61-byte buffer and reads packets 1 to packetCount + 2, with
                // progress computed over packetCount + 2; the closing request is sent with index
                // packetCount + 1.
                byte[] databyte = new byte[61];
                databyte[0] = 0x01;
                databyte[1] = 0xC0;
                gf.readData(device, deviceType, 0, databyte, packetCount);

                for (int i = 1; i < packetCount + 3; i++)
                {
                    databyte[0] = 0x01;
                    databyte[1] = 0xC1;
                    gf.readData(device, deviceType, i, databyte, packetCount);

                    int progressPercentage = Convert.ToInt32(((double)(i) / (double)(packetCount + 2)) * 100);
                    backgroundWorker1.ReportProgress(progressPercentage);

					if (backgroundWorker1.CancellationPending)
					{
						e.Cancel = true;
						return;
					}
				}
                databyte[0] = 0x01;
                databyte[1] = 0xC2;
                gf.readData(device, deviceType, (int)packetCount + 1, databyte, packetCount);
            }
            else if ((deviceType == "PEXO-48") || (deviceType == "PEXO48RHBLE") || (deviceType == "PEXO20NEW") || (deviceType == "PEXO-48N_RTD2") || (deviceType == "PEXO48B") || (deviceType == "PEXO48LN2BLE") || (deviceType == "PEXO-63"))
            {
                // For this group, bytes 2 and 3 carry the zero-based packet number as a high byte
                // and a low byte: packet i = 300 sends 299, giving 1 and 43. Beyond 65536 packets,
                // Convert.ToByte throws OverflowException, which reaches RunWorkerCompleted as
                // e.Error.
                byte[] databyte = new byte[64];
                databyte[0] = 0x01;
                databyte[1] = 0xc0;
                gf.readData(device, deviceType, 0, databyte, packetCount);

                for (int i = 1; i < packetCount + 2; i++)
                {
                    databyte[0] = 0x01;
                    databyte[1] = 0x05;
                    databyte[2] = Convert.ToByte((i - 1) / 256);
                    databyte[3] = Convert.ToByte((i - 1) % 256);

                    bool status = gf.readData(device, deviceType, i, databyte, packetCount);

                    // Progress is reported before the status check, so a failed packet still moves
                    // the bar before the transfer is cancelled.
                    int progressPercentage = Convert.ToInt32(((double)(i) / (double)(packetCount + 1)) * 100);
                    backgroundWorker1.ReportProgress(progressPercentage);
                    if (!status)
                    {
                        e.Cancel = true;
                        return;
                    }
                    if (backgroundWorker1.CancellationPending)
                    {
                        e.Cancel = true;
                        return;
                    }
                }
                databyte[0] = 0x01;
                databyte[1] = 0xc2;

                // The closing request here is given index packetCount + 2, one past the last data
                // packet.
                gf.readData(device, deviceType, (int)packetCount + 2, databyte, packetCount);
            }
			else if(deviceType == "PEXO-64")
			{
				// PEXO-64 bypasses readData: it opens the device path through HIDAPI, collects the
				// raw bytes itself and decodes them into channel 0 here. The handle starts as
				// IntPtr.Zero, so the finally block has a defined value to pass to hidClose even
				// if opening throws.
				IntPtr device1 = IntPtr.Zero;
                try
                {
                    device1 = HIDAPI.hidOpenPath(device);
                    if (device1 != IntPtr.Zero)
                    {
                        List<byte> data = new List<byte>();
                        for (int i = 0; i < packetCount; i++)
                        {
                            // Each request is a 65-byte report with the packet number in byte 3;
                            // the byte cast keeps only the low 8 bits, so packet 256 is sent as 0.
                            byte[] dataByte = new byte[65];
                            dataByte[0] = 0x01;
                            dataByte[1] = 0x05;
                            dataByte[2] = 0x00;
                            dataByte[3] = (byte)i;

                            HIDAPI.hidWrite(device1, dataByte, dataByte.Length);
                            // The same buffer is reused for the reply, with byte 0 set to 0x02.
                            // hidReadTimeout waits up to 3000 ms, and the first byte is dropped,
                            // so 64 bytes per packet are appended to data.
                            dataByte[0] = 0x02;
                            HIDAPI.hidReadTimeout(device1, dataByte, dataByte.Length, 3000);
                            data.AddRange(dataByte.Skip(1));

                            int progressPercentage = Convert.ToInt32(((double)(i) / (double)(packetCount)) * 100);
                            // Adding 1 makes the first report 1 rather than 0; since
                            // ProgressChanged ignores values that are not above the bar's current
                            // value, the bar moves as soon as the first packet arrives.
                            backgroundWorker1.ReportProgress(progressPercentage + 1);
                            if (backgroundWorker1.CancellationPending)
                            {
                                e.Cancel = true;
                                return;
                            }
                        }

                        // The first sample is the 16-bit big-endian value in bytes 0 and 1, passed
                        // to convertTemFrom16bit with 10; every later sample is built from the one
                        // before it.
                        double convert = gf.convertTemFrom16bit(data[1] + data[0] * 256, 10);
                        gf.usbDevice.myChannelInfo[0].channelData.Add(convert);
                        // Decoding starts at byte 2. A byte of 127 ends the data. A byte of 128
                        // means the next two bytes hold a new absolute value, and they are
                        // skipped. A byte above 128 adds (b - 256) / 10, and any other byte adds b
                        // / 10. For example, starting from 20.0, byte 5 gives 20.5, and a
                        // following byte 251 gives 20.5 + (251 - 256) / 10 = 20.0.
                        for (int i = 2; i < data.Count; i++)
                        {
                            if (data[i] == 127)
                            {
                                break;
                            }
                            int index = gf.usbDevice.myChannelInfo[0].channelData.Count - 1;
                            if (data[i] == 128)
                            {
                                // When fewer than three bytes follow the marker, convert keeps its
                                // previous value, and that value is appended again.
                                if (i < data.Count - 3)
                                {
                                    convert = gf.convertTemFrom16bit(data[i + 2] + data[i + 1] * 256, 10);
                                }
                                i += 2;
                            }
                            else if (data[i] > 128)
                            {
                                convert = gf.usbDevice.myChannelInfo[0].channelData[index] + (data[i] - 256) / 10.0;
                            }
                            else
                            {
                                convert = gf.usbDevice.myChannelInfo[0].channelData[index] + data[i] / 10.0;
                            }
                            gf.usbDevice.myChannelInfo[0].channelData.Add(convert);
                        }
                        backgroundWorker1.ReportProgress(98);

                        // Run time is the sample count times the interval in seconds: 120 samples
                        // at 1 min 30 s gives 120 * 90 = 10800 s, stored as 0 days, 3 hours, 0
                        // minutes and 0 seconds.
                        gf.usbDevice.timeRun = TimeSpan.FromSeconds(gf.usbDevice.myChannelInfo[0].channelData.Count * (gf.usbDevice.intervalSec + gf.usbDevice.intervalMin * 60));
                        gf.usbDevice.runtimeDay = gf.usbDevice.timeRun.Days;
                        gf.usbDevice.runtimeHour = gf.usbDevice.timeRun.Hours;
                        gf.usbDevice.runtimeMinute = gf.usbDevice.timeRun.Minutes;
                        gf.usbDevice.runtimeSecond = gf.usbDevice.timeRun.Seconds;

                        // Fahrenheit conversion happens only after decoding, because each delta
                        // above is added to the previous stored value, and converting earlier
                        // would mix converted and unconverted values.
                        if (gf.usbDevice.myChannelInfo[0].channelUnit == "Fahrenheit")
                        {
                            for (int i = 0; i < gf.usbDevice.myChannelInfo[0].channelData.Count; i++)
                            {
                                gf.usbDevice.myChannelInfo[0].channelData[i] = gf.ConvertC2F(gf.usbDevice.myChannelInfo[0].channelData[i]);
                            }
                        }
                    }
                }
                catch(Exception ex)
                {
                    // Any exception in this branch is shown in a message box and not rethrown, so
                    // the worker still ends normally with whatever samples were decoded.
                    MessageBox.Show(ex.Message);

                }
                finally
                {
                    HIDAPI.hidClose(device1);
                }
            }
            else if ((deviceType == "27RTDRF") || (deviceType == "27LN2RF") || (deviceType == "27RTD8K") || (deviceType == "27LN28K") || (deviceType == "PEXO-20"))
            {
                // These types use the same three-byte framing and per-packet retry as the PX27
                // branch, but a failed opening or closing request cancels the transfer, and the
                // closing request uses index packetCount + 1.
                byte[] databyte = new byte[64];
                databyte[0] = 0x01;
                databyte[1] = 0xD2;
                databyte[2] = 0x0B;
                if (!gf.readData(device, deviceType, 0, databyte, packetCount))
                {
                    e.Cancel = true;
                    return;
                }
                for (int i = 1; i <= packetCount; i++)
                {
                    bool status = false;
                    while (!status)
                    {
                        databyte[0] = 0x01;
                        databyte[1] = 0xD2;
                        databyte[2] = 0x0C;
                        status = gf.readData(device, deviceType, i, databyte, packetCount);
                    }
                    int progressPercentage = Convert.ToInt32((double)(i) / (double)(packetCount) * 100);
                    backgroundWorker1.ReportProgress(progressPercentage);
                    if (backgroundWorker1.CancellationPending)
                    {
                        e.Cancel = true;
                        return;
                    }
                }
                databyte[0] = 0x01;
                databyte[1] = 0xD2;
                databyte[2] = 0x0D;
                if (!gf.readData(device, deviceType, (int)packetCount + 1, databyte, packetCount))
                {
                    e.Cancel = true;
                    return;
                }
			}
			else if ((deviceType == "Pexo35"))
			{
				// Pexo35 reads each of the four channels separately and skips any whose Sensor is
				// 0. For each channel it starts the read, reads the first packet, reads the
				// remaining packetCount - 1 packets, then stops that channel.
				gf.OpenDevice35(device);

				for (byte channel = 1; channel < 5; channel++)
                {
                    if (gf.usbDevice.myChannelInfo[channel - 1].Sensor != 0)
                    {
                        gf.ReadDataStart35(channel);
                        gf.ReadPacket1Data35(channel);
						
                        for (int i = 1; i < packetCount; i++)
                        {
                            gf.ReadEepromData35(channel);
                            // Progress spans all four channel slots, including skipped ones: with
                            // packetCount 100, channel 2 at i = 50 gives (100 + 50) * 100 / 400 =
                            // 37.5, which Convert.ToInt32 rounds to 38.
                            int progressPercentage = Convert.ToInt32((double)((channel - 1) * packetCount + i) * 100 / (double)(packetCount * 4));
                            backgroundWorker1.ReportProgress(progressPercentage);
                            System.Threading.Thread.Sleep(1);

                            if (backgroundWorker1.CancellationPending)
                            {
                                e.Cancel = true;
                                return;
                            }
                        }
                        gf.ReadDataStop35(channel);
                    }
                }
                // Closes the handle held in gf.device when it is set.
                if (gf.device != IntPtr.Zero)
                {
                    HIDAPI.hidClose(gf.device);
                }
				// Finds the samples above 2500 in the first channel that has data; when more than
				// one is found, every non-empty channel is cut from the first such index. For
				// example, indexes 40 and 41 leave each channel with 40 samples, while a single
				// flagged index leaves all data in place.
				List<int> index = new List<int>();
                for (int i = 0; i < 4; i++)
                {
                    if (gf.usbDevice.myChannelInfo[i].channelData.Count > 0)
                    {
                        int count = gf.usbDevice.myChannelInfo[i].channelData.Count;
                        index = Enumerable.Range(0, count).Where(x => gf.usbDevice.myChannelInfo[i].channelData[x] > 2500).ToList();
                        break;
                    }
                }
                for (int i = 0; i < 4; i++)
                {
                    if ((gf.usbDevice.myChannelInfo[i].channelData.Count > 0) && (index.Count > 1))
                    {
                        if (index[0] < gf.usbDevice.myChannelInfo[i].channelData.Count)
                        {
                            int count = gf.usbDevice.myChannelInfo[i].channelData.Count;
                            gf.usbDevice.myChannelInfo[i].channelData.RemoveRange(index[0], count - index[0]);
                        }
                    }
                }
			}
            else if ((deviceType == "PEXO48Z"))
            {
                byte[] databyte = new byte[64];
                databyte[0] = 0x01;
                databyte[1] = 0xc0;
                gf.ReadWriteData(device, databyte);

                for (int i = 1; i < packetCount + 2; i++)
                {
                    databyte[0] = 0x01;
                    databyte[1] = 0x05;
                    databyte[2] = Convert.ToByte((i - 1) / 256);
                    databyte[3] = Convert.ToByte((i - 1) % 256);

                    bool status = gf.ReadDataPexo48Crc(device, databyte);

                    int progressPercentage = Convert.ToInt32(((double)(i) / (double)(packetCount + 1)) * 100);
                    backgroundWorker1.ReportProgress(progressPercentage);
                    if (!status)
                    {
                        e.Cancel = true;
                        return;
                    }
                    if (backgroundWorker1.CancellationPending)
                    {
                        e.Cancel = true;
                        return;
                    }
                }
                databyte[0] = 0x01;
                databyte[1] = 0xc2;

                gf.ReadWriteData(device, databyte);
                gf.CheckDataAfterRead(gf.usbDevice.deviceType);
            }
            else if ((deviceType == "PEXO48T"))
            {
                byte[] databyte = new byte[64];
                databyte[0] = 0x01;
                databyte[1] = 0xc0;
                gf.ReadWriteData(device, databyte);

                for (int i = 1; i < packetCount + 2; i++)
                {
                    databyte[0] = 0x01;
                    databyte[1] = 0x05;
                    databyte[2] = Convert.ToByte((i - 1) / 256);
                    databyte[3] = Convert.ToByte((i - 1) % 256);

                    bool status = gf.ReadDataPexo48T(device, databyte);

                    int progressPercentage = Convert.ToInt32(((double)(i) / (double)(packetCount + 1)) * 100);
                    backgroundWorker1.ReportProgress(progressPercentage);
                    if (!status)
                    {
                        e.Cancel = true;
                        return;
                    }
                    if (backgroundWorker1.CancellationPending)
                    {
                        e.Cancel = true;
                        return;
                    }
                }
                databyte[0] = 0x01;
                databyte[1] = 0xc2;

                gf.ReadWriteData(device, databyte);
                gf.CheckDataAfterRead(gf.usbDevice.deviceType);
            }
#endregion
            // Reached by every branch that did not return early; a deviceType that matches no
            // branch reads nothing and still completes normally, with the channel lists left
            // empty.
            backgroundWorker1.ReportProgress(100);
        }

        /// <summary>
        /// Runs on the UI thread, and the bar only moves forward, so repeated or smaller
        /// percentages are ignored. Value is set to the reported percentage and then advanced by
        /// Step, which is 1, and the title shows the reported number, for example Reading 40 %.
        /// </summary>
        private void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (e.ProgressPercentage > progressBar1.Value)
            {
                progressBar1.Value = e.ProgressPercentage;
                progressBar1.PerformStep();
                this.Text = "Reading " + e.ProgressPercentage + " %";

                Application.DoEvents();
            }
        }

        /// <summary>
        /// Runs on the UI thread after DoWork ends and first gives back the four controls locked by
        /// btnRead_Click. An exception from DoWork is shown as a message; a cancelled or failed
        /// transfer sends the closing request; otherwise the data is cleaned, saved and graphed.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            btnCancelRead.Enabled = false;
            btnRead.Enabled = true;
            btnScan.Enabled = true;
            cbDeviceList.Enabled = true;

            if (e.Error != null)
            {
                MessageBox.Show(e.Error.Message);
            }
            else if (e.Cancelled)
            {
                // After a cancel, the closing request is rebuilt for the type's group and sent
                // with packetCount as the index; PEXO-64 has no closing request and is excluded,
                // so it ends without a message.
                string device = (cbDeviceList.SelectedItem as GlobalFunction.ComboboxItem).Value.ToString();
                string deviceType = gf.usbDevice.deviceType;
                double packetCount = gf.usbDevice.maxPacketPexo;
                byte[] databyte = new byte[20];
                if ((deviceType == "PEXO33N") || deviceType == "PEXO-41" || (deviceType == "PEXO-65") || (deviceType == "PEXO-65N") || (deviceType == "PEXO65LN") || (deviceType == "PEXO65LN2"))
                {
                    databyte[0] = 0x01;
                    databyte[1] = 0xC2;
                    databyte[2] = 0x02;
                    databyte[3] = 0x03;
                }
                else if ((deviceType == "PEXO-45") || deviceType == "PEXO-47" || (deviceType == "PEXO-48") || (deviceType == "PEXO48RHBLE") || (deviceType == "PEXO20NEW") || (deviceType == "PEXO-53A") || (deviceType == "PEXO-48N_RTD2") || (deviceType == "PEXO48B") || (deviceType == "PEXO48LN2BLE") || (deviceType == "PEXO-63") || (deviceType == "PEXO-57") || (deviceType == "PEXO-59") || (deviceType == "PEXO-59T") || (deviceType == "PEXO48T"))
                {
                    databyte[0] = 0x01;
                    databyte[1] = 0xC2;
                }
                else if ((deviceType == "PX27RTD") || (deviceType == "PX27LN2") || (deviceType == "PEXO-20") || (deviceType == "27RTDRF") || (deviceType == "27LN2RF") || (deviceType == "27RTD8K") || (deviceType == "27LN28K"))
                {
                    databyte[0] = 0x01;
                    databyte[1] = 0xD2;
                    databyte[2] = 0x0D;
                }

                if (deviceType != "PEXO-64")
                {
                    gf.readData(device, deviceType, Convert.ToInt32(packetCount), databyte, packetCount);
                    MessageBox.Show("Reading logger is cancelled");
                    progressBar1.Value = 0;
                }
            }
            else
            {
                // dataCount comes from the first channel whose unit is not Not Use; if that
                // channel has no samples, there is nothing to show, and the form closes without
                // saving.
                int dataCount = 0;
                foreach (channelInfo channel in gf.usbDevice.myChannelInfo)
                {
                    if (channel.channelUnit != "Not Use")
                    {
                        dataCount = channel.channelData.Count;
                        break;
                    }
                }
                if (dataCount == 0)
                {
                    MessageBox.Show("No data");
                    this.Close();
                    return;
                }
                // Closing the form does not stop this handler, so the cleanup, save dialog and
                // Graph below still run.
                this.Close();

                // Looks for samples above 1000 in the first channel that has data; these indexes
                // drive the cleanup below.
                List<int> index = new List<int>();
                foreach (channelInfo channel in gf.usbDevice.myChannelInfo)
                {
                    if (channel.channelData.Count > 0)
                    {
                        index = Enumerable.Range(0, dataCount).Where(x => channel.channelData[x] > 1000).ToList();
                        break;
                    }
                }
                if (index.Count > 0)
                {
                    // For types whose name contains 65, channels 0 and 1 are cut from the first
                    // flagged index, but only when that index is past the start; for example, 200
                    // samples with the first flag at 150 keep 150.
                    if (gf.usbDevice.deviceType.Contains("65"))
                    {
                        if ((index[0] > 0) && (index[0] < gf.usbDevice.myChannelInfo[0].channelData.Count))
                        {
                            gf.usbDevice.myChannelInfo[0].channelData.RemoveRange(index[0], dataCount - index[0]);
                            if (gf.usbDevice.myChannelInfo.Count > 1)
                            {
                                gf.usbDevice.myChannelInfo[1].channelData.RemoveRange(index[0], dataCount - index[0]);
                            }
                        }
                    }
                    else if (gf.usbDevice.deviceType != "Pexo35")
                    {
                        // For other types except Pexo35, each flagged sample in channel 0 is
                        // replaced by its neighbour: the previous sample, or the next one when it
                        // is the first. For example, 20.1, 1500, 20.3 becomes 20.1, 20.1, 20.3.
                        for (int i = 0; i < index.Count; i++)
                        {
                            if (index[i] == 0)
                            {
                                gf.usbDevice.myChannelInfo[0].channelData[index[i]] = gf.usbDevice.myChannelInfo[0].channelData[index[i] + 1];
                            }
                            else
                            {
                                gf.usbDevice.myChannelInfo[0].channelData[index[i]] = gf.usbDevice.myChannelInfo[0].channelData[index[i] - 1];
                            }
                        }

                        // Channel 1 is checked separately against 2000 and patched in the same
                        // way.
                        if (gf.usbDevice.myChannelInfo.Count > 1)
                        {
                            dataCount = gf.usbDevice.myChannelInfo[1].channelData.Count;
                            index = Enumerable.Range(0, dataCount).Where(i => gf.usbDevice.myChannelInfo[1].channelData[i] > 2000).ToList();
                            if (index.Count > 0)
                            {
                                for (int i = 0; i < index.Count; i++)
                                {
                                    if (index[i] == 0)
                                    {
                                        gf.usbDevice.myChannelInfo[1].channelData[index[i]] = gf.usbDevice.myChannelInfo[1].channelData[index[i] + 1];
                                    }
                                    else
                                    {
                                        gf.usbDevice.myChannelInfo[1].channelData[index[i]] = gf.usbDevice.myChannelInfo[1].channelData[index[i] - 1];
                                    }
                                }
                            }
                        }
                    }
                }

                // The default file name is the serial number with the .hidmpl extension, and on OK
                // the whole device state is written with WriteToJsonFile.
                SaveFileDialog saveData = new SaveFileDialog();
                saveData.FileName = gf.usbDevice.serialNumber + ".hidmpl";
                saveData.Filter = "HIDMPL (*.hidmpl)|*.hidmpl|All files (*.*)|*.*";
                if (saveData.ShowDialog() == DialogResult.OK)
                {
                    gf.WriteToJsonFile<USBDevice>(saveData.FileName, gf.usbDevice, false);
                    MessageBox.Show("Your file is saved successfully");
                }

                // The graph opens whether or not the file was saved; if the dialog was cancelled,
                // FileName still holds the default name set above. The graph becomes a maximised
                // child of the open form named Main.
                Graph graph = new Graph(gf.usbDevice, saveData.FileName);
                graph.MdiParent = Application.OpenForms["Main"];
                graph.Show();
                graph.WindowState = FormWindowState.Maximized;
                backgroundWorker1.Dispose();
            }
        }
    }
}
