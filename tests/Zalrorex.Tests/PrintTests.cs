/*
 * Prints report and graph pages from the Graph screen's menus and counts the pages of the PDFs
 * that result. Known snapshots the PDF folder before a test, and AnswerPrint queues an OK click
 * for the next Print dialog. Printed then polls for new PDFs and counts the page objects in each.
 * Each test builds a record with Records, opens it with GraphTests.Open and clicks menu items
 * inside Ui.Run.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Xunit;

namespace Zalrorex.Tests
{
    /// <summary>
    /// Printing to the default printer, CUPS's PDF printer, which writes each job into ~/PDF.
    /// </summary>
    public class PrintTests
    {
        static readonly string Pdfs = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "PDF");

        /// <summary>
        /// Must be queued before each print command, since each command raises its own dialog; the
        /// handler asserts the title and clicks OK.
        /// </summary>
        static void AnswerPrint()
        {
            Ui.Answer(dialog =>
            {
                Assert.Equal("Print", dialog.Text);
                Ui.Find<Button>(dialog).First(b => b.Text == "OK").PerformClick();
                return true;
            });
        }

        /// <summary>
        /// The page count of each PDF that the printer writes after known, in order.
        /// </summary>
        static int[] Printed(HashSet<string> known, int jobs)
        {
            string[] added = new string[0];
            DateTime end = DateTime.Now.AddSeconds(60);
            // Polls every half second for up to 60 seconds until at least the requested number of
            // new files exist, ordered by write time. If time runs out, fewer counts come back and
            // the caller's assertion fails.
            while (added.Length < jobs && DateTime.Now < end)
            {
                Thread.Sleep(500);
                added = Directory.Exists(Pdfs) ? Directory.GetFiles(Pdfs, "*.pdf").Where(f => !known.Contains(f)).OrderBy(File.GetLastWriteTime).ToArray() : added;
            }
            // One more second lets the last file finish writing before it is read.
            Thread.Sleep(1000);
            // [^s] stops "/Type /Pages" tree nodes from matching, so each count is the number of
            // page objects in the file.
            return added.Select(f => Regex.Matches(File.ReadAllText(f), @"/Type\s*/Page[^s]").Count).ToArray();
        }

        static HashSet<string> Known()
        {
            return new HashSet<string>(Directory.Exists(Pdfs) ? Directory.GetFiles(Pdfs, "*.pdf") : new string[0]);
        }

        [Fact]
        public void ReportPrintCommandsPrintEveryRenderedPage()
        {
            USBDevice device = Records.Pexo20();
            // Sixty readings one minute apart make the data reports run past one page. The
            // expected counts are 1 for summary and graph-and-summary and 2 for each other
            // command.
            device.intervalMin = 1;
            device.myChannelInfo[0].channelData = Enumerable.Range(0, 60).Select(i => 4.0 + i % 5).ToList();
            device.myChannelInfo[1].channelData = Enumerable.Range(0, 60).Select(i => 60.0 + i % 7).ToList();
            string path = Records.Write(device);
            HashSet<string> known = Known();
            Ui.Run(() =>
            {
                Graph graph = GraphTests.Open(path, out Chart chart);
                // Checks that a usable default printer exists, so the page counts come from real
                // jobs.
                Assert.True(new PrintDocument().PrinterSettings.IsValid);
                foreach (string item in new[] { "summaryToolStripMenuItem", "dataToolStripMenuItem", "graphAndSummaryToolStripMenuItem", "graphAndDataToolStripMenuItem", "fullGraphToolStripMenuItem", "tsPrint" })
                {
                    AnswerPrint();
                    GraphTests.Menu(graph, item);
                }
                Assert.Empty(Ui.Messages);
            });
            Assert.Equal(new[] { 1, 2, 1, 2, 2, 2 }, Printed(known, 6));
        }

        [Fact]
        public void PrintGraphPrintsTheChart()
        {
            string path = Records.Write(Records.Pexo20());
            HashSet<string> known = Known();
            Ui.Run(() =>
            {
                Graph graph = GraphTests.Open(path, out Chart chart);
                AnswerPrint();
                GraphTests.Menu(graph, "graphToolStripMenuItem1");
                // The chart's print document must be set to landscape.
                Assert.True(chart.Printing.PrintDocument.DefaultPageSettings.Landscape);
            });
            Assert.Equal(new[] { 1 }, Printed(known, 1));
        }

        [Fact]
        public void ReportGraphPreviewsTheChart()
        {
            string path = Records.Write(Records.Pexo20());
            Ui.Run(() =>
            {
                Graph graph = GraphTests.Open(path, out Chart chart);
                Form preview = null;
                // The first window shown is kept and then closed so it does not block; the test
                // checks that it is a preview of the chart's own print document.
                Ui.Answer(form => { preview = form; form.Close(); return true; });
                GraphTests.Menu(graph, "graphToolStripMenuItem2");
                Assert.IsType<PrintPreviewDialog>(preview);
                Assert.Same(chart.Printing.PrintDocument, ((PrintPreviewDialog)preview).Document);
                Assert.Empty(Ui.Messages);
            });
        }
    }
}
