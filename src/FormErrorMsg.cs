/*
 * Shows a text message in a fixed-size dialog that is closed by OK. The text comes from the static
 * ErrorMsg and is copied into the label by the VisibleChanged handler wired in
 * InitializeComponent.
 */
using System;
using System.Windows.Forms;

namespace DMX512control
{
    public class FormErrorMsg : Form
    {
        /// <summary>
        /// Static, so one value serves every instance. Set it before showing the form, because
        /// later changes are not picked up while it stays visible.
        /// </summary>
        public static string ErrorMsg = "";

        private Label lblMessage;
        private Button buttonOK;

        public FormErrorMsg()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The one dialog is reused, so the message is taken each time it is shown.
        /// </summary>
        private void FormErrorMsg_VisibleChanged(object sender, EventArgs e)
        {
            // Hiding the form also raises VisibleChanged; this check skips that case.
            if (Visible) lblMessage.Text = ErrorMsg;
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            lblMessage = new System.Windows.Forms.Label();
            buttonOK = new System.Windows.Forms.Button();
            SuspendLayout();
            // 
            // lblMessage
            // 
            lblMessage.Location = new System.Drawing.Point(12, 12);
            lblMessage.Name = "lblMessage";
            lblMessage.Size = new System.Drawing.Size(360, 60);
            lblMessage.TabIndex = 0;
            // 
            // buttonOK
            // 
            buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            buttonOK.Location = new System.Drawing.Point(150, 80);
            buttonOK.Name = "buttonOK";
            buttonOK.Size = new System.Drawing.Size(84, 26);
            buttonOK.TabIndex = 1;
            buttonOK.Text = "OK";
            // 
            // FormErrorMsg
            // 
            AcceptButton = buttonOK;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(384, 118);
            Controls.Add(lblMessage);
            Controls.Add(buttonOK);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FormErrorMsg";
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "DMX512control";
            VisibleChanged += new System.EventHandler(FormErrorMsg_VisibleChanged);
            ResumeLayout(false);
        }
        #endregion
    }
}
