namespace Zalrorex
{
    partial class OffsetAmbient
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OffsetAmbient));
            this.btnWriteOffset = new System.Windows.Forms.Button();
            this.btnReadOffset = new System.Windows.Forms.Button();
            this.lbLimit = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.rbtnF = new System.Windows.Forms.RadioButton();
            this.rbtnC = new System.Windows.Forms.RadioButton();
            this.label3 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cbDeviceList = new System.Windows.Forms.ComboBox();
            this.btnScan = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.txtTemperatureOffset = new System.Windows.Forms.NumericUpDown();
            this.groupBox3.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTemperatureOffset)).BeginInit();
            this.SuspendLayout();
            // 
            // btnWriteOffset
            // 
            this.btnWriteOffset.Location = new System.Drawing.Point(231, 136);
            this.btnWriteOffset.Margin = new System.Windows.Forms.Padding(2);
            this.btnWriteOffset.Name = "btnWriteOffset";
            this.btnWriteOffset.Size = new System.Drawing.Size(97, 32);
            this.btnWriteOffset.TabIndex = 28;
            this.btnWriteOffset.Text = "Write offset";
            this.btnWriteOffset.UseVisualStyleBackColor = true;
            this.btnWriteOffset.Click += new System.EventHandler(this.btnWriteOffset_Click);
            // 
            // btnReadOffset
            // 
            this.btnReadOffset.Location = new System.Drawing.Point(231, 93);
            this.btnReadOffset.Margin = new System.Windows.Forms.Padding(2);
            this.btnReadOffset.Name = "btnReadOffset";
            this.btnReadOffset.Size = new System.Drawing.Size(97, 32);
            this.btnReadOffset.TabIndex = 27;
            this.btnReadOffset.Text = "Read offset";
            this.btnReadOffset.UseVisualStyleBackColor = true;
            this.btnReadOffset.Click += new System.EventHandler(this.btnReadOffset_Click);
            // 
            // lbLimit
            // 
            this.lbLimit.AutoSize = true;
            this.lbLimit.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbLimit.ForeColor = System.Drawing.Color.Red;
            this.lbLimit.Location = new System.Drawing.Point(9, 67);
            this.lbLimit.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbLimit.Name = "lbLimit";
            this.lbLimit.Size = new System.Drawing.Size(153, 17);
            this.lbLimit.TabIndex = 25;
            this.lbLimit.Text = "Value limit: -0.7 to +0.7";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.txtTemperatureOffset);
            this.groupBox3.Controls.Add(this.rbtnF);
            this.groupBox3.Controls.Add(this.rbtnC);
            this.groupBox3.Controls.Add(this.label3);
            this.groupBox3.Location = new System.Drawing.Point(5, 93);
            this.groupBox3.Margin = new System.Windows.Forms.Padding(2);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Padding = new System.Windows.Forms.Padding(2);
            this.groupBox3.Size = new System.Drawing.Size(209, 119);
            this.groupBox3.TabIndex = 26;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Ambient Temperature";
            // 
            // rbtnF
            // 
            this.rbtnF.AutoSize = true;
            this.rbtnF.Location = new System.Drawing.Point(107, 26);
            this.rbtnF.Margin = new System.Windows.Forms.Padding(2);
            this.rbtnF.Name = "rbtnF";
            this.rbtnF.Size = new System.Drawing.Size(52, 17);
            this.rbtnF.TabIndex = 4;
            this.rbtnF.Text = "deg F";
            this.rbtnF.UseVisualStyleBackColor = true;
            this.rbtnF.CheckedChanged += new System.EventHandler(this.rbtnF_CheckedChanged);
            // 
            // rbtnC
            // 
            this.rbtnC.AutoSize = true;
            this.rbtnC.Checked = true;
            this.rbtnC.Location = new System.Drawing.Point(50, 26);
            this.rbtnC.Margin = new System.Windows.Forms.Padding(2);
            this.rbtnC.Name = "rbtnC";
            this.rbtnC.Size = new System.Drawing.Size(53, 17);
            this.rbtnC.TabIndex = 3;
            this.rbtnC.TabStop = true;
            this.rbtnC.Text = "deg C";
            this.rbtnC.UseVisualStyleBackColor = true;
            this.rbtnC.CheckedChanged += new System.EventHandler(this.rbtnC_CheckedChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.SystemColors.MenuHighlight;
            this.label3.Location = new System.Drawing.Point(4, 68);
            this.label3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(35, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "Offset";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cbDeviceList);
            this.groupBox1.Controls.Add(this.btnScan);
            this.groupBox1.Location = new System.Drawing.Point(5, 2);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(2);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(2);
            this.groupBox1.Size = new System.Drawing.Size(322, 55);
            this.groupBox1.TabIndex = 24;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Scan Logger";
            // 
            // cbDeviceList
            // 
            this.cbDeviceList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDeviceList.FormattingEnabled = true;
            this.cbDeviceList.Location = new System.Drawing.Point(5, 23);
            this.cbDeviceList.Margin = new System.Windows.Forms.Padding(2);
            this.cbDeviceList.Name = "cbDeviceList";
            this.cbDeviceList.Size = new System.Drawing.Size(235, 21);
            this.cbDeviceList.TabIndex = 2;
            this.cbDeviceList.SelectedIndexChanged += new System.EventHandler(this.cbDeviceList_SelectedIndexChanged);
            // 
            // btnScan
            // 
            this.btnScan.Location = new System.Drawing.Point(250, 21);
            this.btnScan.Margin = new System.Windows.Forms.Padding(2);
            this.btnScan.Name = "btnScan";
            this.btnScan.Size = new System.Drawing.Size(63, 21);
            this.btnScan.TabIndex = 1;
            this.btnScan.Text = "Scan";
            this.btnScan.UseVisualStyleBackColor = true;
            this.btnScan.Click += new System.EventHandler(this.btnScan_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(231, 180);
            this.btnClose.Margin = new System.Windows.Forms.Padding(2);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(97, 32);
            this.btnClose.TabIndex = 23;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // txtTemperatureOffset
            // 
            this.txtTemperatureOffset.DecimalPlaces = 1;
            this.txtTemperatureOffset.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.txtTemperatureOffset.Location = new System.Drawing.Point(50, 64);
            this.txtTemperatureOffset.Maximum = new decimal(new int[] {
            7,
            0,
            0,
            65536});
            this.txtTemperatureOffset.Minimum = new decimal(new int[] {
            7,
            0,
            0,
            -2147418112});
            this.txtTemperatureOffset.Name = "txtTemperatureOffset";
            this.txtTemperatureOffset.Size = new System.Drawing.Size(109, 20);
            this.txtTemperatureOffset.TabIndex = 5;
            // 
            // OffsetAmbient
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(346, 226);
            this.Controls.Add(this.btnWriteOffset);
            this.Controls.Add(this.btnReadOffset);
            this.Controls.Add(this.lbLimit);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MaximizeBox = false;
            this.Name = "OffsetAmbient";
            this.Text = "Ambient Temperature Offset";
            this.Load += new System.EventHandler(this.OffsetAmbient_Load);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtTemperatureOffset)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnWriteOffset;
        private System.Windows.Forms.Button btnReadOffset;
        private System.Windows.Forms.Label lbLimit;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ComboBox cbDeviceList;
        private System.Windows.Forms.Button btnScan;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.RadioButton rbtnF;
        private System.Windows.Forms.RadioButton rbtnC;
        private System.Windows.Forms.NumericUpDown txtTemperatureOffset;
    }
}
