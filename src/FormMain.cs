/*
 * Main window of a DMX512 controller that talks to a USB DMX512 master over a serial port, keeps
 * per-slot names in an XML settings file and manages a log file. The constructor loads the XML and
 * reads the stored port name and slot names. If a port name is known, it sets up the port's line
 * settings and arms timer1 instead of opening the port itself. openComPort starts a reader thread
 * and sends a burst of requests. Every outgoing message passes through writeFirstSerial, which
 * frames it and drops it while the port is closed. appExit is reached from Exit, Leave and
 * FormClosed, and a repeated call finds nothing left to close.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Text;
using System.Linq;
using System.Windows.Forms;
using System.Threading;
using System.Xml;
using System.Runtime.InteropServices;

namespace DMX512control
{
    public partial class FormMain : Form
    {
        /// <summary>
        /// closeComPort clears this flag before it joins the read thread.
        /// </summary>
        bool firstSerialThreadContinue = false;
        /// <summary>
        /// Static, so every FormMain instance shares one port object; each constructor replaces it
        /// with a new SerialPort.
        /// </summary>
        static SerialPort firstSerialPort;
        /// <summary>
        /// Recreated by every openComPort call, because a thread that has already run cannot be
        /// started again.
        /// </summary>
        Thread firstSerialPortReadThread;

        /// <summary>
        /// Set when loggingfs holds an open stream and cleared by New, Open, Close and appExit
        /// whenever they close it; those paths flush and close only when it is true.
        /// </summary>
        bool fileOpen = false;
        FileStream loggingfs;

        byte[] lightshowByteArray = new byte[10];

        /// <summary>
        /// Relative path, so the settings file is loaded from and saved to the process working
        /// directory, not necessarily the executable's folder.
        /// </summary>
        string xmlFile = ".\\DMX512control.xml";
        /// <summary>
        /// Whole settings document kept in memory; slot name edits and a changed port name modify
        /// it and then save it back to xmlFile.
        /// </summary>
        XmlDocument xmldoc;

        UInt64 lower_bound;
        UInt64 upper_bound;

        DataGridViewCell drag_cell;
        Rectangle dragBoxFromMouseDown;

        Form DialogAbout;
        Form DialogOpenPort;
        Form DialogErrorMsg;

        private FormToolTip _frmToolTip = new FormToolTip();

        private int max_data_slots = 512;
        private int currentNumberOfDataSlots = 512;
        /// <summary>
        /// Index 0 is kept zero or empty and slots are addressed 1 to max_data_slots, which is why
        /// these arrays have 513 entries for 512 slots.
        /// </summary>
        byte[] slotArray = new byte[513];
        string[] slotName = new string[513];
        byte[] textArray = new byte[513];
        /// <summary>
        /// Value put back into textBoxRefreshRate when monitoring mode is turned off.
        /// </summary>
        int refreshRate = 40;

        int dmx_output_break_time = 16;
        int dmx_output_mab_time = 1;

        byte[] widget_unique_id = new byte[4];

        int firstSlidebarSlot = 1;

        /// <summary>
        /// Selects what timer1 is doing; the constructor sets TIMER_OPEN_VCOM, and
        /// CheckSetupMonitor stops the timer only when it is in TIMER_GET_R_RATE mode.
        /// </summary>
        app_timer_mode timer1mode = app_timer_mode.TIMER_OPEN_VCOM;

        bool numberEntered = false;

        /// <summary>
        /// Four-byte frame header reused by writeFirstSerial for every message; its first byte is
        /// reused again for the end code.
        /// </summary>
        byte[] msg_to_dmx_master = new byte[4];
        /// <summary>
        /// Shared payload buffer: callers fill it just before writeFirstSerial, and the next caller
        /// overwrites it, so its contents matter only for the message being sent.
        /// </summary>
        byte[] data_bytes = new byte[5];

        byte[] rdm_packet_req = new byte[513];
        int rdm_device_cnt = 0;

        bool rdm_discovery_busy = false;
        bool rdm_find_new_devices = false;
        bool line_activity = false;
        bool single_device_found = false;

        byte transaction_number = 0;

        int discovery_retry_cnt = 0;

        int selected_device = -1;
        int selected_column = -1;

        int current_address = 1;

        uint timestamp_sec_cnt = 0;
        ushort timestamp_msec_cnt = 0;

        List<clsDevice> _lstDevices = new List<clsDevice>();
        string[] SlotDevice = new string[513];

        /// <summary>
        /// Destination for the encoded timestamp prefix in WriteLineToLogFile, filled from index 0.
        /// </summary>
        byte[] loggingByteArray = new byte[1024];
        /// <summary>
        /// Lookup table indexed by a 4-bit value from 0 to 15, filled once by Init_hexnumbers; each
        /// nibble of a logged byte selects one output byte.
        /// </summary>
        byte[] hexnumbers = new byte[16];
        /// <summary>
        /// Scratch bytes for the hex form of one logged byte plus the byte after it.
        /// </summary>
        byte[] outputhex = new byte[4];
        StringBuilder sb = new StringBuilder();

        bool previousAutoState = false;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.StatusStrip StripStatusBar;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem MenuItemLogFile;
        private System.Windows.Forms.ToolStripMenuItem MenuItemFileNew;
        private System.Windows.Forms.ToolStripMenuItem MenuItemFileOpen;
        private System.Windows.Forms.ToolStripMenuItem MenuItemFileSaveAs;
        private System.Windows.Forms.ToolStripMenuItem MenuItemFileExit;
        private System.Windows.Forms.ToolStripMenuItem MenuItemHelp;
        private System.Windows.Forms.ToolStripMenuItem MenuItemHelpAbout;
        private System.Windows.Forms.ToolStripMenuItem MenuItemSetup;
        private System.Windows.Forms.ToolStripMenuItem MenuItemSetupOpenComPort;
        private System.Windows.Forms.ToolStripStatusLabel StatusBarConnectionStatus;
        private System.Windows.Forms.ToolStripMenuItem MenuItemView;
        private System.Windows.Forms.ToolStripMenuItem MenuItemViewStatusBar;
        private System.Windows.Forms.OpenFileDialog DialogOpenFile;
        private System.Windows.Forms.ToolStripMenuItem MenuItemFileClose;
        private System.Windows.Forms.SaveFileDialog DialogSaveFile;
        private System.Windows.Forms.ToolStripMenuItem MenuItemSetupCloseComPort;
        private System.Windows.Forms.ToolStripStatusLabel StatusBarPortStatus;
        private System.Windows.Forms.ToolStripStatusLabel StatusBarFileName;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.TabPage tabDMX512control;
        private System.Windows.Forms.GroupBox groupBoxSettings;
        private System.Windows.Forms.TabControl tabMain;
        private System.Windows.Forms.TabPage tabStart;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBoxValue1;
        private System.Windows.Forms.NumericUpDown numericUpDown1;
        private System.Windows.Forms.TextBox textBoxValue4;
        private System.Windows.Forms.TextBox textBoxValue3;
        private System.Windows.Forms.TextBox textBoxValue2;
        private System.Windows.Forms.NumericUpDown numericUpDown4;
        private System.Windows.Forms.NumericUpDown numericUpDown3;
        private System.Windows.Forms.TextBox textBoxValue8;
        private System.Windows.Forms.TextBox textBoxValue7;
        private System.Windows.Forms.TextBox textBoxValue6;
        private System.Windows.Forms.NumericUpDown numericUpDown8;
        private System.Windows.Forms.NumericUpDown numericUpDown7;
        private System.Windows.Forms.NumericUpDown numericUpDown6;
        private System.Windows.Forms.NumericUpDown numericUpDown5;
        private System.Windows.Forms.TextBox textBoxValue5;
        private System.Windows.Forms.TextBox textBoxValue12;
        private System.Windows.Forms.TextBox textBoxValue11;
        private System.Windows.Forms.TextBox textBoxValue10;
        private System.Windows.Forms.NumericUpDown numericUpDown12;
        private System.Windows.Forms.NumericUpDown numericUpDown11;
        private System.Windows.Forms.NumericUpDown numericUpDown10;
        private System.Windows.Forms.NumericUpDown numericUpDown9;
        private System.Windows.Forms.TextBox textBoxValue9;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.VScrollBar vScrollBar1;
        private System.Windows.Forms.VScrollBar vScrollBar12;
        private System.Windows.Forms.VScrollBar vScrollBar11;
        private System.Windows.Forms.VScrollBar vScrollBar10;
        private System.Windows.Forms.VScrollBar vScrollBar9;
        private System.Windows.Forms.VScrollBar vScrollBar8;
        private System.Windows.Forms.VScrollBar vScrollBar7;
        private System.Windows.Forms.VScrollBar vScrollBar6;
        private System.Windows.Forms.VScrollBar vScrollBar5;
        private System.Windows.Forms.VScrollBar vScrollBar4;
        private System.Windows.Forms.VScrollBar vScrollBar3;
        private System.Windows.Forms.VScrollBar vScrollBar2;
        private System.Windows.Forms.GroupBox groupBoxRefreshRate;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox textBoxRefreshRate;
        private System.Windows.Forms.GroupBox groupBoxNrOfSlots;
        private System.Windows.Forms.TextBox textBoxNrOfSlots;
        private System.Windows.Forms.GroupBox groupBoxSlotName;
        private System.Windows.Forms.TextBox textBoxSlotName;
        private System.Windows.Forms.NumericUpDown numericUpDown2;
        private System.Windows.Forms.RadioButton radioButton12;
        private System.Windows.Forms.RadioButton radioButton11;
        private System.Windows.Forms.RadioButton radioButton10;
        private System.Windows.Forms.RadioButton radioButton9;
        private System.Windows.Forms.RadioButton radioButton8;
        private System.Windows.Forms.RadioButton radioButton7;
        private System.Windows.Forms.RadioButton radioButton6;
        private System.Windows.Forms.RadioButton radioButton5;
        private System.Windows.Forms.RadioButton radioButton4;
        private System.Windows.Forms.RadioButton radioButton3;
        private System.Windows.Forms.RadioButton radioButton2;
        private System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.CheckBox checkBoxAuto;
        private System.Windows.Forms.ToolStripMenuItem MenuItemSetupMonitoring;
        private System.Windows.Forms.ToolStripStatusLabel StatusBarMode;
        private System.Windows.Forms.ToolStripProgressBar StatusBarProgressBar;
        private System.Windows.Forms.TabPage tabRDM;
        private System.Windows.Forms.Button buttonDiscover;
        private System.Windows.Forms.Button buttonClear;
        private System.Windows.Forms.GroupBox groupBoxRDM;
        private System.Windows.Forms.DataGridView dataGridViewRDM;
        private System.Windows.Forms.Button buttonIdentify;
        private System.Windows.Forms.Button buttonHide;
        private System.Windows.Forms.Button buttonHideAll;
        private System.Windows.Forms.CheckBox checkBoxRetries;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox textBoxDeviceCount;
        private System.Windows.Forms.ToolStripMenuItem MenuItemSetupMasterTimestamps;
        private System.Windows.Forms.TabPage tabOverview;
        private System.Windows.Forms.DataGridView dataGridOverview;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridOverviewColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridOverviewColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridOverviewColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridOverviewColumn4;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridOverviewColumn5;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridOverviewColumn6;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridOverviewColumn7;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridOverviewColumn8;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridOverviewColumn9;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridOverviewColumn10;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridOverviewColumn11;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridOverviewColumn12;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridOverviewColumn13;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridOverviewColumn14;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridOverviewColumn15;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridOverviewColumn16;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridOverviewColumn17;
        private System.Windows.Forms.Button buttonPrevious;
        private System.Windows.Forms.Button buttonNext;
        private System.Windows.Forms.ToolStripMenuItem MenuItemSetupLightshowLoop;
        private System.Windows.Forms.TextBox textBoxControl;
        private System.Windows.Forms.DataGridView dataGridDeviceOverView;
        private System.Windows.Forms.DataGridViewButtonColumn Ident;
        private System.Windows.Forms.DataGridViewTextBoxColumn ID;
        private System.Windows.Forms.TabPage tabOverviewNew;
        private System.Windows.Forms.DataGridView dgvSlots;
        private System.Windows.Forms.DataGridView dgvDevices;
        private System.Windows.Forms.ToolStripMenuItem installDriverToolStripMenuItem;
        private System.Windows.Forms.PictureBox picLogo;
        private System.Windows.Forms.DataGridViewTextBoxColumn UID;
        private System.Windows.Forms.DataGridViewTextBoxColumn DeviceAddress;
        private System.Windows.Forms.DataGridViewTextBoxColumn DeviceFootprint;
        private System.Windows.Forms.DataGridViewTextBoxColumn DeviceSWid;
        private System.Windows.Forms.DataGridViewTextBoxColumn DeviceSWlabel;
        private System.Windows.Forms.DataGridViewTextBoxColumn FoundFlag;
        private System.Windows.Forms.DataGridViewTextBoxColumn DeviceLabel;
        private System.Windows.Forms.DataGridViewButtonColumn SwitchOn;

        /// <summary>
        /// P/Invoke of the Win32 INI-file reader: it copies the value of lpKeyName in section
        /// lpAppName into lpReturnedString, at most nSize characters, and uses lpDefault when the
        /// key is absent.
        /// </summary>
        [DllImport("KERNEL32.DLL", EntryPoint = "GetPrivateProfileString")]
        protected internal static extern int GetPrivateProfileString(string lpAppName, string lpKeyName, string lpDefault, StringBuilder lpReturnedString, int nSize, string lpFileName);

        /// <summary>
        /// Order matters: the dialogs and SerialPort must exist before the XML is read, and the XML
        /// must be loaded before initSlotArray pulls slot names from it. The port is never opened
        /// here, so serial writes triggered during construction are skipped by writeFirstSerial.
        /// </summary>
        public FormMain(string[] args)
        {
            InitializeComponent();

            DialogErrorMsg = new FormErrorMsg();
            DialogAbout = new FormAbout();
            DialogOpenPort = new FormOpenPort();
            firstSerialPort = new SerialPort();

            Init_hexnumbers();

            xmldoc = new XmlDocument();
            // With a null resolver the document loads without fetching any external DTD or entity
            // it references.
            xmldoc.XmlResolver = null;
            try
            {
                // If the file is missing, the error is shown and xmldoc stays empty, so every
                // later tag lookup finds nothing: slot names come back empty and neither names nor
                // the port name are saved.
                xmldoc.Load(xmlFile);
            }
            catch (FileNotFoundException) { showErrorDialog("File DMX512control.xml is missing."); }


            XmlNodeList serial_port_nodes = xmldoc.GetElementsByTagName("SERIAL_PORT");
            // go through all 'serial port' entries
            for (int nodes = 0; nodes < serial_port_nodes.Count; ++nodes)
            {
                // go through all 'serial port' keywords
                for (int j = 0; j < serial_port_nodes[nodes].ChildNodes.Count; ++j)
                {
                    // If several SERIAL_PORT entries carry a PortName, the last one read wins.
                    if (serial_port_nodes[nodes].ChildNodes[j].Name == "PortName")
                    {
                        // store the comport name
                        FormOpenPort.PortName = serial_port_nodes[nodes].ChildNodes[j].InnerText;
                    }
                }
            }

            initSlotArray();
            initOverview();
            initSlaveControlWindow(firstSlidebarSlot);

            clearSlotName();

            // Only a stored, non-empty port name gets line settings (460800 baud, 8 data bits, no
            // parity, one stop bit, no handshake); the port is not opened here, timer1 is armed in
            // TIMER_OPEN_VCOM mode with a 200 ms interval.
            if (FormOpenPort.PortName != "")
            {
                firstSerialPort.PortName = FormOpenPort.PortName;
                firstSerialPort.BaudRate = 460800;
                firstSerialPort.DataBits = 8;
                firstSerialPort.Parity = Parity.None;
                firstSerialPort.StopBits = StopBits.One;
                firstSerialPort.Handshake = Handshake.None;

                timer1mode = app_timer_mode.TIMER_OPEN_VCOM;
                timer1.Interval = 200;
                timer1.Enabled = true;
            }

            MenuItemSetupMonitoring.Checked = MenuItemSetupMonitoring.Checked;
            // CheckSetupMonitor inverts the menu check, so the mode after startup is the opposite
            // of the check state set in the designer; its serial writes are skipped because the
            // port is still closed.
            CheckSetupMonitor();

            FillDevicesGrid();
            FillDefaultSlotsGrid();

        }


        /// <summary>
        /// Leaving the form runs the full Exit path, which also closes the window.
        /// </summary>
        void FormMain_Leave(object sender, EventArgs e)
        {
            MenuItemFileExit_Click(sender, e);
        }

        /// <summary>
        /// Also reached after MenuItemFileExit_Click closes the form, so appExit runs a second
        /// time; by then the port is closed and fileOpen is false, so its checks skip every step.
        /// </summary>
        void FormMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            appExit();
        }

        /// <summary>
        /// Each of the 512 slots triggers a full scan of the SLOT_NAMES element in getNameFromXml,
        /// and every slot value starts at zero.
        /// </summary>
        void initSlotArray()
        {
            slotName[0] = "";
            slotArray[0] = 0;
            for (int i = 1; i <= max_data_slots; ++i)
            {
                slotName[i] = getNameFromXml(i);
                slotArray[i] = 0;
            }
        }

        /// <summary>
        /// Puts the text into the static FormErrorMsg.ErrorMsg and then shows the one shared dialog
        /// modally, blocking until it is closed.
        /// </summary>
        void showErrorDialog(String ErrorMsg)
        {
            FormErrorMsg.ErrorMsg = ErrorMsg;
            DialogErrorMsg.ShowDialog();
        }

        /// <summary>
        /// Without a SLOT_NAMES element (no settings file) every slot has an empty name.
        /// Attributes are read in pairs, "nr" followed by its name value, so the step is 2 and the
        /// name is taken from i + 1.
        /// </summary>
        string getNameFromXml(int slot)
        {
            XmlNodeList slot_name_nodes = xmldoc.GetElementsByTagName("SLOT_NAMES");
            XmlElement slot_name_nodes_element = (XmlElement)slot_name_nodes.Item(0);
            if (slot_name_nodes_element == null) return "";
            for (int j = 0; j < slot_name_nodes_element.ChildNodes.Count; ++j)
            {
                XmlAttributeCollection attributes;
                attributes = slot_name_nodes_element.ChildNodes[j].Attributes;
                for (int i = 0; i < attributes.Count; i += 2)
                {
                    if (attributes[i].Name == "nr")
                    {
                        // Compared as text, so nr must be written exactly as slot.ToString() gives
                        // it: with <SLOT nr="5" name="Spot"/>, slot 5 returns "Spot", while
                        // nr="05" would not match.
                        if (attributes[i].Value == slot.ToString())
                        {
                            // The name must be the attribute right after nr; addNameToXml writes
                            // them in that order.
                            return attributes[i + 1].Value;
                        }
                    }
                }
            }
            return "";
        }

        /// <summary>
        /// The file is saved on every single change. When no entry matches the slot number, a new
        /// SLOT element is appended instead. Without a SLOT_NAMES element (no settings file)
        /// nothing is saved.
        /// </summary>
        void updateNameInXml(int slot, string nameStr)
        {
            XmlNodeList slot_name_nodes = xmldoc.GetElementsByTagName("SLOT_NAMES");
            XmlElement slot_name_nodes_element = (XmlElement)slot_name_nodes.Item(0);
            if (slot_name_nodes_element == null) return;
            for (int j = 0; j < slot_name_nodes_element.ChildNodes.Count; ++j)
            {
                XmlAttributeCollection attributes;
                attributes = slot_name_nodes_element.ChildNodes[j].Attributes;
                for (int i = 0; i < attributes.Count; i += 2)
                {
                    if (attributes[i].Name == "nr")
                    {
                        if (attributes[i].Value == slot.ToString())
                        {
                            // The existing name attribute is overwritten in place and the whole
                            // document is saved at once.
                            attributes[i + 1].Value = nameStr;
                            xmldoc.Save(xmlFile);
                            return;
                        }
                    }
                }
            }
            // slot not found -> create new node in XML file
            addNameToXml(slot, nameStr);
        }

        /// <summary>
        /// In this code it is called only from updateNameInXml after a SLOT_NAMES element was
        /// found, so the element looked up below exists on that path. Setting nr before name keeps
        /// the attribute order that the readers step through in pairs.
        /// </summary>
        void addNameToXml(int slot, string nameStr)
        {
            XmlNodeList slot_name_nodes = xmldoc.GetElementsByTagName("SLOT_NAMES");
            XmlElement slot_name_nodes_element = (XmlElement)slot_name_nodes.Item(0);
            XmlElement slot_node = xmldoc.CreateElement("SLOT"); // Create a node
            XmlAttribute nr_attribute = xmldoc.CreateAttribute("nr");
            nr_attribute.Value = slot.ToString();
            slot_node.SetAttributeNode(nr_attribute);
            XmlAttribute name_attribute = xmldoc.CreateAttribute("name");
            name_attribute.Value = nameStr;
            slot_node.SetAttributeNode(name_attribute);
            slot_name_nodes_element.AppendChild(slot_node); // Add the node to the document
            xmldoc.Save(xmlFile);
        }



        /// <summary>
        /// Fills the nibble lookup table used by WriteLineToLogFile; the constructor calls it
        /// before anything can log.
        /// </summary>
        void Init_hexnumbers()
        {
            hexnumbers[0] = 0x30;
            hexnumbers[1] = 0x31;
            hexnumbers[2] = 0x32;
            hexnumbers[3] = 0x33;
            hexnumbers[4] = 0x34;
            hexnumbers[5] = 0x35;
            hexnumbers[6] = 0x36;
            hexnumbers[7] = 0x37;
            hexnumbers[8] = 0x38;
            hexnumbers[9] = 0x39;
            hexnumbers[10] = 0x41;
            hexnumbers[11] = 0x42;
            hexnumbers[12] = 0x43;
            hexnumbers[13] = 0x44;
            hexnumbers[14] = 0x45;
            hexnumbers[15] = 0x46;
        }


        /// <summary>
        /// Does nothing unless a log file is open. msg[offset] is treated as the start code and
        /// bytes offset + 1 through offset + len - 1 are converted to hex, so len includes the
        /// start code and offset points into a larger buffer.
        /// </summary>
        void WriteLineToLogFile(bool timestamp_from_dmxmaster, int len, byte[] msg, int offset)
        {
            if (fileOpen)
            {
                // update status bar progress bar
                if (StatusBarProgressBar.Value == StatusBarProgressBar.Maximum) StatusBarProgressBar.Value = 0;
                else StatusBarProgressBar.Value += 1;

                string outputstr = "";

                if (timestamp_from_dmxmaster)
                {
                    // Device timestamp from timestamp_sec_cnt and timestamp_msec_cnt, not
                    // zero-padded: 3 s and 45 ms give "3s45ms : ".
                    outputstr = timestamp_sec_cnt.ToString() + "s" + timestamp_msec_cnt.ToString() + "ms : ";
                }
                else
                {
                    // use timestamp from PC
                    DateTime now = DateTime.Now;
                    // PC clock, also unpadded: 14:05:07.040 becomes "14h5m7s40ms : ".
                    outputstr = now.Hour.ToString() + "h" + now.Minute.ToString() + "m" + now.Second.ToString() + "s" + now.Millisecond.ToString() + "ms : ";
                }

                outputstr = outputstr + "Startcode=";

                // Encodes the prefix with the system default code page into loggingByteArray
                // starting at index 0.
                Encoding.Default.GetBytes(outputstr, 0, outputstr.Length, loggingByteArray, 0);

                // The high nibble selects the first table entry and the low nibble the second: a
                // start code of 0x5A gives indexes 5 and 10.
                outputhex[0] = hexnumbers[(msg[offset + 0] >> 4) & 0x0f];
                outputhex[1] = hexnumbers[(msg[offset + 0] & 0x0f)];
                outputhex[2] = 0x0d;
                outputhex[3] = 0x0a;

                int col = 0;
		// col counts bytes on the current row; after the 32nd it resets and the row-end bytes
		// replace the hex pair. Example: len 40 gives 39 data bytes, one full row of 32, and col
		// ends at 7.
		for (int i = 1; i < len; i++)
                {
                    outputhex[0] = hexnumbers[(msg[offset + i] >> 4) & 0x0f];
                    outputhex[1] = hexnumbers[(msg[offset + i] & 0x0f)];
                    outputhex[2] = 0x20;
                    col++;

                    if (col >= 32)
                    {
                        col = 0;
                        outputhex[0] = 0x0d;
                        outputhex[1] = 0x0a;
                    }
                }
                
                // A trailing partial row, such as the 7 bytes above, gets its own row end; with
                // len 33 the 32 data bytes fill one row exactly, col is 0 and this is skipped.
                if (col > 0)
                {
                    outputhex[0] = 0x0d;
                    outputhex[1] = 0x0a;
                }
            }
        }


        #region Main menu

        /// <summary>
        /// Any open log is flushed and closed first. File.Create makes or truncates a file named
        /// "untitled" in the working directory, and DialogOpenFile.FileName then holds its full
        /// path, which the status bar and Save As use as the current log name.
        /// </summary>
        void MenuItemFileNew_Click(object sender, EventArgs e)
        {
            if (fileOpen)
            {
                loggingfs.Flush();
                loggingfs.Close();
                fileOpen = false;
            }
            try
            {
                loggingfs = File.Create("untitled");
                fileOpen = true;
                MenuItemFileClose.Enabled = true;
                MenuItemFileSaveAs.Enabled = true;
                DialogOpenFile.FileName = loggingfs.Name;
            }
            catch (IOException)
            {
                showErrorDialog("This file is in use by another program.");
            }
            // Runs whether or not the create succeeded, so the status bar shows the actual
            // fileOpen state.
            StatusBarProgressBar.Value = 0;
            updateStatusBar();
        }

        void MenuItemFileOpen_Click(object sender, EventArgs e)
        {
            DialogOpenFile.ShowDialog();
        }

        /// <summary>
        /// Raised after the user confirms a file; the previous log is closed before the new one is
        /// tried, so a failed open leaves no log open.
        /// </summary>
        void DialogOpenFile_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (fileOpen)
            {
                loggingfs.Flush();
                loggingfs.Close();
                fileOpen = false;
            }
            // FileShare.None keeps other programs from opening the log while it is in use. A file
            // that another program holds, or that may not be opened, is reported and not opened.
            try
            {
                loggingfs = File.Open(DialogOpenFile.FileName, FileMode.Open, FileAccess.ReadWrite, FileShare.None);
                fileOpen = true;
                MenuItemFileClose.Enabled = true;
                MenuItemFileSaveAs.Enabled = true;
            }
            catch (IOException)
            {
                showErrorDialog("This file is in use by another program.");
            }
            catch (UnauthorizedAccessException)
            {
                showErrorDialog("This file couldn't be opened.");
            }
            StatusBarProgressBar.Value = 0;
            updateStatusBar();
        }

        /// <summary>
        /// Clearing DialogOpenFile.FileName also empties the file name shown in the status bar.
        /// </summary>
        void MenuItemFileClose_Click(object sender, EventArgs e)
        {
            if (fileOpen)
            {
                loggingfs.Flush();
                loggingfs.Close();
                fileOpen = false;
                MenuItemFileClose.Enabled = false;
                MenuItemFileSaveAs.Enabled = false;
                DialogOpenFile.FileName = "";
                updateStatusBar();
            }
        }

        void MenuItemFileSaveAs_Click(object sender, EventArgs e)
        {
            DialogSaveFile.ShowDialog();
        }

        /// <summary>
        /// In this code Save As is enabled by New and Open and disabled by Close, so this handler
        /// runs while a log stream exists.
        /// </summary>
        void DialogSaveFile_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Close the current file and reopen with new filename
            loggingfs.Flush();
            // The stream is closed before File.Move because the open handle has no sharing, and
            // the move needs the file to be free. The renamed file is then reopened under its new
            // name. A name that is taken, held by another program or may not be written is
            // reported, and the log is reopened under its old name.
            loggingfs.Close();
            try
            {
                File.Move(DialogOpenFile.FileName, DialogSaveFile.FileName);
                DialogOpenFile.FileName = DialogSaveFile.FileName;
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
            {
                showErrorDialog("The log file couldn't be saved under this name.");
            }
            // fileOpen stays true, since a stream is open again under one of the two names.
            loggingfs = File.Open(DialogOpenFile.FileName, FileMode.Open, FileAccess.ReadWrite, FileShare.None);
            StatusBarProgressBar.Value = 0;
            updateStatusBar();
        }

        /// <summary>
        /// appExit runs before Close; Close then raises FormClosed, which calls appExit again with
        /// nothing left to do.
        /// </summary>
        void MenuItemFileExit_Click(object sender, EventArgs e)
        {
            appExit();
            Close();
        }

        void MenuItemViewStatusBar_Click(object sender, EventArgs e)
        {
            // Each click flips both the check mark and the strip's visibility, so they stay
            // matched as long as they start matched.
            MenuItemViewStatusBar.Checked = !(MenuItemViewStatusBar.Checked);
            StripStatusBar.Visible = !(StripStatusBar.Visible);
        }

        void MenuItemSetupOpenComPort_Click(object sender, EventArgs e)
        {
            // Only the port name changes here; the other line settings are whatever the port
            // object already holds.
            DialogResult resultDialog = DialogOpenPort.ShowDialog();
            if (resultDialog == DialogResult.OK)
            {
                firstSerialPort.PortName = FormOpenPort.PortName;
                openComPort();
                // The chosen name goes into the XML only when the port really opened and the
                // stored name differs; break leaves the inner loop after saving, and without a
                // SERIAL_PORT/PortName entry nothing is saved.
                if (firstSerialPort.IsOpen)
                {
                    XmlNodeList serial_port_nodes = xmldoc.GetElementsByTagName("SERIAL_PORT");
                    for (int nodes = 0; nodes < serial_port_nodes.Count; ++nodes)
                    {
                        for (int j = 0; j < serial_port_nodes[nodes].ChildNodes.Count; ++j)
                        {
                            if (serial_port_nodes[nodes].ChildNodes[j].Name == "PortName")
                            {
                                if (serial_port_nodes[nodes].ChildNodes[j].InnerText != FormOpenPort.PortName)
                                {
                                    // FormOpenPort.PortName is already retrieved
                                    serial_port_nodes[nodes].ChildNodes[j].InnerText = FormOpenPort.PortName;
                                    xmldoc.Save(xmlFile);
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }

        void MenuItemSetupCloseComPort_Click(object sender, EventArgs e)
        {
            closeComPort();
            // The menus and slot name display switch to the closed state even if closing failed,
            // since closeComPort swallows its errors.
            enableGuiElements(false);
        }

        void MenuItemSetupMasterTimestamps_Click(object sender, EventArgs e)
        {
            // Label 0x74 carries one byte: 1 once the check is on, 0 once it is off; nothing is
            // sent while the port is closed.
            MenuItemSetupMasterTimestamps.Checked = !(MenuItemSetupMasterTimestamps.Checked);
            if (MenuItemSetupMasterTimestamps.Checked)
            {
                data_bytes[0] = 1;
            }
            else
            {
                data_bytes[0] = 0;
            }
            writeFirstSerial(0x74, 1, data_bytes);
        }

        void MenuItemSetupMonitoring_Click(object sender, EventArgs e)
        {
            CheckSetupMonitor();
        }

        void MenuItemSetupLightshowLoop_Click(object sender, EventArgs e)
        {
            MenuItemSetupLightshowLoop.Checked = !(MenuItemSetupLightshowLoop.Checked);
        }

        void MenuItemHelpAbout_Click(object sender, EventArgs e)
        {
            DialogAbout.ShowDialog();
        }

        /// <summary>
        /// Flips the monitoring check and sends the device the matching mode byte with label 0x6D.
        /// Entering monitoring unchecks checkBoxAuto, clears the refresh rate box, sends a zero
        /// byte with label 0x08 before the mode byte, and locks the slot count, refresh rate and
        /// RDM groups; leaving restores refreshRate in the box and unlocks them.
        /// </summary>
        void CheckSetupMonitor()
        {
            MenuItemSetupMonitoring.Checked = !(MenuItemSetupMonitoring.Checked);
            if (MenuItemSetupMonitoring.Checked)
            {
                checkBoxAuto.Checked = false;
                // timer1 is stopped only while it is in TIMER_GET_R_RATE mode; in any other mode
                // it keeps running.
                if (timer1mode == app_timer_mode.TIMER_GET_R_RATE)
                {
                    timer1.Enabled = false;
                }
                textBoxRefreshRate.Text = "";
                data_bytes[0] = 0;
                writeFirstSerial(0x08, 1, data_bytes);
                data_bytes[0] = 1; // 1 -> monitor mode, 0 -> control mode
                writeFirstSerial(0x6D, 1, data_bytes);
                groupBoxNrOfSlots.Enabled = false;
                groupBoxRefreshRate.Enabled = false;
                groupBoxRDM.Enabled = false;
            }
            else
            {
                data_bytes[0] = 0; // 1 -> monitor mode, 0 -> control mode
                writeFirstSerial(0x6D, 1, data_bytes);
                textBoxRefreshRate.Text = refreshRate.ToString();
                groupBoxNrOfSlots.Enabled = true;
                groupBoxRefreshRate.Enabled = true;
                groupBoxRDM.Enabled = true;
            }

            updateStatusBar();
        }

        #endregion

        #region OpenCloseComPort

        /// <summary>
        /// The reader thread is created before the port opens but started only after Open succeeds
        /// and the GUI has switched to the open state; if Open throws, the thread never starts and
        /// the GUI is left unchanged. The 500 ms timeouts bound each blocking read and write.
        /// </summary>
        private void openComPort()
        {
            // open the COM ports, first, to which the DMX512 is connected
            firstSerialPortReadThread = new Thread(new ThreadStart(firstSerialReadThreadProcSafe));
            firstSerialPort.ReadTimeout = 500;
            firstSerialPort.WriteTimeout = 500;
            try
            {
                // Open throws IOException when the port does not exist and
                // UnauthorizedAccessException when it cannot be accessed, which the two handlers
                // below report.
                firstSerialPort.Open();
                enableGuiElements(true);
                firstSerialPortReadThread.Start();
                controlAddText("---- Port opened ----");
                controlAddText(">");
                // Requests go out in this order: widget type, DMX output state, number of RDM
                // devices found, timestamp disable only when master timestamps are off, then slot
                // values.
                writeFirstSerial(0x69, 0, null); // request widget type

                controlAddText("i");
                data_bytes[0] = 0;
                data_bytes[1] = 0;
                writeFirstSerial(0x03, 2, data_bytes); // request dmxoutput state

                // The rdm devices might be connected already, so let's start looking for 'em.
                widget_unique_id[0] = 0;
                widget_unique_id[1] = 0;
                widget_unique_id[2] = 0;
                widget_unique_id[3] = 0;
                writeFirstSerial(0x0A, 0, null); // request number of rdm devices found.

                if (MenuItemSetupMasterTimestamps.Checked == false)
                {
                    data_bytes[0] = 0;
                    writeFirstSerial(0x74, 1, data_bytes); // disable timestamps
                }

                writeFirstSerial(0x05, 0, null); // request slot value (without labels)

            }
            catch (IOException)
            {
                showErrorDialog("Communication port not available. Insert DMX512 master USB cable.");
            }
            catch (UnauthorizedAccessException)
            {
                showErrorDialog("Communication port couldn't be opened, maybe it's in use already.");
            }
        }

        /// <summary>
        /// Sends the stop-discovery message, waits 250 ms, clears firstSerialThreadContinue, gives
        /// the read thread up to 500 ms to end, aborts it, then closes the port. All steps share
        /// one try with an empty catch, so any exception is swallowed and the steps after it are
        /// skipped.
        /// </summary>
        private void closeComPort()
        {
            try
            {
                data_bytes[0] = 0;
                writeFirstSerial(0x71, 1, data_bytes); // stop rdm discovery
                Thread.Sleep(250);
                firstSerialThreadContinue = false;
                firstSerialPortReadThread.Join(500);
                firstSerialPortReadThread.Abort();
                if (firstSerialPort.IsOpen) firstSerialPort.Close();
                controlAddText(" ");
                controlAddText("---- Port closed ----");
            }
            catch
            {

            }
        }

        /// <summary>
        /// Each part checks its own state first, so a second call after the port and log are closed
        /// does nothing.
        /// </summary>
        private void appExit()
        {
            if (firstSerialPort.IsOpen)
            {
                closeComPort();
            }
            if (fileOpen)
            {
                loggingfs.Flush();
                loggingfs.Close();
                fileOpen = false;
                updateStatusBar();
            }
        }

        #endregion


        /// <summary>
        /// Menu items follow the port state. On open, updateRadioButtons(1) runs and updateSlotName
        /// gets the slot number parsed from numericUpDown1; on close clearSlotName runs instead.
        /// </summary>
        void enableGuiElements(bool portOpen)
        {
            MenuItemSetupOpenComPort.Enabled = !portOpen;
            MenuItemSetupCloseComPort.Enabled = portOpen;
            MenuItemSetupMasterTimestamps.Enabled = portOpen;
            MenuItemSetupMonitoring.Enabled = portOpen;
            updateStatusBar();
            if (portOpen)
            {
                updateRadioButtons(1);
                int slot = Int32.Parse(numericUpDown1.Text);
                updateSlotName(slot);
            }
            else
            {
                clearSlotName();
            }
        }

        /// <summary>
        /// Reads IsOpen, the monitoring check and fileOpen each time it runs, so callers invoke it
        /// after any of these change.
        /// </summary>
        void updateStatusBar()
        {
            if (!firstSerialPort.IsOpen)
            {
                StatusBarPortStatus.Text = "Port: closed";
                StatusBarPortStatus.BackColor = Color.White;
                StatusBarConnectionStatus.Text = " ";
                StatusBarConnectionStatus.BackColor = Color.White;

                StatusBarMode.Text = "Mode:                        "; // clear the info
                StatusBarMode.BackColor = Color.White;

                StatusBarProgressBar.Value = 0;
            }
            else
            {
                StatusBarPortStatus.Text = "Port: " + FormOpenPort.PortName + " open";
                StatusBarPortStatus.BackColor = Color.FromArgb(151, 146, 0); /* darker yellow */

                if (MenuItemSetupMonitoring.Checked)
                {
                    StatusBarMode.Text = "Mode: Monitoring";
                    StatusBarMode.BackColor = Color.Red;
                }
                else
                {
                    StatusBarMode.Text = "Mode: Controlling";
                    StatusBarMode.BackColor = Color.FromArgb(151, 146, 0); /* darker yellow */
                }
            }

            StatusBarConnectionStatus.Enabled = firstSerialPort.IsOpen;
            StatusBarMode.Enabled = firstSerialPort.IsOpen;

            StatusBarFileName.Enabled = fileOpen;
            // Shows DialogOpenFile.FileName, which holds the current log path while a log is open
            // and is emptied when the log is closed.
            StatusBarFileName.Text = "File: " + DialogOpenFile.FileName;

            StatusBarProgressBar.Visible = fileOpen;
        }


        /// <summary>
        /// Frames one message: start byte 0x7E, label, 16-bit length low byte first, len payload
        /// bytes, then end byte 0xE7. Example: label 0x74, len 1, payload 1 sends 7E 74 01 00, then
        /// 01, then E7; len 300 gives length bytes 2C 01. Nothing is sent while the port is closed,
        /// and timeout or I/O errors are swallowed, so callers get no failure signal.
        /// </summary>
        void writeFirstSerial(byte label, int len, byte[] msg_data)
        {
            if (firstSerialPort.IsOpen)
            {
                try
                {
                    msg_to_dmx_master[0] = 0x7e; // sof code
                    msg_to_dmx_master[1] = label; // msg label
                    msg_to_dmx_master[2] = (byte)(len & 0xff); // LSB
                    msg_to_dmx_master[3] = (byte)((len >> 8) & 0xff); // MSB
                    firstSerialPort.Write(msg_to_dmx_master, 0, 4);
                    if (len > 0) firstSerialPort.Write(msg_data, 0, len); // the actual message
                    // The header buffer is reused for the single end byte because the header has
                    // already been written.
                    msg_to_dmx_master[0] = 0xe7; // end of command code
                    firstSerialPort.Write(msg_to_dmx_master, 0, 1);
                }
                catch (TimeoutException) { }
                catch (IOException) { }
            }
        }
    }
}
