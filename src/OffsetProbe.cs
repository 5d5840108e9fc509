/*
 * A Windows Forms dialog that finds connected loggers, then reads or writes a per-device
 * temperature offset stored in tenths of a degree. Scanning fills the combo box through
 * GlobalFunction and selects the first entry. That selection fires the handler that stores
 * devicePath and deviceType, and every later read or write depends on those two fields. The device
 * type picks a command byte and a byte encoding: most families use sign-magnitude (high bit set
 * for negative), while PEXO-45 and PEXO-47 writes use two's complement. Requests go through
 * gf.dataRead and gf.dataWrite with byte 0 set to 1 and byte 1 holding the command.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;

namespace Zalrorex
{

    public class OffsetProbe : Form
    {
        /// <summary>
        /// Set from the selected combo item's Value and passed to every gf read and write call.
        /// </summary>
        private string devicePath;

        /// <summary>
        /// Type string returned by gf.getDeviceType for devicePath; the limit, read and write logic
        /// all branch on exact string matches against it.
        /// </summary>
        private string deviceType;

        private GlobalFunction gf = new GlobalFunction();

        private IContainer components;

        private Button btnWriteOffset;

        private Button btnReadOffset;

        private Label lbLimit;

        private GroupBox groupBox3;

        private RadioButton rbtnF;

        private RadioButton rbtnC;

        private Label label3;

        private GroupBox groupBox1;

        private ComboBox cbDeviceList;

        private Button btnScan;

        private Button btnClose;

        private NumericUpDown txtTemperatureOffset;

        public OffsetProbe()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Scans at load so a device is already selected, with its path and type stored, before the
        /// user presses Read or Write.
        /// </summary>
        private void OffsetProbe_Load(object sender, EventArgs e)
        {
            base.CenterToScreen();
            this.btnScan_Click(null, null);
        }

        private void btnScan_Click(object sender, EventArgs e)
        {
            this.cbDeviceList.Text = "";
            this.gf.getDeviceList(this.cbDeviceList);
            if (this.cbDeviceList.Items.Count > 0)
            {
                // Setting the index raises SelectedIndexChanged, which fills devicePath and
                // deviceType; with an empty list both keep their previous values.
                this.cbDeviceList.SelectedIndex = 0;
            }
        }

        private void cbDeviceList_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.devicePath = (this.cbDeviceList.SelectedItem as GlobalFunction.ComboboxItem).Value.ToString();
            this.deviceType = this.gf.getDeviceType(this.devicePath);
            // These families get a range of ±5.0 and all others ±1.0; lowering Maximum or raising
            // Minimum also clamps a value already in the box.
            if (this.deviceType == "PEXO-48" || this.deviceType == "PEXO48RHBLE" || this.deviceType == "PEXO20NEW" || this.deviceType == "PEXO-48N_RTD2" || this.deviceType == "PEXO-63" || this.deviceType == "PEXO-45" || this.deviceType == "PEXO-47")
            {
                this.txtTemperatureOffset.Maximum = 5m;
                this.txtTemperatureOffset.Minimum = -5m;
                this.lbLimit.Text = " Value limit: -5 to + 5";
            }
            else
            {
                this.txtTemperatureOffset.Maximum = decimal.One;
                this.txtTemperatureOffset.Minimum = decimal.MinusOne;
                this.lbLimit.Text = " Value limit: -1 to + 1";
            }
        }

        /// <summary>
        /// Sends a 5-byte read request and shows the decoded offset. Bytes are sign-magnitude
        /// tenths: below 128 is positive, and 128 or above is negative with magnitude value minus
        /// 128, so a reply byte of 133 gives -(133 - 128) / 10 = -0.5.
        /// </summary>
        private void btnReadOffset_Click(object sender, EventArgs e)
        {
            if (this.deviceType == "PX27RTD" || this.deviceType == "PX27LN2" || this.deviceType == "27RTDRF" || this.deviceType == "27LN2RF" || this.deviceType == "27LN28K" || this.deviceType == "27RTD8K")
            {
                // For the PX27 and 27 families the command is 211 with a third byte of 10; reply
                // byte 1 holds the Celsius offset and byte 2 the Fahrenheit one.
                byte[] buf = new byte[5];
                buf[0] = 1;
                buf[1] = 211;
                buf[2] = 10;
                // The returned array replaces buf, so the bytes decoded below come from the reply.
                buf = this.gf.dataRead(this.devicePath, this.deviceType, buf);
                if (this.rbtnC.Checked)
                {
                    if (buf[1] < 128)
                    {
                        this.txtTemperatureOffset.Text = (buf[1] / 10.0).ToString();
                        return;
                    }
                    this.txtTemperatureOffset.Text = (-(buf[1] - 128) / 10.0).ToString();
                    return;
                }
                else if (this.rbtnF.Checked)
                {
                    if (buf[2] < 128)
                    {
                        this.txtTemperatureOffset.Text = (buf[2] / 10.0).ToString();
                        return;
                    }
                    this.txtTemperatureOffset.Text = (-(buf[2] - 128) / 10.0).ToString();
                    return;
                }
            }
            else if (this.deviceType == "PEXO-48" || this.deviceType == "PEXO48RHBLE" || this.deviceType == "PEXO20NEW" || this.deviceType == "PEXO-48N_RTD2" || this.deviceType == "PEXO-63" || this.deviceType == "PEXO48LN2BLE")
            {
                byte[] buf = new byte[5];
                buf[0] = 1;
                buf[1] = 231;
                // Command 231; only reply byte 2 is used for both units, and the Fahrenheit branch
                // passes the Celsius value through ConvertC2F.
                buf = this.gf.dataRead(this.devicePath, this.deviceType, buf);
                if (this.rbtnC.Checked)
                {
                    // A byte of 255 is shown as 0 rather than being decoded as -12.7.
                    if (buf[2] == 255)
                    {
                        this.txtTemperatureOffset.Text = "0";
                        return;
                    }
                    if (buf[2] < 128)
                    {
                        this.txtTemperatureOffset.Text = (buf[2] / 10.0).ToString();
                        return;
                    }
                    // (-buf[2] + 128) equals -(buf[2] - 128), so a byte of 140 becomes -1.2.
                    this.txtTemperatureOffset.Text = ((-buf[2] + 128) / 10.0).ToString();
                    return;
                }
                else if (this.rbtnF.Checked)
                {
                    if (buf[2] == 255)
                    {
                        this.txtTemperatureOffset.Text = "0";
                        return;
                    }
                    if (buf[2] < 128)
                    {
                        this.txtTemperatureOffset.Text = this.gf.ConvertC2F(buf[2] / 10.0).ToString();
                        return;
                    }
                    this.txtTemperatureOffset.Text = this.gf.ConvertC2F((-buf[2] + 128.0) / 10.0).ToString();
                    return;
                }
            }
            else
            {
                MessageBox.Show("You can only change Temperature offset of EDL-RTD, EDL-LN2");
            }
        }

        /// <summary>
        /// Parses the box text, scales it to tenths and builds a 64-byte frame for the device
        /// family, then sends it once with dataWrite; an unknown type returns before anything is
        /// written.
        /// </summary>
        private void btnWriteOffset_Click(object sender, EventArgs e)
        {
            byte[] buf = new byte[64];
            double offset;
            // A non-numeric entry stops here with nothing sent.
            if (!double.TryParse(this.txtTemperatureOffset.Text, out offset))
            {
                MessageBox.Show("Temperature offset is a number only field");
                return;
            }
            // Scaling to tenths: 0.3 × 10 is about 3.0000000000000004, and Convert.ToByte rounds
            // to the nearest integer, so the byte becomes 3.
            offset *= 10.0;
            if (this.deviceType == "PX27RTD" || this.deviceType == "PX27LN2" || this.deviceType == "27RTDRF" || this.deviceType == "27LN2RF" || this.deviceType == "27LN28K" || this.deviceType == "27RTD8K")
            {
                // Command 227 with a third byte of 10; byte 3 carries the Celsius offset and byte
                // 4 the Fahrenheit one.
                buf[0] = 1;
                buf[1] = 227;
                buf[2] = 10;
                if (offset < 0.0)
                {
                    // Negative values are stored as magnitude plus 128: -0.5 gives 5 + 128 = 133
                    // for Celsius and 5 × 9 / 5 + 128 = 137 for Fahrenheit.
                    buf[3] = Convert.ToByte(-offset + 128.0);
                    buf[4] = Convert.ToByte((0.0 - offset) * 9.0 / 5.0 + 128.0);
                }
                else
                {
                    buf[3] = Convert.ToByte(offset);
                    // The Fahrenheit byte uses integer division: a Celsius byte of 3 gives 27 / 5
                    // = 5.
                    buf[4] = Convert.ToByte(buf[3] * 9 / 5);
                }
            }
            else if (this.deviceType == "PEXO-45" || this.deviceType == "PEXO-47")
            {
                buf[0] = 1;
                buf[1] = 186;
                if (offset < 0.0)
                {
                    // Command 186 takes two's complement: -0.5 scales to -5, and -5 + 256 = 251.
                    buf[2] = (byte)Math.Round(offset + 256.0);
                }
                else
                {
                    buf[2] = Convert.ToByte(offset);
                }
            }
            else if (this.deviceType == "PEXO-48" || this.deviceType == "PEXO48RHBLE" || this.deviceType == "PEXO20NEW" || this.deviceType == "PEXO-48N_RTD2" || this.deviceType == "PEXO-63" || this.deviceType == "PEXO48LN2BLE")
            {
                buf[0] = 1;
                buf[1] = 167;
                // Command 167 is sent first. The check below reads bytes 1 to 8 of buf, the array
                // passed to dataRead, as ASCII and refuses the write when it shows a running
                // logger.
                this.gf.dataRead(this.devicePath, this.deviceType, buf);
                if (Encoding.ASCII.GetString(buf, 1, 8).Contains("pexo_run"))
                {
                    MessageBox.Show("Cannot calib when logger run!");
                    return;
                }
                // Bytes 0 and 1 are set again because buf was just used for the status read;
                // command 229 takes the sign-magnitude offset in byte 2.
                buf[0] = 1;
                buf[1] = 229;
                if (offset < 0.0)
                {
                    buf[2] = Convert.ToByte(-offset + 128.0);
                }
                else
                {
                    buf[2] = Convert.ToByte(offset);
                }
            }
            else
            {
                MessageBox.Show("You can only change Temperature offset of EDL-RTD, EDL-LN2");
                return;
            }
            this.gf.dataWrite(this.devicePath, this.deviceType, buf);
            MessageBox.Show("Your offset is saved!");
        }

        /// <summary>
        /// Whenever the Celsius option changes, resets the range to ±1.0, replacing any ±5.0 limit
        /// chosen by device type.
        /// </summary>
        private void rbtnC_CheckedChanged(object sender, EventArgs e)
        {
            this.lbLimit.Text = "Value limit: -1 to +1";
            this.txtTemperatureOffset.Maximum = decimal.One;
            this.txtTemperatureOffset.Minimum = decimal.MinusOne;
        }

        /// <summary>
        /// ±1.8 °F is ±1.0 °C times 9/5.
        /// </summary>
        private void rbtnF_CheckedChanged(object sender, EventArgs e)
        {
            this.lbLimit.Text = "Value limit: -1.8 to +1.8";
            this.txtTemperatureOffset.Maximum = 1.8m;
            this.txtTemperatureOffset.Minimum = -1.8m;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the offset box steps by 0.1 (the int array encodes 1 with scale 1) and
        /// starts at ±1. Both unit radio buttons are hidden with Celsius checked, so reads take the
        /// Celsius branch.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Zalrorex.OffsetProbe));
            this.btnWriteOffset = new System.Windows.Forms.Button();
            this.btnReadOffset = new System.Windows.Forms.Button();
            this.lbLimit = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.txtTemperatureOffset = new System.Windows.Forms.NumericUpDown();
            this.rbtnF = new System.Windows.Forms.RadioButton();
            this.rbtnC = new System.Windows.Forms.RadioButton();
            this.label3 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cbDeviceList = new System.Windows.Forms.ComboBox();
            this.btnScan = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.groupBox3.SuspendLayout();
            this.txtTemperatureOffset.BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            this.btnWriteOffset.Location = new System.Drawing.Point(235, 144);
            this.btnWriteOffset.Margin = new System.Windows.Forms.Padding(2);
            this.btnWriteOffset.Name = "btnWriteOffset";
            this.btnWriteOffset.Size = new System.Drawing.Size(97, 32);
            this.btnWriteOffset.TabIndex = 34;
            this.btnWriteOffset.Text = "Write offset";
            this.btnWriteOffset.UseVisualStyleBackColor = true;
            this.btnWriteOffset.Click += new System.EventHandler(btnWriteOffset_Click);
            this.btnReadOffset.Location = new System.Drawing.Point(235, 102);
            this.btnReadOffset.Margin = new System.Windows.Forms.Padding(2);
            this.btnReadOffset.Name = "btnReadOffset";
            this.btnReadOffset.Size = new System.Drawing.Size(97, 32);
            this.btnReadOffset.TabIndex = 33;
            this.btnReadOffset.Text = "Read offset";
            this.btnReadOffset.UseVisualStyleBackColor = true;
            this.btnReadOffset.Click += new System.EventHandler(btnReadOffset_Click);
            this.lbLimit.AutoSize = true;
            this.lbLimit.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.lbLimit.ForeColor = System.Drawing.Color.Red;
            this.lbLimit.Location = new System.Drawing.Point(13, 76);
            this.lbLimit.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbLimit.Name = "lbLimit";
            this.lbLimit.Size = new System.Drawing.Size(129, 17);
            this.lbLimit.TabIndex = 31;
            this.lbLimit.Text = "Value limit: -1 to +1";
            this.groupBox3.Controls.Add(this.txtTemperatureOffset);
            this.groupBox3.Controls.Add(this.rbtnF);
            this.groupBox3.Controls.Add(this.rbtnC);
            this.groupBox3.Controls.Add(this.label3);
            this.groupBox3.Location = new System.Drawing.Point(9, 102);
            this.groupBox3.Margin = new System.Windows.Forms.Padding(2);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Padding = new System.Windows.Forms.Padding(2);
            this.groupBox3.Size = new System.Drawing.Size(209, 119);
            this.groupBox3.TabIndex = 32;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Probe Temperature";
            this.txtTemperatureOffset.DecimalPlaces = 1;
            this.txtTemperatureOffset.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.txtTemperatureOffset.Location = new System.Drawing.Point(71, 57);
            this.txtTemperatureOffset.Maximum = new decimal(1, 0, 0, false, 0);
            this.txtTemperatureOffset.Minimum = new decimal(1, 0, 0, true, 0);
            this.txtTemperatureOffset.Name = "txtTemperatureOffset";
            this.txtTemperatureOffset.Size = new System.Drawing.Size(97, 20);
            this.txtTemperatureOffset.TabIndex = 5;
            this.txtTemperatureOffset.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.rbtnF.AutoSize = true;
            this.rbtnF.Enabled = false;
            this.rbtnF.Location = new System.Drawing.Point(107, 26);
            this.rbtnF.Margin = new System.Windows.Forms.Padding(2);
            this.rbtnF.Name = "rbtnF";
            this.rbtnF.Size = new System.Drawing.Size(52, 17);
            this.rbtnF.TabIndex = 4;
            this.rbtnF.Text = "deg F";
            this.rbtnF.UseVisualStyleBackColor = true;
            this.rbtnF.Visible = false;
            this.rbtnF.CheckedChanged += new System.EventHandler(rbtnF_CheckedChanged);
            this.rbtnC.AutoSize = true;
            this.rbtnC.Checked = true;
            this.rbtnC.Location = new System.Drawing.Point(14, 26);
            this.rbtnC.Margin = new System.Windows.Forms.Padding(2);
            this.rbtnC.Name = "rbtnC";
            this.rbtnC.Size = new System.Drawing.Size(53, 17);
            this.rbtnC.TabIndex = 3;
            this.rbtnC.TabStop = true;
            this.rbtnC.Text = "deg C";
            this.rbtnC.UseVisualStyleBackColor = true;
            this.rbtnC.Visible = false;
            this.rbtnC.CheckedChanged += new System.EventHandler(rbtnC_CheckedChanged);
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.SystemColors.MenuHighlight;
            this.label3.Location = new System.Drawing.Point(11, 61);
            this.label3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(35, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "Offset";
            this.groupBox1.Controls.Add(this.cbDeviceList);
            this.groupBox1.Controls.Add(this.btnScan);
            this.groupBox1.Location = new System.Drawing.Point(9, 10);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(2);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(2);
            this.groupBox1.Size = new System.Drawing.Size(322, 55);
            this.groupBox1.TabIndex = 30;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Scan Logger";
            this.cbDeviceList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDeviceList.FormattingEnabled = true;
            this.cbDeviceList.Location = new System.Drawing.Point(5, 23);
            this.cbDeviceList.Margin = new System.Windows.Forms.Padding(2);
            this.cbDeviceList.Name = "cbDeviceList";
            this.cbDeviceList.Size = new System.Drawing.Size(235, 21);
            this.cbDeviceList.TabIndex = 2;
            this.cbDeviceList.SelectedIndexChanged += new System.EventHandler(cbDeviceList_SelectedIndexChanged);
            this.btnScan.Location = new System.Drawing.Point(250, 21);
            this.btnScan.Margin = new System.Windows.Forms.Padding(2);
            this.btnScan.Name = "btnScan";
            this.btnScan.Size = new System.Drawing.Size(63, 21);
            this.btnScan.TabIndex = 1;
            this.btnScan.Text = "Scan";
            this.btnScan.UseVisualStyleBackColor = true;
            this.btnScan.Click += new System.EventHandler(btnScan_Click);
            this.btnClose.Location = new System.Drawing.Point(235, 188);
            this.btnClose.Margin = new System.Windows.Forms.Padding(2);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(97, 32);
            this.btnClose.TabIndex = 29;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(btnClose_Click);
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            base.ClientSize = new System.Drawing.Size(343, 232);
            base.Controls.Add(this.btnWriteOffset);
            base.Controls.Add(this.btnReadOffset);
            base.Controls.Add(this.lbLimit);
            base.Controls.Add(this.groupBox3);
            base.Controls.Add(this.groupBox1);
            base.Controls.Add(this.btnClose);
            base.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            base.Margin = new System.Windows.Forms.Padding(2);
            base.Name = "OffsetProbe";
            this.Text = "OffsetProbe";
            base.Load += new System.EventHandler(OffsetProbe_Load);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.txtTemperatureOffset.EndInit();
            this.groupBox1.ResumeLayout(false);
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }

}
