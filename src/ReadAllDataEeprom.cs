/*
 * Finds attached loggers and reads the whole stored memory of a supported two-channel model over
 * HID on a background worker. It then writes the readings to a CSV file the user chooses. Scanning
 * fills the combobox, and it also runs on Load. Read checks the selection and the device type,
 * resets the two channel lists on gf.usbDevice and starts the worker with the device path. DoWork
 * decodes packets into those lists and reports progress. RunWorkerCompleted re-enables the
 * controls and, when the read finished with data, saves it. The lists are filled on the worker
 * thread and read only after completion.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace Zalrorex
{
    public class ReadAllDataEeprom : Form
    {
        /// <summary>
        /// HID path of the chosen logger, taken in btnRead_Click from the selected item's Value and
        /// passed to the worker.
        /// </summary>
        private string devicePath;
        /// <summary>
        /// Type string from gf.getDeviceType. It decides whether a read may start, the packet count
        /// in DoWork and the CSV column layout.
        /// </summary>
        private string deviceType;
        /// <summary>
        /// Shared helper whose usbDevice holds the logger details and the channel lists that the
        /// worker fills and the completion handler writes out.
        /// </summary>
        private GlobalFunction gf = new GlobalFunction();
        public  ReadAllDataEeprom()
        {
            this.InitializeComponent();
        }
        /// <summary>
        /// Selecting index 0 after refilling lets Read work without a manual choice. Load calls
        /// this with null arguments, which the body never uses.
        /// </summary>
        private void btnScan_Click(object sender, EventArgs e)
        {
            this.cbDeviceList.Text = "";
            this.gf.getDeviceList(this.cbDeviceList);
            if (this.cbDeviceList.Items.Count > 0)
            {
                this.cbDeviceList.SelectedIndex = 0;
            }
        }
        private void btnRead_Click(object sender, EventArgs e)
        {
            // An index of -1 means the list is empty or nothing is chosen, so no path can be
            // taken.
            if (this.cbDeviceList.SelectedIndex == -1)
            {
                MessageBox.Show("Please scan and choose your logger");
                return;
            }
            // Assumes every list entry is a GlobalFunction.ComboboxItem whose Value holds the
            // device path.
            this.devicePath = (this.cbDeviceList.SelectedItem as GlobalFunction.ComboboxItem).Value.ToString();
            this.deviceType = this.gf.getDeviceType(this.devicePath);
            if (this.deviceType == "27RTDRF" || this.deviceType == "27LN2RF" || this.deviceType == "27RTD8K" || this.deviceType == "27LN28K" || this.deviceType == "PEXO-20" || this.deviceType == "PX27RTD" || this.deviceType == "PX27LN2")
            {
                this.progressBar1.Value = 0;
                this.progressBar1.Step = 1;
                this.backgroundWorker1.WorkerReportsProgress = true;
                this.backgroundWorker1.WorkerSupportsCancellation = true;
                // Runs before the worker starts. The CSV header later reads usbDevice fields such
                // as serialNumber, startTime and timezoneID.
                this.gf.readInformation(this.devicePath, this.deviceType);
                // Fresh lists replace those of any earlier read, so each read starts empty. The
                // worker adds to indexes 0 and 1, so both must exist before RunWorkerAsync.
                this.gf.usbDevice.myChannelInfo = new List<channelInfo>();
                this.gf.usbDevice.myChannelInfo.Add(new channelInfo());
                this.gf.usbDevice.myChannelInfo.Add(new channelInfo());
                this.gf.usbDevice.myChannelInfo[0].channelData = new List<double>();
                this.gf.usbDevice.myChannelInfo[1].channelData = new List<double>();
                // Locking Read, Scan and the list stops a second run, or a change of devicePath
                // and deviceType, while the worker uses them. RunWorkerCompleted unlocks them.
                this.btnCancelRead.Enabled = true;
                this.btnRead.Enabled = false;
                this.btnScan.Enabled = false;
                this.cbDeviceList.Enabled = false;
                this.backgroundWorker1.RunWorkerAsync(this.devicePath);
                return;
            }
            MessageBox.Show(this.deviceType + "Not Support!");
        }
        private void btnCancelRead_Click(object sender, EventArgs e)
        {
            // This only sets CancellationPending. The worker stops after finishing its current
            // packet, and the buttons are released when it has ended.
            this.backgroundWorker1.CancelAsync();
            this.btnCancelRead.Enabled = false;
        }
        private void backgroundWorker1_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            Application.DoEvents();
            string path = e.Argument as string;
            // The loop below runs i from 1 while i < maxPacket, so it requests maxPacket - 1 data
            // packets. For example, a maxPacket of 100 gives 99 packets.
            double maxPacket = gf.GetMaxPacket(this.deviceType);
            // If opening fails, the method returns without setting Cancel. Completion then sees no
            // error and empty lists, shows "No data" and closes the form.
            IntPtr device = HIDAPI.hidOpenPath(path);
            byte[] buf = new byte[64];
            if (device != IntPtr.Zero)
            {
                try
                {
                    // Each request begins with 1 and 210, then a step code: 11 once before the
                    // loop, 12 per data packet, 13 at the end. Replies to 11 and 13 are read but
                    // not checked.
                    buf[0] = 1;
                    buf[1] = 210;
                    buf[2] = 11;
                    HIDAPI.hidWrite(device, buf, buf.Length);
                    HIDAPI.hidReadTimeout(device, buf, buf.Length, 3000);
                    for (int i = 1; i < maxPacket; i++)
                    {
                        buf[0] = 1;
                        buf[1] = 210;
                        buf[2] = 12;
                        HIDAPI.hidWrite(device, buf, buf.Length);
                        // A reply too short to hold bytes 1..60 ends the read as cancelled.
                        if (HIDAPI.hidReadTimeout(device, buf, buf.Length, 3000) < 61)
                        {
                            e.Cancel = true;
                            return;
                        }
                        // j takes 1, 5, …, 57: fifteen 4-byte groups, each holding two
                        // little-endian 16-bit values. Bytes 0x10, 0x27 give 16 + 39*256 = 10000.
                        // Each packet adds 15 values to both lists, so the lists stay the same
                        // length.
                        for (int j = 1; j < 61; j += 4)
                        {
                            double channel1 = gf.convertTemFrom15bit(buf[j] + buf[j + 1] * 256, 100);
                            double channel2 = gf.convertTemFrom15bit(buf[j + 2] + buf[j + 3] * 256, 100) * 10.0;
                            this.gf.usbDevice.myChannelInfo[0].channelData.Add(channel1);
                            this.gf.usbDevice.myChannelInfo[1].channelData.Add(channel2);
                        }
                        // maxPacket is a double, so i = 50 with maxPacket = 200 gives 25. Because
                        // i stays below maxPacket, 100 is never reported.
                        int percent = Convert.ToInt32(i * 100 / maxPacket);
                        this.backgroundWorker1.ReportProgress(percent);
                        // Cancellation is seen only after a packet has been stored and reported,
                        // so a cancelled read may hold partial data that is then discarded.
                        if (this.backgroundWorker1.CancellationPending)
                        {
                            e.Cancel = true;
                            return;
                        }
                    }
                    // Returning normally without setting Cancel marks the read as complete, which
                    // leads to the save step.
                    buf[0] = 1;
                    buf[1] = 210;
                    buf[2] = 13;
                    HIDAPI.hidWrite(device, buf, buf.Length);
                    HIDAPI.hidReadTimeout(device, buf, buf.Length, 3000);
                    return;
                }
                catch (Exception ex)
                {
                    // Exceptions caught here never reach e.Error; they end the read as cancelled, so
                    // the readings collected so far are not offered for saving.
                    MessageBox.Show(ex.Message);
                    e.Cancel = true;
                    return;
                }
                finally
                {
                    // Closes the handle on every path once it is open, including the early returns
                    // for a short reply and for cancellation.
                    HIDAPI.hidClose(device);
                }
            }
        }
        /// <summary>
        /// The bar moves one Step (1) per report that exceeds its value, however far ahead the
        /// report is. With the bar at 10, a report of 13 moves it to 11.
        /// </summary>
        private void backgroundWorker1_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            if (e.ProgressPercentage > this.progressBar1.Value)
            {
                this.progressBar1.PerformStep();
                base.Text = "Read all data eeprom (Only EDL Logger)      Reading... " + e.ProgressPercentage.ToString() + "%";
                Application.DoEvents();
            }
        }
        /// <summary>
        /// Runs on the UI thread after DoWork ends. The controls are released first so that every
        /// outcome leaves the form usable.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            this.btnCancelRead.Enabled = false;
            this.btnRead.Enabled = true;
            this.btnScan.Enabled = true;
            this.cbDeviceList.Enabled = true;
            if (e.Error != null)
            {
                MessageBox.Show(e.Error.Message);
                return;
            }
            // This covers a user cancel, a short reply and any exception caught in DoWork. The bar
            // is reset and the form stays open for another try.
            if (e.Cancelled)
            {
                MessageBox.Show("Reading logger is cancelled");
                this.progressBar1.Value = 0;
                return;
            }
            // Only channel 0 is checked. The two lists grow together, so channel 1 is empty too.
            if (this.gf.usbDevice.myChannelInfo[0].channelData.Count == 0)
            {
                MessageBox.Show("No data");
                base.Close();
                return;
            }
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            // The default file name is the logger's serial number plus .csv.
            saveFileDialog.FileName = this.gf.usbDevice.serialNumber + ".csv";
            saveFileDialog.Filter = "CSV (*.csv)|*.csv";
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    using (StreamWriter streamWriter = new StreamWriter(saveFileDialog.FileName))
                    {
                        streamWriter.WriteLine("Logger: " + this.gf.getLoggerType(this.deviceType));
                        streamWriter.WriteLine("Firmware version: " + this.gf.usbDevice.firmwareString);
                        streamWriter.WriteLine("Memory size: " + this.gf.GetMemorySize(this.deviceType));
                        streamWriter.WriteLine("Setting time: " + this.gf.usbDevice.settingTime.ToString());
                        streamWriter.WriteLine("Start time: " + this.gf.usbDevice.startTime.ToString());
                        streamWriter.WriteLine("Stop time: " + this.gf.usbDevice.stopTime.ToString());
                        // FindSystemTimeZoneById throws for an unknown ID. The catch below then
                        // shows the message and returns, and the form stays open.
                        streamWriter.WriteLine("Time zone: " + TimeZoneInfo.FindSystemTimeZoneById(this.gf.usbDevice.timezoneID).ToString());
                        streamWriter.WriteLine("Over memory: " + this.gf.usbDevice.overMemory);
                        streamWriter.WriteLine("Setting Unit: " + this.gf.usbDevice.myChannelInfo[0].channelUnit);
                        string duration = this.gf.usbDevice.durationDay.ToString() + " day(s) " + this.gf.usbDevice.durationHour.ToString() + " hour(s)";
                        string interval = this.gf.usbDevice.intervalHour.ToString() + "h:" + this.gf.usbDevice.intervalMin.ToString() + "m:" + this.gf.usbDevice.intervalSec.ToString() + "s";
                        streamWriter.WriteLine("Sample interval: " + interval);
                        streamWriter.WriteLine("Duration: " + duration);
                        // For these types only channel 0 is written. All other types get both
                        // channel columns.
                        if (this.deviceType == "PEXO-53A" || this.deviceType == "PEXO-57" || this.deviceType == "PEXO33N" || this.deviceType == "PEXO-41" || this.deviceType == "PEXO-65" || this.deviceType == "PEXO-65N" || this.deviceType == "PEXO-45" || this.deviceType == "PEXO-59")
                        {
                            streamWriter.WriteLine(string.Join(",", new string[]
                            {
                                "No.",
                                "Data channel1"
                            }));
                            // Row numbers start at 1 and count the channel 0 readings.
                            int row = 0;
                            foreach (double item in this.gf.usbDevice.myChannelInfo[0].channelData)
                            {
                                row++;
                                streamWriter.WriteLine(string.Join(",", new object[]
                                {
                                    row,
                                    item
                                }));
                            }
                        }
                        else
                        {
                            streamWriter.WriteLine(string.Join(",", new string[]
                            {
                                "No.",
                                "Data Channel 1",
                                "Data Channel 2"
                            }));
                            // row - 1 indexes channel 1 alongside channel 0. This relies on both
                            // lists having the same length, which DoWork keeps by adding in pairs.
                            int row = 0;
                            foreach (double item in this.gf.usbDevice.myChannelInfo[0].channelData)
                            {
                                row++;
                                streamWriter.WriteLine(string.Join(",", new object[]
                                {
                                    row,
                                    item,
                                    this.gf.usbDevice.myChannelInfo[1].channelData[row - 1]
                                }));
                            }
                        }
                    }
                    MessageBox.Show("Your file is saved successfully");
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                    return;
                }
            }
            // Reached after a successful save or when the dialog is dismissed, but not after a
            // write failure, which returns above.
            base.Close();
        }
        /// <summary>
        /// Scanning on Load fills the device list before the user sees the form.
        /// </summary>
        private void ReadAllDataEeprom_Load(object sender, EventArgs e)
        {
            this.btnScan_Click(null, null);
        }
        private void InitializeComponent()
        {
            this.groupBox1 = new GroupBox();
            this.cbDeviceList = new ComboBox();
            this.btnScan = new Button();
            this.btnCancelRead = new Button();
            this.btnRead = new Button();
            this.progressBar1 = new ProgressBar();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.groupBox1.SuspendLayout();
            base.SuspendLayout();
            this.groupBox1.Controls.Add(this.cbDeviceList);
            this.groupBox1.Controls.Add(this.btnScan);
            this.groupBox1.Location = new System.Drawing.Point(16, 10);
            this.groupBox1.Margin = new Padding(2);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new Padding(2);
            this.groupBox1.Size = new System.Drawing.Size(342, 55);
            this.groupBox1.TabIndex = 8;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Scan Logger";
            this.cbDeviceList.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbDeviceList.FormattingEnabled = true;
            this.cbDeviceList.Location = new System.Drawing.Point(10, 23);
            this.cbDeviceList.Margin = new Padding(2);
            this.cbDeviceList.Name = "cbDeviceList";
            this.cbDeviceList.Size = new System.Drawing.Size(235, 21);
            this.cbDeviceList.TabIndex = 2;
            this.btnScan.Location = new System.Drawing.Point(264, 23);
            this.btnScan.Margin = new Padding(2);
            this.btnScan.Name = "btnScan";
            this.btnScan.Size = new System.Drawing.Size(63, 21);
            this.btnScan.TabIndex = 1;
            this.btnScan.Text = "Scan";
            this.btnScan.UseVisualStyleBackColor = true;
            this.btnScan.Click += new EventHandler(this.btnScan_Click);
            this.btnCancelRead.Enabled = false;
            this.btnCancelRead.Location = new System.Drawing.Point(188, 116);
            this.btnCancelRead.Margin = new Padding(2);
            this.btnCancelRead.Name = "btnCancelRead";
            this.btnCancelRead.Size = new System.Drawing.Size(80, 32);
            this.btnCancelRead.TabIndex = 11;
            this.btnCancelRead.Text = "Cancel";
            this.btnCancelRead.UseVisualStyleBackColor = true;
            this.btnCancelRead.Click += new EventHandler(this.btnCancelRead_Click);
            this.btnRead.Location = new System.Drawing.Point(281, 116);
            this.btnRead.Margin = new Padding(2);
            this.btnRead.Name = "btnRead";
            this.btnRead.Size = new System.Drawing.Size(76, 32);
            this.btnRead.TabIndex = 10;
            this.btnRead.Text = "Read";
            this.btnRead.UseVisualStyleBackColor = true;
            this.btnRead.Click += new EventHandler(this.btnRead_Click);
            this.progressBar1.Location = new System.Drawing.Point(16, 74);
            this.progressBar1.Margin = new Padding(2);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(342, 29);
            this.progressBar1.TabIndex = 9;
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker1_ProgressChanged);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new System.Drawing.Size(379, 157);
            base.Controls.Add(this.groupBox1);
            base.Controls.Add(this.btnCancelRead);
            base.Controls.Add(this.btnRead);
            base.Controls.Add(this.progressBar1);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "ReadAllDataEeprom";
            this.Text = "Read All Data Eeprom (Only EDL Logger)";
            base.Load += new EventHandler(this.ReadAllDataEeprom_Load);
            this.groupBox1.ResumeLayout(false);
            base.ResumeLayout(false);
        }
        private System.ComponentModel.IContainer components;
        private GroupBox groupBox1;
        private ComboBox cbDeviceList;
        private Button btnScan;
        private Button btnCancelRead;
        private Button btnRead;
        private ProgressBar progressBar1;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
