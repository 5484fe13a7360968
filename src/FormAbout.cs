/*
 * Shows a fixed-size about dialog that is closed by its OK button. After the designer code builds
 * the labels, they are filled with the running assembly's name and version.
 */
using System.Reflection;
using System.Windows.Forms;

namespace DMX512control
{
    public class FormAbout : Form
    {
        private Label lblProduct;
        private Label lblVersion;
        private Button buttonOK;

        public FormAbout()
        {
            // This must run first, because it creates the labels that the next lines write to.
            InitializeComponent();
            AssemblyName assembly = Assembly.GetExecutingAssembly().GetName();
            lblProduct.Text = assembly.Name;
            lblVersion.Text = "Version " + assembly.Version.ToString();
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            lblProduct = new System.Windows.Forms.Label();
            lblVersion = new System.Windows.Forms.Label();
            buttonOK = new System.Windows.Forms.Button();
            SuspendLayout();
            // 
            // lblProduct
            // 
            lblProduct.Location = new System.Drawing.Point(12, 12);
            lblProduct.Name = "lblProduct";
            lblProduct.Size = new System.Drawing.Size(260, 20);
            lblProduct.TabIndex = 0;
            // 
            // lblVersion
            // 
            lblVersion.Location = new System.Drawing.Point(12, 36);
            lblVersion.Name = "lblVersion";
            lblVersion.Size = new System.Drawing.Size(260, 20);
            lblVersion.TabIndex = 1;
            // 
            // buttonOK
            // 
            buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            buttonOK.Location = new System.Drawing.Point(100, 66);
            buttonOK.Name = "buttonOK";
            buttonOK.Size = new System.Drawing.Size(84, 26);
            buttonOK.TabIndex = 2;
            buttonOK.Text = "OK";
            // 
            // FormAbout
            // 
            AcceptButton = buttonOK;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(284, 104);
            Controls.Add(lblProduct);
            Controls.Add(lblVersion);
            Controls.Add(buttonOK);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FormAbout";
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "About DMX512control";
            ResumeLayout(false);
        }
        #endregion
    }
}
