using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Zalrorex
{
    /// <summary>
    /// One check box per series. Graph fills seriesEnable after the constructor and reads it back
    /// by index, so OK stores the checks in the same order.
    /// </summary>
    public partial class ShowHideSeries : Form
    {
        public List<bool> seriesEnable = new List<bool>();
        List<string> seriesNames;

        public ShowHideSeries(List<string> seriesNames)
        {
            InitializeComponent();
            this.seriesNames = seriesNames;
        }

        private void ShowHideSeries_Load(object sender, EventArgs e)
        {
            for (int i = 0; i < seriesNames.Count; i++)
            {
                clbSeries.Items.Add(seriesNames[i], seriesEnable[i]);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < clbSeries.Items.Count; i++)
            {
                seriesEnable[i] = clbSeries.GetItemChecked(i);
            }
        }
    }
}
