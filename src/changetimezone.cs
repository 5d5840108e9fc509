using System;
using System.Windows.Forms;

namespace Zalrorex
{
    /// <summary>
    /// Lists the time zones with timezoneID preselected. Graph puts the chosen display name into
    /// its toolbar combo, which re-plots.
    /// </summary>
    public partial class changetimezone : Form
    {
        GlobalFunction gf = new GlobalFunction();
        string timezoneID;

        public changetimezone(string timezoneID)
        {
            InitializeComponent();
            this.timezoneID = timezoneID;
        }

        private void changetimezone_Load(object sender, EventArgs e)
        {
            gf.getTimeZone(cbTimezone);
            for (int i = 0; i < cbTimezone.Items.Count; i++)
            {
                if ((cbTimezone.Items[i] as GlobalFunction.ComboboxItem).Value.ToString() == timezoneID)
                {
                    cbTimezone.SelectedIndex = i;
                    break;
                }
            }
        }

        /// <summary>
        /// The display name of the chosen zone, as the toolbar combo shows it.
        /// </summary>
        public string GetIDTimezone()
        {
            return (cbTimezone.SelectedItem as GlobalFunction.ComboboxItem).Text;
        }
    }
}
