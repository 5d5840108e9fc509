namespace Zalrorex
{
    partial class Graph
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Graph));
            this.chart1 = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsSaveFile = new System.Windows.Forms.ToolStripButton();
            this.tsPrint = new System.Windows.Forms.ToolStripButton();
            this.tsColor = new System.Windows.Forms.ToolStripButton();
            this.tsVgrid = new System.Windows.Forms.ToolStripButton();
            this.tsHgrid = new System.Windows.Forms.ToolStripButton();
            this.tsGraphTitle = new System.Windows.Forms.ToolStripButton();
            this.tsLegend = new System.Windows.Forms.ToolStripButton();
            this.tsSummary = new System.Windows.Forms.ToolStripButton();
            this.tsViewData = new System.Windows.Forms.ToolStripButton();
            this.tsComment = new System.Windows.Forms.ToolStripButton();
            this.tsCopyGraph = new System.Windows.Forms.ToolStripButton();
            this.tsPointView = new System.Windows.Forms.ToolStripButton();
            this.tsElapseTime = new System.Windows.Forms.ToolStripButton();
            this.tsExchange = new System.Windows.Forms.ToolStripButton();
            this.tsTimezone = new System.Windows.Forms.ToolStripComboBox();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.printToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.graphToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.summaryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.graphAndSummaryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.graphAndDataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fullGraphToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportDataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.excelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pDFToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.wordToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cSVToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.graphToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.changeCorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.changeTimeZoneToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyGraphToClipboardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.gridToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.verticalGridToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.horizontalGridToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.legendToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.positionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.insideChartToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rightToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bottomToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showHideToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.reportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.graphToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.reportSummaryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dataToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.reportGraphAndSummayToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.graphAndDataToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.fullToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.chart1)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // chart1
            // 
            this.chart1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chart1.Location = new System.Drawing.Point(0, 0);
            this.chart1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.chart1.Name = "chart1";
            this.chart1.Size = new System.Drawing.Size(835, 521);
            this.chart1.TabIndex = 0;
            this.chart1.Text = "chart1";
            this.chart1.AxisViewChanged += new System.EventHandler<System.Windows.Forms.DataVisualization.Charting.ViewEventArgs>(this.chart1_AxisViewChanged);
            this.chart1.AxisScrollBarClicked += new System.EventHandler<System.Windows.Forms.DataVisualization.Charting.ScrollBarEventArgs>(this.chart1_AxisScrollBarClicked);
            // 
            // toolStrip1
            // 
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsSaveFile,
            this.tsPrint,
            this.tsColor,
            this.tsVgrid,
            this.tsHgrid,
            this.tsGraphTitle,
            this.tsLegend,
            this.tsSummary,
            this.tsViewData,
            this.tsComment,
            this.tsCopyGraph,
            this.tsPointView,
            this.tsElapseTime,
            this.tsExchange,
            this.tsTimezone});
            this.toolStrip1.Location = new System.Drawing.Point(0, 28);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(835, 28);
            this.toolStrip1.TabIndex = 5;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // tsSaveFile
            // 
            this.tsSaveFile.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsSaveFile.Image = ((System.Drawing.Image)(resources.GetObject("tsSaveFile.Image")));
            this.tsSaveFile.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsSaveFile.MergeIndex = 6;
            this.tsSaveFile.Name = "tsSaveFile";
            this.tsSaveFile.Size = new System.Drawing.Size(29, 25);
            this.tsSaveFile.Text = "&Save";
            this.tsSaveFile.Click += new System.EventHandler(this.saveToolStripMenuItem1_Click);
            // 
            // tsPrint
            // 
            this.tsPrint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsPrint.Image = ((System.Drawing.Image)(resources.GetObject("tsPrint.Image")));
            this.tsPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsPrint.MergeIndex = 7;
            this.tsPrint.Name = "tsPrint";
            this.tsPrint.Size = new System.Drawing.Size(29, 25);
            this.tsPrint.Text = "&Print";
            this.tsPrint.Click += new System.EventHandler(this.tsPrint_Click);
            // 
            // tsColor
            // 
            this.tsColor.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsColor.Image = ((System.Drawing.Image)(resources.GetObject("tsColor.Image")));
            this.tsColor.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsColor.MergeIndex = 8;
            this.tsColor.Name = "tsColor";
            this.tsColor.Size = new System.Drawing.Size(29, 25);
            this.tsColor.Text = "Change Color";
            this.tsColor.Click += new System.EventHandler(this.tsColor_Click);
            // 
            // tsVgrid
            // 
            this.tsVgrid.Checked = true;
            this.tsVgrid.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsVgrid.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsVgrid.Image = ((System.Drawing.Image)(resources.GetObject("tsVgrid.Image")));
            this.tsVgrid.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsVgrid.MergeIndex = 9;
            this.tsVgrid.Name = "tsVgrid";
            this.tsVgrid.Size = new System.Drawing.Size(29, 25);
            this.tsVgrid.Text = "Show/Hide Vertical Grid";
            this.tsVgrid.Click += new System.EventHandler(this.tsVgrid_Click);
            // 
            // tsHgrid
            // 
            this.tsHgrid.Checked = true;
            this.tsHgrid.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsHgrid.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsHgrid.Image = ((System.Drawing.Image)(resources.GetObject("tsHgrid.Image")));
            this.tsHgrid.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsHgrid.MergeIndex = 10;
            this.tsHgrid.Name = "tsHgrid";
            this.tsHgrid.Size = new System.Drawing.Size(29, 25);
            this.tsHgrid.Text = "Show/Hide Horizontal Grid";
            this.tsHgrid.Click += new System.EventHandler(this.tsHgrid_Click);
            // 
            // tsGraphTitle
            // 
            this.tsGraphTitle.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsGraphTitle.Image = ((System.Drawing.Image)(resources.GetObject("tsGraphTitle.Image")));
            this.tsGraphTitle.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsGraphTitle.MergeIndex = 11;
            this.tsGraphTitle.Name = "tsGraphTitle";
            this.tsGraphTitle.Size = new System.Drawing.Size(29, 25);
            this.tsGraphTitle.Text = "Change Graph Title";
            this.tsGraphTitle.Click += new System.EventHandler(this.tsGraphTitle_Click);
            // 
            // tsLegend
            // 
            this.tsLegend.Checked = true;
            this.tsLegend.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsLegend.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsLegend.Image = ((System.Drawing.Image)(resources.GetObject("tsLegend.Image")));
            this.tsLegend.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsLegend.MergeIndex = 12;
            this.tsLegend.Name = "tsLegend";
            this.tsLegend.Size = new System.Drawing.Size(29, 25);
            this.tsLegend.Text = "Show/Hide Legend";
            this.tsLegend.Click += new System.EventHandler(this.toolStripMenuItem1_Click);
            // 
            // tsSummary
            // 
            this.tsSummary.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsSummary.Image = ((System.Drawing.Image)(resources.GetObject("tsSummary.Image")));
            this.tsSummary.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsSummary.MergeIndex = 13;
            this.tsSummary.Name = "tsSummary";
            this.tsSummary.Size = new System.Drawing.Size(29, 25);
            this.tsSummary.Text = "Summary";
            this.tsSummary.Click += new System.EventHandler(this.tsSummary_Click);
            // 
            // tsViewData
            // 
            this.tsViewData.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsViewData.Image = ((System.Drawing.Image)(resources.GetObject("tsViewData.Image")));
            this.tsViewData.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsViewData.MergeIndex = 14;
            this.tsViewData.Name = "tsViewData";
            this.tsViewData.Size = new System.Drawing.Size(29, 25);
            this.tsViewData.Text = "View Data";
            this.tsViewData.Click += new System.EventHandler(this.tsViewData_Click);
            // 
            // tsComment
            // 
            this.tsComment.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsComment.Image = ((System.Drawing.Image)(resources.GetObject("tsComment.Image")));
            this.tsComment.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsComment.MergeIndex = 15;
            this.tsComment.Name = "tsComment";
            this.tsComment.Size = new System.Drawing.Size(29, 25);
            this.tsComment.Text = "Edit Comment";
            this.tsComment.Click += new System.EventHandler(this.tsComment_Click);
            // 
            // tsCopyGraph
            // 
            this.tsCopyGraph.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsCopyGraph.Image = ((System.Drawing.Image)(resources.GetObject("tsCopyGraph.Image")));
            this.tsCopyGraph.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsCopyGraph.MergeIndex = 16;
            this.tsCopyGraph.Name = "tsCopyGraph";
            this.tsCopyGraph.Size = new System.Drawing.Size(29, 25);
            this.tsCopyGraph.Text = "Copy Graph to Clipboard";
            this.tsCopyGraph.Click += new System.EventHandler(this.tsCopyGraph_Click);
            // 
            // tsPointView
            // 
            this.tsPointView.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsPointView.Image = ((System.Drawing.Image)(resources.GetObject("tsPointView.Image")));
            this.tsPointView.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsPointView.MergeIndex = 17;
            this.tsPointView.Name = "tsPointView";
            this.tsPointView.Size = new System.Drawing.Size(29, 25);
            this.tsPointView.Text = "View Graph Point";
            this.tsPointView.Click += new System.EventHandler(this.tsPointView_Click);
            // 
            // tsElapseTime
            // 
            this.tsElapseTime.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsElapseTime.Image = ((System.Drawing.Image)(resources.GetObject("tsElapseTime.Image")));
            this.tsElapseTime.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsElapseTime.MergeIndex = 18;
            this.tsElapseTime.Name = "tsElapseTime";
            this.tsElapseTime.Size = new System.Drawing.Size(29, 25);
            this.tsElapseTime.Text = "Show/Hide Elapse Time";
            this.tsElapseTime.Visible = false;
            // 
            // tsExchange
            // 
            this.tsExchange.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsExchange.Image = ((System.Drawing.Image)(resources.GetObject("tsExchange.Image")));
            this.tsExchange.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsExchange.MergeIndex = 19;
            this.tsExchange.Name = "tsExchange";
            this.tsExchange.Size = new System.Drawing.Size(29, 25);
            this.tsExchange.Text = "Exchange C/F";
            this.tsExchange.Click += new System.EventHandler(this.tsExchange_Click);
            // 
            // tsTimezone
            // 
            this.tsTimezone.DropDownWidth = 121;
            this.tsTimezone.Enabled = false;
            this.tsTimezone.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.tsTimezone.MergeIndex = 20;
            this.tsTimezone.Name = "tsTimezone";
            this.tsTimezone.Size = new System.Drawing.Size(240, 28);
            this.tsTimezone.Text = " ";
            this.tsTimezone.SelectedIndexChanged += new System.EventHandler(this.tsTimezone_SelectedIndexChanged_1);
            // 
            // menuStrip1
            // 
            this.menuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.graphToolStripMenuItem,
            this.reportToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Padding = new System.Windows.Forms.Padding(5, 2, 0, 2);
            this.menuStrip1.Size = new System.Drawing.Size(835, 28);
            this.menuStrip1.TabIndex = 6;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.saveToolStripMenuItem1,
            this.saveToolStripMenuItem,
            this.printToolStripMenuItem,
            this.exportDataToolStripMenuItem});
            this.fileToolStripMenuItem.MergeAction = System.Windows.Forms.MergeAction.MatchOnly;
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(46, 24);
            this.fileToolStripMenuItem.Text = "File";
            // 
            // saveToolStripMenuItem1
            // 
            this.saveToolStripMenuItem1.MergeAction = System.Windows.Forms.MergeAction.Replace;
            this.saveToolStripMenuItem1.Name = "saveToolStripMenuItem1";
            this.saveToolStripMenuItem1.Size = new System.Drawing.Size(224, 26);
            this.saveToolStripMenuItem1.Text = "Save";
            this.saveToolStripMenuItem1.Click += new System.EventHandler(this.saveToolStripMenuItem1_Click);
            // 
            // saveToolStripMenuItem
            // 
            this.saveToolStripMenuItem.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.saveToolStripMenuItem.MergeIndex = 2;
            this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            this.saveToolStripMenuItem.Size = new System.Drawing.Size(224, 26);
            this.saveToolStripMenuItem.Text = "Save as";
            this.saveToolStripMenuItem.Click += new System.EventHandler(this.tsSaveFile_Click);
            // 
            // printToolStripMenuItem
            // 
            this.printToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.graphToolStripMenuItem1,
            this.summaryToolStripMenuItem,
            this.dataToolStripMenuItem,
            this.graphAndSummaryToolStripMenuItem,
            this.graphAndDataToolStripMenuItem,
            this.fullGraphToolStripMenuItem});
            this.printToolStripMenuItem.MergeAction = System.Windows.Forms.MergeAction.Replace;
            this.printToolStripMenuItem.Name = "printToolStripMenuItem";
            this.printToolStripMenuItem.Size = new System.Drawing.Size(224, 26);
            this.printToolStripMenuItem.Text = "Print";
            // 
            // graphToolStripMenuItem1
            // 
            this.graphToolStripMenuItem1.Name = "graphToolStripMenuItem1";
            this.graphToolStripMenuItem1.Size = new System.Drawing.Size(283, 26);
            this.graphToolStripMenuItem1.Text = "Graph";
            this.graphToolStripMenuItem1.Click += new System.EventHandler(this.graphToolStripMenuItem1_Click_1);
            // 
            // summaryToolStripMenuItem
            // 
            this.summaryToolStripMenuItem.Name = "summaryToolStripMenuItem";
            this.summaryToolStripMenuItem.Size = new System.Drawing.Size(283, 26);
            this.summaryToolStripMenuItem.Text = "Summary";
            this.summaryToolStripMenuItem.Click += new System.EventHandler(this.summaryToolStripMenuItem_Click_1);
            // 
            // dataToolStripMenuItem
            // 
            this.dataToolStripMenuItem.Name = "dataToolStripMenuItem";
            this.dataToolStripMenuItem.Size = new System.Drawing.Size(283, 26);
            this.dataToolStripMenuItem.Text = "Data";
            this.dataToolStripMenuItem.Click += new System.EventHandler(this.dataToolStripMenuItem_Click_1);
            // 
            // graphAndSummaryToolStripMenuItem
            // 
            this.graphAndSummaryToolStripMenuItem.Name = "graphAndSummaryToolStripMenuItem";
            this.graphAndSummaryToolStripMenuItem.Size = new System.Drawing.Size(283, 26);
            this.graphAndSummaryToolStripMenuItem.Text = "Graph and Summary";
            this.graphAndSummaryToolStripMenuItem.Click += new System.EventHandler(this.graphAndSummaryToolStripMenuItem_Click);
            // 
            // graphAndDataToolStripMenuItem
            // 
            this.graphAndDataToolStripMenuItem.Name = "graphAndDataToolStripMenuItem";
            this.graphAndDataToolStripMenuItem.Size = new System.Drawing.Size(283, 26);
            this.graphAndDataToolStripMenuItem.Text = "Graph and Data";
            this.graphAndDataToolStripMenuItem.Click += new System.EventHandler(this.graphAndDataToolStripMenuItem_Click);
            // 
            // fullGraphToolStripMenuItem
            // 
            this.fullGraphToolStripMenuItem.Name = "fullGraphToolStripMenuItem";
            this.fullGraphToolStripMenuItem.Size = new System.Drawing.Size(283, 26);
            this.fullGraphToolStripMenuItem.Text = "Full (Graph+Summary+Data)";
            this.fullGraphToolStripMenuItem.Click += new System.EventHandler(this.tsPrint_Click);
            // 
            // exportDataToolStripMenuItem
            // 
            this.exportDataToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.excelToolStripMenuItem,
            this.pDFToolStripMenuItem,
            this.wordToolStripMenuItem,
            this.cSVToolStripMenuItem});
            this.exportDataToolStripMenuItem.MergeAction = System.Windows.Forms.MergeAction.Replace;
            this.exportDataToolStripMenuItem.Name = "exportDataToolStripMenuItem";
            this.exportDataToolStripMenuItem.Size = new System.Drawing.Size(224, 26);
            this.exportDataToolStripMenuItem.Text = "Export Data";
            // 
            // excelToolStripMenuItem
            // 
            this.excelToolStripMenuItem.Name = "excelToolStripMenuItem";
            this.excelToolStripMenuItem.Size = new System.Drawing.Size(224, 26);
            this.excelToolStripMenuItem.Text = "Excel";
            this.excelToolStripMenuItem.Click += new System.EventHandler(this.excelToolStripMenuItem_Click);
            // 
            // pDFToolStripMenuItem
            // 
            this.pDFToolStripMenuItem.Name = "pDFToolStripMenuItem";
            this.pDFToolStripMenuItem.Size = new System.Drawing.Size(224, 26);
            this.pDFToolStripMenuItem.Text = "PDF";
            this.pDFToolStripMenuItem.Click += new System.EventHandler(this.pDFToolStripMenuItem_Click);
            // 
            // wordToolStripMenuItem
            // 
            this.wordToolStripMenuItem.Name = "wordToolStripMenuItem";
            this.wordToolStripMenuItem.Size = new System.Drawing.Size(224, 26);
            this.wordToolStripMenuItem.Text = "Word";
            this.wordToolStripMenuItem.Click += new System.EventHandler(this.wordToolStripMenuItem_Click);
            // 
            // cSVToolStripMenuItem
            // 
            this.cSVToolStripMenuItem.Name = "cSVToolStripMenuItem";
            this.cSVToolStripMenuItem.Size = new System.Drawing.Size(224, 26);
            this.cSVToolStripMenuItem.Text = "CSV";
            this.cSVToolStripMenuItem.Click += new System.EventHandler(this.cSVToolStripMenuItem_Click);
            // 
            // graphToolStripMenuItem
            // 
            this.graphToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.changeCorToolStripMenuItem,
            this.changeTimeZoneToolStripMenuItem,
            this.copyGraphToClipboardToolStripMenuItem,
            this.editToolStripMenuItem,
            this.gridToolStripMenuItem,
            this.legendToolStripMenuItem,
            this.showHideToolStripMenuItem});
            this.graphToolStripMenuItem.MergeAction = System.Windows.Forms.MergeAction.Replace;
            this.graphToolStripMenuItem.Name = "graphToolStripMenuItem";
            this.graphToolStripMenuItem.Size = new System.Drawing.Size(63, 24);
            this.graphToolStripMenuItem.Text = "Graph";
            // 
            // changeCorToolStripMenuItem
            // 
            this.changeCorToolStripMenuItem.Name = "changeCorToolStripMenuItem";
            this.changeCorToolStripMenuItem.Size = new System.Drawing.Size(256, 26);
            this.changeCorToolStripMenuItem.Text = "Change color";
            this.changeCorToolStripMenuItem.Click += new System.EventHandler(this.colorToolStripMenuItem_Click);
            // 
            // changeTimeZoneToolStripMenuItem
            // 
            this.changeTimeZoneToolStripMenuItem.Name = "changeTimeZoneToolStripMenuItem";
            this.changeTimeZoneToolStripMenuItem.Size = new System.Drawing.Size(256, 26);
            this.changeTimeZoneToolStripMenuItem.Text = "Change time zone";
            this.changeTimeZoneToolStripMenuItem.Click += new System.EventHandler(this.changeTimeZoneToolStripMenuItem_Click);
            // 
            // copyGraphToClipboardToolStripMenuItem
            // 
            this.copyGraphToClipboardToolStripMenuItem.Name = "copyGraphToClipboardToolStripMenuItem";
            this.copyGraphToClipboardToolStripMenuItem.Size = new System.Drawing.Size(256, 26);
            this.copyGraphToClipboardToolStripMenuItem.Text = "Copy Graph to clipboard";
            this.copyGraphToClipboardToolStripMenuItem.Click += new System.EventHandler(this.tsCopyGraph_Click);
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.MergeAction = System.Windows.Forms.MergeAction.Replace;
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            this.editToolStripMenuItem.Size = new System.Drawing.Size(256, 26);
            this.editToolStripMenuItem.Text = "Edit title";
            this.editToolStripMenuItem.Click += new System.EventHandler(this.tsGraphTitle_Click);
            // 
            // gridToolStripMenuItem
            // 
            this.gridToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.verticalGridToolStripMenuItem,
            this.horizontalGridToolStripMenuItem});
            this.gridToolStripMenuItem.MergeAction = System.Windows.Forms.MergeAction.Replace;
            this.gridToolStripMenuItem.Name = "gridToolStripMenuItem";
            this.gridToolStripMenuItem.Size = new System.Drawing.Size(256, 26);
            this.gridToolStripMenuItem.Text = "Grid";
            // 
            // verticalGridToolStripMenuItem
            // 
            this.verticalGridToolStripMenuItem.Checked = true;
            this.verticalGridToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.verticalGridToolStripMenuItem.MergeAction = System.Windows.Forms.MergeAction.Replace;
            this.verticalGridToolStripMenuItem.Name = "verticalGridToolStripMenuItem";
            this.verticalGridToolStripMenuItem.Size = new System.Drawing.Size(194, 26);
            this.verticalGridToolStripMenuItem.Text = "Vertical Grid";
            this.verticalGridToolStripMenuItem.Click += new System.EventHandler(this.tsVgrid_Click);
            // 
            // horizontalGridToolStripMenuItem
            // 
            this.horizontalGridToolStripMenuItem.Checked = true;
            this.horizontalGridToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.horizontalGridToolStripMenuItem.MergeAction = System.Windows.Forms.MergeAction.Replace;
            this.horizontalGridToolStripMenuItem.Name = "horizontalGridToolStripMenuItem";
            this.horizontalGridToolStripMenuItem.Size = new System.Drawing.Size(194, 26);
            this.horizontalGridToolStripMenuItem.Text = "Horizontal Grid";
            this.horizontalGridToolStripMenuItem.Click += new System.EventHandler(this.tsHgrid_Click);
            // 
            // legendToolStripMenuItem
            // 
            this.legendToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1,
            this.positionToolStripMenuItem});
            this.legendToolStripMenuItem.Name = "legendToolStripMenuItem";
            this.legendToolStripMenuItem.Size = new System.Drawing.Size(256, 26);
            this.legendToolStripMenuItem.Text = "Legend";
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Checked = true;
            this.toolStripMenuItem1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(219, 26);
            this.toolStripMenuItem1.Text = "Show/Hide Legend";
            this.toolStripMenuItem1.Click += new System.EventHandler(this.toolStripMenuItem1_Click);
            // 
            // positionToolStripMenuItem
            // 
            this.positionToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.insideChartToolStripMenuItem,
            this.rightToolStripMenuItem,
            this.bottomToolStripMenuItem});
            this.positionToolStripMenuItem.Name = "positionToolStripMenuItem";
            this.positionToolStripMenuItem.Size = new System.Drawing.Size(219, 26);
            this.positionToolStripMenuItem.Text = "Position";
            // 
            // insideChartToolStripMenuItem
            // 
            this.insideChartToolStripMenuItem.Checked = true;
            this.insideChartToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.insideChartToolStripMenuItem.Name = "insideChartToolStripMenuItem";
            this.insideChartToolStripMenuItem.Size = new System.Drawing.Size(170, 26);
            this.insideChartToolStripMenuItem.Text = "Inside Chart";
            this.insideChartToolStripMenuItem.Click += new System.EventHandler(this.insideChartToolStripMenuItem_Click);
            // 
            // rightToolStripMenuItem
            // 
            this.rightToolStripMenuItem.Name = "rightToolStripMenuItem";
            this.rightToolStripMenuItem.Size = new System.Drawing.Size(170, 26);
            this.rightToolStripMenuItem.Text = "Right chart";
            this.rightToolStripMenuItem.Click += new System.EventHandler(this.rightToolStripMenuItem_Click);
            // 
            // bottomToolStripMenuItem
            // 
            this.bottomToolStripMenuItem.Name = "bottomToolStripMenuItem";
            this.bottomToolStripMenuItem.Size = new System.Drawing.Size(170, 26);
            this.bottomToolStripMenuItem.Text = "Bottom";
            this.bottomToolStripMenuItem.Click += new System.EventHandler(this.bottomToolStripMenuItem_Click);
            // 
            // showHideToolStripMenuItem
            // 
            this.showHideToolStripMenuItem.Name = "showHideToolStripMenuItem";
            this.showHideToolStripMenuItem.Size = new System.Drawing.Size(256, 26);
            this.showHideToolStripMenuItem.Text = "Show/Hide Series";
            this.showHideToolStripMenuItem.Click += new System.EventHandler(this.showHideToolStripMenuItem_Click);
            // 
            // reportToolStripMenuItem
            // 
            this.reportToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.graphToolStripMenuItem2,
            this.reportSummaryToolStripMenuItem,
            this.dataToolStripMenuItem1,
            this.reportGraphAndSummayToolStripMenuItem,
            this.graphAndDataToolStripMenuItem1,
            this.fullToolStripMenuItem});
            this.reportToolStripMenuItem.MergeAction = System.Windows.Forms.MergeAction.Replace;
            this.reportToolStripMenuItem.Name = "reportToolStripMenuItem";
            this.reportToolStripMenuItem.Size = new System.Drawing.Size(68, 24);
            this.reportToolStripMenuItem.Text = "Report";
            // 
            // graphToolStripMenuItem2
            // 
            this.graphToolStripMenuItem2.Name = "graphToolStripMenuItem2";
            this.graphToolStripMenuItem2.Size = new System.Drawing.Size(227, 26);
            this.graphToolStripMenuItem2.Text = "Graph";
            this.graphToolStripMenuItem2.Visible = false;
            this.graphToolStripMenuItem2.Click += new System.EventHandler(this.graphToolStripMenuItem2_Click);
            // 
            // reportSummaryToolStripMenuItem
            // 
            this.reportSummaryToolStripMenuItem.Name = "reportSummaryToolStripMenuItem";
            this.reportSummaryToolStripMenuItem.Size = new System.Drawing.Size(227, 26);
            this.reportSummaryToolStripMenuItem.Text = "Summary";
            this.reportSummaryToolStripMenuItem.Click += new System.EventHandler(this.tsSummary_Click);
            // 
            // dataToolStripMenuItem1
            // 
            this.dataToolStripMenuItem1.Name = "dataToolStripMenuItem1";
            this.dataToolStripMenuItem1.Size = new System.Drawing.Size(227, 26);
            this.dataToolStripMenuItem1.Text = "Data";
            this.dataToolStripMenuItem1.Click += new System.EventHandler(this.tsViewData_Click);
            // 
            // reportGraphAndSummayToolStripMenuItem
            // 
            this.reportGraphAndSummayToolStripMenuItem.Name = "reportGraphAndSummayToolStripMenuItem";
            this.reportGraphAndSummayToolStripMenuItem.Size = new System.Drawing.Size(227, 26);
            this.reportGraphAndSummayToolStripMenuItem.Text = "Graph and Summary";
            this.reportGraphAndSummayToolStripMenuItem.Click += new System.EventHandler(this.reportGraphAndSummayToolStripMenuItem_Click);
            // 
            // graphAndDataToolStripMenuItem1
            // 
            this.graphAndDataToolStripMenuItem1.Name = "graphAndDataToolStripMenuItem1";
            this.graphAndDataToolStripMenuItem1.Size = new System.Drawing.Size(227, 26);
            this.graphAndDataToolStripMenuItem1.Text = "Graph and Data";
            this.graphAndDataToolStripMenuItem1.Click += new System.EventHandler(this.graphAndDataToolStripMenuItem1_Click);
            // 
            // fullToolStripMenuItem
            // 
            this.fullToolStripMenuItem.Name = "fullToolStripMenuItem";
            this.fullToolStripMenuItem.Size = new System.Drawing.Size(227, 26);
            this.fullToolStripMenuItem.Text = "Full";
            this.fullToolStripMenuItem.Click += new System.EventHandler(this.fullToolStripMenuItem_Click);
            // 
            // Graph
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(835, 521);
            this.Controls.Add(this.chart1);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.menuStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.Name = "Graph";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "Graph";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Graph_FormClosed);
            this.Load += new System.EventHandler(this.Graph_Load);
            ((System.ComponentModel.ISupportInitialize)(this.chart1)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.DataVisualization.Charting.Chart chart1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton tsSaveFile;
        private System.Windows.Forms.ToolStripButton tsPrint;
        private System.Windows.Forms.ToolStripButton tsVgrid;
        private System.Windows.Forms.ToolStripButton tsHgrid;
        private System.Windows.Forms.ToolStripButton tsColor;
        private System.Windows.Forms.ToolStripButton tsGraphTitle;
        private System.Windows.Forms.ToolStripButton tsLegend;
        private System.Windows.Forms.ToolStripButton tsSummary;
        private System.Windows.Forms.ToolStripButton tsViewData;
        private System.Windows.Forms.ToolStripButton tsComment;
        private System.Windows.Forms.ToolStripButton tsCopyGraph;
        private System.Windows.Forms.ToolStripButton tsPointView;
        private System.Windows.Forms.ToolStripButton tsElapseTime;
        private System.Windows.Forms.ToolStripButton tsExchange;
        private System.Windows.Forms.ToolStripComboBox tsTimezone;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem printToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem graphToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem summaryToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem dataToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem graphAndSummaryToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem graphAndDataToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fullGraphToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem graphToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem gridToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem verticalGridToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem horizontalGridToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem reportToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem reportSummaryToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem reportGraphAndSummayToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem graphAndDataToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem dataToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem fullToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copyGraphToClipboardToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem changeCorToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exportDataToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem excelToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pDFToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem wordToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cSVToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem graphToolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem legendToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem positionToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem insideChartToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem rightToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem bottomToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem changeTimeZoneToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem showHideToolStripMenuItem;
    }
}
