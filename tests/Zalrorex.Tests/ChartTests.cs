/*
 * Tests the chart commands of the Graph window. Each test writes a record with Records, opens it
 * with GraphTests.Open inside Ui.Run, and clicks toolbar buttons or menu items by name with
 * GraphTests.Menu. It then checks the chart's state and, for some commands, the pixels drawn.
 * Where a toolbar button and a menu item switch the same setting, the test clicks one and reads
 * the check mark of the other, so both must stay in step. Saved files are read back after Ui.Run
 * returns.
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
    /// <summary>
    /// The Graph toolbar and menu commands, through the chart stand-in.
    /// </summary>
    public class ChartTests
    {
        [Fact]
        public void GridButtonsShowAndHideTheGrid()
        {
            string path = Records.Write(Records.Pexo20());
            Ui.Run(() =>
            {
                Graph graph = GraphTests.Open(path, out Chart chart);
                // Counts the exactly gray pixels with both grids on. This count must exceed 200,
                // and with both grids off the count must fall below a fifth of it: 1000 before
                // allows at most 199 after.
                int shown = GraphTests.Pixels(GraphTests.Image(chart), Color.Gray);
                // The vertical grid is switched off from the toolbar and the horizontal grid from
                // the menu. The asserts then read the other control of each pair.
                GraphTests.Menu(graph, "tsVgrid");
                GraphTests.Menu(graph, "horizontalGridToolStripMenuItem");
                Assert.Equal(0, chart.ChartAreas[0].AxisX.MajorGrid.LineWidth);
                Assert.Equal(0, chart.ChartAreas[0].AxisY.MajorGrid.LineWidth);
                Assert.False(Ui.Get<ToolStripMenuItem>(graph, "verticalGridToolStripMenuItem").Checked);
                Assert.False(Ui.Get<ToolStripButton>(graph, "tsHgrid").Checked);
                Assert.True(shown > 200);
                Assert.True(GraphTests.Pixels(GraphTests.Image(chart), Color.Gray) < shown / 5);
                // Turning the vertical grid back on from the menu restores a line width of 1 and
                // checks the toolbar button again.
                GraphTests.Menu(graph, "verticalGridToolStripMenuItem");
                Assert.Equal(1, chart.ChartAreas[0].AxisX.MajorGrid.LineWidth);
                Assert.True(Ui.Get<ToolStripButton>(graph, "tsVgrid").Checked);
            });
        }

        [Fact]
        public void LegendTurnsOffAndMoves()
        {
            string path = Records.Write(Records.Pexo20());
            Ui.Run(() =>
            {
                Graph graph = GraphTests.Open(path, out Chart chart);
                Legend legend = chart.Legends["Legend1"];
                // Counts the black pixels with the legend shown; disabling the legend must lower
                // that count.
                int inside = GraphTests.Pixels(GraphTests.Image(chart), Color.Black);
                GraphTests.Menu(graph, "tsLegend");
                Assert.False(legend.Enabled);
                // toolStripMenuItem1 is the menu switch for the same legend as tsLegend, so its
                // check mark must clear too, and clicking it re-enables the legend.
                Assert.False(Ui.Get<ToolStripMenuItem>(graph, "toolStripMenuItem1").Checked);
                Assert.True(GraphTests.Pixels(GraphTests.Image(chart), Color.Black) < inside);
                GraphTests.Menu(graph, "toolStripMenuItem1");
                Assert.True(legend.Enabled);
                GraphTests.Menu(graph, "rightToolStripMenuItem");
                // Docked right, the legend has an empty InsideChartArea. Docked at the bottom, it
                // is placed inside ChartArea1.
                Assert.Equal(new object[] { "", Docking.Right }, new object[] { legend.InsideChartArea, legend.Docking });
                GraphTests.Menu(graph, "bottomToolStripMenuItem");
                Assert.Equal(new object[] { "ChartArea1", Docking.Bottom }, new object[] { legend.InsideChartArea, legend.Docking });
                // Among the three position items, only the last one chosen stays checked.
                Assert.Equal(new[] { false, false, true }, new[] { "insideChartToolStripMenuItem", "rightToolStripMenuItem", "bottomToolStripMenuItem" }.Select(n => Ui.Get<ToolStripMenuItem>(graph, n).Checked));
            });
        }

        [Fact]
        public void PointViewShowsTheTimeAndValueUnderThePointer()
        {
            string path = Records.Write(Records.Pexo20());
            string tip = Ui.Run(() =>
            {
                Graph graph = GraphTests.Open(path, out Chart chart);
                GraphTests.Menu(graph, "tsPointView");
                chart.Refresh();
                ZedGraph.GraphPane pane = Ui.Get<ZedGraph.GraphPane>(chart, "lastPane");
                DataPoint point = chart.Series[0].Points[3];
                PointF at = pane.GeneralTransform(point.XValue, point.YValues[0], ZedGraph.CoordType.AxisXYScale);
                // OnMouseMove is protected, so it is invoked through reflection with the pointer
                // on the pixel of the fourth point; the tip text is read back from lastTip.
                chart.GetType().GetMethod("OnMouseMove", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Invoke(chart, new object[] { new MouseEventArgs(MouseButtons.None, 0, (int)at.X, (int)at.Y, 0) });
                return Ui.Get<string>(chart, "lastTip");
            });
            // Index 3 reads 8:20 on 1 December, fifteen minutes after the first point at 8:05 that
            // GraphTests checks, and its value is 6.
            Assert.Equal("Time: 12/1 8:20:0" + Environment.NewLine + "Value: 6", tip);
        }

        [Fact]
        public void ExchangeConvertsTheTemperaturesAndBack()
        {
            USBDevice device = Records.Pexo20();
            device.deviceType = "PEXO-47";
            // Gives channel 1 a humidity alarm of 40 to 80, so its alarm series can be checked to
            // stay unconverted.
            device.myChannelInfo[1].hasAlarm = true;
            device.myChannelInfo[1].channelLA = 40;
            device.myChannelInfo[1].channelHA = 80;
            string path = Records.Write(device);
            Ui.Run(() =>
            {
                Graph graph = GraphTests.Open(path, out Chart chart);
                GraphTests.Menu(graph, "tsExchange");
                Assert.Equal("Temperature (Fahrenheit)", chart.ChartAreas[0].AxisY.Title);
                // Each temperature becomes C × 1.8 + 32, rounded to one decimal, so the upper
                // temperature alarm of 8 becomes 46.4. Humidity and its upper alarm of 80 over the
                // twelve points keep their values.
                Assert.Equal(Records.Temperatures.Select(t => Math.Round(t * 1.8 + 32, 1)), chart.Series[0].Points.Select(p => p.YValues[0]));
                Assert.All(chart.Series["Max alarm Ambient Temperature"].Points, p => Assert.Equal(46.4, p.YValues[0]));
                Assert.Equal(Records.Humidity, chart.Series[1].Points.Select(p => p.YValues[0]));
                Assert.Equal(Enumerable.Repeat(80.0, 12), chart.Series["Max alarm Humidity"].Points.Select(p => p.YValues[0]));
                ToolStripComboBox zones = Ui.Get<ToolStripComboBox>(graph, "tsTimezone");
                // Picking another zone replots the chart, and both the title and the values must
                // stay in Fahrenheit.
                zones.SelectedIndex = zones.Items.Cast<GlobalFunction.ComboboxItem>().ToList().FindIndex(i => (string)i.Value == "Europe/London");
                Assert.Equal("Temperature (Fahrenheit)", chart.ChartAreas[0].AxisY.Title);
                Assert.Equal(Records.Temperatures.Select(t => Math.Round(t * 1.8 + 32, 1)), chart.Series[0].Points.Select(p => p.YValues[0]));
                // A second click converts back, and the values must equal the original readings
                // exactly.
                GraphTests.Menu(graph, "tsExchange");
                Assert.Equal("Temperature (Celsius)", chart.ChartAreas[0].AxisY.Title);
                Assert.Equal(Records.Temperatures, chart.Series[0].Points.Select(p => p.YValues[0]));
            });
        }

        /// <summary>
        /// Mono's clipboard under X11 cannot give an image back, so only the command's run is seen.
        /// </summary>
        [Fact]
        public void CopyGraphCopiesTheChart()
        {
            string path = Records.Write(Records.Pexo20());
            Ui.Run(() =>
            {
                Graph graph = GraphTests.Open(path, out Chart chart);
                GraphTests.Menu(graph, "copyGraphToClipboardToolStripMenuItem");
                Assert.Equal(new[] { "The graph is saved on your clipboard." }, Ui.Messages);
            });
        }

        [Fact]
        public void SaveAsWritesTheRecordToTheChosenFile()
        {
            string path = Records.Write(Records.Pexo20());
            // A unique file name in the temp folder, which Ui.AnswerFile gives to the file dialog
            // of Save As.
            string copy = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".hidmpl");
            Ui.Run(() =>
            {
                Graph graph = GraphTests.Open(path, out Chart chart);
                Ui.AnswerFile(copy);
                GraphTests.Menu(graph, "saveToolStripMenuItem");
                Assert.Equal(new[] { "Your file is saved successfully" }, Ui.Messages);
            });
            // Read back as JSON after Ui.Run: the readings and the record's Europe/Paris zone must
            // survive the save.
            USBDevice saved = new GlobalFunction().ReadFromJsonFile<USBDevice>(copy);
            Assert.Equal(Records.Temperatures, saved.myChannelInfo[0].channelData);
            Assert.Equal("Europe/Paris", saved.timezoneID);
        }
    }
}
