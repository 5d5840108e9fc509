// Stand-in for the ReportViewer control of Microsoft.Reporting.WinForms: it shows the plain-text
// rendering of its LocalReport (see LocalReport.cs) in a read-only text box.
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.Reporting.WinForms
{
    public enum ZoomMode { FullPage, PageWidth, Percent }
    public enum DisplayMode { Normal, PrintLayout }
    public enum PageCountMode { Estimate, Actual }

    public class ReportViewer : UserControl
    {
        readonly TextBox page = new TextBox();

        public ReportViewer()
        {
            LocalReport = new LocalReport();
            page.Multiline = true;
            page.ReadOnly = true;
            page.ScrollBars = ScrollBars.Both;
            page.WordWrap = false;
            page.BackColor = Color.White;
            page.Font = new Font(FontFamily.GenericMonospace, 9);
            page.Dock = DockStyle.Fill;
            Controls.Add(page);
        }

        public LocalReport LocalReport { get; private set; }
        public int DocumentMapWidth { get; set; }
        public PageCountMode PageCountMode { get; set; }
        public ZoomMode ZoomMode { get; set; }
        public int ZoomPercent { get; set; } = 100;
        public ProcessingMode ProcessingMode { get; set; }
        public DisplayMode DisplayMode { get; private set; }

        /// <summary>
        /// This stub only stores the mode, unlike ReportViewer, which redraws the report as
        /// print-layout pages.
        /// </summary>
        public void SetDisplayMode(DisplayMode mode)
        {
            DisplayMode = mode;
        }

        public void RefreshReport()
        {
            page.Text = LocalReport.RenderText().Replace("\n", "\r\n");
        }
    }
}
