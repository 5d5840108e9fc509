/*
 * Lists connected loggers, reads the selected logger's settings through the shared GlobalFunction
 * helper gf, and shows them in read-only fields. Scan fills the device combo box. Each selection
 * change records the device path and type that Read later passes to gf. Read checks status, loads
 * information into gf.usbDevice, and then copies every displayed value from that object. Print
 * hands the same object to a Printing dialog, and Print stays disabled until a read has succeeded.
 */
using System;
using System.Windows.Forms;

namespace Zalrorex
{
    public partial class GeneralInformation : Form
    {
        /// <summary>
        /// Path of the selected device, taken from the combo box item's Value on each selection
        /// change and passed to every gf read call.
        /// </summary>
        string devicePath;
        /// <summary>
        /// Type string for the selected device. It is set on selection and replaced after a
        /// successful readInformation with the type the logger reports. It decides which read path,
        /// quarantine handling and channel-2 alarm state apply.
        /// </summary>
        string deviceType;
        public GeneralInformation()
        {
            InitializeComponent();
        }

        private void GeneralInformation_Load(object sender, EventArgs e)
        {

            this.CenterToScreen();
            // Scanning here also selects the first device. That raises SelectedIndexChanged, so
            // devicePath and deviceType are already set when the form appears.
            btnScan_Click(null, null);
            // These arrays map channels 1 to 4 onto indexes 0 to 3. They must be filled before the
            // first Read, which indexes them by channel.
            lowAlarm[0] = txtLowAlarmCh1;
            lowAlarm[1] = txtLowAlarmCh2;
            lowAlarm[2] = txtLowAlarmCh3;
            lowAlarm[3] = txtLowAlarmCh4;
            highAlamr[0] = txtHighAlarmCh1;
            highAlamr[1] = txtHighAlarmCh2;
            highAlamr[2] = txtHighAlarmCh3;
            highAlamr[3] = txtHighAlarmCh4;
            unit[0] = txtUnitCh1; unit[1] = txtUnitCh2; unit[2] = txtUnitCh3; unit[3] = txtUnitCh4;
            description[0] = txtDescriptionCh1; description[1] = txtDescriptionCh2;description[2] = txtDescriptionCh3; description[3] = txtDescriptionCh4;
            channelName[0] = label16; channelName[1] = label17; channelName[2] = label18; channelName[3] = label24;

        }

        private void btnScan_Click(object sender, EventArgs e)
        {
            cbDeviceList.Text = "";
            // gf fills the combo box with the found devices. With an empty list nothing is
            // selected here, so Read will ask the user to scan.
            gf.getDeviceList(cbDeviceList);
            if (cbDeviceList.Items.Count > 0) //co thiet bi
            {
                // Setting the index raises cbDeviceList_SelectedIndexChanged, which derives
                // devicePath and deviceType from this item.
                cbDeviceList.SelectedIndex = 0;
            }
        }

