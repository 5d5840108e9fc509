namespace Zalrorex
{
    partial class Printing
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
            this.reportViewer1 = new Microsoft.Reporting.WinForms.ReportViewer();
            this.SuspendLayout();
            // 
            // reportViewer1
            // 
            this.reportViewer1.AutoSize = true;
            this.reportViewer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.reportViewer1.DocumentMapWidth = 150;
            this.reportViewer1.LocalReport.ReportEmbeddedResource = "Zalrorex.GeneralInformation.rdlc";
            this.reportViewer1.Location = new System.Drawing.Point(0, 0);
            this.reportViewer1.Margin = new System.Windows.Forms.Padding(2);
            this.reportViewer1.Name = "reportViewer1";
            this.reportViewer1.Size = new System.Drawing.Size(715, 503);
            this.reportViewer1.TabIndex = 1;
            // 
            // Printing
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(715, 503);
            this.Controls.Add(this.reportViewer1);
            this.Name = "Printing";
            this.Text = "Printing General Infomation";
            this.Load += new System.EventHandler(this.Printing_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Microsoft.Reporting.WinForms.ReportViewer reportViewer1;
    }
}
