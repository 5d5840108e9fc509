namespace Zalrorex
{
    partial class PrintingPage
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PrintingPage));
            this.reportViewer1 = new Microsoft.Reporting.WinForms.ReportViewer();
            this.USBDeviceBindingSource = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.USBDeviceBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // reportViewer1
            // 
            this.reportViewer1.AutoSize = true;
            this.reportViewer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.reportViewer1.DocumentMapWidth = 150;
            this.reportViewer1.LocalReport.ReportEmbeddedResource = "Zalrorex.ReportSum.rdlc";
            this.reportViewer1.Location = new System.Drawing.Point(0, 0);
            this.reportViewer1.Margin = new System.Windows.Forms.Padding(2);
            this.reportViewer1.Name = "reportViewer1";
            this.reportViewer1.PageCountMode = Microsoft.Reporting.WinForms.PageCountMode.Estimate;
            this.reportViewer1.Size = new System.Drawing.Size(701, 548);
            this.reportViewer1.TabIndex = 0;
            // 
            // USBDeviceBindingSource
            // 
            this.USBDeviceBindingSource.DataSource = typeof(USBDevice);
            // 
            // PrintingPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(701, 548);
            this.Controls.Add(this.reportViewer1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "PrintingPage";
            this.Text = "Printing";
            this.Load += new System.EventHandler(this.GeneralInformationPrinting_Load);
            ((System.ComponentModel.ISupportInitialize)(this.USBDeviceBindingSource)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.BindingSource USBDeviceBindingSource;
        private Microsoft.Reporting.WinForms.ReportViewer reportViewer1;
    }
}
