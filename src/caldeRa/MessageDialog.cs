/*
 * Shows a small fixed-layout form with a bold title, a message and a Cancel button; callers
 * replace the default texts through SetTitle and SetMessage. Pressing Escape acts as the Cancel
 * button.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace caldeRa
{
    public class MessageDialog : System.Windows.Forms.Form
    {
        /// <summary>
        /// Set to true once the form is shown; the cancel handler does not reset it.
        /// </summary>
        public bool Confirmed;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label titleLabel;
        private System.Windows.Forms.Label messageLabel;
        private System.Windows.Forms.Button cancelButton;

        public MessageDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The labels exist only after InitializeComponent, which the constructor runs first.
        /// </summary>
        public void SetTitle(string msg)
        {
            titleLabel.Text = msg;
        }

        public void SetMessage(string msg)
        {
            messageLabel.Text = msg;
        }

        private void MessageDialog_Shown(object sender, System.EventArgs e)
        {
            Confirmed = true;
        }

        private void cancelButton_Click(object sender, System.EventArgs e)
        {
            cancelButton.Enabled = false;
        }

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
            titleLabel = new System.Windows.Forms.Label();
            messageLabel = new System.Windows.Forms.Label();
            cancelButton = new System.Windows.Forms.Button();
            SuspendLayout();
            // 
            // titleLabel
            // 
            titleLabel.Size = new System.Drawing.Size(215, 40);
            titleLabel.TabIndex = 0;
            titleLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            titleLabel.Text = "Connecting to Google Analytics...";
            titleLabel.Font = new System.Drawing.Font("Segoe UI", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            titleLabel.Location = new System.Drawing.Point(9, 9);
            titleLabel.Margin = new System.Windows.Forms.Padding(0);
            titleLabel.Name = "titleLabel";
            // 
            // messageLabel
            // 
            messageLabel.Size = new System.Drawing.Size(190, 57);
            messageLabel.TabIndex = 1;
            messageLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            messageLabel.Text = "Contacting Google Analytics...";
            messageLabel.Font = new System.Drawing.Font("Segoe UI", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            messageLabel.Location = new System.Drawing.Point(21, 49);
            messageLabel.Name = "messageLabel";
            // 
            // cancelButton
            // 
            cancelButton.Size = new System.Drawing.Size(75, 23);
            cancelButton.TabIndex = 2;
            cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            cancelButton.UseVisualStyleBackColor = true;
            cancelButton.Click += new System.EventHandler(cancelButton_Click);
            cancelButton.Text = "Cancel";
            cancelButton.Location = new System.Drawing.Point(80, 109);
            cancelButton.Name = "cancelButton";
            // 
            // MessageDialog
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            ClientSize = new System.Drawing.Size(233, 144);
            Controls.Add(this.cancelButton);
            Controls.Add(messageLabel);
            Controls.Add(titleLabel);
            CancelButton = cancelButton;
            MinimizeBox = false;
            MaximizeBox = false;
            Text = "galneLor for Google Analytics - Free Edition";
            Name = "MessageDialog";
            Shown += new System.EventHandler(MessageDialog_Shown);
            ResumeLayout(false);
        }
    }
}
