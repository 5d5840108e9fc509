/*
 * Drives the logger screens end to end through the Ui helper. Each test calls Ui.Connect,
 * sometimes with a folder from LoggerWith that changes settings in a shipped logger file. It then
 * does its form work inside Ui.Run and checks controls, the messages gathered in Ui.Messages, or
 * files written to the temp folder. Readings parses expected values straight from the logger files
 * under Ui.Loggers, so read, saved and plotted data are compared with the source rounded to two
 * decimals. ReadOffset and WriteOffset pair a button click with the box read or set. Two tests
 * call GlobalFunction directly, with no form.
 */
using System;
using System.Collections.Generic;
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
            // The form work returns the ten field texts for each of the two list entries, so the
            // assertions on them run after Ui.Run returns.
            string[][] fields = Ui.Run(() =>
            {
                GeneralInformation form = Ui.Show(new GeneralInformation());
                ComboBox list = Ui.Get<ComboBox>(form, "cbDeviceList");
                // The list must already hold both loggers, in this order, as soon as the form is
                // shown, before any Scan click.
                Assert.Equal(new[] { "EDL-RH", "3C\\Temp LN2" }, list.Items.Cast<object>().Select(i => i.ToString()));
                // Index 0 is EDL-RH and index 1 is 3C\Temp LN2; each selection is followed by a
                // Read click before the boxes are sampled.
                return Enumerable.Range(0, 2).Select(i =>
                {
                    list.SelectedIndex = i;
                    Ui.Get<Button>(form, "btnRead").PerformClick();
                    // The order of these names fixes the indexes asserted below: 0 serial, 1
                    // status, 2 firmware, 3 description, 4 time zone, 5 start time, 6 interval, 7
                    // low alarm ch1, 8 high alarm ch2, 9 runtime.
                    return new[] { "txtSerialNumber", "txtStatus", "txtFirmwareVersion", "txtDescription", "txtTimezone", "txtStartTime", "txtInterval", "txtLowAlarmCh1", "txtHighAlarmCh2", "txtRuntime" }
                        .Select(name => Ui.Get<TextBox>(form, name).Text).ToArray();
                }).ToArray();
            });
            Assert.Equal(new[] { "H261100042", "Stop", "v2.3", "Cold room RH" }, fields[0].Take(4));
            // The expected text is the system display name for the zone ID, so it follows the
            // machine's time zone data rather than a fixed string.
            Assert.Equal(TimeZoneInfo.FindSystemTimeZoneById("Europe/Paris").DisplayName, fields[0][4]);
            // Index 5, the start time, is skipped; indexes 6 to 8 are interval, low alarm and high
            // alarm.
            Assert.Equal(new[] { "5m:0s", "2", "No alarm" }, fields[0].Skip(6).Take(3));
            Assert.Equal(new[] { "L261200107", "Stop", "v1.5" }, fields[1].Take(3));
            // Only the start of the description is checked, so whatever follows the prefix does
            // not matter.
            Assert.StartsWith("LN2 dewar 3", fields[1][3]);
            Assert.Equal(new[] { "1m:0s", "18", "-185" }, fields[1].Skip(6).Take(3));
            Assert.Equal("0 day(s) 1h:0m:0s", fields[1][9]);
        }
    
        /// <summary>
        /// Takes the first line of the logger file that starts with readingsN= and parses the
        /// space-separated numbers after it. Substring(10) skips the ten characters of
        /// "readingsN=", which holds only for a single-digit channel; for example "readings1=4.5 5"
        /// gives {4.5, 5}.
        /// </summary>
        static double[] Readings(string logger, int channel)
        {
            string line = File.ReadAllLines(Path.Combine(Ui.Loggers, logger)).First(l => l.StartsWith("readings" + channel + "="));
            return line.Substring(10).Split(' ').Select(double.Parse).ToArray();
        }

        /// <summary>
        /// List index 0 is paired with pexo20.txt and index 1 with pexo48.txt, the same order the
        /// device list shows.
        /// </summary>
        [Theory]
        [InlineData(0, "pexo20.txt")]
        [InlineData(1, "pexo48.txt")]
        public void ReadLoggerDataReadsEveryReadingAndOpensItsGraph(int index, string logger)
        {
            Ui.Connect();
            // A unique temp path receives the saved record; it is handed to Ui.AnswerFile before
            // Read is clicked.
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".hidmpl");
            double[][] plotted = Ui.Run(() =>
            {
                Main main = Ui.Show(new Main());
                Ui.Get<ToolStripMenuItem>(main, "readLoggerDataToolStripMenuItem").PerformClick();
                // The menu click must open exactly one owned form, the ReadLogger screen.
                ReadLogger form = (ReadLogger)main.OwnedForms.Single();
                Ui.Get<ComboBox>(form, "cbDeviceList").SelectedIndex = index;
                Ui.AnswerFile(file);
                Ui.Get<Button>(form, "btnRead").PerformClick();
                // The test polls until a Graph child window appears, and only then checks for the
                // save message.
                Ui.WaitFor(() => main.MdiChildren.OfType<Graph>().Any());
                Assert.Contains("Your file is saved successfully", Ui.Messages);
                Graph graph = main.MdiChildren.OfType<Graph>().Single();
                var chart = Ui.Get<System.Windows.Forms.DataVisualization.Charting.Chart>(graph, "chart1");
                // Y values of the first two chart series, for channel 1 and channel 2 in that
                // order.
                return Enumerable.Range(0, 2).Select(i => chart.Series[i].Points.Select(p => p.YValues[0]).ToArray()).ToArray();
            });
            // The saved file is read back with the same GlobalFunction JSON reader, outside
            // Ui.Run.
            USBDevice saved = new GlobalFunction().ReadFromJsonFile<USBDevice>(file);
            for (int channel = 0; channel < 2; channel++)
            {
                // Saved and plotted values are rounded to two decimals before the comparison. The
                // channel index is zero-based here and one-based in the logger file.
                Assert.Equal(Readings(logger, channel + 1), saved.myChannelInfo[channel].channelData.Select(v => Math.Round(v, 2)));
                Assert.Equal(Readings(logger, channel + 1), plotted[channel].Select(v => Math.Round(v, 2)));
            }
        }
    
        [Fact]
        public void EveryScreenScanListsBothLoggers()
        {
            Ui.Connect();
            Ui.Run(() =>
            {
                // Each of the seven screens has its own list and Scan button. The list is cleared
                // first, so the two expected items can only come from the scan.
                foreach (Form form in new Form[] { new ReadLogger(), new GeneralInformation(), new OffsetAmbient(), new OffsetProbe(), new OffsetRange(), new LoggerTest(), new ReadAllDataEeprom() })
                {
                    Ui.Show(form);
                    ComboBox list = Ui.Get<ComboBox>(form, "cbDeviceList");
                    list.Items.Clear();
                    Ui.Get<Button>(form, "btnScan").PerformClick();
                    Assert.Equal(new[] { "EDL-RH", "3C\\Temp LN2" }, list.Items.Cast<object>().Select(i => i.ToString()));
                }
            });
        }

        [Fact]
        public void WithNoLoggerReadAsksToScan()
        {
            // Connecting with false gives the screen no logger to find.
            Ui.Connect(false);
            Ui.Run(() =>
            {
                ReadLogger form = Ui.Show(new ReadLogger());
                Ui.Get<Button>(form, "btnRead").PerformClick();
                // Exactly one message is expected, and the list must stay empty.
                Assert.Equal(new[] { "Please scan and choose your logger" }, Ui.Messages);
                Assert.Empty(Ui.Get<ComboBox>(form, "cbDeviceList").Items);
            });
        }

        /// <summary>
        /// Returns the box's Text rather than its Value, so callers compare formatted text such as
        /// "0.3".
        /// </summary>
        static string ReadOffset(Form form, string box)
        {
            Ui.Get<Button>(form, "btnReadOffset").PerformClick();
            return Ui.Get<NumericUpDown>(form, box).Text;
        }

        /// <summary>
        /// Only the newest message is checked, so earlier messages in the same test do not affect
        /// the assertion.
        /// </summary>
        static void WriteOffset(Form form, string box, decimal value)
        {
            Ui.Get<NumericUpDown>(form, box).Value = value;
            Ui.Get<Button>(form, "btnWriteOffset").PerformClick();
            Assert.Equal("Your offset is saved!", Ui.Messages.Last());
        }

        [Fact]
        public void OffsetsAreWrittenAndReadBack()
        {
            Ui.Connect();
            // The seven reads are taken in sequence; order matters because each write changes what
            // later reads return.
            string[] read = Ui.Run(() =>
            {
                OffsetAmbient ambient = Ui.Show(new OffsetAmbient());
                ComboBox list = Ui.Get<ComboBox>(ambient, "cbDeviceList");
                // Read before any write on EDL-RH; expected "0.0".
                string before = ReadOffset(ambient, "txtTemperatureOffset");
                WriteOffset(ambient, "txtTemperatureOffset", -0.2m);
                string pexo20 = ReadOffset(ambient, "txtTemperatureOffset");
                list.SelectedIndex = 1;
                WriteOffset(ambient, "txtTemperatureOffset", 0.3m);
                string pexo48 = ReadOffset(ambient, "txtTemperatureOffset");

                OffsetProbe probe = Ui.Show(new OffsetProbe());
                Ui.Get<ComboBox>(probe, "cbDeviceList").SelectedIndex = 1;
                WriteOffset(probe, "txtTemperatureOffset", -0.5m);
                string probeOffset = ReadOffset(probe, "txtTemperatureOffset");

                OffsetRange range = Ui.Show(new OffsetRange());
                Ui.Get<ComboBox>(range, "cbDeviceList").SelectedIndex = 1;
                WriteOffset(range, "txtOffsetRange", 1.2m);
                string rangeOffset = ReadOffset(range, "txtOffsetRange");
                // This read must still give 0.3, so the probe and range writes have to leave the
                // LN2 logger's ambient offset unchanged.
                string ambientAfter = ReadOffset(ambient, "txtTemperatureOffset");

                // deg F chosen on the EDL-RH gives way to deg C on the Celsius-only 3C\Temp LN2.
                list.SelectedIndex = 0;
                Ui.Get<RadioButton>(ambient, "rbtnF").Checked = true;
                list.SelectedIndex = 1;
                WriteOffset(ambient, "txtTemperatureOffset", -0.4m);
                return new[] { before, pexo20, pexo48, probeOffset, rangeOffset, ambientAfter, ReadOffset(ambient, "txtTemperatureOffset") };
            });
            // Maps in order to: first read, EDL-RH after the write, LN2 after the write, probe,
            // range, ambient again, and the final LN2 write.
            Assert.Equal(new[] { "0.0", "-0.2", "0.3", "-0.5", "1.2", "0.3", "-0.4" }, read);
        }

        [Fact]
        public void LoggerTestTestsStatusAndRhReset()
        {
            Ui.Connect();
            // The single label1 is sampled after each click, and the list switches to the LN2
            // logger after the RH reset, so the order of clicks fixes which text belongs to which
            // logger.
            string[] results = Ui.Run(() =>
            {
                LoggerTest form = Ui.Show(new LoggerTest());
                ComboBox list = Ui.Get<ComboBox>(form, "cbDeviceList");
                Label result = Ui.Get<Label>(form, "label1");
                Ui.Get<Button>(form, "btnTest").PerformClick();
                string pexo20Test = result.Text;
                Ui.Get<Button>(form, "btnResetRH").PerformClick();
                string rhReset = result.Text;
                list.SelectedIndex = 1;
                Ui.Get<Button>(form, "btnReadStatus").PerformClick();
                string statusBefore = result.Text;
                Ui.Get<Button>(form, "btnTest").PerformClick();
                string pexo48Test = result.Text;
                Ui.Get<Button>(form, "btnReadStatus").PerformClick();
                return new[] { pexo20Test, rhReset, statusBefore, pexo48Test, result.Text };
            });
            // On the LN2 logger the status is "stop" before the test and "idle" after it. The RH
            // reset reports two lines joined by Environment.NewLine.
            Assert.Equal(new[] { "TEST OK", "Write Reset offset RH => OK" + Environment.NewLine + "Write offset a=1000, b=0 => OK", "stop", "TEST OK", "idle" }, results);
        }

        [Fact]
        public void ReadAllEepromWritesItsCsv()
        {
            Ui.Connect();
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".csv");
            Ui.Run(() =>
            {
                ReadAllDataEeprom form = Ui.Show(new ReadAllDataEeprom());
                Ui.AnswerFile(file);
                Ui.Get<Button>(form, "btnRead").PerformClick();
                // The test waits for the first message and then requires it to be the only one.
                Ui.WaitFor(() => Ui.Messages.Count > 0);
                Assert.Equal(new[] { "Your file is saved successfully" }, Ui.Messages);
            });
            string[] lines = File.ReadAllLines(file);
            Assert.Equal("Logger: EDL-RH", lines[0]);
            // Data rows begin right after the header line that starts with "No.".
            string[] rows = lines.SkipWhile(l => !l.StartsWith("No.")).Skip(1).ToArray();
            // The expected row count is fixed at 2133 * 15, not at the number of readings in the
            // logger.
            Assert.Equal(2133 * 15, rows.Length);
            // Equal also compares counts, so the first 48 rows must carry exactly the channel 1
            // readings of pexo20.txt in column 1.
            Assert.Equal(Readings("pexo20.txt", 1), rows.Take(48).Select(r => Math.Round(double.Parse(r.Split(',')[1]), 2)));
            // The row right after those readings has fixed expected content.
            Assert.Equal("49,65535,655350", rows[48]);
        }
    
        /// <summary>
        /// A folder holding one shipped logger with the given settings changed.
        /// </summary>
        static string LoggerWith(string logger, params string[] settings)
        {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            // A line is replaced by the setting whose key before the first '=' matches its key;
            // other lines are copied unchanged. A setting with no matching key is dropped
            // silently. For example, "timezone=" turns any timezone line into an empty value.
            File.WriteAllLines(Path.Combine(folder, logger), File.ReadAllLines(Path.Combine(Ui.Loggers, logger))
                .Select(l => settings.FirstOrDefault(s => s.Split('=')[0] == l.Split('=')[0]) ?? l));
            return folder;
        }

        [Fact]
        public void ALoggerWithNoTimeZoneIsShownInTheLocalZone()
        {
            // With the time zone emptied, the box must show the local zone's display name.
            Ui.Connect(LoggerWith("pexo20.txt", "timezone="));
            string shown = Ui.Run(() =>
            {
                GeneralInformation form = Ui.Show(new GeneralInformation());
                Ui.Get<Button>(form, "btnRead").PerformClick();
                return Ui.Get<TextBox>(form, "txtTimezone").Text;
            });
            Assert.Equal(TimeZoneInfo.Local.DisplayName, shown);
        }

        [Fact]
        public void CommandsToALoggerThatCannotBeOpenedFail()
        {
            GlobalFunction gf = new GlobalFunction();
            // "unplugged" names no device, so erase and write must return 0 and stop must return
            // false.
            Assert.Equal(0, gf.eraseLogger("unplugged", "PEXO-48"));
            Assert.Equal(0, gf.writeSetting("unplugged", "PEXO-48", new byte[64]));
            Assert.False(gf.stopLogger("unplugged", "PEXO-48"));
        }

        [Fact]
        public void CancelKeepsReadOffUntilTheWorkerHasEnded()
        {
            // Ten days of readings, so that the read is still running when Cancel is clicked.
            Ui.Connect(LoggerWith("pexo20.txt", "stop=2026-12-11 08:00:00"));
            Ui.Run(() =>
            {
                foreach (Form form in new Form[] { new ReadLogger(), new ReadAllDataEeprom() })
                {
                    Ui.Show(form);
                    Button read = Ui.Get<Button>(form, "btnRead");
                    // The worker is fetched by name so the test can check that it is still busy
                    // right after Cancel.
                    System.ComponentModel.BackgroundWorker worker = Ui.Get<System.ComponentModel.BackgroundWorker>(form, "backgroundWorker1");
                    read.PerformClick();
                    Ui.Get<Button>(form, "btnCancelRead").PerformClick();
                    // Right after Cancel, the worker is still busy and Read stays disabled; Read
                    // is re-enabled only when the worker has ended.
                    Assert.True(worker.IsBusy);
                    Assert.False(read.Enabled);
                    Ui.WaitFor(() => read.Enabled);
                    Assert.Contains("Reading logger is cancelled", Ui.Messages);
                }
            });
        }

        [Fact]
        public void AWrappedMemoryWithTwoAdjacentMarkersIsUnwrapped()
        {
            GlobalFunction gf = new GlobalFunction();
            // Starts from the sample PEXO-20 record and marks its memory as wrapped.
            gf.usbDevice = Records.Pexo20();
            gf.usbDevice.overMemory = "Yes";
            // Two adjacent 60000 values mark the wrap point. The readings after them (3, 4) move
            // to the front and those before them (1, 2) follow. Channel 2 is cut at the same
            // positions, so its two entries there are dropped too.
            gf.usbDevice.myChannelInfo[0].channelData = new List<double> { 1, 2, 60000, 60000, 3, 4 };
            gf.usbDevice.myChannelInfo[1].channelData = new List<double> { 51, 52, 0, 0, 53, 54 };
            gf.CheckDataAfterRead("PEXO-20");
            Assert.Equal(new double[] { 3, 4, 1, 2 }, gf.usbDevice.myChannelInfo[0].channelData);
            Assert.Equal(new double[] { 53, 54, 51, 52 }, gf.usbDevice.myChannelInfo[1].channelData);
        }

        [Fact]
        public void ALoggerThatLoggedNothingHasNoData()
        {
            // With this stop time the read yields no data, and the read screen must close itself
            // with "No data" as the only message.
            Ui.Connect(LoggerWith("pexo48.txt", "stop=2026-12-02 09:00:00"));
            Ui.Run(() =>
            {
                Main main = Ui.Show(new Main());
                Ui.Get<ToolStripMenuItem>(main, "readLoggerDataToolStripMenuItem").PerformClick();
                Ui.WaitFor(() => main.OwnedForms.Length == 0);
                Assert.Equal(new[] { "No data" }, Ui.Messages);
            });
        }

        [Fact]
        public void OffsetsCannotBeWrittenWhileTheLoggerRuns()
        {
            // The logger is set to running with stored offsets. The write must be refused with one
            // message, and a later read must still give 0.3.
            Ui.Connect(LoggerWith("pexo48.txt", "status=pexo_run", "offsets=3 255 255"));
            string read = Ui.Run(() =>
            {
                OffsetAmbient form = Ui.Show(new OffsetAmbient());
                Ui.Get<NumericUpDown>(form, "txtTemperatureOffset").Value = 0.5m;
                Ui.Get<Button>(form, "btnWriteOffset").PerformClick();
                Assert.Equal(new[] { "Cannot calib when logger run!" }, Ui.Messages);
                return ReadOffset(form, "txtTemperatureOffset");
            });
            Assert.Equal("0.3", read);
        }
    }
}
