/*
 * A fixed-size dialog for picking or typing a serial port name, kept in the static PortName so the
 * choice outlives the form. Each time the form is shown, the list is refilled with the ports
 * present now and the last choice is put back in the box. OK closes the dialog with OK and stores
 * the trimmed text; Cancel leaves PortName as it was.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;

namespace DMX512control
{
    public class FormOpenPort : Form
    {
        public static string PortName = "";

        private Label lblPort;
        private ComboBox comboBoxPort;
        private Button buttonOK;
        private Button buttonCancel;

        public FormOpenPort()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Offers the ports found now; a port name or path can also be typed.
        /// </summary>
        private void FormOpenPort_VisibleChanged(object sender, EventArgs e)
        {
            if (!Visible) return;
            comboBoxPort.Items.Clear();
            comboBoxPort.Items.AddRange(SerialPort.GetPortNames());
            comboBoxPort.Text = PortName;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Trimmed so spaces typed around a name are not stored; an empty box stores an empty
            // string.
            PortName = comboBoxPort.Text.Trim();
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            lblPort = new System.Windows.Forms.Label();
            comboBoxPort = new System.Windows.Forms.ComboBox();
            buttonOK = new System.Windows.Forms.Button();
            buttonCancel = new System.Windows.Forms.Button();
            SuspendLayout();
            // 
            // lblPort
            // 
            lblPort.Location = new System.Drawing.Point(12, 15);
            lblPort.Name = "lblPort";
            lblPort.Size = new System.Drawing.Size(70, 20);
            lblPort.TabIndex = 0;
            lblPort.Text = "COM port:";
            // 
            // comboBoxPort
            // 
            comboBoxPort.Location = new System.Drawing.Point(88, 12);
            comboBoxPort.Name = "comboBoxPort";
            comboBoxPort.Size = new System.Drawing.Size(184, 21);
            comboBoxPort.TabIndex = 1;
            // 
            // buttonOK
            // 
            buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            buttonOK.Location = new System.Drawing.Point(88, 48);
            buttonOK.Name = "buttonOK";
            buttonOK.Size = new System.Drawing.Size(84, 26);
            buttonOK.TabIndex = 2;
            buttonOK.Text = "OK";
            buttonOK.Click += new System.EventHandler(buttonOK_Click);
            // 
            // buttonCancel
            // 
            buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            buttonCancel.Location = new System.Drawing.Point(188, 48);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Size = new System.Drawing.Size(84, 26);
            buttonCancel.TabIndex = 3;
            buttonCancel.Text = "Cancel";
            // 
            // FormOpenPort
            // 
            AcceptButton = buttonOK;
            CancelButton = buttonCancel;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(284, 86);
            Controls.Add(lblPort);
            Controls.Add(comboBoxPort);
            Controls.Add(buttonOK);
            Controls.Add(buttonCancel);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FormOpenPort";
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "Open COM port";
            VisibleChanged += new System.EventHandler(FormOpenPort_VisibleChanged);
            ResumeLayout(false);
        }
        #endregion
    }
}
