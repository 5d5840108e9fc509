using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Zalrorex.Tests
{
    public class LoggerTests
    {
        [Fact]
        public void InformationReadFillsEveryFieldForEachLogger()
        {
            Ui.Connect();
            string[][] fields = Ui.Run(() =>
            {
                GeneralInformation form = Ui.Show(new GeneralInformation());
                ComboBox list = Ui.Get<ComboBox>(form, "cbDeviceList");
                Assert.Equal(new[] { "EDL-RH", "3C\\Temp LN2" }, list.Items.Cast<object>().Select(i => i.ToString()));
                return Enumerable.Range(0, 2).Select(i =>
                {
                    list.SelectedIndex = i;
                    Ui.Get<Button>(form, "btnRead").PerformClick();
                    return new[] { "txtSerialNumber", "txtStatus", "txtFirmwareVersion", "txtDescription", "txtTimezone", "txtStartTime", "txtInterval", "txtLowAlarmCh1", "txtHighAlarmCh2", "txtRuntime" }
                        .Select(name => Ui.Get<TextBox>(form, name).Text).ToArray();
                }).ToArray();
            });
            Assert.Equal(new[] { "H261100042", "Stop", "v2.3", "Cold room RH" }, fields[0].Take(4));
            Assert.Equal(TimeZoneInfo.FindSystemTimeZoneById("Europe/Paris").DisplayName, fields[0][4]);
            Assert.Equal(new[] { "5m:0s", "2", "No alarm" }, fields[0].Skip(6).Take(3));
            Assert.Equal(new[] { "L261200107", "Stop", "v1.5" }, fields[1].Take(3));
            Assert.StartsWith("LN2 dewar 3", fields[1][3]);
            Assert.Equal(new[] { "1m:0s", "18", "-185" }, fields[1].Skip(6).Take(3));
            Assert.Equal("0 day(s) 1h:0m:0s", fields[1][9]);
        }
    
        static double[] Readings(string logger, int channel)
        {
            string line = File.ReadAllLines(Path.Combine(Ui.Loggers, logger)).First(l => l.StartsWith("readings" + channel + "="));
            return line.Substring(10).Split(' ').Select(double.Parse).ToArray();
        }

        [Theory]
        [InlineData(0, "pexo20.txt")]
        [InlineData(1, "pexo48.txt")]
        public void ReadLoggerDataReadsEveryReadingAndOpensItsGraph(int index, string logger)
        {
            Ui.Connect();
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".hidmpl");
            double[][] plotted = Ui.Run(() =>
            {
                Main main = Ui.Show(new Main());
                Ui.Get<ToolStripMenuItem>(main, "readLoggerDataToolStripMenuItem").PerformClick();
                ReadLogger form = (ReadLogger)main.MdiChildren.Single();
                Ui.Get<ComboBox>(form, "cbDeviceList").SelectedIndex = index;
                Ui.AnswerFile(file);
                Ui.Get<Button>(form, "btnRead").PerformClick();
                Ui.WaitFor(() => main.MdiChildren.OfType<Graph>().Any());
                Assert.Contains("Your file is saved successfully", Ui.Messages);
                Graph graph = main.MdiChildren.OfType<Graph>().Single();
                var chart = Ui.Get<System.Windows.Forms.DataVisualization.Charting.Chart>(graph, "chart1");
                return Enumerable.Range(0, 2).Select(i => chart.Series[i].Points.Select(p => p.YValues[0]).ToArray()).ToArray();
            });
            USBDevice saved = new GlobalFunction().ReadFromBinaryFile<USBDevice>(file);
            for (int channel = 0; channel < 2; channel++)
            {
                Assert.Equal(Readings(logger, channel + 1), saved.myChannelInfo[channel].channelData.Select(v => Math.Round(v, 2)));
                Assert.Equal(Readings(logger, channel + 1), plotted[channel].Select(v => Math.Round(v, 2)));
            }
        }
    }
}
