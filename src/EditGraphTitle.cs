using System;
using System.Windows.Forms;

namespace Zalrorex
{
    /// <summary>
    /// Edits usbDevice.graphTitle; Graph sets the chart title from it once the dialog closes.
    /// </summary>
    public partial class EditGraphTitle : Form
    {
        USBDevice usbDevice;

        public EditGraphTitle(USBDevice usbdevice)
        {
            InitializeComponent();
            usbDevice = usbdevice;
            txtTitle.Text = usbDevice.graphTitle;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            usbDevice.graphTitle = txtTitle.Text;
        }
    }
}
