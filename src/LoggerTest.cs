/*
 * A Windows Forms window that lists attached loggers through GlobalFunction and runs a test chosen
 * by the selected device's type. Scanning fills the combo box and selects the first entry, and the
 * selection handler caches devicePath and deviceType. The test, RH reset and status buttons all
 * read those cached fields, and the test re-reads them at click time. Test results and read values
 * go to label1, and label2 shows the device type.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;

namespace Zalrorex
{
    public class LoggerTest : Form
    {
        public LoggerTest()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Helper that does all device access for the form: listing, type lookup, serial writes,
        /// erase, calibration and status.
        /// </summary>
        GlobalFunction gf = new GlobalFunction();
        /// <summary>
        /// Cached by the selection handler and by the test handler, and then read by the RH reset
        /// and status handlers.
        /// </summary>
        string deviceType;
        string devicePath;

        private IContainer components = null;
        private GroupBox groupBox1;
        private Button btnScan;
        private ComboBox cbDeviceList;
        private Button btnTest;
        private Label label1;
        private Label label2;
        private Button btnClear;
        private Button btnResetRH;
        private Button btnReadStatus;

        private void btnScan_Click(object sender, EventArgs e)
        {
            cbDeviceList.Text = "";
            label1.Text = "";
            gf.getDeviceList(cbDeviceList);
            // With no devices found, nothing is selected, so the cached path and type keep their
            // earlier values.
            if (cbDeviceList.Items.Count > 0)
            {
                cbDeviceList.SelectedIndex = 0;
                // This local path only feeds label2; the cached devicePath is set by the selection
                // handler that the SelectedIndex assignment can raise.
                string path = (cbDeviceList.SelectedItem as GlobalFunction.ComboboxItem).Value.ToString();
                label2.Text = gf.getDeviceType(path);
            }
        }

        private void LoggerTest_Load(object sender, EventArgs e)
        {
            this.CenterToScreen();
            // Runs a scan as soon as the form opens; the handler ignores its arguments, so nulls
            // are passed.
            btnScan_Click(null,null);
        }

        /// <summary>
        /// On .NET Framework this attribute lets the catch below also see corrupted-state
        /// exceptions, such as access violations, thrown by the native HID calls.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        private void btnTest_Click(object sender, EventArgs e)
        {
            // An index of -1 means no scan has run, the scan found nothing, or the list was
            // cleared with RESET.
            if (cbDeviceList.SelectedIndex == -1)
            {
                MessageBox.Show("Chua SCAN thiet bi");
                return;
            }
            devicePath = (cbDeviceList.SelectedItem as GlobalFunction.ComboboxItem).Value.ToString();
            deviceType = gf.getDeviceType(devicePath);
            if (deviceType == "PX27RTD" || deviceType == "PX27LN2" || deviceType == "PEXO-20" || deviceType == "27RTDRF" || deviceType == "27LN2RF" || deviceType == "27RTD8K"
                || deviceType == "27LN28K")
            {
                bool stateSend = true;
                byte[] packetBuffer;
                // Each pass builds a fresh 7-byte packet with the same first three bytes and its
                // own last four, then writes it. If a write fails, the loop stops and returns. For
                // example, a failure at i=0 means the other two packets and the HID write are
                // never sent.
                for (int i = 0; i < 3; i++)
                {
                    packetBuffer = new byte[7];
                    packetBuffer[0] = 0x01;
                    packetBuffer[1] = 0xED;
                    packetBuffer[2] = 0x00;

                    if (i == 0)
                    {                        
                        packetBuffer[3] = 0x66;
                        packetBuffer[4] = 0x00;
                        packetBuffer[5] = 0x0C;
                        packetBuffer[6] = 0x0F;
                        stateSend = gf.writeSerial(devicePath, deviceType, packetBuffer);
                    }
                    if (i == 1)
                    {
                        packetBuffer[3] = 0x68;
                        packetBuffer[4] = 0x00;
                        packetBuffer[5] = 0x72;
                        packetBuffer[6] = 0x30;
                        stateSend = gf.writeSerial(devicePath, deviceType, packetBuffer);
                    }
                    if (i == 2)
                    {
                        packetBuffer[3] = 0x6A;
                        packetBuffer[4] = 0x00;
                        packetBuffer[5] = 0x00;
                        packetBuffer[6] = 0x00;
                        stateSend = gf.writeSerial(devicePath, deviceType, packetBuffer);
                    }
                    if (stateSend == false)
                    {
                        label1.Text = "TEST GHI BI LOI";
                        return;
                    }                    
                }
                // The OK status is set before the extra HID write, so a failure in that write only
                // shows a message box and the label stays OK.
                label1.Text = "TEST OK";

                IntPtr handler = HIDAPI.hidOpenPath(devicePath);
                // If the path cannot be opened, the extra write is skipped without any message,
                // and finally still closes an opened handle after an exception.
                if (handler != IntPtr.Zero)
                {
                    try
                    {
                        // Only five bytes are set. Byte 5 stays zero, and all six bytes are
                        // written.
                        byte[] sendingData = new byte[6];
                        sendingData[0] = 0x01;
                        sendingData[1] = 0xE3;
                        sendingData[2] = 0x08;
                        sendingData[3] = 0x06;
                        sendingData[4] = 0x00;
                        HIDAPI.hidWrite(handler, sendingData, sendingData.Length);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                    }
                    finally
                    {
                        HIDAPI.hidClose(handler);
                    }
                } 
            }

        else
            {
                if (deviceType == "PEXO-45" || deviceType == "PEXO-47" || deviceType == "PEXO-48" || deviceType == "PEXO48RHBLE" || deviceType == "PEXO20NEW" || deviceType == "PEXO48LN2BLE" || deviceType == "PEXO-48N_RTD2" || deviceType == "PEXO-63" || deviceType == "PEXO48T")
                {
                        int state =  gf.eraseLogger(devicePath, deviceType);
                        // Only a return value of 1 counts as success. Any other value shows the
                        // reset error.
                        if (state == 1)
                        {
                            label1.Text = "TEST OK";
                        }
                        else
                        {
                            label1.Text = "MASTER RESET BI LOI";
                        }
                }
                else if (deviceType == "PEXO-64")
                {
                    // Only the first two bytes of the 16-byte request are set, and the rest stay
                    // zero.
                    byte[] packetBuffer = new byte[16];
                    packetBuffer[0] = 1;
                    packetBuffer[1] = 0xbd;

                    byte[] ret = gf.ReadWriteData(devicePath, packetBuffer);
                    // ret[1] is the low byte and ret[2] the high byte. For example, 0x34 and 0x12
                    // give 0x1234 = 4660. The converted value is formatted with at least two
                    // integer digits and two decimals, so 5.5 shows as "05.50 °C".
                    label1.Text =  gf.convertTemFrom16bit(ret[2] * 0x100 + ret[1], 10).ToString("#00.00") + " °C";
                }
                else
                {
                    MessageBox.Show("Device Not supported!","Error",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
                }
            }
            
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            // Clearing the items drops the selection, so TEST reports that no scan was done. The
            // cached path and type are not cleared, though, and btnResetRH keeps its visibility.
            cbDeviceList.Items.Clear();
            label1.Text = "Status";
            label2.Text = "Thiet bi: XX";
        }

        private void cbDeviceList_SelectedIndexChanged(object sender, EventArgs e)
        {
            devicePath = (cbDeviceList.SelectedItem as GlobalFunction.ComboboxItem).Value.ToString();
            deviceType = gf.getDeviceType(devicePath);
            // The Reset Offset RH button is shown only while the selected device is a PEXO-20.
            btnResetRH.Visible = (deviceType == "PEXO-20");

        }

        /// <summary>
        /// The type is checked again because the cached type can change between selection and
        /// click.
        /// </summary>
        private void btnResetRH_Click(object sender, EventArgs e)
        {
            if (deviceType == "PEXO-20")
            {
                if (gf.ResetRHCalibPx20(devicePath) == true)
                    label1.Text = "Write Reset offset RH => OK" + Environment.NewLine;
                else
                    label1.Text = "Write Reset offset RH => Not OK" + Environment.NewLine;
                // The calibration write runs even if the reset write failed. Its result is
                // appended after the newline that ends the first message, so both results show on
                // separate lines.
                if (gf.WriteDataCalibPx20(devicePath, 1000, 0) == true)
                    label1.Text += "Write offset a=1000, b=0 => OK";
                else
                    label1.Text += "Write offset a=1000, b=0  => Not OK";


            }
            else
            {
                label1.Text = "Khong phai PEXO-20" ;
            }
        }

        private void btnReadStatus_Click(object sender, EventArgs e)
        {
            // Uses whatever path and type were cached by the last selection or test.
            string ret = gf.readStatusMCU(devicePath, deviceType);
            label1.Text = ret;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base call must run to release the form and its controls. components is never
            // assigned in InitializeComponent, so the check above skips it.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and places them in the window. btnResetRH starts hidden until a
        /// PEXO-20 is selected, and SuspendLayout and ResumeLayout batch the layout passes while
        /// controls are added.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(LoggerTest));
            this.groupBox1 = new GroupBox();
            this.btnScan = new Button();
            this.cbDeviceList = new ComboBox();
            this.btnTest = new Button();
            this.label1 = new Label();
            this.label2 = new Label();
            this.btnClear = new Button();
            this.btnResetRH = new Button();
            this.btnReadStatus = new Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnScan);
            this.groupBox1.Controls.Add(this.cbDeviceList);
            this.groupBox1.Location = new Point(9, 10);
            this.groupBox1.Margin = new Padding(2);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new Padding(2);
            this.groupBox1.Size = new Size(344, 49);
            this.groupBox1.TabIndex = 16;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Scan Logger";
            // 
            // btnScan
            // 
            this.btnScan.Location = new Point(271, 20);
            this.btnScan.Margin = new Padding(2);
            this.btnScan.Name = "btnScan";
            this.btnScan.Size = new Size(61, 20);
            this.btnScan.TabIndex = 1;
            this.btnScan.Text = "Scan";
            this.btnScan.UseVisualStyleBackColor = true;
            this.btnScan.Click += new EventHandler(this.btnScan_Click);
            // 
            // cbDeviceList
            // 
            this.cbDeviceList.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbDeviceList.FormattingEnabled = true;
            this.cbDeviceList.Location = new Point(8, 20);
            this.cbDeviceList.Margin = new Padding(2);
            this.cbDeviceList.Name = "cbDeviceList";
            this.cbDeviceList.Size = new Size(250, 21);
            this.cbDeviceList.TabIndex = 0;
            this.cbDeviceList.SelectedIndexChanged += new EventHandler(this.cbDeviceList_SelectedIndexChanged);
            // 
            // btnTest
            // 
            this.btnTest.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnTest.Location = new Point(234, 157);
            this.btnTest.Margin = new Padding(2);
            this.btnTest.Name = "btnTest";
            this.btnTest.Size = new Size(63, 39);
            this.btnTest.TabIndex = 17;
            this.btnTest.Text = "&TEST";
            this.btnTest.UseVisualStyleBackColor = true;
            this.btnTest.Click += new EventHandler(this.btnTest_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Microsoft Sans Serif", 13.8F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = Color.Red;
            this.label1.Location = new Point(13, 103);
            this.label1.Margin = new Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(60, 24);
            this.label1.TabIndex = 18;
            this.label1.Text = "Status";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new Font("Microsoft Sans Serif", 13.8F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = Color.RoyalBlue;
            this.label2.Location = new Point(13, 68);
            this.label2.Margin = new Padding(2, 0, 2, 0);
            this.label2.Name = "label2";
            this.label2.Size = new Size(110, 24);
            this.label2.TabIndex = 18;
            this.label2.Text = "Thiet bi: XX";
            // 
            // btnClear
            // 
            this.btnClear.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnClear.Location = new Point(13, 157);
            this.btnClear.Margin = new Padding(2);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new Size(75, 39);
            this.btnClear.TabIndex = 19;
            this.btnClear.Text = "RESET";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new EventHandler(this.btnClear_Click);
            // 
            // btnResetRH
            // 
            this.btnResetRH.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnResetRH.Location = new Point(105, 158);
            this.btnResetRH.Name = "btnResetRH";
            this.btnResetRH.Size = new Size(124, 39);
            this.btnResetRH.TabIndex = 20;
            this.btnResetRH.Text = "Reset Offset RH";
            this.btnResetRH.UseVisualStyleBackColor = true;
            this.btnResetRH.Visible = false;
            this.btnResetRH.Click += new EventHandler(this.btnResetRH_Click);
            // 
            // btnReadStatus
            // 
            this.btnReadStatus.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnReadStatus.Location = new Point(311, 157);
            this.btnReadStatus.Margin = new Padding(2);
            this.btnReadStatus.Name = "btnReadStatus";
            this.btnReadStatus.Size = new Size(120, 39);
            this.btnReadStatus.TabIndex = 21;
            this.btnReadStatus.Text = "&Read Status";
            this.btnReadStatus.UseVisualStyleBackColor = true;
            this.btnReadStatus.Click += new EventHandler(this.btnReadStatus_Click);
            // 
            // LoggerTest
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(444, 219);
            this.Controls.Add(this.btnReadStatus);
            this.Controls.Add(this.btnResetRH);
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnTest);
            this.Controls.Add(this.groupBox1);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new Padding(2);
            this.Name = "LoggerTest";
            this.Text = "LoggerTest";
            this.Load += new EventHandler(this.LoggerTest_Load);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
