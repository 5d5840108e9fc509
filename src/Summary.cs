/*
 * Builds a text report for one logger from the USBDevice handed to the constructor and shows it in
 * a rich text box. On Load, Summary_Load appends labelled lines section by section into a
 * StringBuilder: settings, logger details, time, measurement statistics, alarm totals, then
 * quarantine and comment. The deviceType string decides the memory-size text, the heading names
 * and whether second-channel and quarantine lines appear. The text is then assigned in one step,
 * and each heading found in it is coloured blue.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Drawing;

namespace Zalrorex
{
    public class Summary : Form
    {
        #region Class object     
        /// <summary>
        /// Set once in the constructor and read only by Summary_Load, so it must be non-null before
        /// the form is shown.
        /// </summary>
        USBDevice usbDevice;
        /// <summary>
        /// Supplies the median and MKT values for each temperature block.
        /// </summary>
        GlobalFunction gf = new GlobalFunction();
        #endregion

        private System.ComponentModel.IContainer components;
        private RichTextBox rtxtSummary;
        private Button btnClose;
        private Button btnPrint;

        /// <summary>
        /// Only stores the device here; the report is built later, when the Load event fires as the
        /// form is shown.
        /// </summary>
        public Summary(USBDevice usbdevice)
        {
            InitializeComponent();
            usbDevice = usbdevice;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void Summary_Load(object sender, EventArgs e)
        {
            this.CenterToScreen();
            // Tab stops in pixels. Each line puts one tab between label and value, so values line
            // up at the first stop that lies past the label.
            rtxtSummary.SelectionTabs = new int[] { 240, 310, 380, 450 };
            var sb = new StringBuilder();
            sb.Append("Setting Information" + Environment.NewLine);
            sb.Append("Unit: \t" + usbDevice.myChannelInfo[0].channelUnit + Environment.NewLine);
            sb.Append("Duration: \t" + usbDevice.durationDay.ToString() + " day(s) " + usbDevice.durationHour.ToString() + " hour(s)" + Environment.NewLine);
            // Turns minutes into day/hour/minute parts, e.g. 1570 minutes prints as "1 day(s)
            // 2h:10m" (1440 + 130 minutes), with no leading zeros.
            TimeSpan ts = TimeSpan.FromMinutes(usbDevice.delayMinutes);
            sb.Append("Delay start: \t" + ts.ToString(@"d' day(s) 'h'h:'m'm'") + Environment.NewLine);
            sb.Append("Configured Mode: \t" + usbDevice.UsageMode + Environment.NewLine);

            sb.Append("Logger Information" + Environment.NewLine);
            sb.Append("Serial number: \t" + usbDevice.serialNumber + Environment.NewLine);
            // The memory text comes from exact, case-sensitive matches on deviceType; a type not
            // listed in any branch gets an empty value after the label.
            if (usbDevice.deviceType == "PX27RTD" || usbDevice.deviceType == "PX27LN2" || usbDevice.deviceType == "27RTDRF" || usbDevice.deviceType == "27LN2RF")
            {
                sb.Append("Memory size: \t64k data Thermistor, 64k data RTD" + Environment.NewLine);
            }
            else if (usbDevice.deviceType == "27RTD8K" || usbDevice.deviceType == "27LN28K")
            {
                sb.Append("Memory size: \t8k data Thermistor, 8k data RTD" + Environment.NewLine);
            }
            else if (usbDevice.deviceType == "PEXO33N" || usbDevice.deviceType == "PEXO-41" || usbDevice.deviceType == "PEXO-65"
                || usbDevice.deviceType == "PEXO-65N" || usbDevice.deviceType == "PEXO-45" || usbDevice.deviceType == "PEXO-53A" || usbDevice.deviceType == "PEXO-57" || usbDevice.deviceType == "PEXO-59" || usbDevice.deviceType == "PEXO-59T")
            {
                sb.Append("Memory size: \t8k data Thermistor" + Environment.NewLine);
            }
            else if (usbDevice.deviceType == "PEXO-63")
            {
                sb.Append("Memory size: \t32k data Thermistor, 32k data RTD" + Environment.NewLine);
            }
            else
            {
                sb.Append("Memory size: \t" + Environment.NewLine);
            }
            // Removes every NUL character so that none reaches the text box.
            sb.Append("Description: \t" + usbDevice.description.Replace("\0", string.Empty) + Environment.NewLine);
            sb.Append("Firmware version: \t" + usbDevice.firmwareString + Environment.NewLine);
            sb.Append("Run Mode: \t" + usbDevice.runMode + Environment.NewLine);
            sb.Append("Over Memory: \t" + usbDevice.overMemory + Environment.NewLine);

            sb.Append("Time information:" + Environment.NewLine);
            // FindSystemTimeZoneById throws when the ID is not known on this machine, and nothing
            // here catches it, so Load would stop at this line.
            sb.Append("Timezone: \t" + TimeZoneInfo.FindSystemTimeZoneById(usbDevice.timezoneID).ToString() + Environment.NewLine);
            sb.Append("Setting time: \t" + usbDevice.settingTime.ToString() + Environment.NewLine);
            sb.Append("Start time: \t" + usbDevice.startTime.ToString() + Environment.NewLine);
            sb.Append("Stop time: \t" + usbDevice.stopTime.ToString() + Environment.NewLine);
            sb.Append("Elapse time: \t" + usbDevice.runtimeDay.ToString() + " day(s) "
                    + usbDevice.runtimeHour.ToString() + "h:" + usbDevice.runtimeMinute.ToString() + "m:" + usbDevice.runtimeSecond.ToString() + "s" + Environment.NewLine);

            sb.Append("Measurement" + Environment.NewLine);
            sb.Append("Sample interval: \t" + usbDevice.intervalHour.ToString() + "h:" + usbDevice.intervalMin.ToString() + "m:" + usbDevice.intervalSec.ToString() + "s" + Environment.NewLine);
            // The count, maximum, minimum, median, average and MKT below all come from channel 0.
            sb.Append("Number of measurements: \t" + usbDevice.myChannelInfo[0].channelData.Count.ToString() + Environment.NewLine);
            if (usbDevice.deviceType == "PEXO33N")
            {
                sb.Append("Probe temperature" + Environment.NewLine);
            }
            else
            {
                sb.Append("Ambient temperature" + Environment.NewLine);
            }
            // Channel 0's unit labels every temperature line in the report, including the channel
            // 1 values further down.
            sb.Append("Highest temperature: \t" + usbDevice.myChannelInfo[0].channelData.Max().ToString() + " " + usbDevice.myChannelInfo[0].channelUnit + Environment.NewLine);
            sb.Append("Lowest temperature: \t" + usbDevice.myChannelInfo[0].channelData.Min().ToString() + " " + usbDevice.myChannelInfo[0].channelUnit + Environment.NewLine);
            sb.Append("Median temperature: \t" + gf.GetMedian(usbDevice.myChannelInfo[0].channelData) + " " + usbDevice.myChannelInfo[0].channelUnit + Environment.NewLine);
            // "0.##" rounds to two decimals, e.g. 21.456 shows as 21.46 and 0.5 as 0.5.
            sb.Append("Average temperature: \t" + usbDevice.myChannelInfo[0].channelData.Average().ToString("0.##") + " " + usbDevice.myChannelInfo[0].channelUnit + Environment.NewLine);
            sb.Append("Ambient MKT: \t" + gf.GetMKTinC(usbDevice.myChannelInfo[0].channelData) + " " + usbDevice.myChannelInfo[0].channelUnit + Environment.NewLine);

            // Only these types get a second block, read from myChannelInfo[1], so their device
            // data must hold at least two channels.
            if (usbDevice.deviceType == "PX27RTD" || usbDevice.deviceType == "PX27LN2" || usbDevice.deviceType == "PEXO-48"
                || usbDevice.deviceType == "PEXO48RHBLE" || usbDevice.deviceType == "PEXO-48N_RTD2" || usbDevice.deviceType == "PEXO-63"
                || usbDevice.deviceType == "27RTDRF" || usbDevice.deviceType == "27LN2RF" 
                || usbDevice.deviceType == "27RTD8K" || usbDevice.deviceType == "27LN28K" ||
                usbDevice.deviceType == "PEXO20NEW")
            {
                sb.Append("Probe temperature" + Environment.NewLine);
                sb.Append("Highest temperature: \t" + usbDevice.myChannelInfo[1].channelData.Max().ToString() + " " + usbDevice.myChannelInfo[0].channelUnit + Environment.NewLine);
                sb.Append("Lowest temperature: \t" + usbDevice.myChannelInfo[1].channelData.Min().ToString() + " " + usbDevice.myChannelInfo[0].channelUnit + Environment.NewLine);
                sb.Append("Median temperature: \t" + gf.GetMedian(usbDevice.myChannelInfo[1].channelData) + " " + usbDevice.myChannelInfo[0].channelUnit + Environment.NewLine);
                sb.Append("Average temperature: \t" + usbDevice.myChannelInfo[1].channelData.Average().ToString("0.##") + " " + usbDevice.myChannelInfo[0].channelUnit + Environment.NewLine);
                sb.Append("Probe MKT: \t" + gf.GetMKTinC(usbDevice.myChannelInfo[1].channelData) + " " + usbDevice.myChannelInfo[0].channelUnit + Environment.NewLine);
            }

            if (usbDevice.deviceType == "PEXO33N")
            {
                sb.Append("Alarm probe temperature" + Environment.NewLine);
            }
            else
            {
                sb.Append("Alarm ambient temperature" + Environment.NewLine);
            }
            // Folds days, hours, minutes and seconds into seconds, e.g. 1 day 2h 3m 4s gives 86400
            // + 7200 + 180 + 4 = 93784 seconds.
            TimeSpan overAlarm = TimeSpan.FromSeconds(usbDevice.totalAlarmDay * 24 * 3600 + usbDevice.totalAlarmHour * 3600 + usbDevice.totalAlarmMinute * 60 + usbDevice.totalAlarmSecond);
            TimeSpan belowAlarm = TimeSpan.FromSeconds(usbDevice.belowAlarmDay * 24 * 3600 + usbDevice.belowAlarmHour * 3600 + usbDevice.belowAlarmMinute * 60 + usbDevice.belowAlarmSecond);
            string blAlarm = belowAlarm.ToString(@"d' day(s) 'h'h:'m'm:'s's'");
            // overAlarm holds the total alarm time, which is printed as such below, so high-alarm
            // time is the total minus the below-alarm time. For example, 93784 s minus 3600 s
            // gives 90184 s, shown as "1 day(s) 1h:3m:4s".
            string ovAlarm = overAlarm.Subtract(belowAlarm).ToString(@"d' day(s) 'h'h:'m'm:'s's'");
            sb.Append("Total time over high alarm: \t" + ovAlarm + Environment.NewLine);
            sb.Append("Total time below low alarm: \t" + blAlarm + Environment.NewLine);
            string hhmmMax = overAlarm.ToString(@"d' day(s) 'h'h:'m'm:'s's'");
            sb.Append("Total alarm time: \t" + hhmmMax + Environment.NewLine);

            // Quarantine lines are added only for these device types.
            if (usbDevice.deviceType == "PEXO-45" ||
                usbDevice.deviceType == "PEXO-47" || usbDevice.deviceType == "PEXO-41"
                || usbDevice.deviceType == "PEXO-48" || usbDevice.deviceType == "PEXO48RHBLE"
                || usbDevice.deviceType == "PEXO-48N_RTD2" || usbDevice.deviceType == "PEXO-63" 
                || usbDevice.deviceType == "PEXO20NEW")
            {
                sb.Append("Quarantine: \t" + usbDevice.quarantine + Environment.NewLine);
                sb.Append("Quanrantine Counter: \t" + usbDevice.quarantineCounter + Environment.NewLine);
            }
            sb.Append("Comment: \t" + usbDevice.graphComment + Environment.NewLine);

            rtxtSummary.Text = sb.ToString();

            // Find with no options matches without regard to case and selects the first
            // occurrence, which SelectionColor then colours. So "Time Information" still finds the
            // "Time information:" line. When a heading is absent, Find returns -1 and the colour
            // goes to whatever is selected at that point.
            rtxtSummary.Find("Setting Information");
            rtxtSummary.SelectionColor = Color.Blue;
            rtxtSummary.Find("Logger Information");
            rtxtSummary.SelectionColor = Color.Blue;
            rtxtSummary.Find("Measurement");
            rtxtSummary.SelectionColor = Color.Blue;
            rtxtSummary.Find("Time Information");
            rtxtSummary.SelectionColor = Color.Blue;
            // This heading appears before the "Alarm ambient temperature" line, so the first match
            // is the block heading itself.
            rtxtSummary.Find("Ambient temperature");
            rtxtSummary.SelectionColor = Color.Blue;
            rtxtSummary.Find("Probe temperature");
            rtxtSummary.SelectionColor = Color.Blue;
            rtxtSummary.Find("Alarm ambient temperature");
            rtxtSummary.SelectionColor = Color.Blue;
            rtxtSummary.Find("Alarm probe temperature");
            rtxtSummary.SelectionColor = Color.Blue;
            rtxtSummary.Find("Comment");
            rtxtSummary.SelectionColor = Color.Blue;
            // Collapses the selection to the start, so no heading stays highlighted and the caret
            // sits at the top.
            rtxtSummary.Select(0, 0);
        }

        /// <summary>
        /// Releases the designer container, if one was created, before the base form's own cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The text box is anchored on all four sides. The Print button is both disabled and
        /// hidden, so only Close can be used.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Summary));
            this.rtxtSummary = new RichTextBox();
            this.btnClose = new Button();
            this.btnPrint = new Button();
            this.SuspendLayout();
            // 
            // rtxtSummary
            // 
            this.rtxtSummary.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.rtxtSummary.Location = new Point(12, 12);
            this.rtxtSummary.Name = "rtxtSummary";
            this.rtxtSummary.Size = new Size(601, 317);
            this.rtxtSummary.TabIndex = 0;
            this.rtxtSummary.Text = "";
            // 
            // btnClose
            // 
            this.btnClose.Location = new Point(516, 338);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(97, 42);
            this.btnClose.TabIndex = 1;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.Enabled = false;
            this.btnPrint.Location = new Point(12, 338);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new Size(97, 42);
            this.btnPrint.TabIndex = 1;
            this.btnPrint.Text = "Print";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Visible = false;
            // 
            // Summary
            // 
            this.AutoScaleDimensions = new SizeF(8F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(625, 389);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.rtxtSummary);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.MinimizeBox = false;
            this.Name = "Summary";
            this.Text = "Summary";
            this.Load += new EventHandler(this.Summary_Load);
            this.ResumeLayout(false);
        }
    }
}
