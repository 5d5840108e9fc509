namespace Zalrorex
{
    partial class GeneralInformation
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GeneralInformation));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnScan = new System.Windows.Forms.Button();
            this.cbDeviceList = new System.Windows.Forms.ComboBox();
            this.btnPrint = new System.Windows.Forms.Button();
            this.btnRead = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.txtLowAlarmCh1 = new System.Windows.Forms.TextBox();
            this.txtLowAlarmCh4 = new System.Windows.Forms.TextBox();
            this.txtHighAlarmCh4 = new System.Windows.Forms.TextBox();
            this.txtLowAlarmCh3 = new System.Windows.Forms.TextBox();
            this.txtHighAlarmCh3 = new System.Windows.Forms.TextBox();
            this.txtLowAlarmCh2 = new System.Windows.Forms.TextBox();
            this.txtHighAlarmCh2 = new System.Windows.Forms.TextBox();
            this.txtDescriptionCh4 = new System.Windows.Forms.TextBox();
            this.txtDescriptionCh3 = new System.Windows.Forms.TextBox();
            this.txtUnitCh4 = new System.Windows.Forms.TextBox();
            this.txtDescriptionCh2 = new System.Windows.Forms.TextBox();
            this.txtUnitCh3 = new System.Windows.Forms.TextBox();
            this.txtDescriptionCh1 = new System.Windows.Forms.TextBox();
            this.txtUnitCh2 = new System.Windows.Forms.TextBox();
            this.txtUnitCh1 = new System.Windows.Forms.TextBox();
            this.txtHighAlarmCh1 = new System.Windows.Forms.TextBox();
            this.label24 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.txtInterval = new System.Windows.Forms.TextBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.txtStartTime = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.txtSettingTime = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.txtLoggerLocation = new System.Windows.Forms.TextBox();
            this.txtAutoStart = new System.Windows.Forms.TextBox();
            this.txtTimezone = new System.Windows.Forms.TextBox();
            this.txtStopKey = new System.Windows.Forms.TextBox();
            this.lblAutoStart = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.lblQuarantine = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.txtDelayTime = new System.Windows.Forms.TextBox();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.txtRuntime = new System.Windows.Forms.TextBox();
            this.txtQuarantine = new System.Windows.Forms.TextBox();
            this.txtDuration = new System.Windows.Forms.TextBox();
            this.txtRunMode = new System.Windows.Forms.TextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.txtStatus = new System.Windows.Forms.TextBox();
            this.txtLoggerMode = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtSerialNumber = new System.Windows.Forms.TextBox();
            this.txtFirmwareVersion = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.txtMemorysize = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.USBDeviceBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.USBDeviceBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnScan);
            this.groupBox1.Controls.Add(this.cbDeviceList);
            this.groupBox1.Controls.Add(this.btnPrint);
            this.groupBox1.Controls.Add(this.btnRead);
            this.groupBox1.Location = new System.Drawing.Point(13, 0);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.groupBox1.Size = new System.Drawing.Size(472, 158);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Loggers";
            // 
            // btnScan
            // 
            this.btnScan.Location = new System.Drawing.Point(316, 20);
            this.btnScan.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnScan.Name = "btnScan";
            this.btnScan.Size = new System.Drawing.Size(117, 32);
            this.btnScan.TabIndex = 1;
            this.btnScan.Text = "Scan";
            this.btnScan.UseVisualStyleBackColor = true;
            this.btnScan.Click += new System.EventHandler(this.btnScan_Click);
            // 
            // cbDeviceList
            // 
            this.cbDeviceList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDeviceList.FormattingEnabled = true;
            this.cbDeviceList.Location = new System.Drawing.Point(5, 63);
            this.cbDeviceList.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.cbDeviceList.Name = "cbDeviceList";
            this.cbDeviceList.Size = new System.Drawing.Size(273, 24);
            this.cbDeviceList.TabIndex = 0;
            this.cbDeviceList.SelectedIndexChanged += new System.EventHandler(this.cbDeviceList_SelectedIndexChanged);
            // 
            // btnPrint
            // 
            this.btnPrint.Enabled = false;
            this.btnPrint.Location = new System.Drawing.Point(316, 110);
            this.btnPrint.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(117, 32);
            this.btnPrint.TabIndex = 3;
            this.btnPrint.Text = "Print";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // btnRead
            // 
            this.btnRead.Location = new System.Drawing.Point(316, 63);
            this.btnRead.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnRead.Name = "btnRead";
            this.btnRead.Size = new System.Drawing.Size(117, 32);
            this.btnRead.TabIndex = 2;
            this.btnRead.Text = "Read";
            this.btnRead.UseVisualStyleBackColor = true;
            this.btnRead.Click += new System.EventHandler(this.btnRead_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.txtLowAlarmCh1);
            this.groupBox2.Controls.Add(this.txtLowAlarmCh4);
            this.groupBox2.Controls.Add(this.txtHighAlarmCh4);
            this.groupBox2.Controls.Add(this.txtLowAlarmCh3);
            this.groupBox2.Controls.Add(this.txtHighAlarmCh3);
            this.groupBox2.Controls.Add(this.txtLowAlarmCh2);
            this.groupBox2.Controls.Add(this.txtHighAlarmCh2);
            this.groupBox2.Controls.Add(this.txtDescriptionCh4);
            this.groupBox2.Controls.Add(this.txtDescriptionCh3);
            this.groupBox2.Controls.Add(this.txtUnitCh4);
            this.groupBox2.Controls.Add(this.txtDescriptionCh2);
            this.groupBox2.Controls.Add(this.txtUnitCh3);
            this.groupBox2.Controls.Add(this.txtDescriptionCh1);
            this.groupBox2.Controls.Add(this.txtUnitCh2);
            this.groupBox2.Controls.Add(this.txtUnitCh1);
            this.groupBox2.Controls.Add(this.txtHighAlarmCh1);
            this.groupBox2.Controls.Add(this.label24);
            this.groupBox2.Controls.Add(this.label14);
            this.groupBox2.Controls.Add(this.label18);
            this.groupBox2.Controls.Add(this.label17);
            this.groupBox2.Controls.Add(this.label16);
            this.groupBox2.Controls.Add(this.label15);
            this.groupBox2.Controls.Add(this.label13);
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Location = new System.Drawing.Point(13, 448);
            this.groupBox2.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.groupBox2.Size = new System.Drawing.Size(867, 249);
            this.groupBox2.TabIndex = 4;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Channel details";
            // 
            // txtLowAlarmCh1
            // 
            this.txtLowAlarmCh1.BackColor = System.Drawing.SystemColors.HighlightText;
            this.txtLowAlarmCh1.Location = new System.Drawing.Point(93, 59);
            this.txtLowAlarmCh1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.txtLowAlarmCh1.Name = "txtLowAlarmCh1";
            this.txtLowAlarmCh1.ReadOnly = true;
            this.txtLowAlarmCh1.Size = new System.Drawing.Size(115, 22);
            this.txtLowAlarmCh1.TabIndex = 6;
            // 
            // txtLowAlarmCh4
            // 
            this.txtLowAlarmCh4.BackColor = System.Drawing.SystemColors.HighlightText;
            this.txtLowAlarmCh4.Location = new System.Drawing.Point(93, 203);
            this.txtLowAlarmCh4.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.txtLowAlarmCh4.Name = "txtLowAlarmCh4";
            this.txtLowAlarmCh4.ReadOnly = true;
            this.txtLowAlarmCh4.Size = new System.Drawing.Size(115, 22);
            this.txtLowAlarmCh4.TabIndex = 6;
            // 
            // txtHighAlarmCh4
            // 
            this.txtHighAlarmCh4.BackColor = System.Drawing.SystemColors.HighlightText;
            this.txtHighAlarmCh4.Location = new System.Drawing.Point(247, 203);
            this.txtHighAlarmCh4.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.txtHighAlarmCh4.Name = "txtHighAlarmCh4";
            this.txtHighAlarmCh4.ReadOnly = true;
            this.txtHighAlarmCh4.Size = new System.Drawing.Size(115, 22);
            this.txtHighAlarmCh4.TabIndex = 6;
            // 
            // txtLowAlarmCh3
            // 
            this.txtLowAlarmCh3.BackColor = System.Drawing.SystemColors.HighlightText;
            this.txtLowAlarmCh3.Location = new System.Drawing.Point(93, 153);
            this.txtLowAlarmCh3.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.txtLowAlarmCh3.Name = "txtLowAlarmCh3";
            this.txtLowAlarmCh3.ReadOnly = true;
            this.txtLowAlarmCh3.Size = new System.Drawing.Size(115, 22);
            this.txtLowAlarmCh3.TabIndex = 6;
            // 
            // txtHighAlarmCh3
            // 
            this.txtHighAlarmCh3.BackColor = System.Drawing.SystemColors.HighlightText;
            this.txtHighAlarmCh3.Location = new System.Drawing.Point(247, 153);
            this.txtHighAlarmCh3.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.txtHighAlarmCh3.Name = "txtHighAlarmCh3";
            this.txtHighAlarmCh3.ReadOnly = true;
            this.txtHighAlarmCh3.Size = new System.Drawing.Size(115, 22);
            this.txtHighAlarmCh3.TabIndex = 6;
            // 
            // txtLowAlarmCh2
            // 
            this.txtLowAlarmCh2.BackColor = System.Drawing.SystemColors.HighlightText;
            this.txtLowAlarmCh2.Location = new System.Drawing.Point(93, 106);
            this.txtLowAlarmCh2.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.txtLowAlarmCh2.Name = "txtLowAlarmCh2";
            this.txtLowAlarmCh2.ReadOnly = true;
            this.txtLowAlarmCh2.Size = new System.Drawing.Size(115, 22);
            this.txtLowAlarmCh2.TabIndex = 6;
            // 
            // txtHighAlarmCh2
            // 
            this.txtHighAlarmCh2.BackColor = System.Drawing.SystemColors.HighlightText;
            this.txtHighAlarmCh2.Location = new System.Drawing.Point(247, 106);
            this.txtHighAlarmCh2.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.txtHighAlarmCh2.Name = "txtHighAlarmCh2";
            this.txtHighAlarmCh2.ReadOnly = true;
            this.txtHighAlarmCh2.Size = new System.Drawing.Size(115, 22);
            this.txtHighAlarmCh2.TabIndex = 6;
            // 
            // txtDescriptionCh4
            // 
            this.txtDescriptionCh4.BackColor = System.Drawing.SystemColors.HighlightText;
            this.txtDescriptionCh4.Location = new System.Drawing.Point(556, 203);
            this.txtDescriptionCh4.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.txtDescriptionCh4.Name = "txtDescriptionCh4";
            this.txtDescriptionCh4.ReadOnly = true;
            this.txtDescriptionCh4.Size = new System.Drawing.Size(287, 22);
            this.txtDescriptionCh4.TabIndex = 6;
            // 
            // txtDescriptionCh3
            // 
            this.txtDescriptionCh3.BackColor = System.Drawing.SystemColors.HighlightText;
            this.txtDescriptionCh3.Location = new System.Drawing.Point(556, 153);
            this.txtDescriptionCh3.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.txtDescriptionCh3.Name = "txtDescriptionCh3";
            this.txtDescriptionCh3.ReadOnly = true;
            this.txtDescriptionCh3.Size = new System.Drawing.Size(287, 22);
            this.txtDescriptionCh3.TabIndex = 6;
            // 
            // txtUnitCh4
            // 
            this.txtUnitCh4.BackColor = System.Drawing.SystemColors.HighlightText;
            this.txtUnitCh4.Location = new System.Drawing.Point(403, 203);
            this.txtUnitCh4.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.txtUnitCh4.Name = "txtUnitCh4";
            this.txtUnitCh4.ReadOnly = true;
            this.txtUnitCh4.Size = new System.Drawing.Size(115, 22);
            this.txtUnitCh4.TabIndex = 6;
            // 
            // txtDescriptionCh2
            // 
            this.txtDescriptionCh2.BackColor = System.Drawing.SystemColors.HighlightText;
            this.txtDescriptionCh2.Location = new System.Drawing.Point(556, 106);
            this.txtDescriptionCh2.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.txtDescriptionCh2.Name = "txtDescriptionCh2";
            this.txtDescriptionCh2.ReadOnly = true;
            this.txtDescriptionCh2.Size = new System.Drawing.Size(287, 22);
            this.txtDescriptionCh2.TabIndex = 6;
            // 
            // txtUnitCh3
            // 
            this.txtUnitCh3.BackColor = System.Drawing.SystemColors.HighlightText;
            this.txtUnitCh3.Location = new System.Drawing.Point(403, 153);
            this.txtUnitCh3.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.txtUnitCh3.Name = "txtUnitCh3";
            this.txtUnitCh3.ReadOnly = true;
            this.txtUnitCh3.Size = new System.Drawing.Size(115, 22);
            this.txtUnitCh3.TabIndex = 6;
            // 
            // txtDescriptionCh1
            // 
            this.txtDescriptionCh1.BackColor = System.Drawing.SystemColors.HighlightText;
            this.txtDescriptionCh1.Location = new System.Drawing.Point(556, 59);
            this.txtDescriptionCh1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.txtDescriptionCh1.Name = "txtDescriptionCh1";
            this.txtDescriptionCh1.ReadOnly = true;
            this.txtDescriptionCh1.Size = new System.Drawing.Size(287, 22);
            this.txtDescriptionCh1.TabIndex = 6;
            // 
            // txtUnitCh2
            // 
            this.txtUnitCh2.BackColor = System.Drawing.SystemColors.HighlightText;
            this.txtUnitCh2.Location = new System.Drawing.Point(403, 106);
            this.txtUnitCh2.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.txtUnitCh2.Name = "txtUnitCh2";
            this.txtUnitCh2.ReadOnly = true;
            this.txtUnitCh2.Size = new System.Drawing.Size(115, 22);
            this.txtUnitCh2.TabIndex = 6;
            // 
            // txtUnitCh1
            // 
            this.txtUnitCh1.BackColor = System.Drawing.SystemColors.HighlightText;
            this.txtUnitCh1.Location = new System.Drawing.Point(403, 59);
            this.txtUnitCh1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.txtUnitCh1.Name = "txtUnitCh1";
            this.txtUnitCh1.ReadOnly = true;
            this.txtUnitCh1.Size = new System.Drawing.Size(115, 22);
            this.txtUnitCh1.TabIndex = 6;
            // 
            // txtHighAlarmCh1
            // 
            this.txtHighAlarmCh1.BackColor = System.Drawing.SystemColors.HighlightText;
            this.txtHighAlarmCh1.Location = new System.Drawing.Point(247, 59);
            this.txtHighAlarmCh1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.txtHighAlarmCh1.Name = "txtHighAlarmCh1";
            this.txtHighAlarmCh1.ReadOnly = true;
            this.txtHighAlarmCh1.Size = new System.Drawing.Size(115, 22);
            this.txtHighAlarmCh1.TabIndex = 6;
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(5, 207);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(66, 16);
            this.label24.TabIndex = 4;
            this.label24.Text = "Channel 4";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(552, 26);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(125, 16);
            this.label14.TabIndex = 4;
            this.label14.Text = "Channel description";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(5, 156);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(66, 16);
            this.label18.TabIndex = 4;
            this.label18.Text = "Channel 3";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(4, 110);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(66, 16);
            this.label17.TabIndex = 4;
            this.label17.Text = "Channel 2";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(5, 63);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(66, 16);
            this.label16.TabIndex = 4;
            this.label16.Text = "Channel 1";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(399, 26);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(30, 16);
            this.label15.TabIndex = 4;
            this.label15.Text = "Unit";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(89, 26);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(69, 16);
            this.label13.TabIndex = 5;
            this.label13.Text = "Low Alarm";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(243, 26);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(73, 16);
            this.label8.TabIndex = 4;
            this.label8.Text = "High Alarm";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(15, 30);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(50, 16);
            this.label11.TabIndex = 3;
            this.label11.Text = "Interval";
            // 
            // txtInterval
            // 
            this.txtInterval.BackColor = System.Drawing.SystemColors.HighlightText;
            this.txtInterval.Location = new System.Drawing.Point(19, 50);
            this.txtInterval.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.txtInterval.Name = "txtInterval";
            this.txtInterval.ReadOnly = true;
            this.txtInterval.Size = new System.Drawing.Size(143, 22);
            this.txtInterval.TabIndex = 1;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.txtStartTime);
            this.groupBox4.Controls.Add(this.label19);
            this.groupBox4.Controls.Add(this.label20);
            this.groupBox4.Controls.Add(this.label21);
            this.groupBox4.Controls.Add(this.txtSettingTime);
            this.groupBox4.Controls.Add(this.label5);
            this.groupBox4.Controls.Add(this.label12);
            this.groupBox4.Controls.Add(this.txtLoggerLocation);
            this.groupBox4.Controls.Add(this.txtAutoStart);
            this.groupBox4.Controls.Add(this.txtTimezone);
            this.groupBox4.Controls.Add(this.txtStopKey);
            this.groupBox4.Controls.Add(this.lblAutoStart);
            this.groupBox4.Controls.Add(this.label10);
            this.groupBox4.Controls.Add(this.label22);
            this.groupBox4.Controls.Add(this.lblQuarantine);
            this.groupBox4.Controls.Add(this.label9);
            this.groupBox4.Controls.Add(this.txtDelayTime);
            this.groupBox4.Controls.Add(this.txtDescription);
            this.groupBox4.Controls.Add(this.label11);
            this.groupBox4.Controls.Add(this.label4);
            this.groupBox4.Controls.Add(this.label6);
            this.groupBox4.Controls.Add(this.txtRuntime);
            this.groupBox4.Controls.Add(this.txtQuarantine);
            this.groupBox4.Controls.Add(this.txtInterval);
            this.groupBox4.Controls.Add(this.txtDuration);
            this.groupBox4.Controls.Add(this.txtRunMode);
            this.groupBox4.Controls.Add(this.label23);
            this.groupBox4.Controls.Add(this.label3);
            this.groupBox4.Controls.Add(this.txtStatus);
            this.groupBox4.Controls.Add(this.txtLoggerMode);
            this.groupBox4.Location = new System.Drawing.Point(13, 165);
            this.groupBox4.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox4.Size = new System.Drawing.Size(867, 267);
            this.groupBox4.TabIndex = 16;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Logger Setting";
            this.groupBox4.Enter += new System.EventHandler(this.GroupBox4_Enter);
            // 
            // txtStartTime
            // 
            this.txtStartTime.BackColor = System.Drawing.SystemColors.HighlightText;
            this.txtStartTime.Location = new System.Drawing.Point(592, 159);
            this.txtStartTime.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.txtStartTime.Name = "txtStartTime";
            this.txtStartTime.ReadOnly = true;
            this.txtStartTime.Size = new System.Drawing.Size(251, 22);
            this.txtStartTime.TabIndex = 35;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(384, 190);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(58, 16);
            this.label19.TabIndex = 34;
            this.label19.Text = "Location";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(589, 138);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(68, 16);
            this.label20.TabIndex = 36;
            this.label20.Text = "Start Time";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(589, 30);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(67, 16);
            this.label21.TabIndex = 34;
            this.label21.Text = "Timezone";
            // 
            // txtSettingTime
            // 
            this.txtSettingTime.BackColor = System.Drawing.SystemColors.HighlightText;
            this.txtSettingTime.Location = new System.Drawing.Point(593, 105);
            this.txtSettingTime.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.txtSettingTime.Name = "txtSettingTime";
            this.txtSettingTime.ReadOnly = true;
            this.txtSettingTime.Size = new System.Drawing.Size(251, 22);
            this.txtSettingTime.TabIndex = 22;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(593, 84);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(82, 16);
            this.label5.TabIndex = 26;
            this.label5.Text = "Setting Time";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(15, 84);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(57, 16);
            this.label12.TabIndex = 32;
            this.label12.Text = "Duration";
            // 
            // txtLoggerLocation
            // 
            this.txtLoggerLocation.BackColor = System.Drawing.SystemColors.HighlightText;
            this.txtLoggerLocation.Location = new System.Drawing.Point(388, 213);
            this.txtLoggerLocation.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.txtLoggerLocation.Name = "txtLoggerLocation";
            this.txtLoggerLocation.ReadOnly = true;
            this.txtLoggerLocation.Size = new System.Drawing.Size(456, 22);
            this.txtLoggerLocation.TabIndex = 33;
            // 
            // txtAutoStart
            // 
            this.txtAutoStart.BackColor = System.Drawing.SystemColors.HighlightText;
            this.txtAutoStart.Location = new System.Drawing.Point(384, 50);
            this.txtAutoStart.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.txtAutoStart.Name = "txtAutoStart";
            this.txtAutoStart.ReadOnly = true;
            this.txtAutoStart.Size = new System.Drawing.Size(181, 22);
            this.txtAutoStart.TabIndex = 28;
            // 
            // txtTimezone
            // 
            this.txtTimezone.BackColor = System.Drawing.SystemColors.HighlightText;
            this.txtTimezone.Location = new System.Drawing.Point(592, 50);
            this.txtTimezone.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.txtTimezone.Name = "txtTimezone";
            this.txtTimezone.ReadOnly = true;
            this.txtTimezone.Size = new System.Drawing.Size(251, 22);
            this.txtTimezone.TabIndex = 33;
            // 
            // txtStopKey
            // 
            this.txtStopKey.BackColor = System.Drawing.SystemColors.HighlightText;
            this.txtStopKey.Location = new System.Drawing.Point(19, 159);
            this.txtStopKey.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.txtStopKey.Name = "txtStopKey";
            this.txtStopKey.ReadOnly = true;
            this.txtStopKey.Size = new System.Drawing.Size(143, 22);
            this.txtStopKey.TabIndex = 28;
            // 
            // lblAutoStart
            // 
            this.lblAutoStart.AutoSize = true;
            this.lblAutoStart.Location = new System.Drawing.Point(384, 30);
            this.lblAutoStart.Name = "lblAutoStart";
            this.lblAutoStart.Size = new System.Drawing.Size(62, 16);
            this.lblAutoStart.TabIndex = 31;
            this.lblAutoStart.Text = "Auto start";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(15, 138);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(61, 16);
            this.label10.TabIndex = 31;
            this.label10.Text = "Stop Key";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(183, 190);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(59, 16);
            this.label22.TabIndex = 30;
            this.label22.Text = "Run time";
            // 
            // lblQuarantine
            // 
            this.lblQuarantine.AutoSize = true;
            this.lblQuarantine.Location = new System.Drawing.Point(384, 84);
            this.lblQuarantine.Name = "lblQuarantine";
            this.lblQuarantine.Size = new System.Drawing.Size(72, 16);
            this.lblQuarantine.TabIndex = 30;
            this.lblQuarantine.Text = "Quarantine";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(183, 84);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(69, 16);
            this.label9.TabIndex = 30;
            this.label9.Text = "Run Mode";
            // 
            // txtDelayTime
            // 
            this.txtDelayTime.BackColor = System.Drawing.SystemColors.HighlightText;
            this.txtDelayTime.Location = new System.Drawing.Point(183, 50);
            this.txtDelayTime.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.txtDelayTime.Name = "txtDelayTime";
            this.txtDelayTime.ReadOnly = true;
            this.txtDelayTime.Size = new System.Drawing.Size(179, 22);
            this.txtDelayTime.TabIndex = 23;
            // 
            // txtDescription
            // 
            this.txtDescription.BackColor = System.Drawing.SystemColors.HighlightText;
            this.txtDescription.Location = new System.Drawing.Point(388, 156);
            this.txtDescription.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.ReadOnly = true;
            this.txtDescription.Size = new System.Drawing.Size(177, 22);
            this.txtDescription.TabIndex = 21;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(384, 135);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(75, 16);
            this.label4.TabIndex = 24;
            this.label4.Text = "Description";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(183, 30);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(77, 16);
            this.label6.TabIndex = 29;
            this.label6.Text = "Delay Time";
            // 
            // txtRuntime
            // 
            this.txtRuntime.BackColor = System.Drawing.SystemColors.HighlightText;
            this.txtRuntime.Location = new System.Drawing.Point(187, 213);
            this.txtRuntime.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.txtRuntime.Name = "txtRuntime";
            this.txtRuntime.ReadOnly = true;
            this.txtRuntime.Size = new System.Drawing.Size(175, 22);
            this.txtRuntime.TabIndex = 27;
            // 
            // txtQuarantine
            // 
            this.txtQuarantine.BackColor = System.Drawing.SystemColors.HighlightText;
            this.txtQuarantine.Location = new System.Drawing.Point(384, 105);
            this.txtQuarantine.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.txtQuarantine.Name = "txtQuarantine";
            this.txtQuarantine.ReadOnly = true;
            this.txtQuarantine.Size = new System.Drawing.Size(181, 22);
            this.txtQuarantine.TabIndex = 27;
            // 
            // txtDuration
            // 
            this.txtDuration.BackColor = System.Drawing.SystemColors.HighlightText;
            this.txtDuration.Location = new System.Drawing.Point(19, 105);
            this.txtDuration.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.txtDuration.Name = "txtDuration";
            this.txtDuration.ReadOnly = true;
            this.txtDuration.Size = new System.Drawing.Size(143, 22);
            this.txtDuration.TabIndex = 25;
            // 
            // txtRunMode
            // 
            this.txtRunMode.BackColor = System.Drawing.SystemColors.HighlightText;
            this.txtRunMode.Location = new System.Drawing.Point(183, 105);
            this.txtRunMode.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.txtRunMode.Name = "txtRunMode";
            this.txtRunMode.ReadOnly = true;
            this.txtRunMode.Size = new System.Drawing.Size(179, 22);
            this.txtRunMode.TabIndex = 27;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(15, 192);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(88, 16);
            this.label23.TabIndex = 20;
            this.label23.Text = "Logger status";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(183, 138);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(88, 16);
            this.label3.TabIndex = 20;
            this.label3.Text = "Logger Mode";
            // 
            // txtStatus
            // 
            this.txtStatus.BackColor = System.Drawing.SystemColors.HighlightText;
            this.txtStatus.Location = new System.Drawing.Point(19, 213);
            this.txtStatus.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.txtStatus.Name = "txtStatus";
            this.txtStatus.ReadOnly = true;
            this.txtStatus.Size = new System.Drawing.Size(143, 22);
            this.txtStatus.TabIndex = 19;
            // 
            // txtLoggerMode
            // 
            this.txtLoggerMode.BackColor = System.Drawing.SystemColors.HighlightText;
            this.txtLoggerMode.Location = new System.Drawing.Point(183, 159);
            this.txtLoggerMode.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.txtLoggerMode.Name = "txtLoggerMode";
            this.txtLoggerMode.ReadOnly = true;
            this.txtLoggerMode.Size = new System.Drawing.Size(179, 22);
            this.txtLoggerMode.TabIndex = 19;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(7, 75);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(111, 16);
            this.label2.TabIndex = 18;
            this.label2.Text = "Firmware Version";
            // 
            // txtSerialNumber
            // 
            this.txtSerialNumber.BackColor = System.Drawing.SystemColors.HighlightText;
            this.txtSerialNumber.Location = new System.Drawing.Point(144, 27);
            this.txtSerialNumber.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.txtSerialNumber.Name = "txtSerialNumber";
            this.txtSerialNumber.ReadOnly = true;
            this.txtSerialNumber.Size = new System.Drawing.Size(187, 22);
            this.txtSerialNumber.TabIndex = 16;
            // 
            // txtFirmwareVersion
            // 
            this.txtFirmwareVersion.BackColor = System.Drawing.SystemColors.HighlightText;
            this.txtFirmwareVersion.Location = new System.Drawing.Point(144, 66);
            this.txtFirmwareVersion.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.txtFirmwareVersion.Name = "txtFirmwareVersion";
            this.txtFirmwareVersion.ReadOnly = true;
            this.txtFirmwareVersion.Size = new System.Drawing.Size(187, 22);
            this.txtFirmwareVersion.TabIndex = 17;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(7, 36);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(93, 16);
            this.label1.TabIndex = 15;
            this.label1.Text = "Serial Number";
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.label1);
            this.groupBox5.Controls.Add(this.txtMemorysize);
            this.groupBox5.Controls.Add(this.txtFirmwareVersion);
            this.groupBox5.Controls.Add(this.label7);
            this.groupBox5.Controls.Add(this.txtSerialNumber);
            this.groupBox5.Controls.Add(this.label2);
            this.groupBox5.Location = new System.Drawing.Point(511, 0);
            this.groupBox5.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox5.Size = new System.Drawing.Size(369, 158);
            this.groupBox5.TabIndex = 17;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Logger information";
            // 
            // txtMemorysize
            // 
            this.txtMemorysize.BackColor = System.Drawing.SystemColors.HighlightText;
            this.txtMemorysize.Location = new System.Drawing.Point(144, 110);
            this.txtMemorysize.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.txtMemorysize.Name = "txtMemorysize";
            this.txtMemorysize.ReadOnly = true;
            this.txtMemorysize.Size = new System.Drawing.Size(187, 22);
            this.txtMemorysize.TabIndex = 17;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(7, 118);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(83, 16);
            this.label7.TabIndex = 18;
            this.label7.Text = "Memory size";
            // 
            // USBDeviceBindingSource
            // 
            this.USBDeviceBindingSource.DataSource = typeof(Zalrorex.USBDevice);
            // 
            // GeneralInformation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(896, 710);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.MaximizeBox = false;
            this.Name = "GeneralInformation";
            this.Text = "General Information";
            this.Load += new System.EventHandler(this.GeneralInformation_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.USBDeviceBindingSource)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.BindingSource USBDeviceBindingSource;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnRead;
        private System.Windows.Forms.Button btnPrint;
        private System.Windows.Forms.Button btnScan;
        private System.Windows.Forms.ComboBox cbDeviceList;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TextBox[] lowAlarm = new System.Windows.Forms.TextBox[4];
        private System.Windows.Forms.TextBox[] highAlamr = new System.Windows.Forms.TextBox[4];
        private System.Windows.Forms.TextBox[] unit = new System.Windows.Forms.TextBox[4];
        private System.Windows.Forms.TextBox[] description = new System.Windows.Forms.TextBox[4];
        private System.Windows.Forms.Label[] channelName = new System.Windows.Forms.Label[4];
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox txtInterval;
        private System.Windows.Forms.TextBox txtLowAlarmCh1;
        private System.Windows.Forms.TextBox txtHighAlarmCh1;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtLowAlarmCh2;
        private System.Windows.Forms.TextBox txtHighAlarmCh2;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.TextBox txtTimezone;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox txtStopKey;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txtDelayTime;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtSettingTime;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtDuration;
        private System.Windows.Forms.TextBox txtRunMode;
        private System.Windows.Forms.TextBox txtDescription;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtLoggerMode;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtSerialNumber;
        private System.Windows.Forms.TextBox txtFirmwareVersion;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblQuarantine;
        private System.Windows.Forms.TextBox txtQuarantine;
        private System.Windows.Forms.TextBox txtAutoStart;
        private System.Windows.Forms.Label lblAutoStart;
        private System.Windows.Forms.TextBox txtStartTime;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.TextBox txtRuntime;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.TextBox txtStatus;
        private System.Windows.Forms.TextBox txtDescriptionCh1;
        private System.Windows.Forms.TextBox txtUnitCh1;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox txtLowAlarmCh4;
        private System.Windows.Forms.TextBox txtHighAlarmCh4;
        private System.Windows.Forms.TextBox txtLowAlarmCh3;
        private System.Windows.Forms.TextBox txtHighAlarmCh3;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox txtLoggerLocation;
        private System.Windows.Forms.TextBox txtDescriptionCh4;
        private System.Windows.Forms.TextBox txtDescriptionCh3;
        private System.Windows.Forms.TextBox txtUnitCh4;
        private System.Windows.Forms.TextBox txtDescriptionCh2;
        private System.Windows.Forms.TextBox txtUnitCh3;
        private System.Windows.Forms.TextBox txtUnitCh2;
        private System.Windows.Forms.TextBox txtMemorysize;
        private System.Windows.Forms.Label label7;
        private GlobalFunction gf = new GlobalFunction();
    }
}
