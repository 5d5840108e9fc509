/*
 * Builds RDLC reports from a USBDevice's channel data and then either prints them or saves them to
 * a file. Run picks an embedded report by printingType. ReportGraph, ReportSum and ReportData then
 * fill that report's parameters and data sources. Next, RunPrintDialog renders each page as an EMF
 * into m_streams, and PrintPage draws one page per print event. ExportData renders the data report
 * straight to a byte array in the format named by printingType, while ExportCsv writes the rows
 * itself. The channel name fields are shared state that each fill method recomputes from the
 * device type, with 'NoChannel' marking an absent channel.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Windows.Forms;

using Microsoft.Reporting.WinForms;
using System.Linq;
using System.Collections;

namespace Zalrorex
{
	/// <summary>
	/// Holds the rendered page streams, so Dispose closes them once printing is finished.
	/// </summary>
	class PrintingReport : IDisposable
	{
		USBDevice usbDevice;
		string printingType;
		List<ReportSum> listSum = new List<ReportSum>();
		GlobalFunction gf = new GlobalFunction();
		List<double> DataBrforeRemove = new List<double>();
		ReportSum rps;
		/// <summary>
		/// Index of the next page PrintPage will draw; Print resets it to zero before each job.
		/// </summary>
		private int m_currentPageIndex;
		/// <summary>
		/// One MemoryStream per rendered page, filled through CreateStream during Export and closed
		/// in Dispose.
		/// </summary>
		private IList<Stream> m_streams;
		LocalReport localReport;
		/// <summary>
		/// Rows for the data table and the CSV export; only the three-argument constructor sets it.
		/// </summary>
		List<dataChannel> listDataChannel;
		/// <summary>
		/// Column titles shared by the report parameters and the CSV header; the literal
		/// 'NoChannel' means the channel is not present.
		/// </summary>
		string channel1Name;
		public string channel2Name { get; private set; }
		string channel3Name;
		string channel4Name;
		public PrintingReport(string printType, USBDevice usbdevice, List<dataChannel> listData)
		{
			usbDevice = usbdevice;
			printingType = printType;
			listDataChannel = listData;
		}
		/// <summary>
		/// ReportData and ExportCsv read listDataChannel, which this constructor leaves null.
		/// </summary>
		public PrintingReport(string printType, USBDevice usbdevice)
		{
			usbDevice = usbdevice;
			printingType = printType;
		}
		/// <summary>
		/// Parameters and data sources must be set before RunPrintDialog renders, because rendering
		/// reads them. An unlisted printingType sets no report but still reaches RunPrintDialog.
		/// </summary>
		public void Run()
		{
			localReport = new LocalReport();
			localReport.EnableExternalImages = true;
			switch (printingType)
			{
				case "generalinfo":
					localReport.DataSources.Clear();
					localReport.ReportEmbeddedResource = "Zalrorex.GeneralInformation.rdlc";
					break;
				case "reportSum":
					localReport.DataSources.Clear();
					localReport.ReportEmbeddedResource = "Zalrorex.ReportSum.rdlc";
					ReportSum();
					break;
				case "fullReport":
					localReport.DataSources.Clear();
					localReport.ReportEmbeddedResource = "Zalrorex.ReportFull.rdlc";
					// Each part adds its own data source name (DataSet1 and DataSet3 from
					// ReportSum, DataSet2 from ReportData), and each SetParameters call sets only
					// the parameters it names, so the three calls do not replace one another.
					ReportGraph();
					ReportSum();
					ReportData();
					break;
				case "reportData":
					localReport.DataSources.Clear();
					localReport.ReportEmbeddedResource = "Zalrorex.ReportData.rdlc";
					ReportData();
					break;
				case "graphAndSum":
					localReport.DataSources.Clear();
					localReport.ReportEmbeddedResource = "Zalrorex.ReportGraphAndSum.rdlc";
					ReportGraph();
					ReportSum();
					break;
				case "graphAndData":
					localReport.DataSources.Clear();
					localReport.ReportEmbeddedResource = "Zalrorex.ReportGraphAndData.rdlc";
					ReportGraph();
					ReportData();
					break;
			}

			RunPrintDialog();
		}
		/// <summary>
		/// Renders the data report using printingType as the LocalReport render format, e.g. 'PDF'
		/// or 'EXCELOPENXML', and writes the bytes where the user chooses. Rendering happens before
		/// the dialog opens, so it runs even if the save is cancelled.
		/// </summary>
		public void ExportData()
		{
			localReport = new LocalReport();
			localReport.DataSources.Clear();
			localReport.ReportEmbeddedResource = "Zalrorex.ReportData.rdlc";
			ReportData();
			Byte[] mybytes = localReport.Render(printingType);

			SaveFileDialog saveDlg = new SaveFileDialog();

			// Only the file filter depends on the format; a name not listed leaves the dialog
			// without a filter.
			switch (printingType)
			{
				case "WORDOPENXML":
					saveDlg.Filter = "WORD (*.docx)|*.docx|All files (*.*)|*.*";
					break;
				case "EXCELOPENXML":
					saveDlg.Filter = "EXCEL (*.xlsx)|*.xlsx|All files (*.*)|*.*";
					break;
				case "PDF":
					saveDlg.Filter = "PDF (*.pdf)|*.pdf|All files (*.*)|*.*";
					break;
				case "CSV":
					saveDlg.Filter = "CSV (*.csv)|*.csv|All files (*.*)|*.*";
					break;
			}
			if (saveDlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				using (FileStream fs = File.Create(saveDlg.FileName, mybytes.Length, FileOptions.None))
				{
					fs.Write(mybytes, 0, mybytes.Length);
				}
				MessageBox.Show("Your file is saved successfully");
			}
		}
		/// <summary>
		/// Writes listDataChannel as comma-separated text with one header row. Channel names here
		/// are set by this method's own device lists, not by GetChannel1Name or GetChannel2Name.
		/// </summary>
		public void ExportCsv()
		{
			SaveFileDialog saveDlg = new SaveFileDialog();
			saveDlg.Filter = "CSV (*.csv)|*.csv|All files (*.*)|*.*";
			// A PEXO33N with PEXO33Nor set reports its first channel as probe temperature rather
			// than ambient temperature.
			if (usbDevice.deviceType == "PEXO33N" && usbDevice.PEXO33Nor)
			{
				channel1Name = "Probe Temperature";
			}
			else
			{
				channel1Name = "Ambient Temperature";
			}
			if (usbDevice.deviceType == "PX27RTD" || usbDevice.deviceType == "PX27LN2" || usbDevice.deviceType == "27RTDRF" ||
				usbDevice.deviceType == "27LN2RF" || usbDevice.deviceType == "27RTD8K" || usbDevice.deviceType == "27LN28K" ||
				usbDevice.deviceType == "PEXO-48" || usbDevice.deviceType == "PEXO-48N_RTD2" || usbDevice.deviceType == "PEXO48B" ||
				usbDevice.deviceType == "PEXO48LN2BLE")
			{
				channel2Name = "Probe Temperature";
			}
			else if (usbDevice.deviceType == "PEXO-20" || usbDevice.deviceType == "PEXO-47" || usbDevice.deviceType == "PEXO-59" ||
				usbDevice.deviceType == "PEXO-63" || usbDevice.deviceType == "PEXO48RHBLE" || usbDevice.deviceType == "PEXO20NEW")
			{
				channel2Name = "Humidity";
			}
			else
			{
				// 'NoChannel' later selects the single-value CSV layout.
				channel2Name = "NoChannel";
			}
			if (saveDlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				try
				{
					// Pexo35 gets a column for each channel whose Sensor is non-zero. For example,
					// Sensor values 1,0,2,0 give the header 'Channel1,Channel3' and rows built
					// from the first and third channels' data.
					if (usbDevice.deviceType == "Pexo35")
					{
						string title = "";
						for (int i = 0; i < usbDevice.myChannelInfo.Count; i++)
						{
							if (usbDevice.myChannelInfo[i].Sensor != 0)
							{
								title = title + "Channel" + (i + 1).ToString() + ",";
							}
						}
						// Drops the trailing comma the loop leaves behind.
						title = title.Remove(title.Length - 1, 1);
						using (var writer = new StreamWriter(saveDlg.FileName))
						{
							writer.WriteLine(string.Join(",", "No.", "Date time", title));
							string data = "";
							for (int i = 0; i < listDataChannel.Count; i++)
							{
								data = "";
								// Rows read only the first four channels, and channelData[i] has
								// to line up with listDataChannel[i].
								for (int j = 0; j < 4; j++)
								{
									if (usbDevice.myChannelInfo[j].Sensor != 0)
									{
										data = data + usbDevice.myChannelInfo[j].channelData[i] + ",";
									}
								}
								data = data.Remove(data.Length - 1, 1);
								writer.WriteLine(string.Join(",", listDataChannel[i].rownumber.ToString(), listDataChannel[i].mytime, data));
							}
						}
					}
					else
					{
						// Other devices write one or two value columns, taken from valuebyTimeC1
						// and valuebyTimeC2 of each row.
						if (channel2Name == "NoChannel")
						{
							using (var writer = new StreamWriter(saveDlg.FileName))
							{
								writer.WriteLine(string.Join(",", "No.", "Date time", channel1Name));
								foreach (var element in listDataChannel)
								{
									writer.WriteLine(string.Join(",", element.rownumber.ToString(), element.mytime, element.valuebyTimeC1));
								}
							}
						}
						else
						{
							using (var writer = new StreamWriter(saveDlg.FileName))
							{
								writer.WriteLine(string.Join(",", "No.", "Date time", channel1Name, channel2Name));
								foreach (var element in listDataChannel)
								{
									writer.WriteLine(string.Join(",", element.rownumber.ToString(),
										element.mytime, element.valuebyTimeC1, element.valuebyTimeC2));
								}
							}

						}
					}
					MessageBox.Show("Your file is saved successfully");
				}
				catch (Exception ex)
				{
					// Any exception from the writing above is shown as a message, and the success
					// message is skipped.
					MessageBox.Show(ex.Message);
				}
			}
		}
		/// <summary>
		/// Rendering has to come first, because Print relies on the page streams that Export fills.
		/// </summary>
		private void RunPrintDialog()
		{
			Export(localReport);
			Print();
		}
		private void Print()
		{
			// Stops when the render produced no pages.
			if (m_streams == null || m_streams.Count == 0)
				throw new Exception("Error: no stream to print.");

			PrintDocument printDoc = new PrintDocument();
			if (!printDoc.PrinterSettings.IsValid)
				throw new Exception("Error: cannot find the default printer.");

			// PrintPage is raised once per page and advances m_currentPageIndex. The index is
			// reset here so that printing the same report again starts at page one.
			printDoc.PrintPage += new PrintPageEventHandler(PrintPage);
			m_currentPageIndex = 0;
			PrintDialog printDlg = new PrintDialog();
			printDlg.AllowCurrentPage = true;
			printDlg.AllowSelection = false;
			printDlg.AllowSomePages = false;
			PrinterSettings setting = new PrinterSettings();
			printDlg.Document = printDoc;
			// The job is printed only when the user confirms; if the dialog is cancelled, the
			// streams stay open until Dispose.
			if (printDlg.ShowDialog() == DialogResult.OK)
			{
				printDoc.Print();
				return;
			}
		}
		// Handler for PrintPageEvents
		private void PrintPage(object sender, PrintPageEventArgs ev)
		{

			// Each stream holds one EMF page, already rewound by Export. Graphics coordinates
			// start at the printable area, so subtracting the hard margins below lets the image
			// cover the whole sheet.
			Metafile pageImage = new Metafile(m_streams[m_currentPageIndex]);

			// Adjust rectangular area with printer margins.
			Rectangle adjustedRect = new Rectangle(

				ev.PageBounds.Left - (int)ev.PageSettings.HardMarginX,
				ev.PageBounds.Top - (int)ev.PageSettings.HardMarginY,
				ev.PageBounds.Width,
				ev.PageBounds.Height);
			// Draw a white background for the report
			ev.Graphics.FillRectangle(Brushes.White, adjustedRect);

			// Draw the report content
			ev.Graphics.DrawImage(pageImage, adjustedRect);
			// The metafile is disposed right after drawing, while the stream it read stays in
			// m_streams until Dispose.
			pageImage.Dispose();

			// Prepare for the next page. Make sure we haven't hit the end.
			m_currentPageIndex++;
			// With three pages, successive events draw indexes 0, 1 and 2, and the third event
			// sets HasMorePages to false.
			ev.HasMorePages = (m_currentPageIndex < m_streams.Count);
		}
		/// <summary>
		/// Renders the report as EMF images on a letter-size page with quarter-inch margins; the
		/// Image renderer calls CreateStream once for each page it emits.
		/// </summary>
		private void Export(LocalReport report)
		{
			string deviceInfo =
			   @"<DeviceInfo>
                <OutputFormat>EMF</OutputFormat>
                <PageWidth>8.5in</PageWidth>
                <PageHeight>11in</PageHeight>
                <MarginTop>0.25in</MarginTop>
                <MarginLeft>0.25in</MarginLeft>
                <MarginRight>0.25in</MarginRight>
                <MarginBottom>0.25in</MarginBottom>
            </DeviceInfo>";

			Warning[] warnings;
			// A fresh list for each render, so pages from an earlier Export are not printed again.
			m_streams = new List<Stream>();
			report.Render("Image", deviceInfo, CreateStream, out warnings);
			// Rewinds each stream so the Metafile in PrintPage reads from the start.
			foreach (Stream stream in m_streams)
				stream.Position = 0;
		}
		/// <summary>
		/// Callback for LocalReport.Render. The name, extension, encoding and mime type are not
		/// used, and each call gets a new in-memory stream.
		/// </summary>
		private Stream CreateStream(string name, string fileNameExtension,
			 Encoding encoding, string mimeType, bool willSeek)
		{
			Stream stream = new MemoryStream();
			m_streams.Add(stream);
			return stream;
		}
		private void ReportGraph()
		{
			// This only points the report at Documents\Zalrorex2\graph.Bmp, so the bitmap must
			// already be written before rendering.
			string imagepath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\Zalrorex2\\graph.Bmp";

			// The file: prefix turns the local path into a URI, which the report may load because
			// Run sets EnableExternalImages.
			ReportParameter param1 = new ReportParameter("ImagePath", "file:\\" + imagepath);
			localReport.SetParameters(param1);
		}

		/// <summary>
		/// Supplies DataSet1 (the device itself, as a one-item list), DataSet3 (its channel list)
		/// and the summary parameters.
		/// </summary>
		private void ReportSum()
		{
			List<USBDevice> usbdevlist = new List<USBDevice>();
			usbdevlist.Add(usbDevice);
			ReportDataSource datasource = new ReportDataSource("DataSet1", usbdevlist);
			localReport.DataSources.Add(datasource);
			datasource.Value = usbdevlist;
			// Slot 5, NumofData, is filled further down, and only when some channel has a non-zero
			// Sensor.
			ReportParameter[] param = new ReportParameter[8];
			param[0] = new ReportParameter("Duration");
			param[1] = new ReportParameter("Interval");
			param[2] = new ReportParameter("Timezone");
			param[3] = new ReportParameter("Unit");
			param[4] = new ReportParameter("Memsize");
			param[6] = new ReportParameter("ControlCo");
			param[7] = new ReportParameter("AutoStart");
			// ControlCo comes from a static flag on Main, not from the device.
			if (Main.ControlCo)
			{
				param[6].Values.Add("True");
			}
			else
			{
				param[6].Values.Add("False");
			}

			// For example, durationDay 2 and durationHour 5 give '2 day(s) 5 hour(s)', and an
			// interval of 0 h, 15 min, 0 s gives '0h:15m:0s'.
			string totaltimeChannel = usbDevice.durationDay.ToString() + " day(s) " + usbDevice.durationHour.ToString() + " hour(s)";
			string interval = usbDevice.intervalHour.ToString() + "h:" + usbDevice.intervalMin.ToString() + "m:" + usbDevice.intervalSec.ToString() + "s";
			param[0].Values.Add(totaltimeChannel);
			param[1].Values.Add(interval);
			// FindSystemTimeZoneById throws if timezoneID is not a zone known to the system.
			param[2].Values.Add(TimeZoneInfo.FindSystemTimeZoneById(usbDevice.timezoneID).ToString());
			// A blank unit stays unless some channel has Sensor equal to 1; the first such
			// channel's unit then replaces it.
			param[3].Values.Add(" ");
			for (int i = 0; i < usbDevice.myChannelInfo.Count; i++)
			{
				if (usbDevice.myChannelInfo[i].Sensor == 1)
				{
					param[3].Values[0] = usbDevice.myChannelInfo[i].channelUnit;
					break;
				}
			}
			// Memsize is a fixed description chosen by device type; unlisted types get a blank.
			if (usbDevice.deviceType == "PX27RTD" || usbDevice.deviceType == "PX27LN2" ||
				usbDevice.deviceType == "PX27RTD" || usbDevice.deviceType == "PX27LN2" ||
				usbDevice.deviceType == "27RTDRF" || usbDevice.deviceType == "27LN2RF")
			{
				param[4].Values.Add("64k data Thermistor, 64k data RTD");
			}
			else if (usbDevice.deviceType == "PEXO33N" ||
				usbDevice.deviceType == "PEXO-41" ||
				usbDevice.deviceType == "PEXO-65" ||
				usbDevice.deviceType == "PEXO-65N" ||
				usbDevice.deviceType == "PEXO-45" ||
				usbDevice.deviceType == "PEXO-53A" ||
				usbDevice.deviceType == "PEXO-57")
			{
				param[4].Values.Add("8k data Thermistor");
			}
			else if (usbDevice.deviceType == "PEXO-47" || usbDevice.deviceType == "PEXO-48" ||
				usbDevice.deviceType == "PEXO48RHBLE" || usbDevice.deviceType == "PEXO-48N_RTD2" || usbDevice.deviceType == "PEXO-59" ||
				usbDevice.deviceType == "PEXO-59T" || usbDevice.deviceType == "PEXO48T" ||
				usbDevice.deviceType == "PEXO65LN" || usbDevice.deviceType == "PEXO65LN2")
			{
				param[4].Values.Add("8k data per channel");
			}
			else if (usbDevice.deviceType == "PEXO-20" || usbDevice.deviceType == "PEXO48B" ||
				usbDevice.deviceType == "PEXO-63" || usbDevice.deviceType == "PEXO48LN2BLE" || usbDevice.deviceType == "PEXO20NEW")
			{
				param[4].Values.Add("32k data per channel");
			}
			else if (usbDevice.deviceType == "27RTD8K" || usbDevice.deviceType == "27LN28K")
			{
				param[4].Values.Add("8k data Thermistor, 8k data RTD");
			}
			else if (usbDevice.deviceType == "PEXO-64")
			{
				param[4].Values.Add("2k data Thermistor");
			}
			else if (usbDevice.deviceType == "Pexo35")
			{
				param[4].Values.Add("32k data per 4 channel");
			}
			else
			{
				param[4].Values.Add(" ");
			}
			// The record count is taken from the first channel with a non-zero Sensor.
			for (int i = 0; i < usbDevice.myChannelInfo.Count; i++)
			{
				if (usbDevice.myChannelInfo[i].Sensor != 0)
				{
					param[5] = new ReportParameter("NumofData", usbDevice.myChannelInfo[i].channelData.Count.ToString());
					break;
				}
			}
			// Versions without the auto-start flag show 'Not support', and autoStart is not read
			// for them.
			if (usbDevice.versionHasAutoStart)
			{
				if (usbDevice.autoStart)
				{
					param[7].Values.Add("Yes");
				}
				else
				{
					param[7].Values.Add("No");
				}
			}
			else
			{
				param[7].Values.Add("Not support");
			}
			localReport.SetParameters(param);
			channel1Name = GetChannel1Name(usbDevice.deviceType);
			channel2Name = GetChannel2Name(usbDevice.deviceType);
			// Channels 3 and 4 are named only for Pexo35, which needs at least four entries in
			// myChannelInfo.
			if (usbDevice.deviceType == "Pexo35")
			{
				if (usbDevice.myChannelInfo[2].Sensor != 0)
				{
					channel3Name = usbDevice.myChannelInfo[2].channelName;

				}
				else
				{
					channel3Name = "NoChannel";
				}
				if (usbDevice.myChannelInfo[3].Sensor != 0)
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
			// For PEXO-20, the second channel's data is copied to DataBrforeRemove, filtered by
			// RemoveAll and then restored from that copy, so the list holds its original values
			// when DataSet3 is added below.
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
			ReportDataSource datasource2 = new ReportDataSource("DataSet3", usbDevice.myChannelInfo);
			localReport.DataSources.Add(datasource2);
		}
		/// <summary>
		/// Supplies DataSet2 from listDataChannel, plus nine parameters: four channel names, the
		/// serial number and the alarm limits for the first two channels.
		/// </summary>
		public void ReportData()
		{
			channel1Name = GetChannel1Name(usbDevice.deviceType);
			channel2Name = GetChannel2Name(usbDevice.deviceType);
			if (usbDevice.deviceType == "Pexo35")
			{
				if (usbDevice.myChannelInfo[2].Sensor != 0)
				{
					channel3Name = usbDevice.myChannelInfo[2].channelName;
				}
				else
				{
					channel3Name = "NoChannel";
				}
				if (usbDevice.myChannelInfo[3].Sensor != 0)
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
			ReportParameter[] param = new ReportParameter[9];
			param[0] = new ReportParameter("Channel1Name", channel1Name);
			param[1] = new ReportParameter("Channel2Name", channel2Name);
			param[2] = new ReportParameter("lowAlarmC1");
			param[3] = new ReportParameter("highAlarmC1");
			param[4] = new ReportParameter("lowAlarmC2");
			param[5] = new ReportParameter("highAlarmC2");
			param[6] = new ReportParameter("SerialNumber", usbDevice.serialNumber);
			param[7] = new ReportParameter("Channel3Name", channel3Name);
			param[8] = new ReportParameter("Channel4Name", channel4Name);
			// Without an alarm, the limits default to -10000 and 10000.
			if (usbDevice.myChannelInfo[0].hasAlarm)
			{
				param[2].Values.Add(usbDevice.myChannelInfo[0].channelLA.ToString());
				param[3].Values.Add(usbDevice.myChannelInfo[0].channelHA.ToString());
			}
			else
			{
				param[2].Values.Add("-10000");
				param[3].Values.Add("10000");
			}
			// Channel 2 limits are read only when that channel exists; otherwise the same defaults
			// are used and myChannelInfo[1] is not accessed.
			if (channel2Name != "NoChannel")
			{
				if (usbDevice.myChannelInfo[1].hasAlarm)
				{
					param[4].Values.Add(usbDevice.myChannelInfo[1].channelLA.ToString());
					param[5].Values.Add(usbDevice.myChannelInfo[1].channelHA.ToString());
				}
				else
				{
					param[4].Values.Add("-10000");
					param[5].Values.Add("10000");
				}
			}
			else
			{
				param[4].Values.Add("-10000");
				param[5].Values.Add("10000");
			}
			ReportDataSource datasource = new ReportDataSource("DataSet2", listDataChannel);
			localReport.DataSources.Add(datasource);

			localReport.SetParameters(param);


		}
		/// <summary>
		/// The result depends on usbDevice.deviceType and, for PEXO-63, on pexo63Type through the
		/// two Check helpers. Probe types are tested before humidity types.
		/// </summary>
		private string GetChannel2Name(string devType)
		{
			if (usbDevice.deviceType == "PX27RTD" || usbDevice.deviceType == "PX27LN2" ||
				usbDevice.deviceType == "27RTDRF" || usbDevice.deviceType == "27LN2RF" ||
				usbDevice.deviceType == "27RTD8K" || usbDevice.deviceType == "27LN28K" ||
				usbDevice.deviceType == "PEXO-48" || usbDevice.deviceType == "PEXO-48N_RTD2" ||
				usbDevice.deviceType == "PEXO48B" || CheckPexo63ProbeSensor() ||
				usbDevice.deviceType == "PEXO65LN" || usbDevice.deviceType == "PEXO65LN2" ||
				usbDevice.deviceType == "PEXO48LN2BLE")
			{
				return "Probe Temperature";
			}
			else if (usbDevice.deviceType == "PEXO-20" || usbDevice.deviceType == "PEXO-47" || usbDevice.deviceType == "PEXO-59" ||
				CheckPexo63HasHumidSensor() || usbDevice.deviceType == "PEXO48RHBLE" || usbDevice.deviceType == "PEXO20NEW")
			{
				return "Humidity";
			}
			else if (usbDevice.deviceType == "Pexo35")
			{
				// Pexo35 uses the channel's own name when its Sensor is non-zero.
				if (usbDevice.myChannelInfo[1].Sensor != 0)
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
		/// True only for a PEXO-63 whose pexo63Type is one of the four humidity configurations
		/// listed.
		/// </summary>
		public bool CheckPexo63HasHumidSensor()
		{
			bool ret = false;
			if (usbDevice.deviceType == "PEXO-63")
			{
				if (usbDevice.pexo63Type == (int)PEXO63RHICONST.TEMPERATURE_HUMIDITY ||
				   usbDevice.pexo63Type == (int)PEXO63RHICONST.TEMPERATURE_HUMIDITY_PROBE_INT ||
				   usbDevice.pexo63Type == (int)PEXO63RHICONST.TEMPERATURE_HUMIDITY_PROBE_EXT ||
				   usbDevice.pexo63Type == (int)PEXO63RHICONST.RH_PROBE_TEMPERATURE)
				{
					ret = true;
				}
			}
			return ret;
		}
		/// <summary>
		/// A PEXO-63 with a probe configuration is labelled 'Probe temperature' with a lower-case
		/// t, unlike the other labels.
		/// </summary>
		private string GetChannel1Name(string devType)
		{
			if (usbDevice.deviceType == "PEXO33N" && usbDevice.PEXO33Nor)
			{
				return "Probe Temperature";
			}
			else if (usbDevice.deviceType == "PEXO-63")
			{
				if (usbDevice.pexo63Type == (int)PEXO63RHICONST.TEMPERATURE_HUMIDITY_PROBE_INT ||
					usbDevice.pexo63Type == (int)PEXO63RHICONST.TEMPERATURE_HUMIDITY_PROBE_EXT ||
					usbDevice.pexo63Type == (int)PEXO63RHICONST.RH_PROBE_TEMPERATURE)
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
				if (usbDevice.myChannelInfo[0].Sensor != 0)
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
		/// True only for a PEXO-63 whose pexo63Type is one of the three probe configurations
		/// listed.
		/// </summary>
		private bool CheckPexo63ProbeSensor()
		{
			bool ret = false;
			if (usbDevice.deviceType == "PEXO-63")
			{
				if (usbDevice.pexo63Type == (int)PEXO63RHICONST.TEMPERATURE_PROBE ||
				   usbDevice.pexo63Type == (int)PEXO63RHICONST.TEMPERATURE_REMOTE_PROBE_EXT ||
				   usbDevice.pexo63Type == (int)PEXO63RHICONST.TEMPERATURE_PROBE_HUMIDITY_PROBE)
				{
					ret = true;
				}
			}
			return ret;
		}
		/// <summary>
		/// Closes every page stream and clears m_streams, so a second call does nothing and a later
		/// Print throws for lack of pages.
		/// </summary>
		public void Dispose()
		{
			if (m_streams != null)
			{
				foreach (Stream stream in m_streams)
					stream.Close();
				m_streams = null;
			}
		}
	}

}
