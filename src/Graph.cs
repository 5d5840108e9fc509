/*
 * Shows a logger download as a line chart and sends it on to printing, export and saving. The
 * constructor fills in missing device fields, cuts samples past the recorded span and computes
 * per-channel statistics on the shared USBDevice. Graph_Load builds the chart, works out
 * correctTime, the time of the first sample, and selects a time-zone item. That selection raises
 * tsTimezone_SelectedIndexChanged_1, which converts the stored times, rebuilds myTime and
 * listReportData, and binds the channel and alarm series. The unit switch and the report, print
 * and export handlers read those lists, so they hold data only after a time zone has been
 * selected.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace Zalrorex
{
    public partial class Graph : Form
    {
        /// <summary>
        /// Helper instance used for statistics, dew point, the time-zone list, JSON saving and
        /// image rotation.
        /// </summary>
        GlobalFunction gf = new GlobalFunction();
        /// <summary>
        /// The device record this window shows. Handlers change it in place (times, time zone,
        /// title, channel metadata), and saving writes that changed state.
        /// </summary>
        USBDevice usbDevice;
        /// <summary>
        /// Time of the first sample in the zone selected now; each row time is this plus a whole
        /// number of intervals.
        /// </summary>
        DateTime correctTime;
        /// <summary>
        /// Path the window was opened with; the plain Save item writes back to it.
        /// </summary>
        string filename = "";
        changetimezone frmChangetimezone;
        /// <summary>
        /// Zone found for the device at load, or the local zone when the stored ID is not a system
        /// zone.
        /// </summary>
        TimeZoneInfo timeZoneInfo;
        /// <summary>
        /// Static, so one value is shared by every open Graph window; it holds the last combo index
        /// a window plotted.
        /// </summary>
        public static int previous_index = -1;
        /// <summary>
        /// Each Graph window has its own. It holds the zone the stored times are expressed in;
        /// the time-zone handler converts from it and then overwrites it.
        /// </summary>
        public string previous_Timezone_ID = "";
        /// <summary>
        /// Unit of the first channel whose Sensor is 1, used to rebuild the Y-axis title when the
        /// unit switch is undone.
        /// </summary>
        private string tempUnit;
        /// <summary>
        /// X values shared by every data and alarm series; refilled on each time-zone change.
        /// </summary>
        List<DateTime> myTime = new List<DateTime>();
        /// <summary>
        /// One row per sample with its time and per-channel values, handed to every report, print
        /// and export call.
        /// </summary>
        List<dataChannel> listReportData = new List<dataChannel>();
        /// <summary>
        /// Number of samples plotted per series, taken from the last channel that has a sensor.
        /// </summary>
        int numOfData = 0;
        List<Series> alarmSeries = new List<Series>();
        List<StripLine> striplinesAlarm = new List<StripLine>();
        /// <summary>
        /// Line colours for the minimum and maximum alarm series, indexed by channel position, so
        /// alarm lines can be coloured for the first four channels only.
        /// </summary>
        Color[] colorsAlarmSeries = new Color[] { Color.GreenYellow, Color.LightPink, Color.Goldenrod, Color.Thistle };
        Color[] colorsAlarmSeries2 = new Color[] { Color.LightGreen, Color.DeepPink, Color.Gold, Color.SlateGray };
        /// <summary>
        /// Normalizes the device record before any drawing. Channel kinds, interval, duration, run
        /// time and stop time are filled in when missing, samples beyond the recorded span are cut,
        /// alarm times for channel 0 are settled and each channel gets its statistics. Everything
        /// is written back into usbdevice, which the caller keeps.
        /// </summary>
        public Graph(USBDevice usbdevice, String file_name)
        {
            InitializeComponent();
            usbDevice = usbdevice;
            this.Text = this.Text + "-" + file_name;
            filename = file_name;
            // Except on Pexo35, channel kinds are set here: a channel named or unit-labelled
            // Humidity becomes Sensor 2 with unit %RH, and every other becomes Sensor 1. Later
            // code plots only channels whose Sensor is not 0 and converts units only for Sensor 1.
            if (usbDevice.deviceType != "Pexo35")
            {
                for (int j = 0; j < usbDevice.myChannelInfo.Count; j++)
                {
                    if (usbDevice.myChannelInfo[j].channelName == "Humidity" || usbDevice.myChannelInfo[j].channelUnit == "Humidity")
                    {
                        usbDevice.myChannelInfo[j].channelUnit = "%RH";
                        usbDevice.myChannelInfo[j].Sensor = 2;
                        usbDevice.myChannelInfo[j].channelName = "Humidity";
                    }
                    else
                        usbDevice.myChannelInfo[j].Sensor = 1;
                    // An unnamed channel gets a 1-based name, so the third channel becomes Channel
                    // 3; chart series are later looked up by these names.
                    if (usbDevice.myChannelInfo[j].channelName == null)
                        usbDevice.myChannelInfo[j].channelName = "Channel " + (j + 1).ToString();
                }
            }
            // A zero interval is rebuilt from its parts; 1 h, 30 min and 0 s give 5400 s.
            if (usbDevice.interval.TotalSeconds == 0)
                usbDevice.interval = TimeSpan.FromSeconds((usbDevice.intervalHour * 3600) + (usbDevice.intervalMin * 60) + usbDevice.intervalSec);

            // A duration under 2 s counts as unset and is rebuilt from days, hours and minutes; 1
            // day, 2 h and 30 min give 1590 minutes.
            if (usbDevice.duration.TotalSeconds < 2)
                usbDevice.duration = TimeSpan.FromMinutes(usbDevice.duraMin + usbDevice.durationDay * 24 * 60 +
                usbDevice.durationHour * 60);

            // All three run-time fields at 255 mean the device gave no run time, so it is derived
            // from the sample count of channel 0. For example, 1500 samples at 60 s give 90000 s,
            // that is 1 day 1 h, and the day, hour, minute and second fields are filled from it.
            if (usbDevice.runtimeHour == 255 & usbDevice.runtimeMinute == 255 & usbDevice.runtimeSecond == 255)
            {
                usbDevice.timeRun = TimeSpan.FromSeconds(usbDevice.interval.TotalSeconds * usbDevice.myChannelInfo[0].channelData.Count);
                usbDevice.runtimeDay = usbDevice.timeRun.Days;
                usbDevice.runtimeHour = usbDevice.timeRun.Hours;
                usbDevice.runtimeMinute = usbDevice.timeRun.Minutes;
                usbDevice.runtimeSecond = usbDevice.timeRun.Seconds;

            }
            else
            {
                // Otherwise a zero timeRun is rebuilt from the device's run-time fields.
                if (usbDevice.timeRun == new TimeSpan())
                    usbDevice.timeRun = new TimeSpan(usbDevice.runtimeDay, usbDevice.runtimeHour, usbDevice.runtimeMinute, usbDevice.runtimeSecond);
            }
            // A missing stop time is estimated as start plus run time plus the start delay.
            if (usbDevice.stopTime == new DateTime())
                usbDevice.stopTime = usbDevice.startTime.Add(usbDevice.timeRun).AddMinutes(usbDevice.delayMinutes);
            // A stop time earlier than the start is replaced by start plus run time, this time
            // without the delay.
            if (usbdevice.stopTime < usbdevice.startTime)
                usbdevice.stopTime = usbdevice.startTime.Add(usbdevice.timeRun);
            TimeSpan timeRec;
            // The recorded span is measured from the start itself on auto-start versions and from
            // start plus delay on the others.
            if (usbDevice.versionHasAutoStart)
                timeRec = usbDevice.stopTime - usbDevice.startTime;
            else
                timeRec = usbDevice.stopTime - usbDevice.startTime.AddMinutes(usbDevice.delayMinutes);

            double sec = timeRec.TotalSeconds;
            // Number of samples the span can hold, truncated: 3630 s at a 60 s interval give 60,
            // and 61 when the first sample is counted at the start itself.
            int count = (int)(sec / usbDevice.interval.TotalSeconds);
            if (usbDevice.removeIntervalInFirstData)
                count++;
            // Samples past that count are dropped from each channel with a sensor; shorter
            // channels are left as they are.
            for (int i = 0; i < usbDevice.myChannelInfo.Count; i++)
            {
                if (usbDevice.myChannelInfo[i].Sensor != 0 && usbDevice.myChannelInfo[i].channelData.Count > count)
                    usbDevice.myChannelInfo[i].channelData.RemoveRange(count, usbDevice.myChannelInfo[i].channelData.Count - count);
            }

            // The quarantine counter is cleared when quarantine is off, and both values are
            // cleared when a one- or two-channel device has no alarm on any channel.
            if (usbDevice.quarantine == 0)
                usbDevice.quarantineCounter = 0;
            if (usbDevice.myChannelInfo.Count == 1)
            {
                if (!usbDevice.myChannelInfo[0].hasAlarm)
                {
                    usbDevice.quarantineCounter = 0;
                    usbDevice.quarantine = 0;
                }
            }else if (usbDevice.myChannelInfo.Count == 2)
            {
                if (!usbDevice.myChannelInfo[0].hasAlarm && !usbDevice.myChannelInfo[1].hasAlarm)
                {
                    usbDevice.quarantineCounter = 0;
                    usbDevice.quarantine = 0;
                }
            }

            // For PEXO-45 with alarm and quarantine on and overMemory "No", the counter is raised
            // to the number of samples outside the alarm band when that is larger. With high 8,
            // low 2 and samples 1, 5, 9, 10 the count is 3; a value equal to a limit is not
            // counted.
            if (usbDevice.deviceType == "PEXO-45" && usbDevice.myChannelInfo[0].hasAlarm && usbDevice.quarantine != 0 && usbDevice.overMemory == "No")
            {
                int count1 = usbDevice.myChannelInfo[0].channelData.Where(x => x > usbDevice.myChannelInfo[0].channelHA).Count();
                int count2 = usbDevice.myChannelInfo[0].channelData.Where(x => x < usbDevice.myChannelInfo[0].channelLA).Count();
                if (usbDevice.quarantineCounter < count1 + count2)
                    usbDevice.quarantineCounter = count2 + count1;
            }
            // On these two types the alarm flag of channel 1 is cleared, so no alarm lines are
            // drawn for it.
            if (usbDevice.deviceType == "PEXO-20" || usbDevice.deviceType == "PEXO-59")
                usbDevice.myChannelInfo[1].hasAlarm = false;

            // Alarm times of channel 0 are computed only when no total of at least 1 s is stored
            // yet. The rtd totals are used when they reach 1 s; otherwise the day, hour, minute
            // and second fields are summed.
            if (usbDevice.myChannelInfo[0].hasAlarm)
            {
                if (usbDevice.myChannelInfo[0].timesAlarm.TotalSeconds < 1)
                {
                    if (usbDevice.tttAlarmRtd.TotalSeconds < 1)
                    {
                        usbDevice.myChannelInfo[0].timesAlarm =
                    TimeSpan.FromSeconds(usbDevice.totalAlarmDay * 86400 + usbDevice.totalAlarmHour * 3600 + usbdevice.totalAlarmMinute * 60 + usbDevice.totalAlarmSecond);
                        usbDevice.myChannelInfo[0].timesLowAlarm =
                        TimeSpan.FromSeconds(usbDevice.belowAlarmDay * 86400 + usbDevice.belowAlarmHour * 3600 + usbdevice.belowAlarmMinute * 60 + usbDevice.belowAlarmSecond);
                        // High-alarm time is what is left of the total after the low-alarm time; 1
                        // h 30 min in total with 20 min low leaves 70 min high.
                        usbDevice.myChannelInfo[0].timesHighAlarm = usbDevice.myChannelInfo[0].timesAlarm - usbDevice.myChannelInfo[0].timesLowAlarm;
                    }
                    else  
                    {
                        usbDevice.myChannelInfo[0].timesAlarm = usbDevice.tttAlarmRtd;
                        usbDevice.myChannelInfo[0].timesLowAlarm = usbDevice.lowAlarmRtd;
                        usbDevice.myChannelInfo[0].timesHighAlarm = usbDevice.myChannelInfo[0].timesAlarm - usbDevice.myChannelInfo[0].timesLowAlarm;
                    }
                }
            }
            else
            {
                // Without an alarm on channel 0 all three alarm times are zero, so reports show
                // none.
                usbDevice.myChannelInfo[0].timesAlarm = TimeSpan.FromSeconds(0);
                usbDevice.myChannelInfo[0].timesLowAlarm = TimeSpan.FromSeconds(0);
                usbDevice.myChannelInfo[0].timesHighAlarm = new TimeSpan();
            }
            // Statistics are computed only for channels that have samples; empty channels keep the
            // values they already had.
            for (int i = 0; i < usbDevice.myChannelInfo.Count; i++)
            {
                int dataCount = usbDevice.myChannelInfo[i].channelData.Count;
                if (dataCount > 0)
                {
                    // The average is rounded to 2 decimals. Highest and lowest stay exact, because
                    // the time-zone handler uses them to set the axis range and to find the times
                    // of the extremes.
                    usbDevice.myChannelInfo[i].averageValue = Math.Round(usbDevice.myChannelInfo[i].channelData.Average(), 2);
                    usbDevice.myChannelInfo[i].highestValue = usbDevice.myChannelInfo[i].channelData.Max();
                    usbDevice.myChannelInfo[i].lowestValue = usbDevice.myChannelInfo[i].channelData.Min();
                    if (dataCount > 2)
                    {
                        // Median of the sorted samples. Five samples take index 2; four take the
                        // mean of indexes 1 and 2. One or two samples take the first.
                        usbDevice.myChannelInfo[i].medianValue = gf.GetMedian(usbDevice.myChannelInfo[i].channelData);
                    }
                    else if (dataCount > 0 && dataCount <= 2)
                        usbDevice.myChannelInfo[i].medianValue = usbDevice.myChannelInfo[i].channelData[0];
                    else usbDevice.myChannelInfo[i].medianValue = 0;
                    // Mean kinetic temperature is computed only for Celsius or Fahrenheit
                    // channels; any other unit, humidity included, gets NaN.
                    if (usbDevice.myChannelInfo[i].channelUnit == "Celsius")
                        usbDevice.myChannelInfo[i].mktValue = gf.GetMKTinC(usbDevice.myChannelInfo[i].channelData);
                    else if (usbDevice.myChannelInfo[i].channelUnit == "Fahrenheit")
                        usbDevice.myChannelInfo[i].mktValue = gf.GetMKTinF(usbDevice.myChannelInfo[i].channelData);
                    else
                        usbDevice.myChannelInfo[i].mktValue = Double.NaN;
                    // The standard deviation is stored as text, rounded to 2 decimals.
                    usbDevice.myChannelInfo[i].standartDeviation = Math.Round(gf.StandardDeviation(usbDevice.myChannelInfo[i].channelData), 2).ToString();
                }
            }
        }

        /// <summary>
        /// Builds the chart frame, computes correctTime and selects the device's time zone in the
        /// combo box; the data itself is plotted by the selection handler that this selection
        /// raises.
        /// </summary>
        private void Graph_Load(object sender, EventArgs e)
        {
            Activate();
            // The area is added without a name, so the chart names it ChartArea1, the name every
            // handler below uses.
            ChartArea chartArea = new ChartArea();
            chart1.ChartAreas.Add(chartArea);
            chart1.Legends.Add(new Legend("Legend1"));
            chart1.Legends["Legend1"].IsDockedInsideChartArea = true;
            chart1.Legends["Legend1"].TableStyle = LegendTableStyle.Auto;
            chart1.Legends["Legend1"].Alignment = StringAlignment.Near;
            chart1.Legends["Legend1"].Docking = (Docking.Right);
            chart1.Legends["Legend1"].IsTextAutoFit = true;

            // The legend starts docked inside the plot on the right, matching the checked Inside
            // Chart menu item.
            chart1.Legends["Legend1"].InsideChartArea = "ChartArea1";
            // Add a new series.
            Series series1 = new Series();
            series1.ChartType = SeriesChartType.FastLine;
            series1.Color = Color.Blue;
            series1.Legend = "Legend1";
            series1.IsVisibleInLegend = true;
            series1.BorderWidth = 2;
            chart1.Series.Add(series1);
            Series series2 = new Series();
            series2.ChartType = SeriesChartType.FastLine;
            series2.Color = Color.Green;
            series2.Legend = "Legend1";
            series2.IsVisibleInLegend = true;
            series2.BorderWidth = 2;
            series2.Enabled = false;
            chart1.Series.Add(series2);
            Series series3 = new Series();
            series3.ChartType = SeriesChartType.FastLine;
            series3.Color = Color.Orange;
            series3.Legend = "Legend1";
            series3.IsVisibleInLegend = true;
            series3.BorderWidth = 2;
            series3.Enabled = false;
            chart1.Series.Add(series3);
            Series series4 = new Series();
            series4.ChartType = SeriesChartType.FastLine;
            series4.Color = Color.DarkRed;
            series4.Legend = "Legend1";
            series4.IsVisibleInLegend = true;
            series4.BorderWidth = 2;
            series4.Enabled = false;
            chart1.Series.Add(series4);
            // Series are renamed after their channels; the unit switch and the alarm lines find
            // series by names built from these.
            for (int i = 0; i < usbDevice.myChannelInfo.Count; i++)
                chart1.Series[i].Name = (usbDevice).myChannelInfo[i].channelName;
            // Humidity-capable devices get a secondary Y axis fixed at 0 to 100, where the
            // selection handler puts %RH and % channels.
            if (usbDevice.deviceType == "PEXO-20" ||
                usbDevice.deviceType == "PEXO-47" ||
                usbDevice.deviceType == "PEXO-59" ||
                (usbDevice.deviceType == "Pexo35") ||
                CheckPexo63HasHumidSensor()||
                usbDevice.deviceType== "PEXO48RHBLE"||
                usbDevice.deviceType == "PEXO20NEW"
                )
            {
                chart1.ChartAreas["ChartArea1"].AxisY2.Title = "%";
                chart1.ChartAreas["ChartArea1"].AxisY2.Maximum = 100;
                chart1.ChartAreas["ChartArea1"].AxisY2.Minimum = 0;
                chart1.ChartAreas["ChartArea1"].AxisY2.MajorGrid.LineWidth = 0;
                chart1.ChartAreas["ChartArea1"].AxisY2.TitleFont = new Font("Times New Roman", 12, FontStyle.Bold);
                chart1.ChartAreas["ChartArea1"].AxisY2.TextOrientation = TextOrientation.Rotated270;
                chart1.ChartAreas["ChartArea1"].AxisY2.Enabled = AxisEnabled.Auto;
                Series series9 = new Series("DewPoint");
                series9.ChartType = SeriesChartType.FastLine;
                series9.Legend = "Legend1";
                series9.IsVisibleInLegend = true;
                series9.YAxisType = AxisType.Primary;
                series9.Color = Color.Brown;

            }       
            // X values are DateTimes, labelled with date and time to the second.
            chart1.ChartAreas["ChartArea1"].AxisX.LabelStyle.Format = "yyyy-MM-dd HH:mm:ss";

            chart1.ChartAreas["ChartArea1"].AxisX.MajorGrid.LineDashStyle = (ChartDashStyle.Dot);
            chart1.ChartAreas["ChartArea1"].AxisY.MajorGrid.LineDashStyle = (ChartDashStyle.Dot);
            chart1.ChartAreas["ChartArea1"].AxisY2.MajorGrid.LineDashStyle = (ChartDashStyle.Dot);

            // Only the time axis zooms; dragging on it selects a range, and CursorX.Interval 0
            // lets the selection stop at any position.
            chart1.ChartAreas["ChartArea1"].AxisX.ScaleView.Zoomable = true;
            chart1.ChartAreas["ChartArea1"].AxisY.ScaleView.Zoomable = false;


            chart1.ChartAreas["ChartArea1"].CursorX.AutoScroll = true;
            chart1.ChartAreas["ChartArea1"].CursorY.AutoScroll = true;
            chart1.ChartAreas["ChartArea1"].CursorX.IsUserSelectionEnabled = true;
            chart1.ChartAreas["ChartArea1"].CursorX.Interval = 0;
            chart1.ChartAreas["ChartArea1"].CursorY.IsUserSelectionEnabled = true;

            // Scale breaks let the temperature axis cut out wide empty gaps between values, marked
            // by a red wave line.
            chart1.ChartAreas["ChartArea1"].AxisY.ScaleBreakStyle.Enabled = true;
            chart1.ChartAreas["ChartArea1"].AxisY.ScaleBreakStyle.BreakLineStyle = BreakLineStyle.Wave;
            chart1.ChartAreas["ChartArea1"].AxisY.ScaleBreakStyle.LineWidth = 2;
            chart1.ChartAreas["ChartArea1"].AxisY.ScaleBreakStyle.LineColor = Color.Red;
            chart1.ChartAreas["ChartArea1"].AxisY.ScaleBreakStyle.CollapsibleSpaceThreshold = 75;
            chart1.ChartAreas["ChartArea1"].AxisY.ScaleBreakStyle.StartFromZero = StartFromZero.Auto;
            // Scrolling steps on the zoomed time axis are counted in seconds.
            chart1.ChartAreas["ChartArea1"].AxisX.ScaleView.SmallScrollMinSizeType = DateTimeIntervalType.Seconds;
            chart1.ChartAreas["ChartArea1"].AxisX.ScaleView.SmallScrollSizeType = DateTimeIntervalType.Seconds;

            // A device without a title gets a default one, which becomes Titles[0].
            if (usbDevice.graphTitle == null)
                usbDevice.graphTitle = "Zalrorex 2 Data Logger";
            Title title = new System.Windows.Forms.DataVisualization.Charting.Title(usbDevice.graphTitle,
              Docking.Top, new System.Drawing.Font("Tahoma", 15, FontStyle.Bold), Color.FromArgb(26, 59, 105));
            chart1.Titles.Add(title);
            // The axis title uses the unit of the first temperature channel; without one the title
            // shows empty parentheses.
            tempUnit = "";
            for (int i = 0; i < usbDevice.myChannelInfo.Count; i++)
                if (usbDevice.myChannelInfo[i].Sensor == 1)
                {
                    tempUnit = usbDevice.myChannelInfo[i].channelUnit;
                    break;
                }
            chart1.ChartAreas["ChartArea1"].AxisY.Title = "Temperature (" + tempUnit + ")";
            chart1.ChartAreas["ChartArea1"].AxisY.TitleFont = new Font("Times New Roman", 12, FontStyle.Bold);
            chart1.ChartAreas["ChartArea1"].BorderWidth = 1;
            chart1.ChartAreas["ChartArea1"].BorderDashStyle = ChartDashStyle.Solid;

            chart1.Legends["Legend1"].BorderColor = Color.Black;//system color không thấy đường kẻ
            chart1.Legends["Legend1"].BorderWidth = 1;
            chart1.Legends["Legend1"].BorderDashStyle = ChartDashStyle.Solid;
            // Empty points are drawn as red diamonds and given the average of the neighbouring
            // values instead of breaking the line.
            foreach (var area in chart1.ChartAreas)
            {
                foreach (var graph in chart1.Series)
                {
                    graph.EmptyPointStyle.BorderDashStyle = ChartDashStyle.DashDotDot;
                    graph.EmptyPointStyle.BorderWidth = 0;
                    graph.EmptyPointStyle.Color = Color.Navy;
                    graph.EmptyPointStyle.MarkerSize = 5;
                    graph.EmptyPointStyle.MarkerStyle = MarkerStyle.Diamond;
                    graph.EmptyPointStyle.MarkerColor = Color.Red;
                    graph["EmptyPointValue"] = "Average";
                }
            }
            // Inner plot position in percent of the area: 5 from the left, -2 from the top, 94
            // wide and 96 high.
            chart1.ChartAreas["ChartArea1"].InnerPlotPosition = new ElementPosition(5, -2, 94, 96);
            // The Y axis need not include zero, so a 20 to 25 range is not squeezed against a zero
            // baseline.
            chart1.ChartAreas["ChartArea1"].AxisY.IsStartedFromZero = false;
            chart1.ChartAreas["ChartArea1"].RecalculateAxesScale();

            // Fills the combo box with the time-zone items whose values are compared with zone IDs
            // below.
            gf.getTimeZone(tsTimezone);

            // Drops any points before the time-zone handler binds new ones.
            foreach (var area in chart1.ChartAreas)
            {
                foreach (var graph in chart1.Series)
                {
                    chart1.Series[graph.Name].Points.Clear();
                }
            }
         
            // A run shorter than the configured duration in days and hours is placed from the
            // start time. A duration of 2 days is 172800 s, so a 1-day run takes this branch;
            // minutes of the duration are not counted here.
            if (usbDevice.timeRun.TotalSeconds < (usbDevice.durationDay * 24 + usbDevice.durationHour) * 3600)
            {
                // Auto-start versions and PEXO-64 place the first sample at start plus delay when
                // the first sample carries no interval or a delay is set, and one interval after
                // the start otherwise.
                if (usbDevice.versionHasAutoStart ||
                    usbDevice.deviceType == "PEXO-64")
                {
                    if (usbDevice.removeIntervalInFirstData)
                        correctTime = usbDevice.startTime.AddMinutes(usbDevice.delayMinutes);
                    else if (usbDevice.delayMinutes != 0)
                        correctTime = usbDevice.startTime.AddMinutes(usbDevice.delayMinutes);
                    else correctTime = usbDevice.startTime.AddSeconds(usbDevice.interval.TotalSeconds);
                }
                else if (usbDevice.deviceType.Contains("65") && usbDevice.firmWare > 7.0)
                {
                    // Types whose name contains 65, with firmware above 7.0, place the first
                    // sample at start plus delay.
                    correctTime = usbDevice.startTime.AddMinutes(usbDevice.delayMinutes);
                }
                else
                {
                    // Other devices add both: a 10:00 start with a 5 min delay and a 60 s interval
                    // gives 10:06:00.
                    correctTime = usbDevice.startTime.AddMinutes(usbDevice.delayMinutes).AddSeconds(usbDevice.interval.TotalSeconds);
                }
            }
            else
            {
                // A run that filled the duration is placed backwards from the stop. 1 day 6 h is
                // 108000 s, so a stop at 18:00 on the 5th gives a first sample at 12:00 on the
                // 4th. Auto-start versions use startOfGraph instead when it is set.
                double secount = usbDevice.durationDay * 24 * 3600 + usbDevice.durationHour * 3600;
                correctTime = usbDevice.stopTime.AddSeconds(-secount);
                if (usbDevice.versionHasAutoStart)
                {
                    if (usbDevice.startOfGraph != new DateTime())
                        correctTime = usbDevice.startOfGraph;
                }
            }

            // Rows are rebuilt by the time-zone handler.
            listReportData.Clear();
            try
            {
                // An ID unknown to the system, or a null one, throws and falls back to the local
                // zone. previous_Timezone_ID is set to that same zone, so the first conversion in
                // the handler leaves the times as they are.
                timeZoneInfo = TimeZoneInfo.FindSystemTimeZoneById(usbDevice.timezoneID);
                previous_Timezone_ID = timeZoneInfo.Id;
            }
            catch
            {
                timeZoneInfo = TimeZoneInfo.Local;
                previous_Timezone_ID = TimeZoneInfo.Local.Id;
            }
            // Setting SelectedIndex raises SelectedIndexChanged, and that handler is what fills
            // the chart. The item whose value equals the zone found above, or the local zone, is
            // selected.
            for (int i = 0; i < tsTimezone.Items.Count; i++)
            {
                if ((tsTimezone.Items[i] as GlobalFunction.ComboboxItem).Value.ToString() == timeZoneInfo.Id)
                {
                    tsTimezone.SelectedIndex = i;
                    // Returning here ends Graph_Load at the first match; if no item matches, this
                    // loop selects nothing.
                    return;
                }
            }
        }
        /// <summary>
        /// True only for PEXO-63 loggers whose pexo63Type is one of the four listed codes;
        /// Graph_Load then adds the humidity axis.
        /// </summary>
        public bool CheckPexo63HasHumidSensor()
        {
            if (usbDevice.deviceType == "PEXO-63")
            {
                if (usbDevice.pexo63Type == 17 || usbDevice.pexo63Type == 34 || usbDevice.pexo63Type == 51 || usbDevice.pexo63Type == 102)
                    return true;
            }
            return false;
        }
        /// <summary>
        /// Returns the same device instance this window edits, with any time-zone conversion
        /// already applied.
        /// </summary>
        public USBDevice getUSBDevice() {
            return usbDevice;
        }
        private void chart1_AxisViewChanged(object sender, ViewEventArgs e)
        {
            var type = e.Axis.AxisName;
        }
        private bool CheckPexo63ProbeSensor()
        {
            if (usbDevice.deviceType == "PEXO-63")
            {                
                if(usbDevice.pexo63Type==68||usbDevice.pexo63Type==85||usbDevice.pexo63Type==119)
                    return true;
            }
            return false;
        }

        private void Graph_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        private void chart1_AxisScrollBarClicked(object sender, ScrollBarEventArgs e)
        {

        }


        /// <summary>
        /// Serves the Save as menu item: writes the device record as JSON to a chosen .hidmpl path,
        /// and nothing on cancel. The chosen path is not kept, so a later Save still writes to the
        /// file the window was opened with.
        /// </summary>
        private void tsSaveFile_Click(object sender, EventArgs e)
        {
            SaveFileDialog dial = new SaveFileDialog();
            dial.Filter = "HIDMPL (*.hidmpl)|*.hidmpl|All files (*.*)|*.*";
            //If user clicks Save button, following steps will be executed.
            if (dial.ShowDialog() == DialogResult.OK)
            {
                gf.WriteToJsonFile<USBDevice>(dial.FileName, usbDevice, false);
                MessageBox.Show("Your file is saved successfully");
            }
        }

        /// <summary>
        /// Full report, also used by the Full item under Print. The chart as shown now, with its
        /// zoom and unit, is saved as a bitmap and rotated before the report runs on the current
        /// rows.
        /// </summary>
        private void tsPrint_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            // The Personal special folder is the user's documents folder; the Zalrorex2 subfolder
            // is created on first use.
            string _folderPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "/Zalrorex2";
            if (!Directory.Exists(_folderPath))
            {
                Directory.CreateDirectory(_folderPath);
            }
            // Every handler that includes the graph writes this same file, so each run overwrites
            // the image of the one before.
            String filepath3 = _folderPath + "/graph.Bmp";
            this.chart1.SaveImage(filepath3, ChartImageFormat.Bmp);
            gf.RotateAndSaveImage(filepath3);
            PrintingReport report = new PrintingReport("fullReport", usbDevice, listReportData);
            report.Run();
            this.Cursor = Cursors.Default;

        }

        /// <summary>
        /// The dialog's seriesColor list is filled with the current colours of the channel series,
        /// in order; after it closes, its first Count entries are copied back to series 0 to
        /// Count-1, so the list must keep one entry per channel. Alarm series keep their colours.
        /// </summary>
        private void tsColor_Click(object sender, EventArgs e)
        {
            ChangeColor color = new ChangeColor(usbDevice);
            for (int i = 0; i < usbDevice.myChannelInfo.Count; i++)
                color.seriesColor.Add(chart1.Series[i].Color);
            color.ShowDialog();
            for (int i = 0; i < usbDevice.myChannelInfo.Count; i++)
                chart1.Series[i].Color = color.seriesColor[i];
        }

        /// <summary>
        /// Shared by the toolbar button and the Vertical Grid menu item, so both check marks are
        /// set together. The grid is hidden by a zero line width rather than by disabling it.
        /// </summary>
        private void tsVgrid_Click(object sender, EventArgs e)
        {
            if (tsVgrid.Checked)//show/hide vertical grid
            {
                tsVgrid.Checked = false;
                verticalGridToolStripMenuItem.Checked = false;
                chart1.ChartAreas["ChartArea1"].AxisX.MajorGrid.LineWidth = 0;
            }
            else
            {
                tsVgrid.Checked = true;
                verticalGridToolStripMenuItem.Checked = true;
                chart1.ChartAreas["ChartArea1"].AxisX.MajorGrid.LineWidth = 1;
            }
        }

        /// <summary>
        /// The same toggle for the horizontal grid lines of the Y axis.
        /// </summary>
        private void tsHgrid_Click(object sender, EventArgs e)
        {
            if (tsHgrid.Checked)//show/hide horizontal grid
            {
                tsHgrid.Checked = false;
                horizontalGridToolStripMenuItem.Checked = false;
                chart1.ChartAreas["ChartArea1"].AxisY.MajorGrid.LineWidth = 0;
            }
            else
            {
                tsHgrid.Checked = true;
                horizontalGridToolStripMenuItem.Checked = true;
                chart1.ChartAreas["ChartArea1"].AxisY.MajorGrid.LineWidth = 1;
            }
        }

        /// <summary>
        /// The dialog edits graphTitle on the device; Titles[0] is the title added in Graph_Load
        /// and is refreshed even when the dialog is cancelled.
        /// </summary>
        private void tsGraphTitle_Click(object sender, EventArgs e)
        {
            EditGraphTitle graphTitle = new EditGraphTitle(usbDevice);
            graphTitle.ShowDialog();
            chart1.Titles[0].Text = usbDevice.graphTitle;
        }

        /// <summary>
        /// Opens a summary preview of the current rows; before any time zone is selected the rows
        /// are empty.
        /// </summary>
        private void tsSummary_Click(object sender, EventArgs e)
        {
            PrintingPage PrintPageRnD = new PrintingPage("reportSum", usbDevice, listReportData);
            PrintPageRnD.ShowDialog();
        }

        /// <summary>
        /// Opens the data table preview, which can take long for big logs, hence the wait cursor.
        /// </summary>
        private void tsViewData_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            PrintingPage PrintPageRnD = new PrintingPage("reportData", usbDevice, listReportData);
            PrintPageRnD.ShowDialog();
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// The comment is stored on the device record, so it is saved and reported along with it.
        /// </summary>
        private void tsComment_Click(object sender, EventArgs e)
        {
            EditGraphComment graphComment = new EditGraphComment(usbDevice);
            graphComment.ShowDialog();
        }

        /// <summary>
        /// The chart is rendered to an in-memory bitmap, and that image is placed on the clipboard.
        /// </summary>
        private void tsCopyGraph_Click(object sender, EventArgs e)
        {
            MemoryStream streamImage = new MemoryStream();
            chart1.SaveImage(streamImage, ImageFormat.Bmp);
            Clipboard.SetDataObject(new Bitmap(streamImage));
            MessageBox.Show("The graph is saved on your clipboard.");
        }

        /// <summary>
        /// Toggles tooltips on all series present at the time, alarm lines included. The keywords
        /// show the X value as month/day and time, and the Y value; an empty tooltip turns them
        /// off.
        /// </summary>
        private void tsPointView_Click(object sender, EventArgs e)
        {
            if (tsPointView.Checked)
            {
                tsPointView.Checked = false;
                foreach (var area in chart1.ChartAreas)
                {
                    foreach (var graph in chart1.Series)
                    {
                        chart1.Series[graph.Name].ToolTip = "";
                    }
                }
            }
            else
            {
                tsPointView.Checked = true;
                foreach (var area in chart1.ChartAreas)
                {
                    foreach (var graph in chart1.Series)
                    {
                        chart1.Series[graph.Name].ToolTip = "Time: #VALX{M/d H:m:s}" + Environment.NewLine
                                    + "Value: #VALY";
                    }
                }
            }
        }
        /// <summary>
        /// Switches the temperature view between Celsius and Fahrenheit. Unchecked means the
        /// recorded values are shown; checking converts Sensor 1 channels and their alarm lines,
        /// and unchecking rebinds the recorded data. Only chart points and series names change;
        /// channel data in usbDevice is only read.
        /// </summary>
        private void tsExchange_Click(object sender, EventArgs e)
        {
            foreach (var area in chart1.ChartAreas)
            {
                foreach (var graph in chart1.Series)
                {
                    chart1.Series[graph.Name].Points.Clear();
                }
            }
            // One buffer per possible channel, so converted values exist for at most four
            // channels.
            List<double> c1 = new List<double>();
            List<double> c2 = new List<double>();
            List<double> c3 = new List<double>();
            List<double> c4 = new List<double>();
            List<List<double>> channel = new List<List<double>>();
            channel.Add(c1);
            channel.Add(c2);
            channel.Add(c3);
            channel.Add(c4);
            // Undo: the axis title, series names and data go back to the recorded unit, and alarm
            // lines get their recorded limits again.
            if (tsExchange.Checked)
            {
                chart1.ChartAreas["ChartArea1"].AxisY.Title = "Temperature (" + tempUnit + ")";
                tsExchange.Checked = false;
                for (int i = 0; i < usbDevice.myChannelInfo.Count; i++)
                {
                    if (usbDevice.myChannelInfo[i].Sensor != 0)
                        chart1.Series[i].Points.DataBindXY(myTime, usbDevice.myChannelInfo[i].channelData);
                    chart1.Series[i].Name = (usbDevice).myChannelInfo[i].channelName;
                    if (usbDevice.myChannelInfo[i].hasAlarm)
                    {
                        double[] alarmMaxdata = new double[numOfData];
                        double[] alarmMindata = new double[numOfData];
                        for (int j = 0; j < numOfData; j++)
                        {
                            alarmMaxdata[j] = usbDevice.myChannelInfo[i].channelHA;
                            alarmMindata[j] = usbDevice.myChannelInfo[i].channelLA;
                        }
                        // The unit tag is stripped from the channel name, so an alarm series keeps
                        // the same name whichever unit is shown.
                        chart1.Series["Max alarm " + usbDevice.myChannelInfo[i].channelName.Replace("(Celsius)", "").Replace("(Fahrenheit)", "")].Points.DataBindXY(myTime, alarmMaxdata);
                        chart1.Series["Min alarm " + usbDevice.myChannelInfo[i].channelName.Replace("(Celsius)", "").Replace("(Fahrenheit)", "")].Points.DataBindXY(myTime, alarmMindata);
                    }
                }
            }
            else
            {
                tsExchange.Checked = true;
                for (int i = 0; i < channel.Count; i++)
                    channel[i].Clear();
                // The current axis title decides the direction; any title without Celsius,
                // including one with no unit, is treated as Fahrenheit and converted to Celsius.
                if (chart1.ChartAreas["ChartArea1"].AxisY.Title.Contains("Celsius"))
                {
                    chart1.ChartAreas["ChartArea1"].AxisY.Title = "Temperature (Fahrenheit)";
                    for (int i = 0; i < usbDevice.myChannelInfo.Count; i++)
                    {
                        if (usbDevice.myChannelInfo[i].Sensor == 1)
                        {
                            // Only the word Celsius in the series name changes; a name without
                            // that word stays as it is.
                            chart1.Series[i].Name = chart1.Series[i].Name.Replace("Celsius", "Fahrenheit");
                            if (usbDevice.myChannelInfo[i].hasAlarm)
                            {
                                double[] alarmMaxdata = new double[numOfData];
                                double[] alarmMindata = new double[numOfData];
                                for (int j = 0; j < numOfData; j++)
                                {
                                    // Converted values go to this channel's buffer, so 25 °C
                                    // becomes 77 °F, and the alarm limits are converted the same
                                    // way.
                                    channel[i].Add(gf.ConvertC2F(usbDevice.myChannelInfo[i].channelData[j]));
                                    alarmMaxdata[j] = gf.ConvertC2F(usbDevice.myChannelInfo[i].channelHA);
                                    alarmMindata[j] = gf.ConvertC2F(usbDevice.myChannelInfo[i].channelLA);
                                }
                                string minName= "Min alarm " + usbDevice.myChannelInfo[i].channelName.Replace("(Celsius)", "").Replace("(Fahrenheit)", "");
                                string maxName = "Max alarm " + usbDevice.myChannelInfo[i].channelName.Replace("(Celsius)", "").Replace("(Fahrenheit)", "");
                                chart1.Series[maxName].Points.DataBindXY(myTime, alarmMaxdata);
                                chart1.Series[minName].Points.DataBindXY(myTime, alarmMindata);
                            }
                            else
                            {
                                for (int j = 0; j < numOfData; j++)
                                    channel[i].Add(gf.ConvertC2F(usbDevice.myChannelInfo[i].channelData[j]));
                            }

                        }
                        else if (usbDevice.myChannelInfo[i].Sensor != 0)
                            channel[i].AddRange(usbDevice.myChannelInfo[i].channelData);
                    }
                }
                else
                {
                    chart1.ChartAreas["ChartArea1"].AxisY.Title = "Temperature (Celsius)";
                    for (int i = 0; i < usbDevice.myChannelInfo.Count; i++)
                    {
                        if (usbDevice.myChannelInfo[i].Sensor == 1)
                        {
                            chart1.Series[i].Name = chart1.Series[i].Name.Replace("Fahrenheit", "Celsius");
                            if (usbDevice.myChannelInfo[i].hasAlarm)
                            {
                                double[] alarmMaxdata = new double[numOfData];
                                double[] alarmMindata = new double[numOfData];
                                for (int j = 0; j < numOfData; j++)
                                {
                                    // The reverse conversion, so 77 °F becomes 25 °C.
                                    channel[i].Add(gf.ConvertF2C(usbDevice.myChannelInfo[i].channelData[j]));
                                    alarmMaxdata[j] = gf.ConvertF2C(usbDevice.myChannelInfo[i].channelHA);
                                    alarmMindata[j] = gf.ConvertF2C(usbDevice.myChannelInfo[i].channelLA);
                                }
                                string minName = "Min alarm " + usbDevice.myChannelInfo[i].channelName.Replace("(Celsius)", "").Replace("(Fahrenheit)", "");
                                string maxName = "Max alarm " + usbDevice.myChannelInfo[i].channelName.Replace("(Celsius)", "").Replace("(Fahrenheit)", "");
                                chart1.Series[maxName].Points.DataBindXY(myTime, alarmMaxdata);
                                chart1.Series[minName].Points.DataBindXY(myTime, alarmMindata);
                            }
                            else
                            {
                                for (int j = 0; j < usbDevice.myChannelInfo[i].channelData.Count; j++)
                                    channel[i].Add(gf.ConvertF2C(usbDevice.myChannelInfo[i].channelData[j]));
                            }
                        }
                        else if (usbDevice.myChannelInfo[i].Sensor != 0)
                            channel[i].AddRange(usbDevice.myChannelInfo[i].channelData);

                    }
                }
                // Buffers are bound in channel order; channels without a sensor get no points.
                for (int i = 0; i < usbDevice.myChannelInfo.Count; i++)
                {
                    if (usbDevice.myChannelInfo[i].Sensor != 0)
                        chart1.Series[i].Points.DataBindXY(myTime, channel[i]);
                    // Alarm lines of channels that are not converted keep their recorded limits.
                    if (usbDevice.myChannelInfo[i].Sensor > 1 && usbDevice.myChannelInfo[i].hasAlarm)
                    {
                        string name = usbDevice.myChannelInfo[i].channelName.Replace("(Celsius)", "").Replace("(Fahrenheit)", "");
                        chart1.Series["Max alarm " + name].Points.DataBindXY(myTime, Enumerable.Repeat(usbDevice.myChannelInfo[i].channelHA, numOfData).ToList());
                        chart1.Series["Min alarm " + name].Points.DataBindXY(myTime, Enumerable.Repeat(usbDevice.myChannelInfo[i].channelLA, numOfData).ToList());
                    }
                }
            }
            // The selection handler sets fixed Y limits from the recorded extremes; NaN makes them
            // automatic again so converted values fit. A 30 °C maximum gives a limit of 40, which
            // would cut off 86 °F.
            chart1.ChartAreas["ChartArea1"].AxisY.Maximum = Double.NaN;
            chart1.ChartAreas["ChartArea1"].AxisY.Minimum = Double.NaN;
            chart1.ChartAreas["ChartArea1"].RecalculateAxesScale();
        }

        /// <summary>
        /// These forward to the toolbar handlers with null arguments, which those handlers do not
        /// use.
        /// </summary>
        private void viewSummaryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            tsSummary_Click(null, null);
        }

        private void viewDataToolStripMenuItem_Click(object sender, EventArgs e)
        {
            tsViewData_Click(null, null);
        }

        /// <summary>
        /// ZoomReset(0) removes every stored zoom level from the time axis of each area.
        /// </summary>
        private void btnResetZoom_Click(object sender, EventArgs e)
        {
            foreach (ChartArea CurrentArea in chart1.ChartAreas)
            {
                chart1.ChartAreas[CurrentArea.Name].AxisX.ScaleView.ZoomReset(0);
            }
        }

        /// <summary>
        /// Saves the chart as an image file; the format follows the ending of the file name and
        /// stays BMP when none of the listed endings matches. FilterIndex 2 preselects JPEG because
        /// the index counts from 1.
        /// </summary>
        private void btnExportGraph_Click(object sender, EventArgs e)
        {
            SaveFileDialog imageDialog = new SaveFileDialog();
            imageDialog.Filter = "Bitmap (*.bmp)|*.bmp|JPEG (*.jpg)|*.jpg|EMF (*.emf)|*.emf|PNG (*.png)|*.png|GIF (*.gif)|*.gif|TIFF (*.tif)|*.tif";
            imageDialog.FilterIndex = 2;
            imageDialog.RestoreDirectory = true;
            if (imageDialog.ShowDialog() == DialogResult.OK)
            {
                ChartImageFormat format = ChartImageFormat.Bmp;
                if (imageDialog.FileName.EndsWith("bmp"))
                    format = ChartImageFormat.Bmp;
                else if (imageDialog.FileName.EndsWith("jpg"))
                    format = ChartImageFormat.Jpeg;
                else if (imageDialog.FileName.EndsWith("emf"))
                    format = ChartImageFormat.Emf;
                else if (imageDialog.FileName.EndsWith("gif"))
                    format = ChartImageFormat.Gif;
                else if (imageDialog.FileName.EndsWith("png"))
                    format = ChartImageFormat.Png;
                else if (imageDialog.FileName.EndsWith("tif"))
                    format = ChartImageFormat.Tiff;
                chart1.SaveImage(imageDialog.FileName, format);
            }
        }
        private void colorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            tsColor_Click(null, null);
        }
        /// <summary>
        /// Page drawing: a line of text at y 10, the chart in a 150 by 150 box starting at y 30,
        /// and a second line at y 200, below the box's bottom edge at 180.
        /// </summary>
        void pd_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs ev)
        {
            System.Drawing.Font printFont = new Font("Arial", 10);
            Rectangle area = new Rectangle(10, 30, 150, 150);
            ev.Graphics.DrawString("Line before chart", printFont, System.Drawing.Brushes.Black, 10, 10);

            chart1.Printing.PrintPaint(ev.Graphics, area);

            ev.Graphics.DrawString("Line after chart", printFont, System.Drawing.Brushes.Black, 10, 200);
        }

        private void summaryToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void dataToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Prints only the chart, in landscape; Print(true) shows the printer dialog first.
        /// Failures are shown in a message box instead of ending the program.
        /// </summary>
        private void graphToolStripMenuItem1_Click_1(object sender, EventArgs e)
        {
            try
            {
                chart1.Printing.PrintDocument.DefaultPageSettings.Landscape = true;
                chart1.Printing.Print(true);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, "Chart Control for .NET Framework", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Prints the summary of the current rows directly, without the graph image.
        /// </summary>
        private void summaryToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            PrintingReport report = new PrintingReport("reportSum", usbDevice, listReportData);
            report.Run();
        }

        /// <summary>
        /// Prints the data table directly, under a wait cursor.
        /// </summary>
        private void dataToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            PrintingReport report = new PrintingReport("reportData", usbDevice, listReportData);
            report.Run();
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Graph and summary print; the image is refreshed first, as in the full report.
        /// </summary>
        private void graphAndSummaryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            string _folderPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "/Zalrorex2";
            if (!Directory.Exists(_folderPath))
            {
                Directory.CreateDirectory(_folderPath);
            }
            String filepath3 = _folderPath + "/graph.Bmp";
            this.chart1.SaveImage(filepath3, ChartImageFormat.Bmp);
            gf.RotateAndSaveImage(filepath3);
            PrintingReport report = new PrintingReport("graphAndSum", usbDevice, listReportData);
            report.Run();
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Summary preview, the same as tsSummary_Click.
        /// </summary>
        private void reportSummaryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PrintingPage PrintPageRnD = new PrintingPage("reportSum", usbDevice, listReportData);
            PrintPageRnD.ShowDialog();
        }

        /// <summary>
        /// Preview of graph and summary; the shared graph image is refreshed before the preview
        /// opens.
        /// </summary>
        private void reportGraphAndSummayToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            string _folderPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "/Zalrorex2";
            if (!Directory.Exists(_folderPath))
            {
                Directory.CreateDirectory(_folderPath);
            }
            String filepath3 = _folderPath + "/graph.Bmp";
            this.chart1.SaveImage(filepath3, ChartImageFormat.Bmp);
            gf.RotateAndSaveImage(filepath3);
            PrintingPage PrintPageRnD = new PrintingPage("graphAndSum", usbDevice, listReportData);
            PrintPageRnD.ShowDialog();
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Preview of graph and data, with the same image refresh.
        /// </summary>
        private void graphAndDataToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            string _folderPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "/Zalrorex2";
            if (!Directory.Exists(_folderPath))
            {
                Directory.CreateDirectory(_folderPath);
            }
            String filepath3 = _folderPath + "/graph.Bmp";
            this.chart1.SaveImage(filepath3, ChartImageFormat.Bmp);
            gf.RotateAndSaveImage(filepath3);
            PrintingPage PrintPageRnD = new PrintingPage("graphAndData", usbDevice, listReportData);
            PrintPageRnD.ShowDialog();
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Preview of graph, summary and data together, with the same image refresh.
        /// </summary>
        private void fullToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            string _folderPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "/Zalrorex2";
            if (!Directory.Exists(_folderPath))
            {
                Directory.CreateDirectory(_folderPath);
            }
            String filepath3 = _folderPath + "/graph.Bmp";
            this.chart1.SaveImage(filepath3, ChartImageFormat.Bmp);
            gf.RotateAndSaveImage(filepath3);
            PrintingPage PrintPageRnD = new PrintingPage("fullReport", usbDevice, listReportData);
            PrintPageRnD.ShowDialog();
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Word, Excel and PDF exports use the same report class with a format name and ExportData;
        /// CSV uses ExportCsv.
        /// </summary>
        private void wordToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            PrintingReport report = new PrintingReport("WORDOPENXML", usbDevice, listReportData);
            report.ExportData();
            this.Cursor = Cursors.Default;
        }

        private void excelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            PrintingReport report = new PrintingReport("EXCELOPENXML", usbDevice, listReportData);
            report.ExportData();
            this.Cursor = Cursors.Default;
        }

        private void pDFToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            PrintingReport report = new PrintingReport("PDF", usbDevice, listReportData);
            report.ExportData();
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// CSV export of the current rows, without the wait cursor.
        /// </summary>
        private void cSVToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PrintingReport report = new PrintingReport("CSV", usbDevice, listReportData);
            report.ExportCsv();
        }

        /// <summary>
        /// Portrait print preview of the chart alone, with the same error handling as the landscape
        /// print.
        /// </summary>
        private void graphToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            try
            {
                chart1.Printing.PrintDocument.DefaultPageSettings.Landscape = false;
                chart1.Printing.PrintPreview();
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, "Chart Control for .NET Framework", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Legend docked on the right inside the plot area; the three position items keep a single
        /// check mark between them.
        /// </summary>
        private void insideChartToolStripMenuItem_Click(object sender, EventArgs e)
        {
            chart1.Legends["Legend1"].InsideChartArea = "ChartArea1";
            chart1.Legends["Legend1"].Docking = Docking.Right;
            chart1.Legends["Legend1"].Alignment = StringAlignment.Near;
            insideChartToolStripMenuItem.Checked = true;
            rightToolStripMenuItem.Checked = false;
            bottomToolStripMenuItem.Checked = false;
        }

        /// <summary>
        /// An empty InsideChartArea moves the legend outside the plot, still on the right.
        /// </summary>
        private void rightToolStripMenuItem_Click(object sender, EventArgs e)
        {
            chart1.Legends["Legend1"].InsideChartArea = "";
            chart1.Legends["Legend1"].Docking = Docking.Right;
            chart1.Legends["Legend1"].Alignment = StringAlignment.Near;
            insideChartToolStripMenuItem.Checked = false;
            rightToolStripMenuItem.Checked = true;
            bottomToolStripMenuItem.Checked = false;
        }

        /// <summary>
        /// Legend docked at the bottom, inside the plot area.
        /// </summary>
        private void bottomToolStripMenuItem_Click(object sender, EventArgs e)
        {
            chart1.Legends["Legend1"].Docking = Docking.Bottom;
            chart1.Legends["Legend1"].InsideChartArea = "ChartArea1";
            chart1.Legends["Legend1"].Alignment = StringAlignment.Near;
            insideChartToolStripMenuItem.Checked = false;
            rightToolStripMenuItem.Checked = false;
            bottomToolStripMenuItem.Checked = true;
        }

        /// <summary>
        /// Shared by the toolbar button and the menu item; the legend's own Enabled flag is the
        /// state, and both check marks follow it.
        /// </summary>
        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (chart1.Legends["Legend1"].Enabled)
            {
                chart1.Legends["Legend1"].Enabled = false;
                toolStripMenuItem1.Checked = false;
                tsLegend.Checked = false;
            }
            else
            {
                chart1.Legends["Legend1"].Enabled = true;
                toolStripMenuItem1.Checked = true;
                tsLegend.Checked = true;
            }
        }

        /// <summary>
        /// Replots everything for the selected zone. It converts correctTime and four device times
        /// from previous_Timezone_ID to the new zone, rebuilds rows and X values from correctTime,
        /// binds the channel series, sets axis limits, replaces the footer and the alarm series,
        /// and reapplies a unit switch. It runs on every selection change, so each step must stand
        /// being repeated.
        /// </summary>
        private void tsTimezone_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            chart1.Palette = System.Windows.Forms.DataVisualization.Charting.ChartColorPalette.None;
            // Points of every series, alarm series included, are dropped before rebinding.
            foreach (var area in chart1.ChartAreas)
            {
                foreach (var graph in chart1.Series)
                {
                    chart1.Series[graph.Name].Points.Clear();
                }
            }

            usbDevice.timezoneID = (tsTimezone.SelectedItem as GlobalFunction.ComboboxItem).Value.ToString();
            // Converts from the zone the times are in now to the chosen one: from UTC to Tokyo
            // Standard Time, 10:00 becomes 19:00. On the first call both IDs are the same and
            // nothing moves.
            correctTime = TimeZoneInfo.ConvertTimeBySystemTimeZoneId(correctTime, previous_Timezone_ID, usbDevice.timezoneID);
            usbDevice.settingTime = TimeZoneInfo.ConvertTimeBySystemTimeZoneId(usbDevice.settingTime, previous_Timezone_ID, usbDevice.timezoneID);
            usbDevice.startAt = TimeZoneInfo.ConvertTimeBySystemTimeZoneId(usbDevice.startAt, previous_Timezone_ID, usbDevice.timezoneID);
            usbDevice.startTime = TimeZoneInfo.ConvertTimeBySystemTimeZoneId(usbDevice.startTime, previous_Timezone_ID, usbDevice.timezoneID);
            usbDevice.stopTime = TimeZoneInfo.ConvertTimeBySystemTimeZoneId(usbDevice.stopTime, previous_Timezone_ID, usbDevice.timezoneID);
            // Rows and X values are rebuilt from scratch, so their length always equals numOfData.
            myTime.Clear();
            listReportData.Clear();
            numOfData = 0;
            // The row count comes from the last channel with a sensor; the loops below index every
            // sensor channel with it, so no sensor channel may be shorter.
            for (int j = 0; j < usbDevice.myChannelInfo.Count; j++)
            {
                if (usbDevice.myChannelInfo[j].Sensor != 0)
                    numOfData = usbDevice.myChannelInfo[j].channelData.Count;
            }
            for (int i = 0; i < numOfData; i++)
            {
                dataChannel newData = new dataChannel();
                newData.rownumber = i + 1;
                // Row times step by the interval from correctTime: from 10:00:00 at 300 s, row 3
                // is at 10:10:00. Rows are numbered from 1.
                DateTime newtimecorrect = correctTime.AddSeconds(usbDevice.interval.TotalSeconds * i);
                newData.mytime = newtimecorrect;
                if (usbDevice.myChannelInfo[0].Sensor != 0)
                    newData.valuebyTimeC1 = usbDevice.myChannelInfo[0].channelData[i];
                myTime.Add(newtimecorrect);
                if (usbDevice.myChannelInfo.Count > 1)
                {
                    if (usbDevice.myChannelInfo[1].Sensor != 0)
                        newData.valuebyTimeC2 = usbDevice.myChannelInfo[1].channelData[i];
                }
                // A third and a fourth channel are read when the device has them.
                if (usbDevice.myChannelInfo.Count > 2)
                {
                    if (usbDevice.myChannelInfo[2].Sensor != 0)
                        newData.valuebyTimeC3 = usbDevice.myChannelInfo[2].channelData[i];
                    if (usbDevice.myChannelInfo.Count > 3 && usbDevice.myChannelInfo[3].Sensor != 0)
                        newData.valuebyTimeC4 = usbDevice.myChannelInfo[3].channelData[i];
                }
                // These types keep temperature in channel 0 and humidity in channel 1; dew point
                // is computed from both, in channel 0's unit, and rounded to 2 decimals.
                if (usbDevice.deviceType == "PEXO-20" ||
                    usbDevice.deviceType == "PEXO20NEW" ||
                    usbDevice.deviceType == "PEXO-47" ||
                    usbDevice.deviceType== "PEXO48RHBLE" ||
                    usbDevice.deviceType == "PEXO-59" ||
                    usbDevice.deviceType == "PEXO-63")
                {
                    newData.valueDewPoint = Math.Round(gf.CalculateDewPoint(usbDevice.myChannelInfo[0].channelData[i],
                    usbDevice.myChannelInfo[1].channelData[i], usbDevice.myChannelInfo[0].channelUnit), 2);
                }
                listReportData.Add(newData);
            }

            for (int i = 0; i < usbDevice.myChannelInfo.Count; i++)
            {
                if (usbDevice.myChannelInfo[i].Sensor != 0)
                {
                    // Channels with a sensor are enabled and bound to the shared times; the others
                    // are disabled.
                    chart1.Series[i].Enabled = true;
                    chart1.Series[i].Points.DataBindXY(myTime, usbDevice.myChannelInfo[i].channelData);
                    // Humidity channels go on the secondary 0 to 100 axis.
                    if (usbDevice.myChannelInfo[i].channelUnit == "%RH"|| usbDevice.myChannelInfo[i].channelUnit == "%")
                        chart1.Series[i].YAxisType = AxisType.Secondary;
                    // A single sample forms no line, so the series switches to Line and marks the
                    // point with a circle.
                    if (usbDevice.myChannelInfo[i].channelData.Count == 1)
                    {
                        chart1.Series[i].ChartType = SeriesChartType.Line;
                        chart1.Series[i].Points[0].MarkerSize = 9;
                        chart1.Series[i].Points[0].MarkerStyle = MarkerStyle.Circle;
                    }
                }
                else
                    chart1.Series[i].Enabled = false;
                // The first occurrence of the highest and the lowest value gives the times
                // reported for the extremes; an index of -1, as for an empty channel, gives the
                // default DateTime.
                var highesIndex = usbDevice.myChannelInfo[i].channelData.IndexOf(usbDevice.myChannelInfo[i].highestValue);
                var lowestIndex = usbDevice.myChannelInfo[i].channelData.IndexOf(usbDevice.myChannelInfo[i].lowestValue);
                if (highesIndex >= 0)
                    usbDevice.myChannelInfo[i].timeDataMax = listReportData[highesIndex].mytime;
                else
                    usbDevice.myChannelInfo[i].timeDataMax = new DateTime();
                if (lowestIndex >= 0)
                    usbDevice.myChannelInfo[i].timeDataMin = listReportData[lowestIndex].mytime;
                else usbDevice.myChannelInfo[i].timeDataMin = new DateTime();

                // Leaves headroom of a third of the extreme value. For example, a highest value of
                // 30 gives a maximum of 40, and a lowest value of 12 or -12 gives 8 or -16.
                if (chart1.ChartAreas[0].AxisY.Maximum < usbDevice.myChannelInfo[i].highestValue)
                    chart1.ChartAreas[0].AxisY.Maximum = usbDevice.myChannelInfo[i].highestValue + Math.Abs(usbDevice.myChannelInfo[i].highestValue) / 3;
                if (chart1.ChartAreas[0].AxisY.Minimum > usbDevice.myChannelInfo[i].lowestValue)
                    chart1.ChartAreas[0].AxisY.Minimum = usbDevice.myChannelInfo[i].lowestValue - Math.Abs(usbDevice.myChannelInfo[i].lowestValue) / 3;
            }

            string logText = "";
            // The footer's start time depends on how the device timestamps its first sample. For
            // example, with a 60 s interval and a first sample at 10:01:00, the last branch shows
            // 10:00:00. Every branch starts from correctTime, the time of the first sample, which
            // stands even when there is no sample yet.
            if (usbDevice.removeIntervalInFirstData)
            {
                logText= "Logger: " + usbDevice.serialNumber + ", Type: " + gf.getLoggerType(usbDevice.deviceType)
                        + "\nRecord from: " + correctTime.ToString("HH:mm:ss dd-MM-yyyy") +
                        " to: " + (usbDevice.stopTime).ToString("HH:mm:ss dd-MM-yyyy");
            }
            else if (usbDevice.delayMinutes != 0)
            {
                if (usbDevice.versionHasAutoStart)
                    logText = "Logger: " + usbDevice.serialNumber + ", Type: " + gf.getLoggerType(usbDevice.deviceType)
                       + "\nRecord from: " + correctTime.ToString("HH:mm:ss dd-MM-yyyy") +
                       " to: " + (usbDevice.stopTime).ToString("HH:mm:ss dd-MM-yyyy");
                else 
                    logText = "Logger: " + usbDevice.serialNumber + ", Type: " + gf.getLoggerType(usbDevice.deviceType)
                        + "\nRecord from: " + correctTime.ToString("HH:mm:ss dd-MM-yyyy") +
                        " to: " + (usbDevice.stopTime).ToString("HH:mm:ss dd-MM-yyyy");
            }
            else
            {
                logText = "Logger: " + usbDevice.serialNumber + ", Type: " + gf.getLoggerType(usbDevice.deviceType)
                       + "\nRecord from: " + (correctTime.AddSeconds(-usbDevice.interval.TotalSeconds)).ToString("HH:mm:ss dd-MM-yyyy") +
                       " to: " + (usbDevice.stopTime).ToString("HH:mm:ss dd-MM-yyyy");
            }
            // The footer sits centred at the bottom of the chart.
            Title title = new Title(logText);
            title.Docking = Docking.Bottom;
            title.Alignment = System.Drawing.ContentAlignment.BottomCenter;
            title.Font = new Font("Arial", 12, FontStyle.Bold);
            // The graph title added in Graph_Load stays Titles[0]; the footer of an earlier call
            // is replaced, so from here on the footer is Titles[1].
            while (chart1.Titles.Count > 1)
                chart1.Titles.RemoveAt(1);
            chart1.Titles.Add(title);//alway have duration
            // Both are updated only after the rows are built, so the next selection converts from
            // this zone.
            previous_index = tsTimezone.SelectedIndex;
            previous_Timezone_ID = usbDevice.timezoneID;
            // For each alarmed channel, flat Min and Max series at the low and high limits are
            // built over the same times; humidity ones go on the secondary axis.
            for (int i = 0; i < usbDevice.myChannelInfo.Count; i++)
            {
                if (usbDevice.myChannelInfo[i].hasAlarm)
                {
                    Series alarmMinSeries = new Series("Min alarm " + usbDevice.myChannelInfo[i].channelName.Replace("(Celsius)", "").Replace("(Fahrenheit)", ""));
                    alarmMinSeries.Color = colorsAlarmSeries[i];
                    alarmMinSeries.BorderWidth = 2;
                    double[] alarmMaxdata = new double[numOfData];
                    double[] alarmMindata = new double[numOfData];
                    for (int j = 0; j < numOfData; j++)
                    {
                        alarmMaxdata[j] = usbDevice.myChannelInfo[i].channelHA;
                        alarmMindata[j] = usbDevice.myChannelInfo[i].channelLA;
                    }
                    alarmMinSeries.Points.DataBindXY(myTime, alarmMindata);
                    alarmMinSeries.ChartType = SeriesChartType.FastLine;
                    Series alarmMaxSeries = new Series("Max alarm " + usbDevice.myChannelInfo[i].channelName.Replace("(Celsius)", "").Replace("(Fahrenheit)", ""));
                    alarmMaxSeries.BorderWidth = 2;
                    alarmMaxSeries.Color = colorsAlarmSeries2[i];
                    alarmMaxSeries.Points.DataBindXY(myTime, alarmMaxdata);
                    alarmMaxSeries.ChartType = SeriesChartType.FastLine;
                    if (usbDevice.myChannelInfo[i].channelName == "Humidity" || usbDevice.myChannelInfo[i].channelUnit == "%")
                    {
                        alarmMinSeries.YAxisType = AxisType.Secondary;
                        alarmMaxSeries.YAxisType = AxisType.Secondary;
                    }
                    // Series names must be unique in the chart, so series of the same name from an
                    // earlier call are removed before the new ones are added.
                    Series oldMinSeries = chart1.Series.FindByName(alarmMinSeries.Name);
                    if (oldMinSeries != null)
                        chart1.Series.Remove(oldMinSeries);
                    Series oldMaxSeries = chart1.Series.FindByName(alarmMaxSeries.Name);
                    if (oldMaxSeries != null)
                        chart1.Series.Remove(oldMaxSeries);
                    chart1.Series.Add(alarmMinSeries);
                    chart1.Series.Add(alarmMaxSeries);
                }
            }
            // A converted view goes back to the recorded unit and is converted again from the
            // replotted values.
            if (tsExchange.Checked)
            {
                tsExchange_Click(sender, e);
                tsExchange_Click(sender, e);
            }
        }
        /// <summary>
        /// Offers a separate dialog for the zone. On OK the returned ID is written into the combo
        /// box text, and this handler plots nothing by itself; Cancel only closes the dialog.
        /// </summary>
        private void changeTimeZoneToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmChangetimezone = new changetimezone(usbDevice.timezoneID);
            DialogResult dlr = frmChangetimezone.ShowDialog(this);

            if (dlr == DialogResult.Cancel)
            {
                frmChangetimezone.Close();
                return;
            }

            if (dlr == DialogResult.OK)
            {
                this.tsTimezone.ComboBox.Text = frmChangetimezone.GetIDTimezone();
                frmChangetimezone.Close();
            }
        }

        /// <summary>
        /// Serves the Save item and the toolbar save button: overwrites the opened file with the
        /// current device record as JSON, converted times and zone ID included.
        /// </summary>
        private void saveToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            gf.WriteToJsonFile<USBDevice>(filename, usbDevice, false);
            MessageBox.Show("Your file is saved successfully");
        }

        /// <summary>
        /// Graph and data print, with the same image refresh as the other graph prints.
        /// </summary>
        private void graphAndDataToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            string _folderPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "/Zalrorex2";
            if (!Directory.Exists(_folderPath))
            {
                Directory.CreateDirectory(_folderPath);
            }
            String filepath3 = _folderPath + "/graph.Bmp";
            this.chart1.SaveImage(filepath3, ChartImageFormat.Bmp);
            gf.RotateAndSaveImage(filepath3);
            PrintingReport report = new PrintingReport("graphAndData", usbDevice, listReportData);
            report.Run();
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Lists every chart series, alarm lines included, with its enabled flag. After the dialog
        /// the flags are copied back by index, so the dialog must keep one flag per series in the
        /// same order.
        /// </summary>
        private void showHideToolStripMenuItem_Click(object sender, EventArgs e)
        {
            List<string> s = new List<string>();
            for (int i = 0; i < chart1.Series.Count; i++)
                s.Add(chart1.Series[i].Name);
            ShowHideSeries showHide = new ShowHideSeries(s);
            for (int i = 0; i < chart1.Series.Count; i++)
                showHide.seriesEnable.Add(chart1.Series[i].Enabled);
            showHide.ShowDialog();
            for (int i = 0; i < chart1.Series.Count; i++)
            {
                chart1.Series[i].Enabled = showHide.seriesEnable[i];
            }
        }
    }
}
