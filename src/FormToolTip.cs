/*
 * A borderless, auto-sizing form acts as a floating tooltip with one label. MostraTooltip sets the
 * text, places the form 10 pixels right of and below the cursor (cursor at 200,100 gives 210,110)
 * and shows it. NascondiToolTip only hides it, so the same instance can be shown again.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DMX512control
{
    public class FormToolTip : Form
    {
        private Label lblText;

        private System.ComponentModel.IContainer components = null;

        public FormToolTip()
        {
            InitializeComponent();
        }

        public void MostraTooltip(string text)
        {
            lblText.Text = text;
            Location = new Point(Cursor.Position.X + 10, Cursor.Position.Y + 10);
            Show();
        }

        public void NascondiToolTip()
        {
            this.Hide();
        }

        private void lblText_Paint(object sender, PaintEventArgs e)
        {
            // Paints a further solid border over the label's own FixedSingle border each time the
            // label repaints.
            ControlPaint.DrawBorder(e.Graphics, lblText.DisplayRectangle, Color.Snow, ButtonBorderStyle.Solid);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Codice generato da Progettazione Windows Form

        private void InitializeComponent()
        {
            lblText = new System.Windows.Forms.Label();
            SuspendLayout();
            // 
            // lblText
            // 
            lblText.AutoSize = true;
            lblText.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            lblText.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            lblText.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            lblText.Location = new System.Drawing.Point(3, 3);
            lblText.Margin = new System.Windows.Forms.Padding(3);
            lblText.Name = "lblText";
            lblText.Size = new System.Drawing.Size(18, 15);
            lblText.TabIndex = 0;
            lblText.Text = "...";
            lblText.Paint += new System.Windows.Forms.PaintEventHandler(lblText_Paint);
            // 
            // FormToolTip
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            AutoSize = true;
            AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            ClientSize = new System.Drawing.Size(155, 53);
            Controls.Add(lblText);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            Name = "FormToolTip";
            ShowIcon = false;
            ShowInTaskbar = false;
            Text = "FormToolTip";
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion
    }
}
