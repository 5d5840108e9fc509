/*
 * Shows one of several device reports in a report viewer, chosen by the type string passed to the
 * constructor. The Load handler clears the viewer's data sources, picks the embedded report file,
 * and then calls ReportGraph, ReportSum and ReportData in the combination that report needs. Each
 * of these sets its own report parameters and all but ReportGraph add a data set under its own
 * name, so a combined report receives the union. ReportSum and ReportData both derive channel
 * names from the device type through GetChannel1Name and GetChannel2Name and store them in the
 * shared name fields.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using Microsoft.Reporting.WinForms;

namespace Zalrorex
{
    public partial class PrintingPage : Form
    {
        private USBDevice usbDevice;
        private List<ReportSum> listSum = new List<ReportSum>();
        /// <summary>
        /// Selects the report in the Load switch. It is set in the constructor, before Load runs.
        /// </summary>
        string printingType = "";
        ReportSum rps;
        /// <summary>
        /// Rows for DataSet2 in ReportData, supplied by the caller rather than taken from
        /// usbDevice.
        /// </summary>
        List<dataChannel> listDataChannel;
        GlobalFunction gf = new GlobalFunction();

        /// <summary>
        /// Channel display names shared by ReportSum and ReportData. "NoChannel" marks a slot with
        /// no channel and is compared against in ReportData.
        /// </summary>
        string channel1Name;
        string channel2Name;
        string channel3Name;
        string channel4Name;

        /// <summary>
        /// Copy of the second channel's readings that ReportSum takes and puts back for PEXO-20
        /// devices; it is cleared before each use.
        /// </summary>
        List<double> DataBrforeRemove = new List<double>();
        /// <summary>
        /// InitializeComponent runs first so the viewer exists; the stored values are only used
        /// when Load fires.
        /// </summary>
        public PrintingPage(string printType, USBDevice usbdevice, List<dataChannel> listDataChannel)
        {
            InitializeComponent();
            usbDevice = usbdevice;
            this.printingType = printType;
            this.listDataChannel = listDataChannel;
        }
        private void GeneralInformationPrinting_Load(object sender, EventArgs e)
        {
            reportViewer1.LocalReport.EnableExternalImages = true; // load images
            reportViewer1.ProcessingMode = ProcessingMode.Local;

            // A printType that matches no case keeps the designer's default report and the window
            // title "Printing", and adds no data sources or parameters.
            switch (printingType)
            {
                case "generalinfo":
                    // Clearing first means the data sets added by the calls below are the only
                    // ones the report sees. generalinfo selects its report but supplies no data or
                    // parameters here.
                    reportViewer1.LocalReport.DataSources.Clear();
                    reportViewer1.LocalReport.ReportEmbeddedResource = "Zalrorex.GeneralInformation.rdlc";
                    break;
                case "reportSum":
                    this.Text = "Summary";
                    reportViewer1.LocalReport.DataSources.Clear();
                    reportViewer1.LocalReport.ReportEmbeddedResource = "Zalrorex.ReportSum.rdlc";
                    ReportSum();
                    break;
                case "fullReport":
                    this.Text = "Summary and Data";
                    reportViewer1.LocalReport.DataSources.Clear();
                    reportViewer1.LocalReport.ReportEmbeddedResource = "Zalrorex.ReportFull.rdlc";
                    // Each call adds its data set under a different name and sets different
                    // parameters, so their order does not change the result.
                    ReportGraph();
                    ReportSum();
                    ReportData();
                    break;
                case "reportData":
                    this.Text = "View data";
                    reportViewer1.LocalReport.DataSources.Clear();
                    reportViewer1.LocalReport.ReportEmbeddedResource = "Zalrorex.ReportData.rdlc";
                    ReportData();
                    break;
                case "graphAndSum":
                    this.Text = "Graph and Summary";
                    reportViewer1.LocalReport.DataSources.Clear();
                    reportViewer1.LocalReport.ReportEmbeddedResource = "Zalrorex.ReportGraphAndSum.rdlc";
                    ReportGraph();
                    ReportSum();
                    break;
                case "graphAndData":
                    this.Text = "Graph and Data";
                    reportViewer1.LocalReport.DataSources.Clear();
                    reportViewer1.LocalReport.ReportEmbeddedResource = "Zalrorex.ReportGraphAndData.rdlc";
                    ReportGraph();
                    ReportData();
                    break;
            }

            // Refresh reprocesses the local report with the data and parameters just set, and
            // RefreshReport redraws the viewer. Display mode and zoom are applied afterwards.
            reportViewer1.LocalReport.Refresh();
            reportViewer1.RefreshReport();
            reportViewer1.SetDisplayMode(DisplayMode.Normal);
            reportViewer1.ZoomMode = ZoomMode.Percent;
            reportViewer1.ZoomPercent = 100;
        }

        private void ReportGraph()
        {
            // The image is read from Documents\Zalrorex2\graph.Bmp. This form only points to it
            // and never writes it.
            string pathImage = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + @"\Zalrorex2\graph.Bmp";
            // With Documents at C:\Docs the value is "file:\\C:\Docs\Zalrorex2\graph.Bmp".
            ReportParameter rps = new ReportParameter("ImagePath", "file:\\" + pathImage);
            // The report needs EnableExternalImages, set in Load, to show an image from a file:
            // path.
            reportViewer1.LocalReport.SetParameters(rps);
        }
        /// <summary>
        /// Builds the summary part of the report: DataSet1 with the device as its single row, eight
        /// parameters describing settings and memory, and DataSet3 with one row per channel.
        /// </summary>
        private void ReportSum()
        {
            /************ GENERAL INFORMATION *********************/
            List<USBDevice> listDev = new List<USBDevice>();
            listDev.Add(usbDevice);

            //***load data 
            ReportDataSource rds = new ReportDataSource("DataSet1", listDev);
            reportViewer1.LocalReport.DataSources.Add(rds);
            rds.Value = listDev;

            /************ GENERAL INFORMATION *********************/
            ReportParameter[] rptPrm = new ReportParameter[8];
            rptPrm[0] = new ReportParameter("Duration");
            rptPrm[1] = new ReportParameter("Interval");
            rptPrm[2] = new ReportParameter("Timezone");
            rptPrm[3] = new ReportParameter("Unit");
            rptPrm[4] = new ReportParameter("Memsize");
            rptPrm[6] = new ReportParameter("ControlCo");
            rptPrm[7] = new ReportParameter("AutoStart");

            if (Main.ControlCo)
            {
                rptPrm[6].Values.Add("True");
            }
            else
            {
                rptPrm[6].Values.Add("False");
            }

            // Duration is built from separate day and hour fields, so 3 and 12 give "3 day(s) 12
            // hour(s)" and minutes are not shown.
            string duration = usbDevice.durationDay.ToString() + " day(s) " + usbDevice.durationHour.ToString() + " hour(s)";

            String interval = usbDevice.intervalHour.ToString() + "h:" + usbDevice.intervalMin.ToString() + "m:" + usbDevice.intervalSec.ToString() + "s";
            rptPrm[0].Values.Add(duration);
            rptPrm[1].Values.Add(interval);
            rptPrm[2].Values.Add(TimeZoneInfo.FindSystemTimeZoneById(usbDevice.timezoneID).ToString());
            // This uses the same placeholder pattern as the unit lookup: the value stays blank
            // until the first channel with Sensor 1 replaces it.
            rptPrm[3].Values.Add(" ");

            for (int i = 0; i < usbDevice.myChannelInfo.Count; i++)
            {
                if (usbDevice.myChannelInfo[i].Sensor == 1)
                {
                    rptPrm[3].Values[0] = usbDevice.myChannelInfo[i].channelUnit;
                    break;
                }
            }

            // The memory size text is chosen by device type. Branches are tested top to bottom and
            // the first match wins; an unlisted type gets a blank.
            if (
                  usbDevice.deviceType == "PX27RTD" || usbDevice.deviceType == "PX27LN2"
                  || usbDevice.deviceType == "PX27RTD" || usbDevice.deviceType == "PX27LN2"
                  || usbDevice.deviceType == "27RTDRF" || usbDevice.deviceType == "27LN2RF"
                )
            {
                rptPrm[4].Values.Add("64k data Thermistor, 64k data RTD");
            }
            else if (
                usbDevice.deviceType == "PEXO33N"
                || usbDevice.deviceType == "PEXO-41"
                || usbDevice.deviceType == "PEXO-65"
                || usbDevice.deviceType == "PEXO-65N"
                || usbDevice.deviceType == "PEXO-45"
                || usbDevice.deviceType == "PEXO-53A"
                || usbDevice.deviceType == "PEXO-57"
            )
            {
                rptPrm[4].Values.Add("8k data Thermistor");
            }
            else if (
                   usbDevice.deviceType == "PEXO-47"
                   || usbDevice.deviceType == "PEXO-48"
                 || usbDevice.deviceType == "PEXO48RHBLE"
                   || usbDevice.deviceType == "PEXO-48N_RTD2"
                   || usbDevice.deviceType == "PEXO-59"
                   || usbDevice.deviceType == "PEXO-59T"
                   || usbDevice.deviceType == "PEXO65LN"
                   || usbDevice.deviceType == "PEXO65LN2"
                   || usbDevice.deviceType == "PEXO48T"
                   )
            {
                rptPrm[4].Values.Add("8k data per channel");
            }
            else if (
                    usbDevice.deviceType == "PEXO-20"
                  || usbDevice.deviceType == "PEXO20NEW"
                  || usbDevice.deviceType == "PEXO48B"
                  || usbDevice.deviceType == "PEXO-63"
                  || usbDevice.deviceType == "PEXO48LN2BLE"
                  || usbDevice.deviceType == "PEXO48T"
                  )
            {
                rptPrm[4].Values.Add("32k data per channel");
            }
            else if (
                   usbDevice.deviceType == "27RTD8K"
                    || usbDevice.deviceType == "27LN28K"
                   )
            {
                rptPrm[4].Values.Add("8k data Thermistor, 8k data RTD");
            }
            else if (usbDevice.deviceType == "PEXO-64")
            {
                rptPrm[4].Values.Add("2k data Thermistor");
            }
            else if (usbDevice.deviceType == "Pexo35")
            {
                rptPrm[4].Values.Add("32k data per 4 channel");
            }
            else
            {
                rptPrm[4].Values.Add(" ");
            }

            {
                // NumofData is the reading count of the first channel whose Sensor is not zero;
                // 1440 readings give "1440".
                for (int i = 0; i < usbDevice.myChannelInfo.Count; i++)
                {
                    if (usbDevice.myChannelInfo[i].Sensor != 0)
                    {
                        rptPrm[5] = new ReportParameter("NumofData", usbDevice.myChannelInfo[i].channelData.Count.ToString());
                        break;
                    }
                }
            }

            /******** AutoStart **********/
            if (usbDevice.versionHasAutoStart)
            {
                if (usbDevice.autoStart)
                {
                    rptPrm[7].Values.Add("Yes");
                }
                else
                {
                    rptPrm[7].Values.Add("No");
                }
            }
            else
            {
                rptPrm[7].Values.Add("Not support");
            }

            // All eight parameters go to the report in one call, after every slot has been given
            // its value.
            reportViewer1.LocalReport.SetParameters(rptPrm);

            // These names are computed here and again in ReportData; for fullReport both run and
            // store the same values.
            channel1Name = GetChannel1Name(usbDevice.deviceType);
            channel2Name = GetChannel2Name(usbDevice.deviceType);

            // Pexo35 reads the names of channels 2 and 3 from the device, so it needs at least
            // four channels. A channel whose Sensor is 0 is named "NoChannel".
            if (usbDevice.deviceType == "Pexo35")
            {
                if (usbDevice.myChannelInfo[2].Sensor != 0)// Light
                {
                    channel3Name = usbDevice.myChannelInfo[2].channelName;
                }
                else
                {
                    channel3Name = "NoChannel";
                }

                if (usbDevice.myChannelInfo[3].Sensor != 0)// Battery
                {
                    channel4Name = usbDevice.myChannelInfo[3].channelName;
                }
                else
                {
                    channel4Name = "NoChannel";
                }
            }
            else
            {
                channel3Name = "NoChannel";
                channel4Name = "NoChannel";
            }

            // For PEXO-20, the second channel's readings are copied to DataBrforeRemove and every
            // reading equal to 524110.0 is removed. The next block clears the list and refills it
            // from the copy, so the channel holds its full readings in their original order when
            // DataSet3 is bound. A PEXO-20 must have at least two channels here.
            if (usbDevice.deviceType == "PEXO-20")
            {
                DataBrforeRemove.Clear();
                DataBrforeRemove.AddRange(usbDevice.myChannelInfo[1].channelData);
                usbDevice.myChannelInfo[1].channelData.RemoveAll(x => x == 524110.0);
            }

            if (usbDevice.deviceType == "PEXO-20")
            {
                usbDevice.myChannelInfo[1].channelData.Clear();
                usbDevice.myChannelInfo[1].channelData.AddRange(DataBrforeRemove);
            }

            // DataSet3 binds the channel list itself, one row per channel.
            ReportDataSource rds2 = new ReportDataSource("DataSet3", usbDevice.myChannelInfo);
            reportViewer1.LocalReport.DataSources.Add(rds2);
        }
        /// <summary>
        /// Builds the data part of the report: nine parameters with channel names, alarm limits and
        /// the serial number, plus DataSet2 from the channel data the caller passed in.
        /// </summary>
        public void ReportData()
        {
            channel1Name = GetChannel1Name(usbDevice.deviceType);
            channel2Name = GetChannel2Name(usbDevice.deviceType);

            if (usbDevice.deviceType == "Pexo35")
            {
                if (usbDevice.myChannelInfo[2].Sensor != 0)// Light
                {
                    channel3Name = usbDevice.myChannelInfo[2].channelName;
                }
                else
                {
                    channel3Name = "NoChannel";
                }

                if (usbDevice.myChannelInfo[3].Sensor != 0)// Battery
                {
                    channel4Name = usbDevice.myChannelInfo[3].channelName;
                }
                else
                {
                    channel4Name = "NoChannel";
                }
            }
            else
            {
                channel3Name = "NoChannel";
                channel4Name = "NoChannel";
            }

            // Slots 2 to 5 are created empty, and each receives exactly one value in the branches
            // below.
            ReportParameter[] rptPrm = new ReportParameter[9];
            rptPrm[0] = new ReportParameter("Channel1Name", channel1Name);
            rptPrm[1] = new ReportParameter("Channel2Name", channel2Name);
            rptPrm[2] = new ReportParameter("lowAlarmC1");
            rptPrm[3] = new ReportParameter("highAlarmC1");
            rptPrm[4] = new ReportParameter("lowAlarmC2");
            rptPrm[5] = new ReportParameter("highAlarmC2");
            rptPrm[6] = new ReportParameter("SerialNumber", usbDevice.serialNumber);
            rptPrm[7] = new ReportParameter("Channel3Name", channel3Name);
            rptPrm[8] = new ReportParameter("Channel4Name", channel4Name);
            //******** Alarm for channel 1 **************//
            if (usbDevice.myChannelInfo[0].hasAlarm)
            {
                rptPrm[2].Values.Add(usbDevice.myChannelInfo[0].channelLA.ToString());
                rptPrm[3].Values.Add(usbDevice.myChannelInfo[0].channelHA.ToString());
            }
            else
            {
                // With no alarm, the report still gets numeric limits, -10000 and 10000, instead
                // of an empty value.
                rptPrm[2].Values.Add("-10000");
                rptPrm[3].Values.Add("10000");
            }
            //******** Alarm for channel 2 **************//
            if (channel2Name != "NoChannel")
            {
                // Index 1 is read only when the device type produced a second channel name;
                // otherwise the same -10000 and 10000 fallback is used.
                if (usbDevice.myChannelInfo[1].hasAlarm)
                {
                    rptPrm[4].Values.Add(usbDevice.myChannelInfo[1].channelLA.ToString());
                    rptPrm[5].Values.Add(usbDevice.myChannelInfo[1].channelHA.ToString());
                }
                else
                {
                    rptPrm[4].Values.Add("-10000");
                    rptPrm[5].Values.Add("10000");
                }
            }
            else
            {
                rptPrm[4].Values.Add("-10000");
                rptPrm[5].Values.Add("10000");
            }

            ReportDataSource rds = new ReportDataSource("DataSet2", listDataChannel);
            reportViewer1.LocalReport.DataSources.Add(rds);
            reportViewer1.LocalReport.SetParameters(rptPrm);
        }
        /// <summary>
        /// Names the second channel from the device type. Probe types, and PEXO-63 units passing
        /// CheckPexo63ProbeSensor, give "Probe Temperature". Humidity types, and PEXO-63 units
        /// passing CheckPexo63HasHumidSensor, give "Humidity". Pexo35 uses the device's own name
        /// for channel 1, and any other type gives "NoChannel".
        /// </summary>
        private string GetChannel2Name(string devType)
        {
            if (
                          usbDevice.deviceType == "PX27RTD"
                          || usbDevice.deviceType == "PX27LN2"
                          || usbDevice.deviceType == "27RTDRF"
                          || usbDevice.deviceType == "27LN2RF"
                          || usbDevice.deviceType == "27RTD8K"
                          || usbDevice.deviceType == "27LN28K"
                          || usbDevice.deviceType == "PEXO-48"
                          || usbDevice.deviceType == "PEXO-48N_RTD2"
                          || usbDevice.deviceType == "PEXO48B"
                          || CheckPexo63ProbeSensor()
                          || usbDevice.deviceType == "PEXO65LN"
                            || usbDevice.deviceType == "PEXO65LN2"
                          || usbDevice.deviceType == "PEXO48LN2BLE"
                    )
            {
                return "Probe Temperature";
            }
            else if (
                       usbDevice.deviceType == "PEXO-20"
                         || usbDevice.deviceType == "PEXO-47"
                         || usbDevice.deviceType == "PEXO-59"
                         || CheckPexo63HasHumidSensor()
                         || usbDevice.deviceType == "PEXO48RHBLE"
                         || usbDevice.deviceType == "PEXO20NEW"
                   )
            {
                return "Humidity";
            }
            else if (usbDevice.deviceType == "Pexo35")
            {
                // A Pexo35 whose channel 1 has Sensor 0 gets "NoChannel", which also makes
                // ReportData use the fallback limits for channel 2.
                if (usbDevice.myChannelInfo[1].Sensor != 0) //Pressure
                {
                    return usbDevice.myChannelInfo[1].channelName;
                }
                else
                {
                    return "NoChannel";
                }
            }
            else
            {
                return "NoChannel";
            }

        }
        /// <summary>
        /// True only for a PEXO-63 whose pexo63Type is one of the four listed values; every other
        /// device returns false.
        /// </summary>
        public Boolean CheckPexo63HasHumidSensor()
        {
            if (usbDevice.deviceType == "PEXO-63")
            {
                if (usbDevice.pexo63Type == 17
                    || usbDevice.pexo63Type == 34
                    || usbDevice.pexo63Type == 51
                    || usbDevice.pexo63Type == 102
                    )
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// A PEXO33N without the PEXO33Nor flag falls through to "Ambient Temperature", the default
        /// for every type not tested here. For PEXO-63, a pexo63Type of 34, 51 or 102 makes channel
        /// 1 a probe. Those same values also make CheckPexo63HasHumidSensor true, so such a unit
        /// reports a probe plus humidity, while 17 gives ambient plus humidity.
        /// </summary>
        private string GetChannel1Name(string devType)
        {
            if (usbDevice.deviceType == "PEXO33N" && usbDevice.PEXO33Nor)
            {
                return "Probe Temperature";
            }
            else if (usbDevice.deviceType == "PEXO-63")
            {
                if (usbDevice.pexo63Type == 34
                    || usbDevice.pexo63Type == 51
                    || usbDevice.pexo63Type == 102
                    )
                {
                    return "Probe temperature";
                }
                else
                {
                    return "Ambient temperature";
                }
            }
            else if (usbDevice.deviceType == "Pexo35")
            {
                // Pexo35 names channel 0 from the device when its Sensor is non-zero, so it needs
                // at least one channel.
                if (usbDevice.myChannelInfo[0].Sensor != 0)// Temperature
                {
                    return usbDevice.myChannelInfo[0].channelName;
                }
                else
                {
                    return "NoChannel";
                }
            }
            else
            {
                return "Ambient Temperature";
            }

        }
        /// <summary>
        /// True only for a PEXO-63 whose pexo63Type is 68, 85 or 119. GetChannel2Name tests this
        /// before the humidity check, but the two value sets do not overlap, so the order does not
        /// change the result.
        /// </summary>
        private Boolean CheckPexo63ProbeSensor()
        {
            if (usbDevice.deviceType == "PEXO-63")
            {
                if (usbDevice.pexo63Type == 68
                    || usbDevice.pexo63Type == 85
                    || usbDevice.pexo63Type == 119
                    )
                {
                    return true;
                }
            }
            return false;
        }
    }
}
