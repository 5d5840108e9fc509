/*
 * Reads and writes an ambient temperature offset on a connected logger. Scanning fills the device
 * combo through gf.getDeviceList. Selecting an entry stores its path, and gf.getDeviceType
 * supplies the model string. That model string picks one of three command byte layouts in both the
 * read and the write handler. Offsets appear in the spin box in deg C or deg F, and the unit
 * buttons reset its limits. Until a device is selected, deviceType is null, so both handlers fall
 * through to the unsupported-model message.
 */
using System;
using System.Text;
using System.Windows.Forms;

namespace Zalrorex
{
    public partial class OffsetAmbient : Form
    {
        /// <summary>
        /// Taken from the selected combo item's Value and passed to every gf.dataRead and
        /// gf.dataWrite call.
        /// </summary>
        private string devicePath;
        /// <summary>
        /// Model string that each handler compares with fixed names to choose a byte layout.
        /// </summary>
        private string deviceType;
        GlobalFunction gf = new GlobalFunction();

        public OffsetAmbient()
        {
            InitializeComponent();
        }

        private void OffsetAmbient_Load(object sender, EventArgs e)
        {
            CenterToScreen();
            // Scans once at startup. If any device is found, the first one is selected, which
            // fires cbDeviceList_SelectedIndexChanged and fills devicePath and deviceType.
            btnScan_Click(null, null);
        }

