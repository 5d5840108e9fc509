using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Zalrorex
{
    /// <summary>
    /// A row per channel with its name and colour. Graph adds one colour per channel to
    /// seriesColor before ShowDialog and reads them back by index: OK keeps the picks, Cancel the
    /// colours it was given.
    /// </summary>
    public partial class ChangeColor : Form
    {
        public List<Color> seriesColor = new List<Color>();
        USBDevice usbDevice;
        List<Button> colorButtons = new List<Button>();

        public ChangeColor(USBDevice usbdevice)
        {
            InitializeComponent();
            usbDevice = usbdevice;
        }

        private void ChangeColor_Load(object sender, EventArgs e)
        {
            for (int i = 0; i < seriesColor.Count; i++)
            {
                Label label = new Label();
                label.AutoSize = true;
                label.Text = usbDevice.myChannelInfo[i].channelName;
                Button button = new Button();
                button.BackColor = seriesColor[i];
                button.Click += new EventHandler(this.btnColor_Click);
                tlpChannels.Controls.Add(label, 0, i);
                tlpChannels.Controls.Add(button, 1, i);
                colorButtons.Add(button);
            }
        }

        private void btnColor_Click(object sender, EventArgs e)
        {
            Button button = (Button)sender;
            colorDialog1.Color = button.BackColor;
            if (colorDialog1.ShowDialog() == DialogResult.OK)
            {
                button.BackColor = colorDialog1.Color;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < colorButtons.Count; i++)
            {
                seriesColor[i] = colorButtons[i].BackColor;
            }
        }
    }
}
