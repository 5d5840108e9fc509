/*
 * A Windows Forms dialog that reads and writes one offset-range value, in tenths, on PEXO-48,
 * PEXO48RHBLE, PEXO20NEW and PEXO48LN2BLE loggers. Loading triggers a scan that selects the first
 * listed device, and the selection handler stores devicePath and deviceType for the read and write
 * buttons. Reads use command 233 and writes command 232, both carrying the value as one
 * sign-magnitude byte of tenths; any other type only gets a message.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Zalrorex
{

    public class OffsetRange : Form
    {
        private string devicePath;

        private string deviceType;

        private GlobalFunction gf = new GlobalFunction();

        private IContainer components;

        private Button btnWriteOffset;

        private Button btnReadOffset;

        private Label lbLimit;

        private GroupBox groupBox3;

        private NumericUpDown txtOffsetRange;

        private Label lblOffsetRange;

        private GroupBox groupBox1;

        private ComboBox cbDeviceList;

        private Button btnScan;

        private Button btnClose;

        public OffsetRange()
        {
            this.InitializeComponent();
        }

        private void OffsetRange_Load(object sender, EventArgs e)
        {
            base.CenterToScreen();
            // Scans at load so a device is selected and devicePath and deviceType are set before
            // any button press.
            this.btnScan_Click(null, null);
        }

        private void btnScan_Click(object sender, EventArgs e)
        {
            this.cbDeviceList.Text = "";
            this.gf.getDeviceList(this.cbDeviceList);
            if (this.cbDeviceList.Items.Count > 0)
            {
                this.cbDeviceList.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Decodes reply byte 1: 255 shows as 0, below 128 is positive tenths, and 128 or more is
        /// negative, so 150 gives (-150 + 128) / 10 = -2.2.
        /// </summary>
        private void btnReadOffset_Click(object sender, EventArgs e)
        {
            if (this.deviceType == "PEXO-48" || this.deviceType == "PEXO48RHBLE" || this.deviceType == "PEXO20NEW" || this.deviceType == "PEXO48LN2BLE")
            {
                byte[] buf = new byte[5];
                buf[0] = 1;
                buf[1] = 233;
                buf = this.gf.dataRead(this.devicePath, this.deviceType, buf);
                if (buf[1] == 255)
                {
                    this.txtOffsetRange.Text = "0";
                    return;
                }
                if (buf[1] < 128)
                {
                    this.txtOffsetRange.Text = (buf[1] / 10.0).ToString();
                    return;
                }
                this.txtOffsetRange.Text = ((-buf[1] + 128) / 10.0).ToString();
            }
            else
            {
                MessageBox.Show("You can only change Temperature offset range of EDL-LN2");
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        /// <summary>
        /// Only records path and type; the ±12.7 limit set in the designer does not change with
        /// device type.
        /// </summary>
        private void cbDeviceList_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.devicePath = (this.cbDeviceList.SelectedItem as GlobalFunction.ComboboxItem).Value.ToString();
            this.deviceType = this.gf.getDeviceType(this.devicePath);
        }

        /// <summary>
        /// Uses the box's Value directly, so no parse step is needed. Multiplying by 10 turns -1.5
        /// into -15, which is written as 15 + 128 = 143. The ±12.7 limit keeps the magnitude at
        /// most 127 tenths, the largest that fits beside the sign bit.
        /// </summary>
        private void btnWriteOffset_Click(object sender, EventArgs e)
        {
            byte[] buf = new byte[64];
            if (this.deviceType == "PEXO-48" || this.deviceType == "PEXO48RHBLE" || this.deviceType == "PEXO20NEW" || this.deviceType == "PEXO48LN2BLE")
            {
                double offset = (double)this.txtOffsetRange.Value * 10.0;
                buf[0] = 1;
                buf[1] = 232;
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
                MessageBox.Show("You can only change Temperature offset range of EDL-LN2");
                return;
            }
            this.gf.dataWrite(this.devicePath, this.deviceType, buf);
            MessageBox.Show("Your offset is saved!");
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
        /// Designer layout: the range box steps by 0.1 between -12.7 and +12.7 (127 with one
        /// decimal place), and the form is fixed-size with no maximize or minimize box.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnWriteOffset = new System.Windows.Forms.Button();
            this.btnReadOffset = new System.Windows.Forms.Button();
            this.lbLimit = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.txtOffsetRange = new System.Windows.Forms.NumericUpDown();
            this.lblOffsetRange = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cbDeviceList = new System.Windows.Forms.ComboBox();
            this.btnScan = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.groupBox3.SuspendLayout();
            this.txtOffsetRange.BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            this.btnWriteOffset.Location = new System.Drawing.Point(237, 145);
            this.btnWriteOffset.Margin = new System.Windows.Forms.Padding(2);
            this.btnWriteOffset.Name = "btnWriteOffset";
            this.btnWriteOffset.Size = new System.Drawing.Size(97, 32);
            this.btnWriteOffset.TabIndex = 40;
            this.btnWriteOffset.Text = "Write offset";
            this.btnWriteOffset.UseVisualStyleBackColor = true;
            this.btnWriteOffset.Click += new System.EventHandler(btnWriteOffset_Click);
            this.btnReadOffset.Location = new System.Drawing.Point(237, 103);
            this.btnReadOffset.Margin = new System.Windows.Forms.Padding(2);
            this.btnReadOffset.Name = "btnReadOffset";
            this.btnReadOffset.Size = new System.Drawing.Size(97, 32);
            this.btnReadOffset.TabIndex = 39;
            this.btnReadOffset.Text = "Read offset";
            this.btnReadOffset.UseVisualStyleBackColor = true;
            this.btnReadOffset.Click += new System.EventHandler(btnReadOffset_Click);
            this.lbLimit.AutoSize = true;
            this.lbLimit.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.lbLimit.ForeColor = System.Drawing.Color.Red;
            this.lbLimit.Location = new System.Drawing.Point(15, 77);
            this.lbLimit.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbLimit.Name = "lbLimit";
            this.lbLimit.Size = new System.Drawing.Size(169, 17);
            this.lbLimit.TabIndex = 37;
            this.lbLimit.Text = "Value limit: -12.7 to +12.7";
            this.groupBox3.Controls.Add(this.txtOffsetRange);
            this.groupBox3.Controls.Add(this.lblOffsetRange);
            this.groupBox3.Location = new System.Drawing.Point(11, 103);
            this.groupBox3.Margin = new System.Windows.Forms.Padding(2);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Padding = new System.Windows.Forms.Padding(2);
            this.groupBox3.Size = new System.Drawing.Size(209, 119);
            this.groupBox3.TabIndex = 38;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Probe Offset Range";
            this.txtOffsetRange.DecimalPlaces = 1;
            this.txtOffsetRange.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.txtOffsetRange.Location = new System.Drawing.Point(111, 50);
            this.txtOffsetRange.Maximum = new decimal(new int[] { 127, 0, 0, 65536 });
            this.txtOffsetRange.Minimum = new decimal(127, 0, 0, true, 1);
            this.txtOffsetRange.Name = "txtOffsetRange";
            this.txtOffsetRange.Size = new System.Drawing.Size(76, 20);
            this.txtOffsetRange.TabIndex = 5;
            this.txtOffsetRange.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.lblOffsetRange.AutoSize = true;
            this.lblOffsetRange.ForeColor = System.Drawing.SystemColors.MenuHighlight;
            this.lblOffsetRange.Location = new System.Drawing.Point(17, 52);
            this.lblOffsetRange.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblOffsetRange.Name = "lblOffsetRange";
            this.lblOffsetRange.Size = new System.Drawing.Size(79, 13);
            this.lblOffsetRange.TabIndex = 0;
            this.lblOffsetRange.Text = "Offset Range 1";
            this.groupBox1.Controls.Add(this.cbDeviceList);
            this.groupBox1.Controls.Add(this.btnScan);
            this.groupBox1.Location = new System.Drawing.Point(11, 11);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(2);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(2);
            this.groupBox1.Size = new System.Drawing.Size(322, 55);
            this.groupBox1.TabIndex = 36;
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
            this.btnClose.Location = new System.Drawing.Point(237, 189);
            this.btnClose.Margin = new System.Windows.Forms.Padding(2);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(97, 32);
            this.btnClose.TabIndex = 35;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(btnClose_Click);
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            base.ClientSize = new System.Drawing.Size(353, 236);
            base.Controls.Add(this.btnWriteOffset);
            base.Controls.Add(this.btnReadOffset);
            base.Controls.Add(this.lbLimit);
            base.Controls.Add(this.groupBox3);
            base.Controls.Add(this.groupBox1);
            base.Controls.Add(this.btnClose);
            base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "OffsetRange";
            base.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Offset Range";
            base.Load += new System.EventHandler(OffsetRange_Load);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.txtOffsetRange.EndInit();
            this.groupBox1.ResumeLayout(false);
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }

}
