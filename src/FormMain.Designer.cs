namespace DMX512control
{
    partial class FormMain
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Creates, places and wires the controls of the main window.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            MenuItemFileNew = new System.Windows.Forms.ToolStripMenuItem();
            MenuItemFileOpen = new System.Windows.Forms.ToolStripMenuItem();
            MenuItemFileSaveAs = new System.Windows.Forms.ToolStripMenuItem();
            MenuItemFileClose = new System.Windows.Forms.ToolStripMenuItem();
            MenuItemFileExit = new System.Windows.Forms.ToolStripMenuItem();
            MenuItemLogFile = new System.Windows.Forms.ToolStripMenuItem();
            MenuItemViewStatusBar = new System.Windows.Forms.ToolStripMenuItem();
            MenuItemView = new System.Windows.Forms.ToolStripMenuItem();
            MenuItemSetupOpenComPort = new System.Windows.Forms.ToolStripMenuItem();
            MenuItemSetupCloseComPort = new System.Windows.Forms.ToolStripMenuItem();
            MenuItemSetupMonitoring = new System.Windows.Forms.ToolStripMenuItem();
            MenuItemSetupMasterTimestamps = new System.Windows.Forms.ToolStripMenuItem();
            MenuItemSetupLightshowLoop = new System.Windows.Forms.ToolStripMenuItem();
            installDriverToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            MenuItemSetup = new System.Windows.Forms.ToolStripMenuItem();
            MenuItemHelpAbout = new System.Windows.Forms.ToolStripMenuItem();
            MenuItemHelp = new System.Windows.Forms.ToolStripMenuItem();
            menuStrip1 = new System.Windows.Forms.MenuStrip();
            StatusBarPortStatus = new System.Windows.Forms.ToolStripStatusLabel();
            StatusBarConnectionStatus = new System.Windows.Forms.ToolStripStatusLabel();
            StatusBarMode = new System.Windows.Forms.ToolStripStatusLabel();
            StatusBarFileName = new System.Windows.Forms.ToolStripStatusLabel();
            StatusBarProgressBar = new System.Windows.Forms.ToolStripProgressBar();
            StripStatusBar = new System.Windows.Forms.StatusStrip();
            timer1 = new System.Windows.Forms.Timer(components);
            DialogOpenFile = new System.Windows.Forms.OpenFileDialog();
            DialogSaveFile = new System.Windows.Forms.SaveFileDialog();
            picLogo = new System.Windows.Forms.PictureBox();
            textBoxControl = new System.Windows.Forms.TextBox();
            tabStart = new System.Windows.Forms.TabPage();
            radioButton1 = new System.Windows.Forms.RadioButton();
            numericUpDown1 = new System.Windows.Forms.NumericUpDown();
            vScrollBar1 = new System.Windows.Forms.VScrollBar();
            textBoxValue1 = new System.Windows.Forms.TextBox();
            radioButton2 = new System.Windows.Forms.RadioButton();
            numericUpDown2 = new System.Windows.Forms.NumericUpDown();
            vScrollBar2 = new System.Windows.Forms.VScrollBar();
            textBoxValue2 = new System.Windows.Forms.TextBox();
            radioButton3 = new System.Windows.Forms.RadioButton();
            numericUpDown3 = new System.Windows.Forms.NumericUpDown();
            vScrollBar3 = new System.Windows.Forms.VScrollBar();
            textBoxValue3 = new System.Windows.Forms.TextBox();
            radioButton4 = new System.Windows.Forms.RadioButton();
            numericUpDown4 = new System.Windows.Forms.NumericUpDown();
            vScrollBar4 = new System.Windows.Forms.VScrollBar();
            textBoxValue4 = new System.Windows.Forms.TextBox();
            radioButton5 = new System.Windows.Forms.RadioButton();
            numericUpDown5 = new System.Windows.Forms.NumericUpDown();
            vScrollBar5 = new System.Windows.Forms.VScrollBar();
            textBoxValue5 = new System.Windows.Forms.TextBox();
            radioButton6 = new System.Windows.Forms.RadioButton();
            numericUpDown6 = new System.Windows.Forms.NumericUpDown();
            vScrollBar6 = new System.Windows.Forms.VScrollBar();
            textBoxValue6 = new System.Windows.Forms.TextBox();
            radioButton7 = new System.Windows.Forms.RadioButton();
            numericUpDown7 = new System.Windows.Forms.NumericUpDown();
            vScrollBar7 = new System.Windows.Forms.VScrollBar();
            textBoxValue7 = new System.Windows.Forms.TextBox();
            radioButton8 = new System.Windows.Forms.RadioButton();
            numericUpDown8 = new System.Windows.Forms.NumericUpDown();
            vScrollBar8 = new System.Windows.Forms.VScrollBar();
            textBoxValue8 = new System.Windows.Forms.TextBox();
            radioButton9 = new System.Windows.Forms.RadioButton();
            numericUpDown9 = new System.Windows.Forms.NumericUpDown();
            vScrollBar9 = new System.Windows.Forms.VScrollBar();
            textBoxValue9 = new System.Windows.Forms.TextBox();
            radioButton10 = new System.Windows.Forms.RadioButton();
            numericUpDown10 = new System.Windows.Forms.NumericUpDown();
            vScrollBar10 = new System.Windows.Forms.VScrollBar();
            textBoxValue10 = new System.Windows.Forms.TextBox();
            radioButton11 = new System.Windows.Forms.RadioButton();
            numericUpDown11 = new System.Windows.Forms.NumericUpDown();
            vScrollBar11 = new System.Windows.Forms.VScrollBar();
            textBoxValue11 = new System.Windows.Forms.TextBox();
            radioButton12 = new System.Windows.Forms.RadioButton();
            numericUpDown12 = new System.Windows.Forms.NumericUpDown();
            vScrollBar12 = new System.Windows.Forms.VScrollBar();
            textBoxValue12 = new System.Windows.Forms.TextBox();
            label5 = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            label6 = new System.Windows.Forms.Label();
            label3 = new System.Windows.Forms.Label();
            groupBoxSettings = new System.Windows.Forms.GroupBox();
            buttonPrevious = new System.Windows.Forms.Button();
            buttonNext = new System.Windows.Forms.Button();
            textBoxNrOfSlots = new System.Windows.Forms.TextBox();
            groupBoxNrOfSlots = new System.Windows.Forms.GroupBox();
            textBoxRefreshRate = new System.Windows.Forms.TextBox();
            label7 = new System.Windows.Forms.Label();
            checkBoxAuto = new System.Windows.Forms.CheckBox();
            groupBoxRefreshRate = new System.Windows.Forms.GroupBox();
            textBoxSlotName = new System.Windows.Forms.TextBox();
            groupBoxSlotName = new System.Windows.Forms.GroupBox();
            tabDMX512control = new System.Windows.Forms.TabPage();
            UID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            DeviceAddress = new System.Windows.Forms.DataGridViewTextBoxColumn();
            DeviceFootprint = new System.Windows.Forms.DataGridViewTextBoxColumn();
            DeviceSWid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            DeviceSWlabel = new System.Windows.Forms.DataGridViewTextBoxColumn();
            FoundFlag = new System.Windows.Forms.DataGridViewTextBoxColumn();
            DeviceLabel = new System.Windows.Forms.DataGridViewTextBoxColumn();
            SwitchOn = new System.Windows.Forms.DataGridViewButtonColumn();
            dataGridViewRDM = new System.Windows.Forms.DataGridView();
            buttonDiscover = new System.Windows.Forms.Button();
            buttonClear = new System.Windows.Forms.Button();
            buttonIdentify = new System.Windows.Forms.Button();
            buttonHide = new System.Windows.Forms.Button();
            buttonHideAll = new System.Windows.Forms.Button();
            checkBoxRetries = new System.Windows.Forms.CheckBox();
            label9 = new System.Windows.Forms.Label();
            textBoxDeviceCount = new System.Windows.Forms.TextBox();
            groupBoxRDM = new System.Windows.Forms.GroupBox();
            tabRDM = new System.Windows.Forms.TabPage();
            dataGridOverviewColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridOverviewColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridOverviewColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridOverviewColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridOverviewColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridOverviewColumn6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridOverviewColumn7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridOverviewColumn8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridOverviewColumn9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridOverviewColumn10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridOverviewColumn11 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridOverviewColumn12 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridOverviewColumn13 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridOverviewColumn14 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridOverviewColumn15 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridOverviewColumn16 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridOverviewColumn17 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridOverview = new System.Windows.Forms.DataGridView();
            Ident = new System.Windows.Forms.DataGridViewButtonColumn();
            ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridDeviceOverView = new System.Windows.Forms.DataGridView();
            tabOverview = new System.Windows.Forms.TabPage();
            dgvDevices = new System.Windows.Forms.DataGridView();
            dgvSlots = new System.Windows.Forms.DataGridView();
            tabOverviewNew = new System.Windows.Forms.TabPage();
            tabMain = new System.Windows.Forms.TabControl();
            menuStrip1.SuspendLayout();
            StripStatusBar.SuspendLayout();
            tabMain.SuspendLayout();
            tabStart.SuspendLayout();
            tabDMX512control.SuspendLayout();
            groupBoxSettings.SuspendLayout();
            groupBoxNrOfSlots.SuspendLayout();
            groupBoxRefreshRate.SuspendLayout();
            groupBoxSlotName.SuspendLayout();
            tabRDM.SuspendLayout();
            groupBoxRDM.SuspendLayout();
            tabOverview.SuspendLayout();
            tabOverviewNew.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(dataGridViewRDM)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dataGridOverview)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dataGridDeviceOverView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dgvDevices)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dgvSlots)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(picLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(numericUpDown1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(numericUpDown2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(numericUpDown3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(numericUpDown4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(numericUpDown5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(numericUpDown6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(numericUpDown7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(numericUpDown8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(numericUpDown9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(numericUpDown10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(numericUpDown11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(numericUpDown12)).BeginInit();
            SuspendLayout();
            // 
            // MenuItemFileNew
            // 
            MenuItemFileNew.Name = "MenuItemFileNew";
            MenuItemFileNew.Text = "&New";
            MenuItemFileNew.Click += new System.EventHandler(MenuItemFileNew_Click);
            // 
            // MenuItemFileOpen
            // 
            MenuItemFileOpen.Name = "MenuItemFileOpen";
            MenuItemFileOpen.Text = "&Open...";
            MenuItemFileOpen.Click += new System.EventHandler(MenuItemFileOpen_Click);
            // 
            // MenuItemFileSaveAs
            // 
            MenuItemFileSaveAs.Name = "MenuItemFileSaveAs";
            MenuItemFileSaveAs.Text = "Save &As...";
            MenuItemFileSaveAs.Enabled = false;
            MenuItemFileSaveAs.Click += new System.EventHandler(MenuItemFileSaveAs_Click);
            // 
            // MenuItemFileClose
            // 
            MenuItemFileClose.Name = "MenuItemFileClose";
            MenuItemFileClose.Text = "&Close";
            MenuItemFileClose.Enabled = false;
            MenuItemFileClose.Click += new System.EventHandler(MenuItemFileClose_Click);
            // 
            // MenuItemFileExit
            // 
            MenuItemFileExit.Name = "MenuItemFileExit";
            MenuItemFileExit.Text = "E&xit";
            MenuItemFileExit.Click += new System.EventHandler(MenuItemFileExit_Click);
            // 
            // MenuItemLogFile
            // 
            MenuItemLogFile.Name = "MenuItemLogFile";
            MenuItemLogFile.Text = "&File";
            MenuItemLogFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { MenuItemFileNew, MenuItemFileOpen, MenuItemFileSaveAs, MenuItemFileClose, MenuItemFileExit });
            // 
            // MenuItemViewStatusBar
            // 
            MenuItemViewStatusBar.Name = "MenuItemViewStatusBar";
            MenuItemViewStatusBar.Text = "&Status bar";
            MenuItemViewStatusBar.Checked = true;
            MenuItemViewStatusBar.Click += new System.EventHandler(MenuItemViewStatusBar_Click);
            // 
            // MenuItemView
            // 
            MenuItemView.Name = "MenuItemView";
            MenuItemView.Text = "&View";
            MenuItemView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { MenuItemViewStatusBar });
            // 
            // MenuItemSetupOpenComPort
            // 
            MenuItemSetupOpenComPort.Name = "MenuItemSetupOpenComPort";
            MenuItemSetupOpenComPort.Text = "&Open COM port";
            MenuItemSetupOpenComPort.Click += new System.EventHandler(MenuItemSetupOpenComPort_Click);
            // 
            // MenuItemSetupCloseComPort
            // 
            MenuItemSetupCloseComPort.Name = "MenuItemSetupCloseComPort";
            MenuItemSetupCloseComPort.Text = "&Close COM port";
            MenuItemSetupCloseComPort.Enabled = false;
            MenuItemSetupCloseComPort.Click += new System.EventHandler(MenuItemSetupCloseComPort_Click);
            // 
            // MenuItemSetupMonitoring
            // 
            MenuItemSetupMonitoring.Name = "MenuItemSetupMonitoring";
            MenuItemSetupMonitoring.Text = "&Monitoring";
            MenuItemSetupMonitoring.Checked = true;
            MenuItemSetupMonitoring.Enabled = false;
            MenuItemSetupMonitoring.Click += new System.EventHandler(MenuItemSetupMonitoring_Click);
            // 
            // MenuItemSetupMasterTimestamps
            // 
            MenuItemSetupMasterTimestamps.Name = "MenuItemSetupMasterTimestamps";
            MenuItemSetupMasterTimestamps.Text = "Master &timestamps";
            MenuItemSetupMasterTimestamps.Enabled = false;
            MenuItemSetupMasterTimestamps.Click += new System.EventHandler(MenuItemSetupMasterTimestamps_Click);
            // 
            // MenuItemSetupLightshowLoop
            // 
            MenuItemSetupLightshowLoop.Name = "MenuItemSetupLightshowLoop";
            MenuItemSetupLightshowLoop.Text = "&Light show loop";
            MenuItemSetupLightshowLoop.Click += new System.EventHandler(MenuItemSetupLightshowLoop_Click);
            // 
            // installDriverToolStripMenuItem
            // 
            installDriverToolStripMenuItem.Name = "installDriverToolStripMenuItem";
            installDriverToolStripMenuItem.Text = "&Install driver";
            installDriverToolStripMenuItem.Click += new System.EventHandler(installDriverToolStripMenuItem_Click);
            // 
            // MenuItemSetup
            // 
            MenuItemSetup.Name = "MenuItemSetup";
            MenuItemSetup.Text = "&Setup";
            MenuItemSetup.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { MenuItemSetupOpenComPort, MenuItemSetupCloseComPort, MenuItemSetupMonitoring, MenuItemSetupMasterTimestamps, MenuItemSetupLightshowLoop, installDriverToolStripMenuItem });
            // 
            // MenuItemHelpAbout
            // 
            MenuItemHelpAbout.Name = "MenuItemHelpAbout";
            MenuItemHelpAbout.Text = "&About";
            MenuItemHelpAbout.Click += new System.EventHandler(MenuItemHelpAbout_Click);
            // 
            // MenuItemHelp
            // 
            MenuItemHelp.Name = "MenuItemHelp";
            MenuItemHelp.Text = "&Help";
            MenuItemHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { MenuItemHelpAbout });
            // 
            // menuStrip1
            // 
            menuStrip1.Location = new System.Drawing.Point(0, 0);
            menuStrip1.Name = "menuStrip1";
            menuStrip1.Size = new System.Drawing.Size(920, 24);
            menuStrip1.TabIndex = 0;
            menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { MenuItemLogFile, MenuItemView, MenuItemSetup, MenuItemHelp });
            // 
            // StatusBarPortStatus
            // 
            StatusBarPortStatus.Name = "StatusBarPortStatus";
            StatusBarPortStatus.Text = "Port: closed";
            // 
            // StatusBarConnectionStatus
            // 
            StatusBarConnectionStatus.Name = "StatusBarConnectionStatus";
            StatusBarConnectionStatus.Text = " ";
            // 
            // StatusBarMode
            // 
            StatusBarMode.Name = "StatusBarMode";
            StatusBarMode.Text = "Mode:";
            // 
            // StatusBarFileName
            // 
            StatusBarFileName.Name = "StatusBarFileName";
            StatusBarFileName.Spring = true;
            StatusBarFileName.Text = "File:";
            StatusBarFileName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            StatusBarFileName.Click += new System.EventHandler(StatusBarFileName_Click);
            // 
            // StatusBarProgressBar
            // 
            StatusBarProgressBar.Name = "StatusBarProgressBar";
            StatusBarProgressBar.Size = new System.Drawing.Size(100, 16);
            StatusBarProgressBar.Visible = false;
            // 
            // StripStatusBar
            // 
            StripStatusBar.Location = new System.Drawing.Point(0, 598);
            StripStatusBar.Name = "StripStatusBar";
            StripStatusBar.Size = new System.Drawing.Size(920, 22);
            StripStatusBar.TabIndex = 2;
            StripStatusBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { StatusBarPortStatus, StatusBarConnectionStatus, StatusBarMode, StatusBarFileName, StatusBarProgressBar });
            // 
            // timer1
            // 
            timer1.Tick += new System.EventHandler(timer1_Tick);
            // 
            // DialogOpenFile
            // 
            DialogOpenFile.FileOk += new System.ComponentModel.CancelEventHandler(DialogOpenFile_FileOk);
            // 
            // DialogSaveFile
            // 
            DialogSaveFile.FileOk += new System.ComponentModel.CancelEventHandler(DialogSaveFile_FileOk);
            // 
            // picLogo
            // 
            picLogo.Location = new System.Drawing.Point(8, 8);
            picLogo.Name = "picLogo";
            picLogo.Size = new System.Drawing.Size(260, 120);
            picLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            picLogo.TabIndex = 0;
            picLogo.TabStop = false;
            // 
            // textBoxControl
            // 
            textBoxControl.Location = new System.Drawing.Point(276, 8);
            textBoxControl.Multiline = true;
            textBoxControl.Name = "textBoxControl";
            textBoxControl.ReadOnly = true;
            textBoxControl.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            textBoxControl.Size = new System.Drawing.Size(620, 530);
            textBoxControl.TabIndex = 1;
            textBoxControl.TextChanged += new System.EventHandler(textBoxControl_TextChanged);
            // 
            // tabStart
            // 
            tabStart.Location = new System.Drawing.Point(4, 22);
            tabStart.Name = "tabStart";
            tabStart.Size = new System.Drawing.Size(912, 548);
            tabStart.TabIndex = 0;
            tabStart.Text = "Start";
            tabStart.UseVisualStyleBackColor = true;
            tabStart.Controls.Add(picLogo);
            tabStart.Controls.Add(textBoxControl);
            // 
            // radioButton1
            // 
            radioButton1.Location = new System.Drawing.Point(78, 20);
            radioButton1.Name = "radioButton1";
            radioButton1.Size = new System.Drawing.Size(20, 20);
            radioButton1.TabIndex = 0;
            radioButton1.Click += new System.EventHandler(radioButton1_Click);
            // 
            // numericUpDown1
            // 
            numericUpDown1.Location = new System.Drawing.Point(60, 44);
            numericUpDown1.Maximum = new decimal(new int[] { 512, 0, 0, 0 });
            numericUpDown1.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            numericUpDown1.Name = "numericUpDown1";
            numericUpDown1.Size = new System.Drawing.Size(52, 20);
            numericUpDown1.TabIndex = 1;
            numericUpDown1.Value = new decimal(new int[] { 1, 0, 0, 0 });
            numericUpDown1.Click += new System.EventHandler(numericUpDown1_Click);
            numericUpDown1.KeyDown += new System.Windows.Forms.KeyEventHandler(numericUpDown1_KeyDown);
            numericUpDown1.Leave += new System.EventHandler(numericUpDown1_Leave);
            // 
            // vScrollBar1
            // 
            vScrollBar1.LargeChange = 1;
            vScrollBar1.Location = new System.Drawing.Point(77, 72);
            vScrollBar1.Maximum = 255;
            vScrollBar1.Name = "vScrollBar1";
            vScrollBar1.Size = new System.Drawing.Size(17, 260);
            vScrollBar1.TabIndex = 2;
            vScrollBar1.Value = 255;
            vScrollBar1.KeyDown += new System.Windows.Forms.KeyEventHandler(vScrollBar1_KeyDown);
            vScrollBar1.Scroll += new System.Windows.Forms.ScrollEventHandler(vScrollBar1_Scroll);
            // 
            // textBoxValue1
            // 
            textBoxValue1.Location = new System.Drawing.Point(66, 340);
            textBoxValue1.MaxLength = 3;
            textBoxValue1.Name = "textBoxValue1";
            textBoxValue1.Size = new System.Drawing.Size(40, 20);
            textBoxValue1.TabIndex = 3;
            textBoxValue1.Click += new System.EventHandler(textBoxValue1_Click);
            textBoxValue1.KeyDown += new System.Windows.Forms.KeyEventHandler(textBoxValue1_KeyDown);
            textBoxValue1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(textBoxFixedNr_KeyPress);
            textBoxValue1.Leave += new System.EventHandler(textBoxValue1_Leave);
            // 
            // radioButton2
            // 
            radioButton2.Location = new System.Drawing.Point(134, 20);
            radioButton2.Name = "radioButton2";
            radioButton2.Size = new System.Drawing.Size(20, 20);
            radioButton2.TabIndex = 4;
            radioButton2.Click += new System.EventHandler(radioButton2_Click);
            // 
            // numericUpDown2
            // 
            numericUpDown2.Location = new System.Drawing.Point(116, 44);
            numericUpDown2.Maximum = new decimal(new int[] { 512, 0, 0, 0 });
            numericUpDown2.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            numericUpDown2.Name = "numericUpDown2";
            numericUpDown2.Size = new System.Drawing.Size(52, 20);
            numericUpDown2.TabIndex = 5;
            numericUpDown2.Value = new decimal(new int[] { 2, 0, 0, 0 });
            numericUpDown2.Click += new System.EventHandler(numericUpDown2_Click);
            numericUpDown2.KeyDown += new System.Windows.Forms.KeyEventHandler(numericUpDown2_KeyDown);
            numericUpDown2.Leave += new System.EventHandler(numericUpDown2_Leave);
            // 
            // vScrollBar2
            // 
            vScrollBar2.LargeChange = 1;
            vScrollBar2.Location = new System.Drawing.Point(133, 72);
            vScrollBar2.Maximum = 255;
            vScrollBar2.Name = "vScrollBar2";
            vScrollBar2.Size = new System.Drawing.Size(17, 260);
            vScrollBar2.TabIndex = 6;
            vScrollBar2.Value = 255;
            vScrollBar2.KeyDown += new System.Windows.Forms.KeyEventHandler(vScrollBar2_KeyDown);
            vScrollBar2.Scroll += new System.Windows.Forms.ScrollEventHandler(vScrollBar2_Scroll);
            // 
            // textBoxValue2
            // 
            textBoxValue2.Location = new System.Drawing.Point(122, 340);
            textBoxValue2.MaxLength = 3;
            textBoxValue2.Name = "textBoxValue2";
            textBoxValue2.Size = new System.Drawing.Size(40, 20);
            textBoxValue2.TabIndex = 7;
            textBoxValue2.Click += new System.EventHandler(textBoxValue2_Click);
            textBoxValue2.KeyDown += new System.Windows.Forms.KeyEventHandler(textBoxValue2_KeyDown);
            textBoxValue2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(textBoxFixedNr_KeyPress);
            textBoxValue2.Leave += new System.EventHandler(textBoxValue2_Leave);
            // 
            // radioButton3
            // 
            radioButton3.Location = new System.Drawing.Point(190, 20);
            radioButton3.Name = "radioButton3";
            radioButton3.Size = new System.Drawing.Size(20, 20);
            radioButton3.TabIndex = 8;
            radioButton3.Click += new System.EventHandler(radioButton3_Click);
            // 
            // numericUpDown3
            // 
            numericUpDown3.Location = new System.Drawing.Point(172, 44);
            numericUpDown3.Maximum = new decimal(new int[] { 512, 0, 0, 0 });
            numericUpDown3.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            numericUpDown3.Name = "numericUpDown3";
            numericUpDown3.Size = new System.Drawing.Size(52, 20);
            numericUpDown3.TabIndex = 9;
            numericUpDown3.Value = new decimal(new int[] { 3, 0, 0, 0 });
            numericUpDown3.Click += new System.EventHandler(numericUpDown3_Click);
            numericUpDown3.KeyDown += new System.Windows.Forms.KeyEventHandler(numericUpDown3_KeyDown);
            numericUpDown3.Leave += new System.EventHandler(numericUpDown3_Leave);
            // 
            // vScrollBar3
            // 
            vScrollBar3.LargeChange = 1;
            vScrollBar3.Location = new System.Drawing.Point(189, 72);
            vScrollBar3.Maximum = 255;
            vScrollBar3.Name = "vScrollBar3";
            vScrollBar3.Size = new System.Drawing.Size(17, 260);
            vScrollBar3.TabIndex = 10;
            vScrollBar3.Value = 255;
            vScrollBar3.KeyDown += new System.Windows.Forms.KeyEventHandler(vScrollBar3_KeyDown);
            vScrollBar3.Scroll += new System.Windows.Forms.ScrollEventHandler(vScrollBar3_Scroll);
            // 
            // textBoxValue3
            // 
            textBoxValue3.Location = new System.Drawing.Point(178, 340);
            textBoxValue3.MaxLength = 3;
            textBoxValue3.Name = "textBoxValue3";
            textBoxValue3.Size = new System.Drawing.Size(40, 20);
            textBoxValue3.TabIndex = 11;
            textBoxValue3.Click += new System.EventHandler(textBoxValue3_Click);
            textBoxValue3.KeyDown += new System.Windows.Forms.KeyEventHandler(textBoxValue3_KeyDown);
            textBoxValue3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(textBoxFixedNr_KeyPress);
            textBoxValue3.Leave += new System.EventHandler(textBoxValue3_Leave);
            // 
            // radioButton4
            // 
            radioButton4.Location = new System.Drawing.Point(246, 20);
            radioButton4.Name = "radioButton4";
            radioButton4.Size = new System.Drawing.Size(20, 20);
            radioButton4.TabIndex = 12;
            radioButton4.Click += new System.EventHandler(radioButton4_Click);
            // 
            // numericUpDown4
            // 
            numericUpDown4.Location = new System.Drawing.Point(228, 44);
            numericUpDown4.Maximum = new decimal(new int[] { 512, 0, 0, 0 });
            numericUpDown4.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            numericUpDown4.Name = "numericUpDown4";
            numericUpDown4.Size = new System.Drawing.Size(52, 20);
            numericUpDown4.TabIndex = 13;
            numericUpDown4.Value = new decimal(new int[] { 4, 0, 0, 0 });
            numericUpDown4.Click += new System.EventHandler(numericUpDown4_Click);
            numericUpDown4.KeyDown += new System.Windows.Forms.KeyEventHandler(numericUpDown4_KeyDown);
            numericUpDown4.Leave += new System.EventHandler(numericUpDown4_Leave);
            // 
            // vScrollBar4
            // 
            vScrollBar4.LargeChange = 1;
            vScrollBar4.Location = new System.Drawing.Point(245, 72);
            vScrollBar4.Maximum = 255;
            vScrollBar4.Name = "vScrollBar4";
            vScrollBar4.Size = new System.Drawing.Size(17, 260);
            vScrollBar4.TabIndex = 14;
            vScrollBar4.Value = 255;
            vScrollBar4.KeyDown += new System.Windows.Forms.KeyEventHandler(vScrollBar4_KeyDown);
            vScrollBar4.Scroll += new System.Windows.Forms.ScrollEventHandler(vScrollBar4_Scroll);
            // 
            // textBoxValue4
            // 
            textBoxValue4.Location = new System.Drawing.Point(234, 340);
            textBoxValue4.MaxLength = 3;
            textBoxValue4.Name = "textBoxValue4";
            textBoxValue4.Size = new System.Drawing.Size(40, 20);
            textBoxValue4.TabIndex = 15;
            textBoxValue4.Click += new System.EventHandler(textBoxValue4_Click);
            textBoxValue4.KeyDown += new System.Windows.Forms.KeyEventHandler(textBoxValue4_KeyDown);
            textBoxValue4.KeyPress += new System.Windows.Forms.KeyPressEventHandler(textBoxFixedNr_KeyPress);
            textBoxValue4.Leave += new System.EventHandler(textBoxValue4_Leave);
            // 
            // radioButton5
            // 
            radioButton5.Location = new System.Drawing.Point(302, 20);
            radioButton5.Name = "radioButton5";
            radioButton5.Size = new System.Drawing.Size(20, 20);
            radioButton5.TabIndex = 16;
            radioButton5.Click += new System.EventHandler(radioButton5_Click);
            // 
            // numericUpDown5
            // 
            numericUpDown5.Location = new System.Drawing.Point(284, 44);
            numericUpDown5.Maximum = new decimal(new int[] { 512, 0, 0, 0 });
            numericUpDown5.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            numericUpDown5.Name = "numericUpDown5";
            numericUpDown5.Size = new System.Drawing.Size(52, 20);
            numericUpDown5.TabIndex = 17;
            numericUpDown5.Value = new decimal(new int[] { 5, 0, 0, 0 });
            numericUpDown5.Click += new System.EventHandler(numericUpDown5_Click);
            numericUpDown5.KeyDown += new System.Windows.Forms.KeyEventHandler(numericUpDown5_KeyDown);
            numericUpDown5.Leave += new System.EventHandler(numericUpDown5_Leave);
            // 
            // vScrollBar5
            // 
            vScrollBar5.LargeChange = 1;
            vScrollBar5.Location = new System.Drawing.Point(301, 72);
            vScrollBar5.Maximum = 255;
            vScrollBar5.Name = "vScrollBar5";
            vScrollBar5.Size = new System.Drawing.Size(17, 260);
            vScrollBar5.TabIndex = 18;
            vScrollBar5.Value = 255;
            vScrollBar5.KeyDown += new System.Windows.Forms.KeyEventHandler(vScrollBar5_KeyDown);
            vScrollBar5.Scroll += new System.Windows.Forms.ScrollEventHandler(vScrollBar5_Scroll);
            // 
            // textBoxValue5
            // 
            textBoxValue5.Location = new System.Drawing.Point(290, 340);
            textBoxValue5.MaxLength = 3;
            textBoxValue5.Name = "textBoxValue5";
            textBoxValue5.Size = new System.Drawing.Size(40, 20);
            textBoxValue5.TabIndex = 19;
            textBoxValue5.Click += new System.EventHandler(textBoxValue5_Click);
            textBoxValue5.KeyDown += new System.Windows.Forms.KeyEventHandler(textBoxValue5_KeyDown);
            textBoxValue5.KeyPress += new System.Windows.Forms.KeyPressEventHandler(textBoxFixedNr_KeyPress);
            textBoxValue5.Leave += new System.EventHandler(textBoxValue5_Leave);
            // 
            // radioButton6
            // 
            radioButton6.Location = new System.Drawing.Point(358, 20);
            radioButton6.Name = "radioButton6";
            radioButton6.Size = new System.Drawing.Size(20, 20);
            radioButton6.TabIndex = 20;
            radioButton6.Click += new System.EventHandler(radioButton6_Click);
            // 
            // numericUpDown6
            // 
            numericUpDown6.Location = new System.Drawing.Point(340, 44);
            numericUpDown6.Maximum = new decimal(new int[] { 512, 0, 0, 0 });
            numericUpDown6.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            numericUpDown6.Name = "numericUpDown6";
            numericUpDown6.Size = new System.Drawing.Size(52, 20);
            numericUpDown6.TabIndex = 21;
            numericUpDown6.Value = new decimal(new int[] { 6, 0, 0, 0 });
            numericUpDown6.Click += new System.EventHandler(numericUpDown6_Click);
            numericUpDown6.KeyDown += new System.Windows.Forms.KeyEventHandler(numericUpDown6_KeyDown);
            numericUpDown6.Leave += new System.EventHandler(numericUpDown6_Leave);
            // 
            // vScrollBar6
            // 
            vScrollBar6.LargeChange = 1;
            vScrollBar6.Location = new System.Drawing.Point(357, 72);
            vScrollBar6.Maximum = 255;
            vScrollBar6.Name = "vScrollBar6";
            vScrollBar6.Size = new System.Drawing.Size(17, 260);
            vScrollBar6.TabIndex = 22;
            vScrollBar6.Value = 255;
            vScrollBar6.KeyDown += new System.Windows.Forms.KeyEventHandler(vScrollBar6_KeyDown);
            vScrollBar6.Scroll += new System.Windows.Forms.ScrollEventHandler(vScrollBar6_Scroll);
            // 
            // textBoxValue6
            // 
            textBoxValue6.Location = new System.Drawing.Point(346, 340);
            textBoxValue6.MaxLength = 3;
            textBoxValue6.Name = "textBoxValue6";
            textBoxValue6.Size = new System.Drawing.Size(40, 20);
            textBoxValue6.TabIndex = 23;
            textBoxValue6.Click += new System.EventHandler(textBoxValue6_Click);
            textBoxValue6.KeyDown += new System.Windows.Forms.KeyEventHandler(textBoxValue6_KeyDown);
            textBoxValue6.KeyPress += new System.Windows.Forms.KeyPressEventHandler(textBoxFixedNr_KeyPress);
            textBoxValue6.Leave += new System.EventHandler(textBoxValue6_Leave);
            // 
            // radioButton7
            // 
            radioButton7.Location = new System.Drawing.Point(414, 20);
            radioButton7.Name = "radioButton7";
            radioButton7.Size = new System.Drawing.Size(20, 20);
            radioButton7.TabIndex = 24;
            radioButton7.Click += new System.EventHandler(radioButton7_Click);
            // 
            // numericUpDown7
            // 
            numericUpDown7.Location = new System.Drawing.Point(396, 44);
            numericUpDown7.Maximum = new decimal(new int[] { 512, 0, 0, 0 });
            numericUpDown7.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            numericUpDown7.Name = "numericUpDown7";
            numericUpDown7.Size = new System.Drawing.Size(52, 20);
            numericUpDown7.TabIndex = 25;
            numericUpDown7.Value = new decimal(new int[] { 7, 0, 0, 0 });
            numericUpDown7.Click += new System.EventHandler(numericUpDown7_Click);
            numericUpDown7.KeyDown += new System.Windows.Forms.KeyEventHandler(numericUpDown7_KeyDown);
            numericUpDown7.Leave += new System.EventHandler(numericUpDown7_Leave);
            // 
            // vScrollBar7
            // 
            vScrollBar7.LargeChange = 1;
            vScrollBar7.Location = new System.Drawing.Point(413, 72);
            vScrollBar7.Maximum = 255;
            vScrollBar7.Name = "vScrollBar7";
            vScrollBar7.Size = new System.Drawing.Size(17, 260);
            vScrollBar7.TabIndex = 26;
            vScrollBar7.Value = 255;
            vScrollBar7.KeyDown += new System.Windows.Forms.KeyEventHandler(vScrollBar7_KeyDown);
            vScrollBar7.Scroll += new System.Windows.Forms.ScrollEventHandler(vScrollBar7_Scroll);
            // 
            // textBoxValue7
            // 
            textBoxValue7.Location = new System.Drawing.Point(402, 340);
            textBoxValue7.MaxLength = 3;
            textBoxValue7.Name = "textBoxValue7";
            textBoxValue7.Size = new System.Drawing.Size(40, 20);
            textBoxValue7.TabIndex = 27;
            textBoxValue7.Click += new System.EventHandler(textBoxValue7_Click);
            textBoxValue7.KeyDown += new System.Windows.Forms.KeyEventHandler(textBoxValue7_KeyDown);
            textBoxValue7.KeyPress += new System.Windows.Forms.KeyPressEventHandler(textBoxFixedNr_KeyPress);
            textBoxValue7.Leave += new System.EventHandler(textBoxValue7_Leave);
            // 
            // radioButton8
            // 
            radioButton8.Location = new System.Drawing.Point(470, 20);
            radioButton8.Name = "radioButton8";
            radioButton8.Size = new System.Drawing.Size(20, 20);
            radioButton8.TabIndex = 28;
            radioButton8.Click += new System.EventHandler(radioButton8_Click);
            // 
            // numericUpDown8
            // 
            numericUpDown8.Location = new System.Drawing.Point(452, 44);
            numericUpDown8.Maximum = new decimal(new int[] { 512, 0, 0, 0 });
            numericUpDown8.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            numericUpDown8.Name = "numericUpDown8";
            numericUpDown8.Size = new System.Drawing.Size(52, 20);
            numericUpDown8.TabIndex = 29;
            numericUpDown8.Value = new decimal(new int[] { 8, 0, 0, 0 });
            numericUpDown8.Click += new System.EventHandler(numericUpDown8_Click);
            numericUpDown8.KeyDown += new System.Windows.Forms.KeyEventHandler(numericUpDown8_KeyDown);
            numericUpDown8.Leave += new System.EventHandler(numericUpDown8_Leave);
            // 
            // vScrollBar8
            // 
            vScrollBar8.LargeChange = 1;
            vScrollBar8.Location = new System.Drawing.Point(469, 72);
            vScrollBar8.Maximum = 255;
            vScrollBar8.Name = "vScrollBar8";
            vScrollBar8.Size = new System.Drawing.Size(17, 260);
            vScrollBar8.TabIndex = 30;
            vScrollBar8.Value = 255;
            vScrollBar8.KeyDown += new System.Windows.Forms.KeyEventHandler(vScrollBar8_KeyDown);
            vScrollBar8.Scroll += new System.Windows.Forms.ScrollEventHandler(vScrollBar8_Scroll);
            // 
            // textBoxValue8
            // 
            textBoxValue8.Location = new System.Drawing.Point(458, 340);
            textBoxValue8.MaxLength = 3;
            textBoxValue8.Name = "textBoxValue8";
            textBoxValue8.Size = new System.Drawing.Size(40, 20);
            textBoxValue8.TabIndex = 31;
            textBoxValue8.Click += new System.EventHandler(textBoxValue8_Click);
            textBoxValue8.KeyDown += new System.Windows.Forms.KeyEventHandler(textBoxValue8_KeyDown);
            textBoxValue8.KeyPress += new System.Windows.Forms.KeyPressEventHandler(textBoxFixedNr_KeyPress);
            textBoxValue8.Leave += new System.EventHandler(textBoxValue8_Leave);
            // 
            // radioButton9
            // 
            radioButton9.Location = new System.Drawing.Point(526, 20);
            radioButton9.Name = "radioButton9";
            radioButton9.Size = new System.Drawing.Size(20, 20);
            radioButton9.TabIndex = 32;
            radioButton9.Click += new System.EventHandler(radioButton9_Click);
            // 
            // numericUpDown9
            // 
            numericUpDown9.Location = new System.Drawing.Point(508, 44);
            numericUpDown9.Maximum = new decimal(new int[] { 512, 0, 0, 0 });
            numericUpDown9.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            numericUpDown9.Name = "numericUpDown9";
            numericUpDown9.Size = new System.Drawing.Size(52, 20);
            numericUpDown9.TabIndex = 33;
            numericUpDown9.Value = new decimal(new int[] { 9, 0, 0, 0 });
            numericUpDown9.Click += new System.EventHandler(numericUpDown9_Click);
            numericUpDown9.KeyDown += new System.Windows.Forms.KeyEventHandler(numericUpDown9_KeyDown);
            numericUpDown9.Leave += new System.EventHandler(numericUpDown9_Leave);
            // 
            // vScrollBar9
            // 
            vScrollBar9.LargeChange = 1;
            vScrollBar9.Location = new System.Drawing.Point(525, 72);
            vScrollBar9.Maximum = 255;
            vScrollBar9.Name = "vScrollBar9";
            vScrollBar9.Size = new System.Drawing.Size(17, 260);
            vScrollBar9.TabIndex = 34;
            vScrollBar9.Value = 255;
            vScrollBar9.KeyDown += new System.Windows.Forms.KeyEventHandler(vScrollBar9_KeyDown);
            vScrollBar9.Scroll += new System.Windows.Forms.ScrollEventHandler(vScrollBar9_Scroll);
            // 
            // textBoxValue9
            // 
            textBoxValue9.Location = new System.Drawing.Point(514, 340);
            textBoxValue9.MaxLength = 3;
            textBoxValue9.Name = "textBoxValue9";
            textBoxValue9.Size = new System.Drawing.Size(40, 20);
            textBoxValue9.TabIndex = 35;
            textBoxValue9.Click += new System.EventHandler(textBoxValue9_Click);
            textBoxValue9.KeyDown += new System.Windows.Forms.KeyEventHandler(textBoxValue9_KeyDown);
            textBoxValue9.KeyPress += new System.Windows.Forms.KeyPressEventHandler(textBoxFixedNr_KeyPress);
            textBoxValue9.Leave += new System.EventHandler(textBoxValue9_Leave);
            // 
            // radioButton10
            // 
            radioButton10.Location = new System.Drawing.Point(582, 20);
            radioButton10.Name = "radioButton10";
            radioButton10.Size = new System.Drawing.Size(20, 20);
            radioButton10.TabIndex = 36;
            radioButton10.Click += new System.EventHandler(radioButton10_Click);
            // 
            // numericUpDown10
            // 
            numericUpDown10.Location = new System.Drawing.Point(564, 44);
            numericUpDown10.Maximum = new decimal(new int[] { 512, 0, 0, 0 });
            numericUpDown10.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            numericUpDown10.Name = "numericUpDown10";
            numericUpDown10.Size = new System.Drawing.Size(52, 20);
            numericUpDown10.TabIndex = 37;
            numericUpDown10.Value = new decimal(new int[] { 10, 0, 0, 0 });
            numericUpDown10.Click += new System.EventHandler(numericUpDown10_Click);
            numericUpDown10.KeyDown += new System.Windows.Forms.KeyEventHandler(numericUpDown10_KeyDown);
            numericUpDown10.Leave += new System.EventHandler(numericUpDown10_Leave);
            // 
            // vScrollBar10
            // 
            vScrollBar10.LargeChange = 1;
            vScrollBar10.Location = new System.Drawing.Point(581, 72);
            vScrollBar10.Maximum = 255;
            vScrollBar10.Name = "vScrollBar10";
            vScrollBar10.Size = new System.Drawing.Size(17, 260);
            vScrollBar10.TabIndex = 38;
            vScrollBar10.Value = 255;
            vScrollBar10.KeyDown += new System.Windows.Forms.KeyEventHandler(vScrollBar10_KeyDown);
            vScrollBar10.Scroll += new System.Windows.Forms.ScrollEventHandler(vScrollBar10_Scroll);
            // 
            // textBoxValue10
            // 
            textBoxValue10.Location = new System.Drawing.Point(570, 340);
            textBoxValue10.MaxLength = 3;
            textBoxValue10.Name = "textBoxValue10";
            textBoxValue10.Size = new System.Drawing.Size(40, 20);
            textBoxValue10.TabIndex = 39;
            textBoxValue10.Click += new System.EventHandler(textBoxValue10_Click);
            textBoxValue10.KeyDown += new System.Windows.Forms.KeyEventHandler(textBoxValue10_KeyDown);
            textBoxValue10.KeyPress += new System.Windows.Forms.KeyPressEventHandler(textBoxFixedNr_KeyPress);
            textBoxValue10.Leave += new System.EventHandler(textBoxValue10_Leave);
            // 
            // radioButton11
            // 
            radioButton11.Location = new System.Drawing.Point(638, 20);
            radioButton11.Name = "radioButton11";
            radioButton11.Size = new System.Drawing.Size(20, 20);
            radioButton11.TabIndex = 40;
            radioButton11.Click += new System.EventHandler(radioButton11_Click);
            // 
            // numericUpDown11
            // 
            numericUpDown11.Location = new System.Drawing.Point(620, 44);
            numericUpDown11.Maximum = new decimal(new int[] { 512, 0, 0, 0 });
            numericUpDown11.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            numericUpDown11.Name = "numericUpDown11";
            numericUpDown11.Size = new System.Drawing.Size(52, 20);
            numericUpDown11.TabIndex = 41;
            numericUpDown11.Value = new decimal(new int[] { 11, 0, 0, 0 });
            numericUpDown11.Click += new System.EventHandler(numericUpDown11_Click);
            numericUpDown11.KeyDown += new System.Windows.Forms.KeyEventHandler(numericUpDown11_KeyDown);
            numericUpDown11.Leave += new System.EventHandler(numericUpDown11_Leave);
            // 
            // vScrollBar11
            // 
            vScrollBar11.LargeChange = 1;
            vScrollBar11.Location = new System.Drawing.Point(637, 72);
            vScrollBar11.Maximum = 255;
            vScrollBar11.Name = "vScrollBar11";
            vScrollBar11.Size = new System.Drawing.Size(17, 260);
            vScrollBar11.TabIndex = 42;
            vScrollBar11.Value = 255;
            vScrollBar11.KeyDown += new System.Windows.Forms.KeyEventHandler(vScrollBar11_KeyDown);
            vScrollBar11.Scroll += new System.Windows.Forms.ScrollEventHandler(vScrollBar11_Scroll);
            // 
            // textBoxValue11
            // 
            textBoxValue11.Location = new System.Drawing.Point(626, 340);
            textBoxValue11.MaxLength = 3;
            textBoxValue11.Name = "textBoxValue11";
            textBoxValue11.Size = new System.Drawing.Size(40, 20);
            textBoxValue11.TabIndex = 43;
            textBoxValue11.Click += new System.EventHandler(textBoxValue11_Click);
            textBoxValue11.KeyDown += new System.Windows.Forms.KeyEventHandler(textBoxValue11_KeyDown);
            textBoxValue11.KeyPress += new System.Windows.Forms.KeyPressEventHandler(textBoxFixedNr_KeyPress);
            textBoxValue11.Leave += new System.EventHandler(textBoxValue11_Leave);
            // 
            // radioButton12
            // 
            radioButton12.Location = new System.Drawing.Point(694, 20);
            radioButton12.Name = "radioButton12";
            radioButton12.Size = new System.Drawing.Size(20, 20);
            radioButton12.TabIndex = 44;
            radioButton12.Click += new System.EventHandler(radioButton12_Click);
            // 
            // numericUpDown12
            // 
            numericUpDown12.Location = new System.Drawing.Point(676, 44);
            numericUpDown12.Maximum = new decimal(new int[] { 512, 0, 0, 0 });
            numericUpDown12.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            numericUpDown12.Name = "numericUpDown12";
            numericUpDown12.Size = new System.Drawing.Size(52, 20);
            numericUpDown12.TabIndex = 45;
            numericUpDown12.Value = new decimal(new int[] { 12, 0, 0, 0 });
            numericUpDown12.Click += new System.EventHandler(numericUpDown12_Click);
            numericUpDown12.KeyDown += new System.Windows.Forms.KeyEventHandler(numericUpDown12_KeyDown);
            numericUpDown12.Leave += new System.EventHandler(numericUpDown12_Leave);
            // 
            // vScrollBar12
            // 
            vScrollBar12.LargeChange = 1;
            vScrollBar12.Location = new System.Drawing.Point(693, 72);
            vScrollBar12.Maximum = 255;
            vScrollBar12.Name = "vScrollBar12";
            vScrollBar12.Size = new System.Drawing.Size(17, 260);
            vScrollBar12.TabIndex = 46;
            vScrollBar12.Value = 255;
            vScrollBar12.KeyDown += new System.Windows.Forms.KeyEventHandler(vScrollBar12_KeyDown);
            vScrollBar12.Scroll += new System.Windows.Forms.ScrollEventHandler(vScrollBar12_Scroll);
            // 
            // textBoxValue12
            // 
            textBoxValue12.Location = new System.Drawing.Point(682, 340);
            textBoxValue12.MaxLength = 3;
            textBoxValue12.Name = "textBoxValue12";
            textBoxValue12.Size = new System.Drawing.Size(40, 20);
            textBoxValue12.TabIndex = 47;
            textBoxValue12.Click += new System.EventHandler(textBoxValue12_Click);
            textBoxValue12.KeyDown += new System.Windows.Forms.KeyEventHandler(textBoxValue12_KeyDown);
            textBoxValue12.KeyPress += new System.Windows.Forms.KeyPressEventHandler(textBoxFixedNr_KeyPress);
            textBoxValue12.Leave += new System.EventHandler(textBoxValue12_Leave);
            // 
            // label5
            // 
            label5.Location = new System.Drawing.Point(8, 20);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(48, 16);
            label5.TabIndex = 48;
            label5.Text = "Select";
            // 
            // label2
            // 
            label2.Location = new System.Drawing.Point(8, 46);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(48, 16);
            label2.TabIndex = 48;
            label2.Text = "Slot";
            // 
            // label6
            // 
            label6.Location = new System.Drawing.Point(8, 190);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(48, 16);
            label6.TabIndex = 48;
            label6.Text = "Level";
            // 
            // label3
            // 
            label3.Location = new System.Drawing.Point(8, 343);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(48, 16);
            label3.TabIndex = 48;
            label3.Text = "Value";
            // 
            // groupBoxSettings
            // 
            groupBoxSettings.Location = new System.Drawing.Point(8, 8);
            groupBoxSettings.Name = "groupBoxSettings";
            groupBoxSettings.Size = new System.Drawing.Size(736, 376);
            groupBoxSettings.TabIndex = 0;
            groupBoxSettings.TabStop = false;
            groupBoxSettings.Text = "DMX512 slots";
            groupBoxSettings.Controls.Add(radioButton1);
            groupBoxSettings.Controls.Add(numericUpDown1);
            groupBoxSettings.Controls.Add(vScrollBar1);
            groupBoxSettings.Controls.Add(textBoxValue1);
            groupBoxSettings.Controls.Add(radioButton2);
            groupBoxSettings.Controls.Add(numericUpDown2);
            groupBoxSettings.Controls.Add(vScrollBar2);
            groupBoxSettings.Controls.Add(textBoxValue2);
            groupBoxSettings.Controls.Add(radioButton3);
            groupBoxSettings.Controls.Add(numericUpDown3);
            groupBoxSettings.Controls.Add(vScrollBar3);
            groupBoxSettings.Controls.Add(textBoxValue3);
            groupBoxSettings.Controls.Add(radioButton4);
            groupBoxSettings.Controls.Add(numericUpDown4);
            groupBoxSettings.Controls.Add(vScrollBar4);
            groupBoxSettings.Controls.Add(textBoxValue4);
            groupBoxSettings.Controls.Add(radioButton5);
            groupBoxSettings.Controls.Add(numericUpDown5);
            groupBoxSettings.Controls.Add(vScrollBar5);
            groupBoxSettings.Controls.Add(textBoxValue5);
            groupBoxSettings.Controls.Add(radioButton6);
            groupBoxSettings.Controls.Add(numericUpDown6);
            groupBoxSettings.Controls.Add(vScrollBar6);
            groupBoxSettings.Controls.Add(textBoxValue6);
            groupBoxSettings.Controls.Add(radioButton7);
            groupBoxSettings.Controls.Add(numericUpDown7);
            groupBoxSettings.Controls.Add(vScrollBar7);
            groupBoxSettings.Controls.Add(textBoxValue7);
            groupBoxSettings.Controls.Add(radioButton8);
            groupBoxSettings.Controls.Add(numericUpDown8);
            groupBoxSettings.Controls.Add(vScrollBar8);
            groupBoxSettings.Controls.Add(textBoxValue8);
            groupBoxSettings.Controls.Add(radioButton9);
            groupBoxSettings.Controls.Add(numericUpDown9);
            groupBoxSettings.Controls.Add(vScrollBar9);
            groupBoxSettings.Controls.Add(textBoxValue9);
            groupBoxSettings.Controls.Add(radioButton10);
            groupBoxSettings.Controls.Add(numericUpDown10);
            groupBoxSettings.Controls.Add(vScrollBar10);
            groupBoxSettings.Controls.Add(textBoxValue10);
            groupBoxSettings.Controls.Add(radioButton11);
            groupBoxSettings.Controls.Add(numericUpDown11);
            groupBoxSettings.Controls.Add(vScrollBar11);
            groupBoxSettings.Controls.Add(textBoxValue11);
            groupBoxSettings.Controls.Add(radioButton12);
            groupBoxSettings.Controls.Add(numericUpDown12);
            groupBoxSettings.Controls.Add(vScrollBar12);
            groupBoxSettings.Controls.Add(textBoxValue12);
            groupBoxSettings.Controls.Add(label5);
            groupBoxSettings.Controls.Add(label2);
            groupBoxSettings.Controls.Add(label6);
            groupBoxSettings.Controls.Add(label3);
            // 
            // buttonPrevious
            // 
            buttonPrevious.Location = new System.Drawing.Point(8, 392);
            buttonPrevious.Name = "buttonPrevious";
            buttonPrevious.Size = new System.Drawing.Size(90, 26);
            buttonPrevious.TabIndex = 1;
            buttonPrevious.Text = "< Previous";
            buttonPrevious.Click += new System.EventHandler(buttonPrevious_Click);
            // 
            // buttonNext
            // 
            buttonNext.Location = new System.Drawing.Point(104, 392);
            buttonNext.Name = "buttonNext";
            buttonNext.Size = new System.Drawing.Size(90, 26);
            buttonNext.TabIndex = 2;
            buttonNext.Text = "Next >";
            buttonNext.Click += new System.EventHandler(buttonNext_Click);
            // 
            // textBoxNrOfSlots
            // 
            textBoxNrOfSlots.Location = new System.Drawing.Point(10, 20);
            textBoxNrOfSlots.MaxLength = 3;
            textBoxNrOfSlots.Name = "textBoxNrOfSlots";
            textBoxNrOfSlots.Size = new System.Drawing.Size(60, 20);
            textBoxNrOfSlots.TabIndex = 0;
            textBoxNrOfSlots.KeyDown += new System.Windows.Forms.KeyEventHandler(textBoxNrOfSlots_KeyDown);
            textBoxNrOfSlots.KeyPress += new System.Windows.Forms.KeyPressEventHandler(textBoxFixedNr_KeyPress);
            textBoxNrOfSlots.Leave += new System.EventHandler(textBoxNrOfSlots_Leave);
            textBoxNrOfSlots.TextChanged += new System.EventHandler(textBoxNrOfSlots_TextChanged);
            // 
            // groupBoxNrOfSlots
            // 
            groupBoxNrOfSlots.Location = new System.Drawing.Point(752, 8);
            groupBoxNrOfSlots.Name = "groupBoxNrOfSlots";
            groupBoxNrOfSlots.Size = new System.Drawing.Size(150, 50);
            groupBoxNrOfSlots.TabIndex = 3;
            groupBoxNrOfSlots.TabStop = false;
            groupBoxNrOfSlots.Text = "Number of slots";
            groupBoxNrOfSlots.Controls.Add(textBoxNrOfSlots);
            groupBoxNrOfSlots.Enter += new System.EventHandler(groupBoxNrOfSlots_Enter);
            // 
            // textBoxRefreshRate
            // 
            textBoxRefreshRate.Location = new System.Drawing.Point(10, 20);
            textBoxRefreshRate.MaxLength = 2;
            textBoxRefreshRate.Name = "textBoxRefreshRate";
            textBoxRefreshRate.Size = new System.Drawing.Size(40, 20);
            textBoxRefreshRate.TabIndex = 0;
            textBoxRefreshRate.KeyDown += new System.Windows.Forms.KeyEventHandler(textBoxRefreshRate_KeyDown);
            textBoxRefreshRate.KeyPress += new System.Windows.Forms.KeyPressEventHandler(textBoxFixedNr_KeyPress);
            textBoxRefreshRate.Leave += new System.EventHandler(textBoxRefreshRate_Leave);
            // 
            // label7
            // 
            label7.Location = new System.Drawing.Point(54, 23);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(24, 16);
            label7.TabIndex = 1;
            label7.Text = "Hz";
            // 
            // checkBoxAuto
            // 
            checkBoxAuto.Location = new System.Drawing.Point(84, 20);
            checkBoxAuto.Name = "checkBoxAuto";
            checkBoxAuto.Size = new System.Drawing.Size(56, 20);
            checkBoxAuto.TabIndex = 2;
            checkBoxAuto.Text = "Auto";
            checkBoxAuto.CheckedChanged += new System.EventHandler(checkBoxAuto_CheckedChanged);
            // 
            // groupBoxRefreshRate
            // 
            groupBoxRefreshRate.Location = new System.Drawing.Point(752, 64);
            groupBoxRefreshRate.Name = "groupBoxRefreshRate";
            groupBoxRefreshRate.Size = new System.Drawing.Size(150, 50);
            groupBoxRefreshRate.TabIndex = 4;
            groupBoxRefreshRate.TabStop = false;
            groupBoxRefreshRate.Text = "Refresh rate";
            groupBoxRefreshRate.Controls.Add(textBoxRefreshRate);
            groupBoxRefreshRate.Controls.Add(label7);
            groupBoxRefreshRate.Controls.Add(checkBoxAuto);
            // 
            // textBoxSlotName
            // 
            textBoxSlotName.Location = new System.Drawing.Point(10, 20);
            textBoxSlotName.MaxLength = 32;
            textBoxSlotName.Name = "textBoxSlotName";
            textBoxSlotName.Size = new System.Drawing.Size(130, 20);
            textBoxSlotName.TabIndex = 0;
            textBoxSlotName.KeyDown += new System.Windows.Forms.KeyEventHandler(textBoxSlotName_KeyDown);
            // 
            // groupBoxSlotName
            // 
            groupBoxSlotName.Location = new System.Drawing.Point(752, 120);
            groupBoxSlotName.Name = "groupBoxSlotName";
            groupBoxSlotName.Size = new System.Drawing.Size(150, 50);
            groupBoxSlotName.TabIndex = 5;
            groupBoxSlotName.TabStop = false;
            groupBoxSlotName.Text = "Slot name";
            groupBoxSlotName.Controls.Add(textBoxSlotName);
            groupBoxSlotName.Enter += new System.EventHandler(groupBoxSlotName_Enter);
            // 
            // tabDMX512control
            // 
            tabDMX512control.Location = new System.Drawing.Point(4, 22);
            tabDMX512control.Name = "tabDMX512control";
            tabDMX512control.Size = new System.Drawing.Size(912, 548);
            tabDMX512control.TabIndex = 1;
            tabDMX512control.Text = "DMX512 control";
            tabDMX512control.UseVisualStyleBackColor = true;
            tabDMX512control.Controls.Add(groupBoxSettings);
            tabDMX512control.Controls.Add(buttonPrevious);
            tabDMX512control.Controls.Add(buttonNext);
            tabDMX512control.Controls.Add(groupBoxNrOfSlots);
            tabDMX512control.Controls.Add(groupBoxRefreshRate);
            tabDMX512control.Controls.Add(groupBoxSlotName);
            tabDMX512control.Enter += new System.EventHandler(tabDMX512control_Enter);
            // 
            // UID
            // 
            UID.HeaderText = "UID";
            UID.Name = "UID";
            UID.Width = 110;
            UID.ReadOnly = true;
            // 
            // DeviceAddress
            // 
            DeviceAddress.HeaderText = "Address";
            DeviceAddress.Name = "DeviceAddress";
            DeviceAddress.Width = 60;
            // 
            // DeviceFootprint
            // 
            DeviceFootprint.HeaderText = "Footprint";
            DeviceFootprint.Name = "DeviceFootprint";
            DeviceFootprint.Width = 60;
            DeviceFootprint.ReadOnly = true;
            // 
            // DeviceSWid
            // 
            DeviceSWid.HeaderText = "Software version";
            DeviceSWid.Name = "DeviceSWid";
            DeviceSWid.Width = 100;
            DeviceSWid.ReadOnly = true;
            // 
            // DeviceSWlabel
            // 
            DeviceSWlabel.HeaderText = "Software label";
            DeviceSWlabel.Name = "DeviceSWlabel";
            DeviceSWlabel.Width = 160;
            DeviceSWlabel.ReadOnly = true;
            // 
            // FoundFlag
            // 
            FoundFlag.HeaderText = "Found";
            FoundFlag.Name = "FoundFlag";
            FoundFlag.Width = 50;
            FoundFlag.ReadOnly = true;
            // 
            // DeviceLabel
            // 
            DeviceLabel.HeaderText = "Device label";
            DeviceLabel.Name = "DeviceLabel";
            DeviceLabel.Width = 200;
            // 
            // SwitchOn
            // 
            SwitchOn.HeaderText = "Light";
            SwitchOn.Name = "SwitchOn";
            SwitchOn.Width = 60;
            SwitchOn.ReadOnly = true;
            // 
            // dataGridViewRDM
            // 
            dataGridViewRDM.AllowUserToAddRows = false;
            dataGridViewRDM.AllowUserToDeleteRows = false;
            dataGridViewRDM.Location = new System.Drawing.Point(10, 56);
            dataGridViewRDM.Name = "dataGridViewRDM";
            dataGridViewRDM.Size = new System.Drawing.Size(876, 470);
            dataGridViewRDM.TabIndex = 8;
            dataGridViewRDM.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { UID, DeviceAddress, DeviceFootprint, DeviceSWid, DeviceSWlabel, FoundFlag, DeviceLabel, SwitchOn });
            dataGridViewRDM.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(dataGridViewRDM_CellClick);
            dataGridViewRDM.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(dataGridViewRDM_CellContentClick);
            dataGridViewRDM.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(dataGridViewRDM_CellEndEdit);
            // 
            // buttonDiscover
            // 
            buttonDiscover.Location = new System.Drawing.Point(10, 20);
            buttonDiscover.Name = "buttonDiscover";
            buttonDiscover.Size = new System.Drawing.Size(80, 26);
            buttonDiscover.TabIndex = 0;
            buttonDiscover.Text = "Discover";
            buttonDiscover.Click += new System.EventHandler(buttonDiscover_Click);
            // 
            // buttonClear
            // 
            buttonClear.Location = new System.Drawing.Point(96, 20);
            buttonClear.Name = "buttonClear";
            buttonClear.Size = new System.Drawing.Size(80, 26);
            buttonClear.TabIndex = 1;
            buttonClear.Text = "Clear";
            buttonClear.Enabled = false;
            buttonClear.Click += new System.EventHandler(buttonClear_Click);
            // 
            // buttonIdentify
            // 
            buttonIdentify.Location = new System.Drawing.Point(182, 20);
            buttonIdentify.Name = "buttonIdentify";
            buttonIdentify.Size = new System.Drawing.Size(80, 26);
            buttonIdentify.TabIndex = 2;
            buttonIdentify.Text = "Identify";
            buttonIdentify.Enabled = false;
            buttonIdentify.Click += new System.EventHandler(buttonIdentify_Click);
            // 
            // buttonHide
            // 
            buttonHide.Location = new System.Drawing.Point(268, 20);
            buttonHide.Name = "buttonHide";
            buttonHide.Size = new System.Drawing.Size(80, 26);
            buttonHide.TabIndex = 3;
            buttonHide.Text = "Hide";
            buttonHide.Enabled = false;
            buttonHide.Click += new System.EventHandler(buttonHide_Click);
            // 
            // buttonHideAll
            // 
            buttonHideAll.Location = new System.Drawing.Point(354, 20);
            buttonHideAll.Name = "buttonHideAll";
            buttonHideAll.Size = new System.Drawing.Size(80, 26);
            buttonHideAll.TabIndex = 4;
            buttonHideAll.Text = "Hide all";
            buttonHideAll.Enabled = false;
            buttonHideAll.Click += new System.EventHandler(buttonHideAll_Click);
            // 
            // checkBoxRetries
            // 
            checkBoxRetries.Location = new System.Drawing.Point(450, 24);
            checkBoxRetries.Name = "checkBoxRetries";
            checkBoxRetries.Size = new System.Drawing.Size(70, 20);
            checkBoxRetries.TabIndex = 5;
            checkBoxRetries.Text = "Retries";
            // 
            // label9
            // 
            label9.Location = new System.Drawing.Point(540, 26);
            label9.Name = "label9";
            label9.Size = new System.Drawing.Size(56, 16);
            label9.TabIndex = 6;
            label9.Text = "Devices:";
            // 
            // textBoxDeviceCount
            // 
            textBoxDeviceCount.Location = new System.Drawing.Point(600, 22);
            textBoxDeviceCount.Name = "textBoxDeviceCount";
            textBoxDeviceCount.ReadOnly = true;
            textBoxDeviceCount.Size = new System.Drawing.Size(40, 20);
            textBoxDeviceCount.TabIndex = 7;
            textBoxDeviceCount.Text = "0";
            // 
            // groupBoxRDM
            // 
            groupBoxRDM.Location = new System.Drawing.Point(8, 8);
            groupBoxRDM.Name = "groupBoxRDM";
            groupBoxRDM.Size = new System.Drawing.Size(896, 534);
            groupBoxRDM.TabIndex = 0;
            groupBoxRDM.TabStop = false;
            groupBoxRDM.Text = "RDM devices";
            groupBoxRDM.Controls.Add(buttonDiscover);
            groupBoxRDM.Controls.Add(buttonClear);
            groupBoxRDM.Controls.Add(buttonIdentify);
            groupBoxRDM.Controls.Add(buttonHide);
            groupBoxRDM.Controls.Add(buttonHideAll);
            groupBoxRDM.Controls.Add(checkBoxRetries);
            groupBoxRDM.Controls.Add(label9);
            groupBoxRDM.Controls.Add(textBoxDeviceCount);
            groupBoxRDM.Controls.Add(dataGridViewRDM);
            // 
            // tabRDM
            // 
            tabRDM.Location = new System.Drawing.Point(4, 22);
            tabRDM.Name = "tabRDM";
            tabRDM.Size = new System.Drawing.Size(912, 548);
            tabRDM.TabIndex = 2;
            tabRDM.Text = "RDM";
            tabRDM.UseVisualStyleBackColor = true;
            tabRDM.Controls.Add(groupBoxRDM);
            tabRDM.Enter += new System.EventHandler(tabRDM_Enter);
            // 
            // dataGridOverviewColumn1
            // 
            dataGridOverviewColumn1.HeaderText = "Slot";
            dataGridOverviewColumn1.Name = "dataGridOverviewColumn1";
            dataGridOverviewColumn1.Width = 40;
            // 
            // dataGridOverviewColumn2
            // 
            dataGridOverviewColumn2.HeaderText = "1";
            dataGridOverviewColumn2.Name = "dataGridOverviewColumn2";
            dataGridOverviewColumn2.Width = 40;
            // 
            // dataGridOverviewColumn3
            // 
            dataGridOverviewColumn3.HeaderText = "2";
            dataGridOverviewColumn3.Name = "dataGridOverviewColumn3";
            dataGridOverviewColumn3.Width = 40;
            // 
            // dataGridOverviewColumn4
            // 
            dataGridOverviewColumn4.HeaderText = "3";
            dataGridOverviewColumn4.Name = "dataGridOverviewColumn4";
            dataGridOverviewColumn4.Width = 40;
            // 
            // dataGridOverviewColumn5
            // 
            dataGridOverviewColumn5.HeaderText = "4";
            dataGridOverviewColumn5.Name = "dataGridOverviewColumn5";
            dataGridOverviewColumn5.Width = 40;
            // 
            // dataGridOverviewColumn6
            // 
            dataGridOverviewColumn6.HeaderText = "5";
            dataGridOverviewColumn6.Name = "dataGridOverviewColumn6";
            dataGridOverviewColumn6.Width = 40;
            // 
            // dataGridOverviewColumn7
            // 
            dataGridOverviewColumn7.HeaderText = "6";
            dataGridOverviewColumn7.Name = "dataGridOverviewColumn7";
            dataGridOverviewColumn7.Width = 40;
            // 
            // dataGridOverviewColumn8
            // 
            dataGridOverviewColumn8.HeaderText = "7";
            dataGridOverviewColumn8.Name = "dataGridOverviewColumn8";
            dataGridOverviewColumn8.Width = 40;
            // 
            // dataGridOverviewColumn9
            // 
            dataGridOverviewColumn9.HeaderText = "8";
            dataGridOverviewColumn9.Name = "dataGridOverviewColumn9";
            dataGridOverviewColumn9.Width = 40;
            // 
            // dataGridOverviewColumn10
            // 
            dataGridOverviewColumn10.HeaderText = "9";
            dataGridOverviewColumn10.Name = "dataGridOverviewColumn10";
            dataGridOverviewColumn10.Width = 40;
            // 
            // dataGridOverviewColumn11
            // 
            dataGridOverviewColumn11.HeaderText = "10";
            dataGridOverviewColumn11.Name = "dataGridOverviewColumn11";
            dataGridOverviewColumn11.Width = 40;
            // 
            // dataGridOverviewColumn12
            // 
            dataGridOverviewColumn12.HeaderText = "11";
            dataGridOverviewColumn12.Name = "dataGridOverviewColumn12";
            dataGridOverviewColumn12.Width = 40;
            // 
            // dataGridOverviewColumn13
            // 
            dataGridOverviewColumn13.HeaderText = "12";
            dataGridOverviewColumn13.Name = "dataGridOverviewColumn13";
            dataGridOverviewColumn13.Width = 40;
            // 
            // dataGridOverviewColumn14
            // 
            dataGridOverviewColumn14.HeaderText = "13";
            dataGridOverviewColumn14.Name = "dataGridOverviewColumn14";
            dataGridOverviewColumn14.Width = 40;
            // 
            // dataGridOverviewColumn15
            // 
            dataGridOverviewColumn15.HeaderText = "14";
            dataGridOverviewColumn15.Name = "dataGridOverviewColumn15";
            dataGridOverviewColumn15.Width = 40;
            // 
            // dataGridOverviewColumn16
            // 
            dataGridOverviewColumn16.HeaderText = "15";
            dataGridOverviewColumn16.Name = "dataGridOverviewColumn16";
            dataGridOverviewColumn16.Width = 40;
            // 
            // dataGridOverviewColumn17
            // 
            dataGridOverviewColumn17.HeaderText = "16";
            dataGridOverviewColumn17.Name = "dataGridOverviewColumn17";
            dataGridOverviewColumn17.Width = 40;
            // 
            // dataGridOverview
            // 
            dataGridOverview.AllowDrop = true;
            dataGridOverview.AllowUserToAddRows = false;
            dataGridOverview.AllowUserToDeleteRows = false;
            dataGridOverview.Location = new System.Drawing.Point(8, 8);
            dataGridOverview.Name = "dataGridOverview";
            dataGridOverview.ReadOnly = true;
            dataGridOverview.RowHeadersVisible = false;
            dataGridOverview.Size = new System.Drawing.Size(700, 534);
            dataGridOverview.TabIndex = 0;
            dataGridOverview.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { dataGridOverviewColumn1, dataGridOverviewColumn2, dataGridOverviewColumn3, dataGridOverviewColumn4, dataGridOverviewColumn5, dataGridOverviewColumn6, dataGridOverviewColumn7, dataGridOverviewColumn8, dataGridOverviewColumn9, dataGridOverviewColumn10, dataGridOverviewColumn11, dataGridOverviewColumn12, dataGridOverviewColumn13, dataGridOverviewColumn14, dataGridOverviewColumn15, dataGridOverviewColumn16, dataGridOverviewColumn17 });
            dataGridOverview.DragDrop += new System.Windows.Forms.DragEventHandler(dataGridOverview_DragDrop);
            dataGridOverview.DragEnter += new System.Windows.Forms.DragEventHandler(dataGridOverview_DragEnter);
            dataGridOverview.MouseDown += new System.Windows.Forms.MouseEventHandler(dataGridOverview_MouseDown);
            dataGridOverview.MouseMove += new System.Windows.Forms.MouseEventHandler(dataGridOverview_MouseMove);
            // 
            // Ident
            // 
            Ident.HeaderText = "Ident";
            Ident.Name = "Ident";
            Ident.Width = 50;
            // 
            // ID
            // 
            ID.HeaderText = "ID";
            ID.Name = "ID";
            ID.Width = 110;
            // 
            // dataGridDeviceOverView
            // 
            dataGridDeviceOverView.AllowUserToAddRows = false;
            dataGridDeviceOverView.AllowUserToDeleteRows = false;
            dataGridDeviceOverView.Location = new System.Drawing.Point(716, 8);
            dataGridDeviceOverView.Name = "dataGridDeviceOverView";
            dataGridDeviceOverView.ReadOnly = true;
            dataGridDeviceOverView.RowHeadersVisible = false;
            dataGridDeviceOverView.Size = new System.Drawing.Size(188, 534);
            dataGridDeviceOverView.TabIndex = 1;
            dataGridDeviceOverView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { Ident, ID });
            dataGridDeviceOverView.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(dataGridDeviceOverView_CellClick);
            dataGridDeviceOverView.MouseDown += new System.Windows.Forms.MouseEventHandler(dataGridDeviceOverView_MouseDown);
            // 
            // tabOverview
            // 
            tabOverview.Location = new System.Drawing.Point(4, 22);
            tabOverview.Name = "tabOverview";
            tabOverview.Size = new System.Drawing.Size(912, 548);
            tabOverview.TabIndex = 3;
            tabOverview.Text = "Overview (old)";
            tabOverview.UseVisualStyleBackColor = true;
            tabOverview.Controls.Add(dataGridOverview);
            tabOverview.Controls.Add(dataGridDeviceOverView);
            // 
            // dgvDevices
            // 
            dgvDevices.AllowUserToAddRows = false;
            dgvDevices.AllowUserToDeleteRows = false;
            dgvDevices.Location = new System.Drawing.Point(8, 8);
            dgvDevices.Name = "dgvDevices";
            dgvDevices.ReadOnly = true;
            dgvDevices.RowHeadersVisible = false;
            dgvDevices.Size = new System.Drawing.Size(200, 534);
            dgvDevices.TabIndex = 0;
            dgvDevices.CellMouseEnter += new System.Windows.Forms.DataGridViewCellEventHandler(dgvDevices_CellMouseEnter);
            dgvDevices.CellMouseLeave += new System.Windows.Forms.DataGridViewCellEventHandler(dgvDevices_CellMouseLeave);
            dgvDevices.DoubleClick += new System.EventHandler(dgvDevices_DoubleClick);
            dgvDevices.DragOver += new System.Windows.Forms.DragEventHandler(dgvDevices_DragOver);
            dgvDevices.MouseDown += new System.Windows.Forms.MouseEventHandler(dgvDevices_MouseDown);
            // 
            // dgvSlots
            // 
            dgvSlots.AllowDrop = true;
            dgvSlots.AllowUserToAddRows = false;
            dgvSlots.AllowUserToDeleteRows = false;
            dgvSlots.Location = new System.Drawing.Point(216, 8);
            dgvSlots.Name = "dgvSlots";
            dgvSlots.ReadOnly = true;
            dgvSlots.RowHeadersVisible = false;
            dgvSlots.Size = new System.Drawing.Size(688, 534);
            dgvSlots.TabIndex = 1;
            dgvSlots.CellMouseEnter += new System.Windows.Forms.DataGridViewCellEventHandler(dgvSlots_CellMouseEnter);
            dgvSlots.CellMouseLeave += new System.Windows.Forms.DataGridViewCellEventHandler(dgvSlots_CellMouseLeave);
            dgvSlots.DoubleClick += new System.EventHandler(dgvSlots_DoubleClick);
            dgvSlots.DragDrop += new System.Windows.Forms.DragEventHandler(dgvSlots_DragDrop);
            dgvSlots.DragOver += new System.Windows.Forms.DragEventHandler(dgvSlots_DragOver);
            dgvSlots.MouseDown += new System.Windows.Forms.MouseEventHandler(dgvSlots_MouseDown);
            // 
            // tabOverviewNew
            // 
            tabOverviewNew.Location = new System.Drawing.Point(4, 22);
            tabOverviewNew.Name = "tabOverviewNew";
            tabOverviewNew.Size = new System.Drawing.Size(912, 548);
            tabOverviewNew.TabIndex = 4;
            tabOverviewNew.Text = "Overview";
            tabOverviewNew.UseVisualStyleBackColor = true;
            tabOverviewNew.Controls.Add(dgvDevices);
            tabOverviewNew.Controls.Add(dgvSlots);
            tabOverviewNew.Enter += new System.EventHandler(tabOverviewNew_Enter);
            // 
            // tabMain
            // 
            tabMain.Dock = System.Windows.Forms.DockStyle.Fill;
            tabMain.Location = new System.Drawing.Point(0, 24);
            tabMain.Name = "tabMain";
            tabMain.SelectedIndex = 0;
            tabMain.Size = new System.Drawing.Size(920, 574);
            tabMain.TabIndex = 1;
            tabMain.Controls.Add(tabStart);
            tabMain.Controls.Add(tabDMX512control);
            tabMain.Controls.Add(tabRDM);
            tabMain.Controls.Add(tabOverview);
            tabMain.Controls.Add(tabOverviewNew);
            // 
            // FormMain
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(920, 620);
            Controls.Add(tabMain);
            Controls.Add(StripStatusBar);
            Controls.Add(menuStrip1);
            MainMenuStrip = menuStrip1;
            Name = "FormMain";
            Text = "DMX512control";
            FormClosed += new System.Windows.Forms.FormClosedEventHandler(FormMain_FormClosed);
            Leave += new System.EventHandler(FormMain_Leave);
            Load += new System.EventHandler(FormMain_Load);
            ((System.ComponentModel.ISupportInitialize)(dataGridViewRDM)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dataGridOverview)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dataGridDeviceOverView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dgvDevices)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dgvSlots)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(picLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(numericUpDown1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(numericUpDown2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(numericUpDown3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(numericUpDown4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(numericUpDown5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(numericUpDown6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(numericUpDown7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(numericUpDown8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(numericUpDown9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(numericUpDown10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(numericUpDown11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(numericUpDown12)).EndInit();
            menuStrip1.ResumeLayout(false);
            menuStrip1.PerformLayout();
            StripStatusBar.ResumeLayout(false);
            StripStatusBar.PerformLayout();
            tabMain.ResumeLayout(false);
            tabStart.ResumeLayout(false);
            tabStart.PerformLayout();
            tabDMX512control.ResumeLayout(false);
            groupBoxSettings.ResumeLayout(false);
            groupBoxSettings.PerformLayout();
            groupBoxNrOfSlots.ResumeLayout(false);
            groupBoxNrOfSlots.PerformLayout();
            groupBoxRefreshRate.ResumeLayout(false);
            groupBoxRefreshRate.PerformLayout();
            groupBoxSlotName.ResumeLayout(false);
            groupBoxSlotName.PerformLayout();
            tabRDM.ResumeLayout(false);
            groupBoxRDM.ResumeLayout(false);
            groupBoxRDM.PerformLayout();
            tabOverview.ResumeLayout(false);
            tabOverviewNew.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
