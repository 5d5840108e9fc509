using System;
using System.Windows.Forms;

namespace Zalrorex
{
    /// <summary>
    /// The MDI window that Program starts. Its menu opens each screen; ReadLogger and the record
    /// commands open their Graph windows inside it.
    /// </summary>
    public partial class Main : Form
    {
        /// <summary>
        /// Read by Printing, PrintingPage and PrintingReport for their ControlCo report parameter.
        /// </summary>
        public static bool ControlCo;
        GlobalFunction gf = new GlobalFunction();
        /// <summary>
        /// The record named on the command line, opened once the window has loaded.
        /// </summary>
        string recordPath;

        public Main()
        {
            InitializeComponent();
        }

        public Main(string path) : this()
        {
            recordPath = path;
        }

        private void Main_Load(object sender, EventArgs e)
        {
            if (recordPath != null)
            {
                OpenRecord(recordPath);
            }
        }

        /// <summary>
        /// Reads a saved .hidmpl record and shows it in a maximized Graph child, as ReadLogger does
        /// after a read.
        /// </summary>
        private void OpenRecord(string path)
        {
            try
            {
                USBDevice device = gf.ReadFromJsonFile<USBDevice>(path);
                Graph graph = new Graph(device, path);
                graph.MdiParent = this;
                graph.Show();
                graph.WindowState = FormWindowState.Maximized;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void ShowChild(Form form)
        {
            form.Show(this);
        }

        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenFileDialog dial = new OpenFileDialog();
            dial.Filter = "HIDMPL (*.hidmpl)|*.hidmpl|All files (*.*)|*.*";
            if (dial.ShowDialog() == DialogResult.OK)
            {
                OpenRecord(dial.FileName);
            }
        }

        private void summaryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Graph graph = ActiveMdiChild as Graph;
            if (graph != null)
            {
                Summary summary = new Summary(graph.getUSBDevice());
                summary.ShowDialog();
            }
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void readLoggerDataToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowChild(new ReadLogger());
        }

        private void loggerInformationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowChild(new GeneralInformation());
        }

        private void ambientOffsetToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowChild(new OffsetAmbient());
        }

        private void probeOffsetToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowChild(new OffsetProbe());
        }

        private void offsetRangeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowChild(new OffsetRange());
        }

        private void loggerTestToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowChild(new LoggerTest());
        }

        private void readAllEepromDataToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowChild(new ReadAllDataEeprom());
        }

        private void languageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LanguageSetting languageSetting = new LanguageSetting();
            languageSetting.ShowDialog();
        }
    }
}
