namespace PiggybackControl
{
    partial class PiggybackMainForm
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.dataGridCalibrationPoints = new System.Windows.Forms.DataGridView();
            this.colAltitude = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colMotorPosition = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTimestamp = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.graphPosition = new ZedGraph.ZedGraphControl();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveasToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.settingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showLogToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.buttonAddCalibrationPoint = new System.Windows.Forms.Button();
            this.timerRefresh = new System.Windows.Forms.Timer(this.components);
            this.radioTrack = new System.Windows.Forms.RadioButton();
            this.radioCalibrate = new System.Windows.Forms.RadioButton();
            this.panelScroll = new System.Windows.Forms.Panel();
            this.tableLayout = new System.Windows.Forms.TableLayoutPanel();
            this.ucGroupPanel1 = new PWLib.UserControls.ucGroupPanel();
            this.labelPwi4Status = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.buttonDisconnect = new System.Windows.Forms.Button();
            this.buttonConnect = new System.Windows.Forms.Button();
            this.ucGroupPanel2 = new PWLib.UserControls.ucGroupPanel();
            this.textBoxStatus = new System.Windows.Forms.TextBox();
            this.ucGroupPanel3 = new PWLib.UserControls.ucGroupPanel();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.buttonDisable = new System.Windows.Forms.Button();
            this.buttonStop = new System.Windows.Forms.Button();
            this.buttonSetPosition = new System.Windows.Forms.Button();
            this.buttonFindHome = new System.Windows.Forms.Button();
            this.buttonGoto = new System.Windows.Forms.Button();
            this.buttonEnable = new System.Windows.Forms.Button();
            this.buttonJogDown = new System.Windows.Forms.Button();
            this.buttonJogUp = new System.Windows.Forms.Button();
            this.numericGotoTarget = new PWLib.UserControls.ucDoubleUpDown();
            this.numericJogVelCountsPerSec = new PWLib.UserControls.ucDoubleUpDown();
            this.ucGroupPanel4 = new PWLib.UserControls.ucGroupPanel();
            this.buttonClearAllCalPoints = new System.Windows.Forms.Button();
            this.buttonDeleteCalPoint = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridCalibrationPoints)).BeginInit();
            this.menuStrip1.SuspendLayout();
            this.panelScroll.SuspendLayout();
            this.tableLayout.SuspendLayout();
            this.ucGroupPanel1.SuspendLayout();
            this.ucGroupPanel2.SuspendLayout();
            this.ucGroupPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericGotoTarget)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericJogVelCountsPerSec)).BeginInit();
            this.ucGroupPanel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridCalibrationPoints
            // 
            this.dataGridCalibrationPoints.AllowUserToAddRows = false;
            this.dataGridCalibrationPoints.AllowUserToDeleteRows = false;
            this.dataGridCalibrationPoints.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.dataGridCalibrationPoints.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridCalibrationPoints.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colAltitude,
            this.colMotorPosition,
            this.colTimestamp});
            this.dataGridCalibrationPoints.Location = new System.Drawing.Point(6, 54);
            this.dataGridCalibrationPoints.Name = "dataGridCalibrationPoints";
            this.dataGridCalibrationPoints.RowHeadersVisible = false;
            this.dataGridCalibrationPoints.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridCalibrationPoints.Size = new System.Drawing.Size(214, 260);
            this.dataGridCalibrationPoints.TabIndex = 0;
            // 
            // colAltitude
            // 
            this.colAltitude.HeaderText = "Altitude";
            this.colAltitude.Name = "colAltitude";
            // 
            // colMotorPosition
            // 
            this.colMotorPosition.HeaderText = "Target position";
            this.colMotorPosition.Name = "colMotorPosition";
            // 
            // colTimestamp
            // 
            this.colTimestamp.HeaderText = "UTC Time";
            this.colTimestamp.Name = "colTimestamp";
            // 
            // graphPosition
            // 
            this.graphPosition.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.graphPosition.Location = new System.Drawing.Point(275, 27);
            this.graphPosition.Name = "graphPosition";
            this.graphPosition.ScrollGrace = 0D;
            this.graphPosition.ScrollMaxX = 0D;
            this.graphPosition.ScrollMaxY = 0D;
            this.graphPosition.ScrollMaxY2 = 0D;
            this.graphPosition.ScrollMinX = 0D;
            this.graphPosition.ScrollMinY = 0D;
            this.graphPosition.ScrollMinY2 = 0D;
            this.graphPosition.Size = new System.Drawing.Size(526, 611);
            this.graphPosition.TabIndex = 1;
            this.graphPosition.UseExtendedPrintDialog = true;
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(813, 24);
            this.menuStrip1.TabIndex = 3;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openToolStripMenuItem,
            this.saveasToolStripMenuItem,
            this.settingsToolStripMenuItem,
            this.showLogToolStripMenuItem,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "&File";
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.openToolStripMenuItem.Text = "&Open calibration...";
            this.openToolStripMenuItem.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
            // 
            // saveasToolStripMenuItem
            // 
            this.saveasToolStripMenuItem.Name = "saveasToolStripMenuItem";
            this.saveasToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.saveasToolStripMenuItem.Text = "Save calibration &as...";
            this.saveasToolStripMenuItem.Click += new System.EventHandler(this.saveasToolStripMenuItem_Click);
            // 
            // settingsToolStripMenuItem
            // 
            this.settingsToolStripMenuItem.Name = "settingsToolStripMenuItem";
            this.settingsToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.settingsToolStripMenuItem.Text = "Settings";
            this.settingsToolStripMenuItem.Click += new System.EventHandler(this.settingsToolStripMenuItem_Click);
            // 
            // showLogToolStripMenuItem
            // 
            this.showLogToolStripMenuItem.Name = "showLogToolStripMenuItem";
            this.showLogToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.showLogToolStripMenuItem.Text = "Show log...";
            this.showLogToolStripMenuItem.Click += new System.EventHandler(this.showLogToolStripMenuItem_Click);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.exitToolStripMenuItem.Text = "E&xit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // buttonAddCalibrationPoint
            // 
            this.buttonAddCalibrationPoint.Location = new System.Drawing.Point(137, 56);
            this.buttonAddCalibrationPoint.Name = "buttonAddCalibrationPoint";
            this.buttonAddCalibrationPoint.Size = new System.Drawing.Size(75, 23);
            this.buttonAddCalibrationPoint.TabIndex = 2;
            this.buttonAddCalibrationPoint.Text = "Add point";
            this.buttonAddCalibrationPoint.UseVisualStyleBackColor = true;
            this.buttonAddCalibrationPoint.Click += new System.EventHandler(this.buttonAddCalibrationPoint_Click);
            // 
            // timerRefresh
            // 
            this.timerRefresh.Enabled = true;
            this.timerRefresh.Tick += new System.EventHandler(this.timerRefresh_Tick);
            // 
            // radioTrack
            // 
            this.radioTrack.AutoSize = true;
            this.radioTrack.Location = new System.Drawing.Point(6, 59);
            this.radioTrack.Name = "radioTrack";
            this.radioTrack.Size = new System.Drawing.Size(53, 17);
            this.radioTrack.TabIndex = 6;
            this.radioTrack.Text = "Track";
            this.radioTrack.UseVisualStyleBackColor = true;
            // 
            // radioCalibrate
            // 
            this.radioCalibrate.AutoSize = true;
            this.radioCalibrate.Checked = true;
            this.radioCalibrate.Location = new System.Drawing.Point(65, 59);
            this.radioCalibrate.Name = "radioCalibrate";
            this.radioCalibrate.Size = new System.Drawing.Size(66, 17);
            this.radioCalibrate.TabIndex = 6;
            this.radioCalibrate.TabStop = true;
            this.radioCalibrate.Text = "Calibrate";
            this.radioCalibrate.UseVisualStyleBackColor = true;
            // 
            // panelScroll
            // 
            this.panelScroll.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.panelScroll.AutoScroll = true;
            this.panelScroll.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelScroll.Controls.Add(this.tableLayout);
            this.panelScroll.Location = new System.Drawing.Point(12, 27);
            this.panelScroll.Name = "panelScroll";
            this.panelScroll.Size = new System.Drawing.Size(257, 611);
            this.panelScroll.TabIndex = 7;
            // 
            // tableLayout
            // 
            this.tableLayout.ColumnCount = 1;
            this.tableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayout.Controls.Add(this.ucGroupPanel1, 0, 0);
            this.tableLayout.Controls.Add(this.ucGroupPanel2, 0, 2);
            this.tableLayout.Controls.Add(this.ucGroupPanel3, 0, 1);
            this.tableLayout.Controls.Add(this.ucGroupPanel4, 0, 3);
            this.tableLayout.Location = new System.Drawing.Point(3, 3);
            this.tableLayout.Name = "tableLayout";
            this.tableLayout.RowCount = 4;
            this.tableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayout.Size = new System.Drawing.Size(232, 837);
            this.tableLayout.TabIndex = 0;
            // 
            // ucGroupPanel1
            // 
            this.ucGroupPanel1.CaptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ucGroupPanel1.CaptionText = "Connection";
            this.ucGroupPanel1.Controls.Add(this.labelPwi4Status);
            this.ucGroupPanel1.Controls.Add(this.label5);
            this.ucGroupPanel1.Controls.Add(this.buttonDisconnect);
            this.ucGroupPanel1.Controls.Add(this.buttonConnect);
            this.ucGroupPanel1.Location = new System.Drawing.Point(3, 3);
            this.ucGroupPanel1.Name = "ucGroupPanel1";
            this.ucGroupPanel1.Padding = new System.Windows.Forms.Padding(3);
            this.ucGroupPanel1.Size = new System.Drawing.Size(226, 77);
            this.ucGroupPanel1.TabIndex = 0;
            // 
            // labelPwi4Status
            // 
            this.labelPwi4Status.AutoSize = true;
            this.labelPwi4Status.Location = new System.Drawing.Point(49, 56);
            this.labelPwi4Status.Name = "labelPwi4Status";
            this.labelPwi4Status.Size = new System.Drawing.Size(57, 13);
            this.labelPwi4Status.TabIndex = 1;
            this.labelPwi4Status.Text = "(unknown)";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 56);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(37, 13);
            this.label5.TabIndex = 1;
            this.label5.Text = "PWI4:";
            // 
            // buttonDisconnect
            // 
            this.buttonDisconnect.Location = new System.Drawing.Point(113, 23);
            this.buttonDisconnect.Name = "buttonDisconnect";
            this.buttonDisconnect.Size = new System.Drawing.Size(101, 23);
            this.buttonDisconnect.TabIndex = 0;
            this.buttonDisconnect.Text = "Disconnect";
            this.buttonDisconnect.UseVisualStyleBackColor = true;
            this.buttonDisconnect.Click += new System.EventHandler(this.buttonDisconnect_Click);
            // 
            // buttonConnect
            // 
            this.buttonConnect.Location = new System.Drawing.Point(6, 23);
            this.buttonConnect.Name = "buttonConnect";
            this.buttonConnect.Size = new System.Drawing.Size(101, 23);
            this.buttonConnect.TabIndex = 0;
            this.buttonConnect.Text = "Connect to RPM";
            this.buttonConnect.UseVisualStyleBackColor = true;
            this.buttonConnect.Click += new System.EventHandler(this.buttonConnect_Click);
            // 
            // ucGroupPanel2
            // 
            this.ucGroupPanel2.CaptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ucGroupPanel2.CaptionText = "Status";
            this.ucGroupPanel2.Controls.Add(this.textBoxStatus);
            this.ucGroupPanel2.Location = new System.Drawing.Point(3, 328);
            this.ucGroupPanel2.Name = "ucGroupPanel2";
            this.ucGroupPanel2.Padding = new System.Windows.Forms.Padding(3);
            this.ucGroupPanel2.Size = new System.Drawing.Size(226, 180);
            this.ucGroupPanel2.TabIndex = 1;
            // 
            // textBoxStatus
            // 
            this.textBoxStatus.Location = new System.Drawing.Point(6, 23);
            this.textBoxStatus.Multiline = true;
            this.textBoxStatus.Name = "textBoxStatus";
            this.textBoxStatus.Size = new System.Drawing.Size(214, 147);
            this.textBoxStatus.TabIndex = 0;
            // 
            // ucGroupPanel3
            // 
            this.ucGroupPanel3.CaptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ucGroupPanel3.CaptionText = "Control";
            this.ucGroupPanel3.Controls.Add(this.label4);
            this.ucGroupPanel3.Controls.Add(this.label3);
            this.ucGroupPanel3.Controls.Add(this.radioCalibrate);
            this.ucGroupPanel3.Controls.Add(this.radioTrack);
            this.ucGroupPanel3.Controls.Add(this.buttonDisable);
            this.ucGroupPanel3.Controls.Add(this.buttonStop);
            this.ucGroupPanel3.Controls.Add(this.buttonSetPosition);
            this.ucGroupPanel3.Controls.Add(this.buttonFindHome);
            this.ucGroupPanel3.Controls.Add(this.buttonGoto);
            this.ucGroupPanel3.Controls.Add(this.buttonEnable);
            this.ucGroupPanel3.Controls.Add(this.buttonJogDown);
            this.ucGroupPanel3.Controls.Add(this.buttonJogUp);
            this.ucGroupPanel3.Controls.Add(this.buttonAddCalibrationPoint);
            this.ucGroupPanel3.Controls.Add(this.numericGotoTarget);
            this.ucGroupPanel3.Controls.Add(this.numericJogVelCountsPerSec);
            this.ucGroupPanel3.Location = new System.Drawing.Point(3, 86);
            this.ucGroupPanel3.Name = "ucGroupPanel3";
            this.ucGroupPanel3.Padding = new System.Windows.Forms.Padding(3);
            this.ucGroupPanel3.Size = new System.Drawing.Size(226, 236);
            this.ucGroupPanel3.TabIndex = 2;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(170, 153);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(22, 13);
            this.label4.TabIndex = 7;
            this.label4.Text = "cnt";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(168, 93);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(44, 13);
            this.label3.TabIndex = 7;
            this.label3.Text = "cnt/sec";
            // 
            // buttonDisable
            // 
            this.buttonDisable.Location = new System.Drawing.Point(113, 23);
            this.buttonDisable.Name = "buttonDisable";
            this.buttonDisable.Size = new System.Drawing.Size(101, 23);
            this.buttonDisable.TabIndex = 2;
            this.buttonDisable.Text = "Disable";
            this.buttonDisable.UseVisualStyleBackColor = true;
            this.buttonDisable.Click += new System.EventHandler(this.buttonDisable_Click);
            // 
            // buttonStop
            // 
            this.buttonStop.Location = new System.Drawing.Point(87, 119);
            this.buttonStop.Name = "buttonStop";
            this.buttonStop.Size = new System.Drawing.Size(75, 23);
            this.buttonStop.TabIndex = 2;
            this.buttonStop.Text = "Stop";
            this.buttonStop.UseVisualStyleBackColor = true;
            this.buttonStop.Click += new System.EventHandler(this.buttonStop_Click);
            // 
            // buttonSetPosition
            // 
            this.buttonSetPosition.Location = new System.Drawing.Point(6, 206);
            this.buttonSetPosition.Name = "buttonSetPosition";
            this.buttonSetPosition.Size = new System.Drawing.Size(156, 23);
            this.buttonSetPosition.TabIndex = 2;
            this.buttonSetPosition.Text = "Set position";
            this.buttonSetPosition.UseVisualStyleBackColor = true;
            this.buttonSetPosition.Click += new System.EventHandler(this.buttonSetPosition_Click);
            // 
            // buttonFindHome
            // 
            this.buttonFindHome.Location = new System.Drawing.Point(6, 177);
            this.buttonFindHome.Name = "buttonFindHome";
            this.buttonFindHome.Size = new System.Drawing.Size(156, 23);
            this.buttonFindHome.TabIndex = 2;
            this.buttonFindHome.Text = "Find home position";
            this.buttonFindHome.UseVisualStyleBackColor = true;
            this.buttonFindHome.Click += new System.EventHandler(this.buttonFindHome_Click);
            // 
            // buttonGoto
            // 
            this.buttonGoto.Location = new System.Drawing.Point(6, 148);
            this.buttonGoto.Name = "buttonGoto";
            this.buttonGoto.Size = new System.Drawing.Size(75, 23);
            this.buttonGoto.TabIndex = 2;
            this.buttonGoto.Text = "Goto";
            this.buttonGoto.UseVisualStyleBackColor = true;
            this.buttonGoto.Click += new System.EventHandler(this.buttonGoto_Click);
            // 
            // buttonEnable
            // 
            this.buttonEnable.Location = new System.Drawing.Point(6, 23);
            this.buttonEnable.Name = "buttonEnable";
            this.buttonEnable.Size = new System.Drawing.Size(101, 23);
            this.buttonEnable.TabIndex = 2;
            this.buttonEnable.Text = "Enable";
            this.buttonEnable.UseVisualStyleBackColor = true;
            this.buttonEnable.Click += new System.EventHandler(this.buttonEnable_Click);
            // 
            // buttonJogDown
            // 
            this.buttonJogDown.Location = new System.Drawing.Point(6, 119);
            this.buttonJogDown.Name = "buttonJogDown";
            this.buttonJogDown.Size = new System.Drawing.Size(75, 23);
            this.buttonJogDown.TabIndex = 2;
            this.buttonJogDown.Text = "Down";
            this.buttonJogDown.UseVisualStyleBackColor = true;
            this.buttonJogDown.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonJogDown_MouseDown);
            this.buttonJogDown.MouseUp += new System.Windows.Forms.MouseEventHandler(this.buttonJogDown_MouseUp);
            // 
            // buttonJogUp
            // 
            this.buttonJogUp.Location = new System.Drawing.Point(6, 90);
            this.buttonJogUp.Name = "buttonJogUp";
            this.buttonJogUp.Size = new System.Drawing.Size(75, 23);
            this.buttonJogUp.TabIndex = 2;
            this.buttonJogUp.Text = "Up";
            this.buttonJogUp.UseVisualStyleBackColor = true;
            this.buttonJogUp.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonJogUp_MouseDown);
            this.buttonJogUp.MouseUp += new System.Windows.Forms.MouseEventHandler(this.buttonJogUp_MouseUp);
            // 
            // numericGotoTarget
            // 
            this.numericGotoTarget.DoubleValue = 290000D;
            this.numericGotoTarget.IntValue = 290000;
            this.numericGotoTarget.Location = new System.Drawing.Point(87, 149);
            this.numericGotoTarget.Maximum = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
            this.numericGotoTarget.Minimum = new decimal(new int[] {
            999999999,
            0,
            0,
            -2147483648});
            this.numericGotoTarget.Name = "numericGotoTarget";
            this.numericGotoTarget.Size = new System.Drawing.Size(75, 20);
            this.numericGotoTarget.TabIndex = 4;
            this.numericGotoTarget.Value = new decimal(new int[] {
            290000,
            0,
            0,
            0});
            // 
            // numericJogVelCountsPerSec
            // 
            this.numericJogVelCountsPerSec.DoubleValue = 100000D;
            this.numericJogVelCountsPerSec.IntValue = 100000;
            this.numericJogVelCountsPerSec.Location = new System.Drawing.Point(87, 91);
            this.numericJogVelCountsPerSec.Maximum = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
            this.numericJogVelCountsPerSec.Minimum = new decimal(new int[] {
            999999999,
            0,
            0,
            -2147483648});
            this.numericJogVelCountsPerSec.Name = "numericJogVelCountsPerSec";
            this.numericJogVelCountsPerSec.Size = new System.Drawing.Size(75, 20);
            this.numericJogVelCountsPerSec.TabIndex = 4;
            this.numericJogVelCountsPerSec.Value = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            // 
            // ucGroupPanel4
            // 
            this.ucGroupPanel4.CaptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ucGroupPanel4.CaptionText = "Calibration data";
            this.ucGroupPanel4.Controls.Add(this.buttonClearAllCalPoints);
            this.ucGroupPanel4.Controls.Add(this.buttonDeleteCalPoint);
            this.ucGroupPanel4.Controls.Add(this.dataGridCalibrationPoints);
            this.ucGroupPanel4.Location = new System.Drawing.Point(3, 514);
            this.ucGroupPanel4.Name = "ucGroupPanel4";
            this.ucGroupPanel4.Padding = new System.Windows.Forms.Padding(3);
            this.ucGroupPanel4.Size = new System.Drawing.Size(226, 320);
            this.ucGroupPanel4.TabIndex = 3;
            // 
            // buttonClearAllCalPoints
            // 
            this.buttonClearAllCalPoints.Location = new System.Drawing.Point(87, 23);
            this.buttonClearAllCalPoints.Name = "buttonClearAllCalPoints";
            this.buttonClearAllCalPoints.Size = new System.Drawing.Size(75, 23);
            this.buttonClearAllCalPoints.TabIndex = 1;
            this.buttonClearAllCalPoints.Text = "Clear all";
            this.buttonClearAllCalPoints.UseVisualStyleBackColor = true;
            this.buttonClearAllCalPoints.Click += new System.EventHandler(this.buttonClearAllCalPoints_Click);
            // 
            // buttonDeleteCalPoint
            // 
            this.buttonDeleteCalPoint.Location = new System.Drawing.Point(6, 23);
            this.buttonDeleteCalPoint.Name = "buttonDeleteCalPoint";
            this.buttonDeleteCalPoint.Size = new System.Drawing.Size(75, 23);
            this.buttonDeleteCalPoint.TabIndex = 1;
            this.buttonDeleteCalPoint.Text = "Delete";
            this.buttonDeleteCalPoint.UseVisualStyleBackColor = true;
            this.buttonDeleteCalPoint.Click += new System.EventHandler(this.buttonDeleteCalPoint_Click);
            // 
            // PiggybackMainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(813, 650);
            this.Controls.Add(this.panelScroll);
            this.Controls.Add(this.graphPosition);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "PiggybackMainForm";
            this.Text = "Robotic Piggyback Mount";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridCalibrationPoints)).EndInit();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.panelScroll.ResumeLayout(false);
            this.tableLayout.ResumeLayout(false);
            this.ucGroupPanel1.ResumeLayout(false);
            this.ucGroupPanel1.PerformLayout();
            this.ucGroupPanel2.ResumeLayout(false);
            this.ucGroupPanel2.PerformLayout();
            this.ucGroupPanel3.ResumeLayout(false);
            this.ucGroupPanel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericGotoTarget)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericJogVelCountsPerSec)).EndInit();
            this.ucGroupPanel4.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.DataGridView dataGridCalibrationPoints;
        private ZedGraph.ZedGraphControl graphPosition;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.Button buttonAddCalibrationPoint;
        private System.Windows.Forms.Timer timerRefresh;
        private System.Windows.Forms.RadioButton radioTrack;
        private System.Windows.Forms.RadioButton radioCalibrate;
        private System.Windows.Forms.Panel panelScroll;
        private System.Windows.Forms.TableLayoutPanel tableLayout;
        private PWLib.UserControls.ucGroupPanel ucGroupPanel1;
        private System.Windows.Forms.Button buttonDisconnect;
        private System.Windows.Forms.Button buttonConnect;
        private PWLib.UserControls.ucGroupPanel ucGroupPanel2;
        private System.Windows.Forms.TextBox textBoxStatus;
        private PWLib.UserControls.ucGroupPanel ucGroupPanel3;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button buttonJogDown;
        private System.Windows.Forms.Button buttonJogUp;
        private PWLib.UserControls.ucDoubleUpDown numericJogVelCountsPerSec;
        private PWLib.UserControls.ucGroupPanel ucGroupPanel4;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button buttonGoto;
        private PWLib.UserControls.ucDoubleUpDown numericGotoTarget;
        private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveasToolStripMenuItem;
        private System.Windows.Forms.Button buttonStop;
        private System.Windows.Forms.DataGridViewTextBoxColumn colAltitude;
        private System.Windows.Forms.DataGridViewTextBoxColumn colMotorPosition;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTimestamp;
        private System.Windows.Forms.Button buttonClearAllCalPoints;
        private System.Windows.Forms.Button buttonDeleteCalPoint;
        private System.Windows.Forms.Button buttonFindHome;
        private System.Windows.Forms.ToolStripMenuItem settingsToolStripMenuItem;
        private System.Windows.Forms.Label labelPwi4Status;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ToolStripMenuItem showLogToolStripMenuItem;
        private System.Windows.Forms.Button buttonSetPosition;
        private System.Windows.Forms.Button buttonDisable;
        private System.Windows.Forms.Button buttonEnable;
    }
}
