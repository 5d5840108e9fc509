namespace Zalrorex
{
    partial class Main
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.summaryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loggerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.readLoggerDataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loggerInformationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ambientOffsetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.probeOffsetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.offsetRangeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loggerTestToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.readAllEepromDataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.settingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.languageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.loggerToolStripMenuItem,
            this.settingToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(984, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openToolStripMenuItem,
            this.summaryToolStripMenuItem,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.fileToolStripMenuItem.Text = "File";
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
            this.openToolStripMenuItem.Text = "Open record...";
            this.openToolStripMenuItem.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
            // 
            // summaryToolStripMenuItem
            // 
            this.summaryToolStripMenuItem.Name = "summaryToolStripMenuItem";
            this.summaryToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
            this.summaryToolStripMenuItem.Text = "Summary";
            this.summaryToolStripMenuItem.Click += new System.EventHandler(this.summaryToolStripMenuItem_Click);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // loggerToolStripMenuItem
            // 
            this.loggerToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.readLoggerDataToolStripMenuItem,
            this.loggerInformationToolStripMenuItem,
            this.ambientOffsetToolStripMenuItem,
            this.probeOffsetToolStripMenuItem,
            this.offsetRangeToolStripMenuItem,
            this.loggerTestToolStripMenuItem,
            this.readAllEepromDataToolStripMenuItem});
            this.loggerToolStripMenuItem.Name = "loggerToolStripMenuItem";
            this.loggerToolStripMenuItem.Size = new System.Drawing.Size(58, 20);
            this.loggerToolStripMenuItem.Text = "Logger";
            // 
            // readLoggerDataToolStripMenuItem
            // 
            this.readLoggerDataToolStripMenuItem.Name = "readLoggerDataToolStripMenuItem";
            this.readLoggerDataToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
            this.readLoggerDataToolStripMenuItem.Text = "Read logger data";
            this.readLoggerDataToolStripMenuItem.Click += new System.EventHandler(this.readLoggerDataToolStripMenuItem_Click);
            // 
            // loggerInformationToolStripMenuItem
            // 
            this.loggerInformationToolStripMenuItem.Name = "loggerInformationToolStripMenuItem";
            this.loggerInformationToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
            this.loggerInformationToolStripMenuItem.Text = "Logger information";
            this.loggerInformationToolStripMenuItem.Click += new System.EventHandler(this.loggerInformationToolStripMenuItem_Click);
            // 
            // ambientOffsetToolStripMenuItem
            // 
            this.ambientOffsetToolStripMenuItem.Name = "ambientOffsetToolStripMenuItem";
            this.ambientOffsetToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
            this.ambientOffsetToolStripMenuItem.Text = "Ambient offset";
            this.ambientOffsetToolStripMenuItem.Click += new System.EventHandler(this.ambientOffsetToolStripMenuItem_Click);
            // 
            // probeOffsetToolStripMenuItem
            // 
            this.probeOffsetToolStripMenuItem.Name = "probeOffsetToolStripMenuItem";
            this.probeOffsetToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
            this.probeOffsetToolStripMenuItem.Text = "Probe offset";
            this.probeOffsetToolStripMenuItem.Click += new System.EventHandler(this.probeOffsetToolStripMenuItem_Click);
            // 
            // offsetRangeToolStripMenuItem
            // 
            this.offsetRangeToolStripMenuItem.Name = "offsetRangeToolStripMenuItem";
            this.offsetRangeToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
            this.offsetRangeToolStripMenuItem.Text = "Offset range";
            this.offsetRangeToolStripMenuItem.Click += new System.EventHandler(this.offsetRangeToolStripMenuItem_Click);
            // 
            // loggerTestToolStripMenuItem
            // 
            this.loggerTestToolStripMenuItem.Name = "loggerTestToolStripMenuItem";
            this.loggerTestToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
            this.loggerTestToolStripMenuItem.Text = "Logger test";
            this.loggerTestToolStripMenuItem.Click += new System.EventHandler(this.loggerTestToolStripMenuItem_Click);
            // 
            // readAllEepromDataToolStripMenuItem
            // 
            this.readAllEepromDataToolStripMenuItem.Name = "readAllEepromDataToolStripMenuItem";
            this.readAllEepromDataToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
            this.readAllEepromDataToolStripMenuItem.Text = "Read all EEPROM data";
            this.readAllEepromDataToolStripMenuItem.Click += new System.EventHandler(this.readAllEepromDataToolStripMenuItem_Click);
            // 
            // settingToolStripMenuItem
            // 
            this.settingToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.languageToolStripMenuItem});
            this.settingToolStripMenuItem.Name = "settingToolStripMenuItem";
            this.settingToolStripMenuItem.Size = new System.Drawing.Size(65, 20);
            this.settingToolStripMenuItem.Text = "Setting";
            // 
            // languageToolStripMenuItem
            // 
            this.languageToolStripMenuItem.Name = "languageToolStripMenuItem";
            this.languageToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
            this.languageToolStripMenuItem.Text = "Language";
            this.languageToolStripMenuItem.Click += new System.EventHandler(this.languageToolStripMenuItem_Click);
            // 
            // Main
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(984, 661);
            this.Controls.Add(this.menuStrip1);
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "Main";
            this.Text = "Zalrorex";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.Main_Load);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem summaryToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem loggerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem readLoggerDataToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem loggerInformationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ambientOffsetToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem probeOffsetToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem offsetRangeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem loggerTestToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem readAllEepromDataToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem settingToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem languageToolStripMenuItem;
    }
}