        private void btnRead_Click(object sender, EventArgs e)
        {
            if (cbDeviceList.SelectedIndex == -1)
            {
                MessageBox.Show("Please scan and choose your logger");
                return;
            }
            Cursor.Current = Cursors.WaitCursor;
            // One device type skips the status check and uses ReadInfor35 instead. Every other
            // type goes through readStatusMCU, readInformation and CheckNewVersion.
            if (deviceType != "Pexo35")
            {
                string returnStatus = gf.readStatusMCU(devicePath, deviceType);
                // The status string is searched for the token "nodevice" rather than compared
                // whole, so any reply containing it counts as a missing connection.
                if (returnStatus.Contains("nodevice"))
                {
                    MessageBox.Show("Can not detect logger! Please check your cable or contact pin.", "Connection errors", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    btnRead.Enabled = true;
                    return;
                }
                //an hoac hien cac o quarantine
                if (deviceType == "PEXO-41" || deviceType == "PEXO-65" || deviceType == "PEXO-65N" || deviceType == "PEXO-45" ||
                    deviceType == "PEXO-47" || deviceType == "PEXO-48" || deviceType == "PEXO-53A" || deviceType == "PEXO-48N_RTD2" || deviceType == "PEXO-63" ||
                    deviceType == "PEXO48RHBLE" || deviceType == "PEXO20NEW" || deviceType == "PEXO65LN" || deviceType == "PEXO65LN2" || deviceType == "PEXO48T")
                {
                    txtQuarantine.Visible = true;
                    lblQuarantine.Visible = true;
                }
                else
                {
                    txtQuarantine.Visible = false;
                    lblQuarantine.Visible = false;
                }
                // Only these two types are checked for a running logger, and only they offer to
                // stop it before the read.
                if (deviceType == "PEXO-41" || deviceType == "PEXO33N")
                {
                    Cursor.Current = Cursors.WaitCursor;
                    if (returnStatus.Contains("pexobusy"))
                    {
                        if (MessageBox.Show("Logger is running. Do you want to stop logger?", "Warning", MessageBoxButtons.YesNo) == DialogResult.Yes)
                        {
                            if (!gf.stopLogger(devicePath, deviceType))
                            {
                                MessageBox.Show("Stop logger fail. Please try again");
                                return;
                            }
                            this.BringToFront();
                            Application.DoEvents();
                        }
                        else
                        {
                            // If the user declines, the read is abandoned and the selection
                            // controls are left usable.
                            btnRead.Enabled = true;
                            btnScan.Enabled = true;
                            cbDeviceList.Enabled = true;
                            return;
                        }
                    }
                }

                // Read is disabled while readInformation runs. Every exit after this point
                // re-enables it, whether the read fails or completes.
                btnRead.Enabled = false;
                if (!gf.readInformation(devicePath, deviceType))
                {
                    MessageBox.Show("Can not read logger information. Please try again");
                    btnRead.Enabled = true;
                    return;
                }
                deviceType = gf.usbDevice.deviceType; // nếu đổi thiết bị khác thì cập nhập lại thông tin devicetype;
                gf.CheckNewVersion(devicePath, deviceType);
            }
            else
            {
                if (deviceType == "Pexo35")
                {
                    if (!gf.ReadInfor35(devicePath))
                    {
                        MessageBox.Show("Can not read logger information. Please try again");
                        btnRead.Enabled = true;
                        return;
                    }
                }
            }

            // From here on, all values come from gf.usbDevice, which the read just filled,
            // whichever branch was taken above.
            txtStatus.Text = gf.usbDevice.loggerStt;
            txtSerialNumber.Text = gf.usbDevice.serialNumber;
            txtFirmwareVersion.Text = gf.usbDevice.firmwareString;
            txtMemorysize.Text = gf.GetMemorySize(deviceType);
            txtLoggerMode.Text = gf.usbDevice.UsageMode;
            txtDescription.Text = gf.usbDevice.description;
            txtLoggerLocation.Text = gf.usbDevice.location;
            txtSettingTime.Text = gf.usbDevice.settingTime.ToString("dddd, dd MMMM yyyy HH:mm:ss");
            // A start time is shown only for these four status strings; any other status is
            // treated as not started.
            if (gf.usbDevice.loggerStt == "Running" || gf.usbDevice.loggerStt == "Stop" || gf.usbDevice.loggerStt == "Delaying" || gf.usbDevice.loggerStt == "deviceok")
            {
                txtStartTime.Text = gf.usbDevice.startTime.ToString("dddd, dd MMMM yyyy HH:mm:ss");
            }
            else
            {
                txtStartTime.Text = "not started yet";
            }
            //runtime
            txtRuntime.Text = gf.usbDevice.timeRun.ToString("d' day(s) 'h'h:'m'm:'s's'");
            //delay time
            TimeSpan timeDelay = TimeSpan.FromMinutes(gf.usbDevice.delayMinutes);
            // Minutes become a TimeSpan, so 1530 minutes displays as "1 day(s) 1h:30m".
            txtDelayTime.Text = timeDelay.ToString("d' day(s) 'h'h:'m'm'");

            txtDuration.Text = gf.usbDevice.duration.ToString("d' day(s) 'h'h:'m'm'");
            txtRunMode.Text = gf.usbDevice.runMode;
            txtStopKey.Text = gf.usbDevice.stopKey;
            try
            {
                // FindSystemTimeZoneById throws when the stored ID is null or unknown on this
                // machine. The catch then shows the local time zone instead.
                txtTimezone.Text = TimeZoneInfo.FindSystemTimeZoneById(gf.usbDevice.timezoneID).DisplayName;

            }
            catch
            {
                txtTimezone.Text = TimeZoneInfo.Local.DisplayName;
            }
            string interval = "";
            // Hours appear only when non-zero, and minutes appear when non-zero or when hours were
            // shown. So 1h 0m 30s gives "1h:0m:30s", 0h 5m 0s gives "5m:0s", and 0h 0m 10s gives
            // "10s".
            if (gf.usbDevice.intervalHour > 0)
            {
                interval = interval + gf.usbDevice.intervalHour.ToString() + "h:";
            }
            if (gf.usbDevice.intervalMin > 0 || (gf.usbDevice.intervalHour > 0 && gf.usbDevice.intervalMin >= 0))
            {
                interval = interval + gf.usbDevice.intervalMin.ToString() + "m:";
            }
            interval = interval + gf.usbDevice.intervalSec.ToString() + "s";

            txtInterval.Text = interval;

            //channel
            if (gf.usbDevice.deviceType != "Pexo35")
            {
                // For these types, channels 2 to 4 start blank and disabled. The loop below
                // re-enables only the channels the device reports with a sensor, and channel 1 is
                // left to that loop.
                for (int i = 1; i < 4; i++)
                {
                    lowAlarm[i].Enabled = false; highAlamr[i].Enabled = false; unit[i].Enabled = false; description[i].Enabled = false;
                    lowAlarm[i].Text = ""; highAlamr[i].Text = ""; unit[i].Text = ""; description[i].Text = "";
                    channelName[i].Enabled = false;
                }
            }
            // myChannelInfo must hold at most four entries, because each one indexes the four-slot
            // control arrays.
            for (int i = 0; i < gf.usbDevice.myChannelInfo.Count; i++)
            {
                // A Sensor value of 0 marks the channel as unused, so its fields are blanked and
                // greyed out.
                if (gf.usbDevice.myChannelInfo[i].Sensor == 0)
                {
                    lowAlarm[i].Enabled = false; highAlamr[i].Enabled = false; description[i].Enabled = false;
                    channelName[i].Enabled = false; unit[i].Enabled = false;
                    lowAlarm[i].Text = ""; highAlamr[i].Text = ""; description[i].Text = ""; unit[i].Text = "";
                }
                else
                {
                    lowAlarm[i].Enabled = true; highAlamr[i].Enabled = true; description[i].Enabled = true; channelName[i].Enabled = true; unit[i].Enabled = true;
                    if (gf.usbDevice.myChannelInfo[i].hasAlarm)
                    {
                        // The "0.##" format rounds to two places and drops trailing zeros, so 25.5
                        // shows "25.5", -12.345 shows "-12.35" and 0 shows "0".
                        lowAlarm[i].Text = (gf.usbDevice.myChannelInfo[i].channelLA).ToString("0.##");
                        highAlamr[i].Text = (gf.usbDevice.myChannelInfo[i].channelHA).ToString("0.##");
                    }
                    else
                    {
                        lowAlarm[i].Text = "No alarm";
                        highAlamr[i].Text = "No alarm";
                    }
                    unit[i].Text = gf.usbDevice.myChannelInfo[i].channelUnit;
                    description[i].Text = gf.usbDevice.myChannelInfo[i].channelDescription;
                }
            }
            // The auto-start flag is shown only when the logger's version supports it. Otherwise
            // the field says "Not supported".
            if (gf.usbDevice.versionHasAutoStart)
            {
                if (gf.usbDevice.autoStart)
                {
                    txtAutoStart.Text = "Yes Start at: " + (gf.usbDevice.startAt).ToString("HH:mm:ss dd-MM-yyyy");
                }
                else
                {
                    txtAutoStart.Text = "No";
                }
            }
            else
            {
                txtAutoStart.Text = "Not supported";
            }
            // This is the same set of types as the quarantine visibility check above. Here it is
            // tested against deviceType after readInformation may have replaced it.
            if (deviceType == "PEXO-41" || deviceType == "PEXO-65" || deviceType == "PEXO-65N" || deviceType == "PEXO-45" ||
                    deviceType == "PEXO-47" || deviceType == "PEXO-48" || deviceType == "PEXO48RHBLE" || deviceType == "PEXO20NEW" || deviceType == "PEXO65LN" || deviceType == "PEXO65LN2" ||
                    deviceType == "PEXO-53A" || deviceType == "PEXO-48N_RTD2" || deviceType == "PEXO-63" || deviceType == "PEXO48T")
            {
                txtQuarantine.Text = gf.usbDevice.quarantine.ToString();
            }
            else
            {
                txtQuarantine.Text = "Not supported";
            }
            Cursor.Current = Cursors.Default;
            btnRead.Enabled = true;
            // Print stays disabled until this point, so the Printing dialog always receives a
            // gf.usbDevice filled by a completed read.
            btnPrint.Enabled = true;
        }

        private void cbDeviceList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Each combo item is expected to be a GlobalFunction.ComboboxItem whose Value holds
            // the device path.
            devicePath = (cbDeviceList.SelectedItem as GlobalFunction.ComboboxItem).Value.ToString();
            deviceType = gf.getDeviceType(devicePath);
            // For these types the channel-2 alarm boxes are disabled, and for the second group
            // they are enabled. Any other type leaves them as they were. Read's channel loop later
            // overwrites this state.
            if (deviceType == "PEXO-41" || deviceType == "PEXO-65" || deviceType == "PEXO-65N" || deviceType == "PEXO-45" ||
                    deviceType == "PEXO-53A" || deviceType == "PEXO-57" || deviceType == "PEXO-59" || deviceType == "PEXO-59T"
                     || deviceType == "PEXO-64")
            {
                txtHighAlarmCh2.Enabled = false; txtLowAlarmCh2.Enabled = false;
            }
            else if (deviceType == "PX27RTD" || deviceType == "PX27LN2" || deviceType == "27RTDRF" || deviceType == "27LN2RF" || deviceType == "27RTD8K" || deviceType == "27LN28K"
                || deviceType == "PEXO-20" || deviceType == "PEXO-47" || deviceType == "PEXO-63" || deviceType == "PEXO65LN" || deviceType == "PEXO65LN2")
            {
                txtLowAlarmCh2.Enabled = true; txtHighAlarmCh2.Enabled = true;
            }
        }

        private void GroupBox4_Enter(object sender, EventArgs e)
        {

        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            // The dialog receives gf.usbDevice as the last read left it and is shown modally, so
            // this form waits until it closes.
            var printing = new Printing(gf.usbDevice);
            printing.ShowDialog();
        }
    }
}
