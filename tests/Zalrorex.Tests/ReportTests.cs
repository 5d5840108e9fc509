/*
 * Checks report previews and exports from the GeneralInformation and Graph screens by reading the
 * text they produce. Capture queues a handler for the next window: it records the title and the
 * single text box's content, then closes the window. It must be queued before each command. In
 * previews, the text after the title line starts with the report definition's name, then fields
 * and rows separated by CRLF and tabs. Exported files use LF instead.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Xunit;

namespace Zalrorex.Tests
{
    /// <summary>
    /// Report previews and exports, through the report stand-in.
    /// </summary>
    public class ReportTests
    {
        /// <summary>
        /// Answers the next report window with the text its viewer shows, after its title.
        /// </summary>
        static void Capture(List<string> shown)
        {
            // The title and the viewer text are joined with "\n", so the title is everything
            // before the first newline.
            Ui.Answer(form =>
            {
                shown.Add(form.Text + "\n" + Ui.Find<TextBox>(form).Single().Text);
                form.Close();
                return true;
            });
        }

        [Fact]
        public void LoggerInformationPrintShowsTheLoggerRead()
        {
            Ui.Connect();
            List<string> shown = new List<string>();
            Ui.Run(() =>
            {
                GeneralInformation form = Ui.Show(new GeneralInformation());
                // Selects the LN2 logger and reads it before printing, so the report shows that
                // logger's settings.
                Ui.Get<ComboBox>(form, "cbDeviceList").SelectedIndex = 1;
                Ui.Get<Button>(form, "btnRead").PerformClick();
                Capture(shown);
                Ui.Get<Button>(form, "btnPrint").PerformClick();
            });
            string report = shown.Single();
            Assert.Contains("Duration: 30 day(s) 0h:0m\r\nInterval: 0h:1m:0s\r\n", report);
            Assert.Contains("AmbientLowAlarm: 18°C\r\nAmbientHighAlarm: 25°C\r\nProbeHA: -185°C\r\nProbeLA: -200°C\r\nNumofChannel: 2\r\nControlCo: False\r\nAutoStart: No", report);
            Assert.Contains("\r\nL261200107\tPEXO-48\tLN2 dewar 3", report);
            Assert.Contains("\r\nAmbient Temperature\tCelsius\t18\t25\t", report);
            Assert.Contains("\r\nProbe Temperature\tCelsius\t-200\t-185\t", report);
        }

        [Fact]
        public void GraphReportPreviewsShowTheirReport()
        {
            string path = Records.Write(Records.Pexo20());
            // The previews save the graph image at this path; deleting it first shows that the
            // image checked at the end was written anew.
            string image = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Zalrorex2", "graph.Bmp");
            File.Delete(image);
            List<string> shown = new List<string>();
            Ui.Run(() =>
            {
                Graph graph = GraphTests.Open(path, out Chart chart);
                foreach (string item in new[] { "reportSummaryToolStripMenuItem", "dataToolStripMenuItem1", "reportGraphAndSummayToolStripMenuItem", "graphAndDataToolStripMenuItem1", "fullToolStripMenuItem" })
                {
                    Capture(shown);
                    GraphTests.Menu(graph, item);
                }
            });
            // Titles must appear in the same order as the menu items.
            Assert.Equal(new[] { "Summary", "View data", "Graph and Summary", "Graph and Data", "Summary and Data" }, shown.Select(s => s.Split('\n')[0]));
            string[] reports = { "ReportSum", "ReportData", "ReportGraphAndSum", "ReportGraphAndData", "ReportFull" };
            for (int i = 0; i < 5; i++)
                Assert.StartsWith("Zalrorex." + reports[i] + ".rdlc\r\n", shown[i].Substring(shown[i].IndexOf('\n') + 1));
            string summary = "Duration: 30 day(s) 0 hour(s)\r\nInterval: 0h:5m:0s\r\n";
            string data = "SerialNumber: H261100042\r\n";
            // A row is number, date and time, temperature and humidity, separated by tabs.
            string row = "\r\n3\t12/01/2026 08:15:00\t8.5\t62\t";
            Assert.Contains(summary, shown[0]);
            Assert.Contains("Memsize: 32k data per channel\r\nNumofData: 12\r\n", shown[0]);
            // The summary report must leave out the data header.
            Assert.DoesNotContain(data, shown[0]);
            Assert.Contains(data, shown[1]);
            // Exactly twelve dated lines, one per reading.
            Assert.Equal(12, shown[1].Split('\n').Count(l => l.Contains("/2026 ")));
            Assert.Contains(row, shown[1]);
            Assert.Contains("ImagePath: file:\\", shown[2]);
            Assert.Contains(summary, shown[2]);
            Assert.Contains(row, shown[3]);
            Assert.Contains(summary, shown[4]);
            Assert.Contains(row, shown[4]);
            using (Bitmap bmp = new Bitmap(image))
            {
                // The saved image must be taller than it is wide and contain more than 100 blue
                // pixels, as counted by GraphTests.Pixels.
                Assert.True(bmp.Height > bmp.Width);
                Assert.True(GraphTests.Pixels(bmp, Color.Blue) > 100);
            }
        }

        [Fact]
        public void ExportDataWritesTheChosenFiles()
        {
            string path = Records.Write(Records.Pexo20());
            string[] files = new[] { ".xlsx", ".pdf", ".docx", ".csv" }.Select(e => Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + e)).ToArray();
            Ui.Run(() =>
            {
                Graph graph = GraphTests.Open(path, out Chart chart);
                string[] items = { "excelToolStripMenuItem", "pDFToolStripMenuItem", "wordToolStripMenuItem", "cSVToolStripMenuItem" };
                for (int i = 0; i < 4; i++)
                {
                    Ui.AnswerFile(files[i]);
                    GraphTests.Menu(graph, items[i]);
                }
                Assert.Equal(Enumerable.Repeat("Your file is saved successfully", 4), Ui.Messages);
            });
            // The first three exports must all begin with the ReportData definition followed by
            // LF.
            foreach (string file in files.Take(3))
            {
                string text = File.ReadAllText(file);
                Assert.StartsWith("Zalrorex.ReportData.rdlc\n", text);
                Assert.Contains("\n3\t12/01/2026 08:15:00\t8.5\t62\t", text);
            }
            string[] csv = File.ReadAllLines(files[3]);
            Assert.Equal("No.,Date time,Ambient Temperature,Humidity", csv[0]);
            // One header line plus twelve data rows.
            Assert.Equal(13, csv.Length);
            Assert.Equal("3,12/01/2026 08:15:00,8.5,62", csv[3]);
        }
    }
}