        private void btnScan_Click(object sender, EventArgs e)
        {
            cbDeviceList.Text = "";
            gf.getDeviceList(cbDeviceList);
            // An empty scan selects nothing, so devicePath and deviceType keep their earlier
            // values.
            if (cbDeviceList.Items.Count > 0)
            {
                cbDeviceList.SelectedIndex = 0;
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void rbtnC_CheckedChanged(object sender, EventArgs e)
        {
            lbLimit.Text = "Value limit: -0.7 to +0.7";
            if (rbtnC.Checked)
            {
                // The limits follow the unit: ±0.7 in deg C here, and ±1.2 in the deg F handler.
                txtTemperatureOffset.Maximum = Convert.ToDecimal(0.7);
                txtTemperatureOffset.Minimum = Convert.ToDecimal(-0.7);
            }
        }

        private void rbtnF_CheckedChanged(object sender, EventArgs e)
        {
            lbLimit.Text = "Value limit: -1.2 to +1.2";
            if (rbtnF.Checked)
            {
                txtTemperatureOffset.Maximum = Convert.ToDecimal(1.2);
                txtTemperatureOffset.Minimum = Convert.ToDecimal(-1.2);
            }
        }

        private void btnReadOffset_Click(object sender, EventArgs e)
        {
            // Older models are queried with 0x01 0xD3 0x0B. The reply holds the C offset in byte 1
            // and the F offset in byte 2, each in hundredths with bit 7 as the minus sign.
            if (deviceType == "PX27RTD" || deviceType == "PX27LN2" || deviceType == "27RTDRF" || deviceType == "27LN2RF" || deviceType == "PEXO-20" || deviceType == "27RTD8K" || deviceType == "27LN28K")
            {
                byte[] command = new byte[5];
                command[0] = 0x01; command[1] = 0xD3; command[2] = 0x0B;
                command = gf.dataRead(devicePath, deviceType, command);

                if (rbtnC.Checked)
                {
                    // Sign-magnitude decode: 5 gives 0.05, while 133 gives -(133-128)/100 = -0.05.
                    if (command[1] < 128)
                        txtTemperatureOffset.Text = ((double)command[1] / 100).ToString();
                    else
                        txtTemperatureOffset.Text = (-(double)(command[1] - 128) / 100).ToString();
                }
                else if (rbtnF.Checked)
                {
                    if (command[2] < 128)
                        txtTemperatureOffset.Text = ((double)command[2] / 100).ToString();
                    else
                        txtTemperatureOffset.Text = (-(double)(command[2] - 128) / 100).ToString();
                }
            }
            else if (deviceType == "PEXO-48" || deviceType == "PEXO48RHBLE" || deviceType == "PEXO20NEW" || deviceType == "PEXO-48N_RTD2" || deviceType == "PEXO-63" || deviceType == "PEXO-63" || deviceType == "PEXO48LN2BLE")
            {
                // PEXO models are queried with 0x01 0xE7. Reply byte 1 holds a single Celsius
                // offset in tenths, with bit 7 as the sign.
                byte[] command = new byte[5];
                command[0] = 0x01; command[1] = 0xE7;
                command = gf.dataRead(devicePath, deviceType, command);

                if (rbtnC.Checked)
                {
                    // A byte of 255 is shown as zero. Otherwise 3 gives 0.3, and 131 gives
                    // (-131+128)/10 = -0.3.
                    if (command[1] == 255) txtTemperatureOffset.Text = "0";
                    else if (command[1] < 128) txtTemperatureOffset.Text = ((double)command[1] / 10).ToString();
                    else txtTemperatureOffset.Text = ((double)(-command[1] + 128) / 10).ToString();
                }
                else if (rbtnF.Checked)
                {
                    // Only the Celsius value exists, so a deg F display passes the decoded value
                    // through gf.ConvertC2F.
                    if (command[1] == 255) txtTemperatureOffset.Text = "0";
                    else if (command[1] < 128) txtTemperatureOffset.Text = gf.ConvertC2F((double)command[1] / 10).ToString();
                    else txtTemperatureOffset.Text = gf.ConvertC2F((double)(-command[1] + 128) / 10).ToString();
                }
            }
            else if (deviceType == "PEXO-45" || deviceType == "PEXO-47")
            {
                byte[] command = new byte[5];
                command[0] = 0x01; command[1] = 0xBB;
                command = gf.dataRead(devicePath, deviceType, command);

                // The byte is two's complement in tenths: 251 gives (251-256)/10 = -0.5 and 5
                // gives 0.5. Value is set rather than Text, so the result must fit the current
                // Minimum and Maximum. No unit conversion is applied here.
                if (command[1] >= 206)
                    txtTemperatureOffset.Value = (decimal)(command[1] - 256) / 10;
                else
                    txtTemperatureOffset.Value = (decimal)command[1] / 10;
            }
            else
            {
                MessageBox.Show("You can only change Temperature offset of EDL-RTD, EDL-LN2 and EDL-RH");
            }
        }

        private void btnWriteOffset_Click(object sender, EventArgs e)
        {
            // The 64-byte buffer goes to gf.dataWrite, and any bytes not set below stay zero.
            byte[] command = new byte[64];
            // Parses the text the spin box shows. Non-numeric text stops the handler before any
            // device access.
            if (!double.TryParse(txtTemperatureOffset.Text, out double value))
            {
                MessageBox.Show("Temperature offset is a number only field");
                return;
            }

            if (deviceType == "PX27RTD" || deviceType == "PX27LN2" || deviceType == "27RTDRF" || deviceType == "27LN2RF" || deviceType == "PEXO-20" || deviceType == "27RTD8K" || deviceType == "27LN28K")
            {
                command[0] = 0x01; command[1] = 0xE3; command[2] = 0x0B;
                // Scaled to hundredths to match the read layout, so 0.5 becomes 50.
                value = value * 100;
                if (rbtnC.Checked)
                {
                    if (value < 0)
                    {
                        // A deg C entry is stored directly and the F byte is derived with 9/5. For
                        // -0.5 C, byte 3 = 50+128 = 178 and byte 4 = 50*9/5+128 = 218.
                        command[3] = Convert.ToByte(-value + 128);
                        //Convert C Deg to F Deg
                        command[4] = Convert.ToByte(-value * 9.0 / 5.0 + 128);
                    }
                    else
                    {
                        command[3] = Convert.ToByte(value);
                        // Integer division truncates: 0.7 C gives 70 and 9*70/5 = 126.
                        command[4] = Convert.ToByte((9 * command[3] / 5));
                    }
                }
                else if (rbtnF.Checked)
                {
                    if (value < 0)
                    {
                        // A deg F entry is stored directly and the C byte is derived with 5/9. For
                        // -1.2 F, byte 4 = 120+128 = 248 and byte 3 = round(66.67+128) = 195.
                        command[4] = Convert.ToByte(-value + 128);
                        command[3] = Convert.ToByte(-value * 5.0 / 9.0 + 128);
                    }
                    else
                    {
                        command[4] = Convert.ToByte(value);
                        // Truncates here: 1.2 F gives 120 and 5*120/9 = 66.
                        command[3] = Convert.ToByte((5 * command[4] / 9));
                    }

                }
            }
            else if (deviceType == "PEXO-48" || deviceType == "PEXO48RHBLE" || deviceType == "PEXO20NEW" || deviceType == "PEXO-48N_RTD2" || deviceType == "PEXO-63" || deviceType == "PEXO48LN2BLE")
            {
                command[0] = 0x01; command[1] = 0xA7;
                // Status check: after the 0xA7 request, bytes 1 to 8 of the command buffer are
                // searched for the text pexo_run, and the write is refused when it is found.
                gf.dataRead(devicePath, deviceType, command);

                if (Encoding.ASCII.GetString(command, 1, 8).Contains("pexo_run"))
                {
                    MessageBox.Show("Cannot calib when logger run!");
                    return;
                }

                command[0] = 0x01; command[1] = 0xE4;
                // Scaled to tenths, so 0.3 C gives 3 and -0.3 C gives 3+128 = 131, matching the
                // read decode.
                value *= 10;
                if (rbtnC.Checked)
                {
                    if (value < 0)
                        command[2] = Convert.ToByte(-value + 128);
                    else
                        command[2] = Convert.ToByte(value);
                }
                else if (rbtnF.Checked)
                {
                    // The scaling is undone because the F value is first converted by
                    // gf.ConvertF2C and only then multiplied by 10.
                    value /= 10;
                    if (value < 0)
                        command[2] = Convert.ToByte(-gf.ConvertF2C(value) * 10 + 128);
                    else
                        command[2] = Convert.ToByte(gf.ConvertF2C(value) * 10);
                }
            }
            else if (deviceType == "PEXO-45" || deviceType == "PEXO-47")
            {
                command[0] = 0x01; command[1] = 0xBA;
                // Two's complement in tenths: -0.5 becomes round(-5+256) = 251, which the read
                // handler turns back into -0.5.
                value = (value) * 10;
                if (value < 0)
                    command[2] = (byte)Math.Round(value + 256.0);
                else
                    command[2] = Convert.ToByte(value);
            }
            else
            {
                MessageBox.Show("You can only change Temperature offset of EDL-RTD, EDL-LN2 and EDL-RH");
                return;
            }

            // Reached only for the three supported layouts after validation. The confirmation
            // shows once gf.dataWrite returns.
            gf.dataWrite(devicePath, deviceType, command);
            MessageBox.Show("Your offset is saved!");
        }

        private void cbDeviceList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Each combo item is a GlobalFunction.ComboboxItem whose Value holds the device path.
            devicePath = ((GlobalFunction.ComboboxItem)cbDeviceList.SelectedItem).Value.ToString();
            deviceType = gf.getDeviceType(devicePath);
            // These models get Celsius only, so the Fahrenheit option is disabled and deg C chosen.
            if (deviceType == "PEXO-48" || deviceType == "PEXO48RHBLE" || deviceType == "PEXO20NEW" || deviceType == "PEXO-48N_RTD2" || deviceType == "PEXO-63" || deviceType == "PEXO48LN2BLE")
            {
                rbtnF.Enabled = false;
                rbtnC.Checked = true;
            }
            else
            {
                // For other models deg F is enabled again, and the chosen unit is left as it was.
                rbtnF.Enabled = true;
            }
        }
    }
}
