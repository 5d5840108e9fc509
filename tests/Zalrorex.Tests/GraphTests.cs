/*
 * Tests the main window and the Graph child it opens for a saved record, and holds the helpers
 * ChartTests uses. Open starts Main on a path and returns its single MDI child with chart1, and
 * Menu clicks a tool strip item by name and pumps messages. Image and Pixels render the chart to a
 * bitmap and count the pixels of one exact colour. Dialogs are answered by handlers queued with
 * Ui.Answer or Ui.AnswerFile before the command that opens them, and shown messages are read from
 * Ui.Messages. Each test writes its own record file, mostly from Records.Pexo20, sometimes after
 * changing it.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Xunit;

namespace Zalrorex.Tests
{
    public class GraphTests
    {
        /// <summary>
        /// Starts Main on a saved record, as the command line does, and returns the Graph it opens.
        /// </summary>
        internal static Graph Open(string path, out Chart chart)
        {
            // Main gets the path as it would from the command line and must open exactly one
            // Graph; Single throws on none or several.
            Main main = Ui.Show(new Main(path));
            Graph graph = (Graph)main.MdiChildren.Single();
            chart = Ui.Get<Chart>(graph, "chart1");
            return graph;
        }

        internal static void Menu(Form form, string item)
        {
            // PerformClick runs the item's handler, and DoEvents then processes the messages
            // posted meanwhile, before the test reads the result.
            Ui.Get<ToolStripItem>(form, item).PerformClick();
            Application.DoEvents();
        }

        internal static Bitmap Image(Chart chart)
        {
            MemoryStream stream = new MemoryStream();
            // PNG is lossless, so the decoded bitmap keeps the exact colours that Pixels matches.
            chart.SaveImage(stream, ImageFormat.Png);
            return new Bitmap(stream);
        }

        internal static int Pixels(Bitmap bmp, Color color)
        {
            // Counts only the pixels whose ARGB equals the colour's, alpha included, so
            // anti-aliased shades are left out. GetPixel is called once per pixel, width × height
            // times.
            return Enumerable.Range(0, bmp.Width).Sum(x => Enumerable.Range(0, bmp.Height).Count(y => bmp.GetPixel(x, y).ToArgb() == color.ToArgb()));
        }

        [Fact]
        public void MainOpensARecordInAGraph()
        {
            string path = Records.Write(Records.Pexo20());
            Ui.Run(() =>
            {
                // Started without a path, Main opens the record through its Open menu item, which
                // receives the file name queued just before.
                Main main = Ui.Show(new Main());
                Ui.AnswerFile(path);
                Menu(main, "openToolStripMenuItem");
                Graph graph = (Graph)main.MdiChildren.Single();
                Chart chart = Ui.Get<Chart>(graph, "chart1");
                Assert.Equal(FormWindowState.Maximized, graph.WindowState);
                // The chart must start below the toolbar and not be covered by it.
                Assert.True(chart.Top >= Ui.Get<ToolStrip>(graph, "toolStrip1").Bottom);
                Assert.EndsWith(path, graph.Text);
                Assert.Equal(Records.Temperatures, chart.Series["Ambient Temperature"].Points.Select(p => p.YValues[0]));
                Assert.Equal(Records.Humidity, chart.Series["Humidity"].Points.Select(p => p.YValues[0]));
                // Humidity is plotted on the secondary Y axis, and the temperature alarm lines are
                // flat at 8 above and 2 below.
                Assert.Equal(AxisType.Secondary, chart.Series["Humidity"].YAxisType);
                Assert.All(chart.Series["Max alarm Ambient Temperature"].Points, p => Assert.Equal(8, p.YValues[0]));
                Assert.All(chart.Series["Min alarm Ambient Temperature"].Points, p => Assert.Equal(2, p.YValues[0]));
                // The first reading plots at 8:05 on 1 December, in the record's own zone, which
                // ChangeTimeZoneReplotsTheTimes shows to be Europe/Paris.
                Assert.Equal(new DateTime(2026, 12, 1, 8, 5, 0), DateTime.FromOADate(chart.Series[0].Points[0].XValue));
                Assert.Equal("Zalrorex 2 Data Logger", chart.Titles[0].Text);
                Assert.StartsWith("Logger: H261100042, Type: EDL-RH", chart.Titles[1].Text);
                Assert.Equal(5.25, graph.getUSBDevice().myChannelInfo[0].medianValue);
                // Blue and green are the colours of the two channels, as CancelKeepsTheColours
                // checks, so each line must draw more than 100 pixels.
                Assert.True(Pixels(Image(chart), Color.Blue) > 100);
                Assert.True(Pixels(Image(chart), Color.Green) > 100);
            });
        }

        [Fact]
        public void OpeningAnUnreadableFileGivesAMessage()
        {
            string path = Path.GetTempFileName();
            // Text that is no record: opening it must give exactly one message and leave no Graph
            // open.
            File.WriteAllText(path, "not a record");
            Ui.Run(() =>
            {
                Main main = Ui.Show(new Main());
                Ui.AnswerFile(path);
                Menu(main, "openToolStripMenuItem");
                Assert.Single(Ui.Messages);
                Assert.Empty(main.MdiChildren);
            });
        }
    
        /// <summary>
        /// Fills a dialog's text box and confirms with btnOK; called from inside Ui.Answer
        /// handlers.
        /// </summary>
        static void Type(Form dialog, string box, string text)
        {
            Ui.Get<TextBox>(dialog, box).Text = text;
            Ui.Get<Button>(dialog, "btnOK").PerformClick();
        }

        [Fact]
        public void ChangeColorRecoloursTheChosenChannel()
        {
            string path = Records.Write(Records.Pexo20());
            Ui.Run(() =>
            {
                Graph graph = Open(path, out Chart chart);
                Color picked = Color.Empty;
                // Both handlers are queued before tsColor is clicked. The first answers the
                // channel colour dialog, whose second label must read Humidity, and clicks its
                // second unnamed button, which is expected to open the colour dialog that the
                // second handler answers. btnOK follows only once that dialog has closed.
                Ui.Answer(dialog =>
                {
                    Assert.Equal("Humidity", Ui.Find<Label>(dialog).ElementAt(1).Text);
                    Ui.Find<Button>(dialog).Where(b => b.Name == "").ElementAt(1).PerformClick();
                    Ui.Get<Button>(dialog, "btnOK").PerformClick();
                    return true;
                });
                Ui.Answer(colorDialog =>
                {
                    // The swatches of the colour dialog are controls of type SmallColorControl.
                    // The sixth swatch's colour is read from its internalcolor field, and its
                    // protected OnClick is invoked through reflection to select it.
                    Control swatch = Ui.Find<Control>(colorDialog).Where(c => c.GetType().Name == "SmallColorControl").ElementAt(5);
                    picked = (Color)Ui.Get(swatch, "internalcolor");
                    swatch.GetType().GetMethod("OnClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(swatch, new object[] { EventArgs.Empty });
                    Ui.Find<Button>(colorDialog).First(b => b.Text == "OK").PerformClick();
                    return true;
                });
                Menu(graph, "tsColor");
                // Only the second series changes colour. It is compared as ARGB, because a named
                // Color does not equal the same colour built from values.
                Assert.Equal(Color.Blue, chart.Series[0].Color);
                Assert.Equal(picked.ToArgb(), chart.Series[1].Color.ToArgb());
            });
        }

        [Fact]
        public void CancelKeepsTheColours()
        {
            string path = Records.Write(Records.Pexo20());
            Ui.Run(() =>
            {
                Graph graph = Open(path, out Chart chart);
                // No answer is queued for the dialog, so it is expected to end without OK, leaving
                // both series blue and green.
                Menu(graph, "tsColor");
                Assert.Equal(new[] { Color.Blue, Color.Green }, chart.Series.Take(2).Select(s => s.Color));
            });
        }

        [Fact]
        public void EditTitleSetsTheChartTitle()
        {
            string path = Records.Write(Records.Pexo20());
            Ui.Run(() =>
            {
                Graph graph = Open(path, out Chart chart);
                // The text typed into txtTitle replaces the first chart title, leaves the logger
                // subtitle as it was, and is stored in the record as graphTitle.
                Ui.Answer(dialog => { Type(dialog, "txtTitle", "Cold room week 49"); return true; });
                Menu(graph, "tsGraphTitle");
                Assert.Equal("Cold room week 49", chart.Titles[0].Text);
                Assert.StartsWith("Logger: H261100042", chart.Titles[1].Text);
                Assert.Equal("Cold room week 49", graph.getUSBDevice().graphTitle);
            });
        }

        [Fact]
        public void EditCommentIsSavedWithTheRecord()
        {
            string path = Records.Write(Records.Pexo20());
            Ui.Run(() =>
            {
                Graph graph = Open(path, out Chart chart);
                Ui.Answer(dialog => { Type(dialog, "txtComment", "checked by QA"); return true; });
                Menu(graph, "tsComment");
                // No file answer is queued, so the save writes to the opened path, and that same
                // file is read again after Ui.Run.
                Menu(graph, "saveToolStripMenuItem1");
                Assert.Equal(new[] { "Your file is saved successfully" }, Ui.Messages);
            });
            Assert.Equal("checked by QA", new GlobalFunction().ReadFromJsonFile<USBDevice>(path).graphComment);
        }

        [Fact]
        public void ShowHideSeriesHidesTheUncheckedSeries()
        {
            string path = Records.Write(Records.Pexo20());
            Ui.Run(() =>
            {
                Graph graph = Open(path, out Chart chart);
                Ui.Answer(dialog =>
                {
                    CheckedListBox list = Ui.Get<CheckedListBox>(dialog, "clbSeries");
                    Assert.Equal(chart.Series.Select(s => s.Name), list.Items.Cast<string>());
                    // The dialog lists every series by name in chart order, with the third and
                    // fourth unchecked at first. After OK, each series' Enabled follows its box,
                    // so unchecking the first hides only that series.
                    Assert.Equal(new[] { true, true, false, false, true, true }, Enumerable.Range(0, list.Items.Count).Select(list.GetItemChecked));
                    list.SetItemChecked(0, false);
                    Ui.Get<Button>(dialog, "btnOK").PerformClick();
                    return true;
                });
                Menu(graph, "showHideToolStripMenuItem");
                Assert.Equal(new[] { false, true, false, false, true, true }, chart.Series.Select(s => s.Enabled));
            });
        }

        [Fact]
        public void ChangeTimeZoneReplotsTheTimes()
        {
            string path = Records.Write(Records.Pexo20());
            // A second record in America/New_York is opened in the same Main first. The dialog
            // reached from the first graph's menu must still show that graph's own Europe/Paris
            // zone.
            USBDevice newYork = Records.Pexo20();
            newYork.timezoneID = "America/New_York";
            string other = Records.Write(newYork);
            Ui.Run(() =>
            {
                Graph graph = Open(path, out Chart chart);
                Ui.AnswerFile(other);
                Menu((Form)graph.MdiParent, "openToolStripMenuItem");
                // Zones are compared by display name, so any id the record stores for London's
                // zone passes.
                string london = TimeZoneInfo.FindSystemTimeZoneById("Europe/London").DisplayName;
                Ui.Answer(dialog =>
                {
                    ComboBox zones = Ui.Get<ComboBox>(dialog, "cbTimezone");
                    Assert.Equal("Europe/Paris", ((GlobalFunction.ComboboxItem)zones.SelectedItem).Value);
                    zones.SelectedIndex = zones.Items.Cast<GlobalFunction.ComboboxItem>().ToList().FindIndex(i => (string)i.Value == "Europe/London");
                    Ui.Get<Button>(dialog, "btnOK").PerformClick();
                    return true;
                });
                Menu(graph, "changeTimeZoneToolStripMenuItem");
                Assert.Equal(london, TimeZoneInfo.FindSystemTimeZoneById(graph.getUSBDevice().timezoneID).DisplayName);
                // 8:05 in Paris is 7:05 in London in December, one hour earlier, and the readings
                // stay unchanged.
                Assert.Equal(new DateTime(2026, 12, 1, 7, 5, 0), DateTime.FromOADate(chart.Series[0].Points[0].XValue));
                Assert.Equal(Records.Temperatures, chart.Series[0].Points.Select(p => p.YValues[0]));
            });
        }

        [Fact]
        public void ARecordWithAThirdChannelPlotsIt()
        {
            USBDevice device = Records.Pexo20();
            // A third channel of the same temperatures must be plotted as Series[2], right after
            // the two original channels.
            device.myChannelInfo.Add(new channelInfo { channelName = "Probe Temperature", channelUnit = "Celsius", channelData = new System.Collections.Generic.List<double>(Records.Temperatures) });
            string path = Records.Write(device);
            Ui.Run(() =>
            {
                Open(path, out Chart chart);
                Assert.Equal(Records.Temperatures, chart.Series[2].Points.Select(p => p.YValues[0]));
            });
        }

        [Fact]
        public void ARecordInAnUnknownZoneIsPlottedInTheLocalZone()
        {
            USBDevice device = Records.Pexo20();
            device.timezoneID = "Nowhere/Unknown";
            string path = Records.Write(device);
            string local = Environment.GetEnvironmentVariable("TZ");
            // TZ sets the process's local zone to Europe/Paris, and ClearCachedData makes
            // TimeZoneInfo read it again. The finally block restores TZ and clears the cache once
            // more, so later tests see the original local zone.
            Environment.SetEnvironmentVariable("TZ", "Europe/Paris");
            TimeZoneInfo.ClearCachedData();
            try
            {
                Ui.Run(() =>
                {
                    Graph graph = Open(path, out Chart chart);
                    // The unknown zone id is replaced by the id of the local zone, and the
                    // readings still plot.
                    Assert.Equal("Europe/Paris", graph.getUSBDevice().timezoneID);
                    Assert.Equal(Records.Temperatures, chart.Series[0].Points.Select(p => p.YValues[0]));
                });
            }
            finally
            {
                Environment.SetEnvironmentVariable("TZ", local);
                TimeZoneInfo.ClearCachedData();
            }
        }

        [Fact]
        public void ARecordWithNoReadingsOpens()
        {
            USBDevice device = Records.Pexo20();
            // With every channel's readings emptied, the graph must still open, plot no points and
            // build the logger subtitle.
            device.myChannelInfo.ForEach(c => c.channelData.Clear());
            string path = Records.Write(device);
            Ui.Run(() =>
            {
                Open(path, out Chart chart);
                Assert.Empty(chart.Series[0].Points);
                Assert.StartsWith("Logger: H261100042", chart.Titles[1].Text);
            });
        }

        [Fact]
        public void SummaryShowsTheCommentAndStatistics()
        {
            string path = Records.Write(Records.Pexo20());
            string text = Ui.Run(() =>
            {
                // The summary is opened from Main's menu with the record open. The handler copies
                // the rtxtSummary text and closes the form, and Ui.Run returns that text.
                Main main = Ui.Show(new Main(path));
                string shown = null;
                Ui.Answer(summary => { shown = Ui.Get<RichTextBox>(summary, "rtxtSummary").Text; summary.Close(); return true; });
                Menu(main, "summaryToolStripMenuItem");
                return shown;
            });
            // Each line holds a label, a colon, a space and a tab, then the value. 8.5 and 1.5 are
            // the highest and lowest of the twelve temperatures.
            Assert.Contains("Comment: \tdoor left open", text);
            Assert.Contains("Serial number: \tH261100042", text);
            Assert.Contains("Highest temperature: \t8.5 Celsius", text);
            Assert.Contains("Lowest temperature: \t1.5 Celsius", text);
            Assert.Contains("Number of measurements: \t12", text);
        }
    }
}
