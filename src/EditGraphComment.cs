using System;
using System.Windows.Forms;

namespace Zalrorex
{
    /// <summary>
    /// Edits usbDevice.graphComment, which Summary shows and the record saves.
    /// </summary>
    public partial class EditGraphComment : Form
    {
        USBDevice usbDevice;

        public EditGraphComment(USBDevice usbdevice)
        {
            InitializeComponent();
            usbDevice = usbdevice;
            txtComment.Text = usbDevice.graphComment;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            usbDevice.graphComment = txtComment.Text;
        }
    }
}
