/*
 * Fills the general-information report for one USB device. The constructor stores the device and
 * wraps it in a one-item list. The Load handler turns the device's settings into eleven text
 * report parameters, binds two data sources and renders the report in the viewer, whose report
 * file is chosen in the designer. Every parameter value is a string, including flags and counts,
 * and each parameter ends up with exactly one value.
 */
using System;
using System.Collections.Generic;
using Microsoft.Reporting.WinForms;
using System.Windows.Forms;
using System.Drawing.Imaging;

namespace Zalrorex
{
    public partial class Printing : Form
    {
        private USBDevice usbDevice;
        /// <summary>
        /// The report engine binds data sets to collections, so the single device is wrapped in
        /// this list to act as DataSet1 and give the report exactly one row.
        /// </summary>
        List<USBDevice> listDev = new List<USBDevice>();

        public Printing(USBDevice uSBDevice)
        {
            usbDevice = uSBDevice;
            // The list is only read later in Printing_Load, so adding the device before
            // InitializeComponent makes no difference to binding.
            listDev.Add(usbDevice);
            InitializeComponent();
        }
        private void Printing_Load(object sender, EventArgs e)
        {
            // Setup the report viewer object and get the array of parameters.
            ReportParameter[] rptPrm = new ReportParameter[11];
            rptPrm[0] = new ReportParameter("Duration");
            rptPrm[1] = new ReportParameter("Interval");
            rptPrm[2] = new ReportParameter("Timezone");
            rptPrm[3] = new ReportParameter("Unit");
            rptPrm[4] = new ReportParameter("AmbientLowAlarm");
            rptPrm[5] = new ReportParameter("AmbientHighAlarm");
            rptPrm[6] = new ReportParameter("ProbeHA");
            rptPrm[7] = new ReportParameter("ProbeLA");
            rptPrm[8] = new ReportParameter("NumofChannel");
            rptPrm[9] = new ReportParameter("ControlCo");
            rptPrm[10] = new ReportParameter("AutoStart");


            // The quoted parts of the format are literal text, so only d, h and m are fields. The
            // interval is plain concatenation with no zero padding: hour 0, minute 5 and second 30
            // give "0h:5m:30s".
            string duration = usbDevice.duration.ToString("d' day(s) 'h'h:'m'm'");
            String interval = usbDevice.intervalHour.ToString() + "h:" + usbDevice.intervalMin.ToString() + "m:" + usbDevice.intervalSec.ToString() + "s";
            rptPrm[0].Values.Add(duration);
            rptPrm[1].Values.Add(interval);
            // FindSystemTimeZoneById throws if the stored id is not a time zone known to the local
            // system. The report shows the zone's display name.
            rptPrm[2].Values.Add(TimeZoneInfo.FindSystemTimeZoneById(usbDevice.timezoneID).ToString());
            // A blank placeholder makes Values[0] exist so the loop below can overwrite it. If no
            // channel has Sensor equal to 1, the unit stays blank.
            rptPrm[3].Values.Add(" ");

            // Only the first channel with Sensor 1 sets the unit; the break ignores later matches.
            for (int i = 0; i < usbDevice.myChannelInfo.Count; i++)
            {
                if (usbDevice.myChannelInfo[i].Sensor == 1)
                {
                    rptPrm[3].Values[0] = usbDevice.myChannelInfo[i].channelUnit;
                    break;
                }
            }

            // Channel 0 is read without a count check, so the device must carry at least one
            // channel or this line throws.
            if (usbDevice.myChannelInfo[0].hasAlarm)
            {
                String alartKN = "";
                // The unit name picks the suffix appended to both limits. With Celsius and limits
                // 2 and 8, the parameters read "2°C" and "8°C"; an unlisted unit gets no suffix.
                switch (usbDevice.myChannelInfo[0].channelUnit)
                {
                    case "Humidity":
                        alartKN = "%";
                        break;
                    case "Celsius":
                        alartKN = "°C";
                        break;
                    case "Fahrenheit":
                        alartKN = "°F";
                        break;
                    default:
                        alartKN = "";
                        break;
                }

                rptPrm[4].Values.Add(usbDevice.myChannelInfo[0].channelLA.ToString() + alartKN);
                rptPrm[5].Values.Add(usbDevice.myChannelInfo[0].channelHA.ToString() + alartKN);
            }
            else
            {
                rptPrm[4].Values.Add("No Alarm");
                rptPrm[5].Values.Add("No Alarm");
            }

            //******************* ProbeTemperature ***************
            if (usbDevice.myChannelInfo.Count > 1)
            {
                // The probe alarm columns are filled only when a second channel exists, and
                // PEXO-47 gets blanks even then. The second channel's high limit goes to ProbeHA
                // and its low limit to ProbeLA.
                if (usbDevice.deviceType == "PEXO-47")
                {
                    rptPrm[6].Values.Add(" ");
                    rptPrm[7].Values.Add(" ");
                }
                else
                {
                    if (usbDevice.myChannelInfo[1].hasAlarm)
                    {
                        String alartKN = "";
                        switch (usbDevice.myChannelInfo[1].channelUnit)
                        {
                            case "Humidity":
                                alartKN = "%";
                                break;
                            case "Celsius":
                                alartKN = "°C";
                                break;
                            case "Fahrenheit":
                                alartKN = "°F";
                                break;
                            default:
                                alartKN = "";
                                break;
                        }

                        rptPrm[6].Values.Add(usbDevice.myChannelInfo[1].channelHA.ToString() + alartKN);
                        rptPrm[7].Values.Add(usbDevice.myChannelInfo[1].channelLA.ToString() + alartKN);
                    }
                    else
                    {
                        rptPrm[6].Values.Add("No Alarm");
                        rptPrm[7].Values.Add("No Alarm");
                    }
                }
            }
            else
            {
                rptPrm[6].Values.Add(" ");
                rptPrm[7].Values.Add(" ");
            }

            /************* number of channel ****************/
            if (
                  usbDevice.deviceType == "PX27RTD" || usbDevice.deviceType == "PX27LN2" ||
                  usbDevice.deviceType == "27RTDRF" || usbDevice.deviceType == "27LN2RF" ||
                  usbDevice.deviceType == "27RTD8K" ||
                  usbDevice.deviceType == "27LN28K"
                  || usbDevice.deviceType == "PEXO-48"
                  || usbDevice.deviceType == "PEXO48RHBLE"
                  || usbDevice.deviceType == "PEXO20NEW"
                  || usbDevice.deviceType == "PEXO-48N_RTD2"
                  || usbDevice.deviceType == "PEXO48B"
                  || usbDevice.deviceType == "PEXO48T"
                  || usbDevice.deviceType == "PEXO-63"
                  || usbDevice.deviceType == "PEXO48LN2BLE"
                  || usbDevice.deviceType == "PEXO-20"
                  || usbDevice.deviceType == "PEXO-47"
                )
            {
                // NumofChannel comes from the device type list, not from myChannelInfo.Count, so a
                // listed type reports 2 whatever the channel list holds.
                rptPrm[8].Values.Add("2");
            }
            else
            {
                rptPrm[8].Values.Add("1");
            }

            /********** ControlCo **************/
            if (Main.ControlCo)
            {
                // ControlCo is taken from the static flag on Main at load time, not from the
                // device.
                rptPrm[9].Values.Add("True");
            }
            else
            {
                rptPrm[9].Values.Add("False");
            }

            /******** AutoStart **********/
            if (usbDevice.versionHasAutoStart)
            {
                // There are three outcomes: "Yes" or "No" when the device version supports auto
                // start, otherwise "Not support" whatever autoStart holds.
                if (usbDevice.autoStart)
                {
                    rptPrm[10].Values.Add("Yes");
                }
                else
                {
                    rptPrm[10].Values.Add("No");
                }
            }
            else
            {
                rptPrm[10].Values.Add("Not support");
            }

            //------ load data ------
            ReportDataSource rds = new ReportDataSource("DataSet1", listDev);
            // The names DataSet1 and DataSet2 must match the data set names inside the embedded
            // report. DataSet2 gives one row per channel.
            reportViewer1.LocalReport.DataSources.Add(rds);

            ReportDataSource rds2 = new ReportDataSource("DataSet2", usbDevice.myChannelInfo);
            reportViewer1.LocalReport.DataSources.Add(rds2);

            rds.Value = listDev;
            rds2.Value = usbDevice.myChannelInfo;
            reportViewer1.LocalReport.SetParameters(rptPrm);
            reportViewer1.LocalReport.EnableExternalImages = true; // load images
            reportViewer1.LocalReport.Refresh();
            reportViewer1.RefreshReport();

            //-----------------------------//
            reportViewer1.ZoomMode = ZoomMode.Percent;
            // Zoom is applied after RefreshReport, so the viewer shows the rendered report at
            // actual size.
            reportViewer1.ZoomPercent = 100;
            reportViewer1.ProcessingMode = ProcessingMode.Local;
        }
    }
}
