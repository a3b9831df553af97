using System;
using System.Drawing;
using System.Windows.Forms;

namespace galneLorSocialSharesFree
{
    partial class ShareOptionsForm : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.CON = new System.Windows.Forms.TabPage();
            this.noteLabel = new System.Windows.Forms.Label();
            this.Share = new System.Windows.Forms.CheckBox();
            this.Markup = new System.Windows.Forms.CheckBox();
            this.serviceCheckBox6 = new System.Windows.Forms.CheckBox();
            this.serviceCheckBox5 = new System.Windows.Forms.CheckBox();
            this.serviceCheckBox4 = new System.Windows.Forms.CheckBox();
            this.serviceCheckBox2 = new System.Windows.Forms.CheckBox();
            this.serviceCheckBox3 = new System.Windows.Forms.CheckBox();
            this.serviceCheckBox1 = new System.Windows.Forms.CheckBox();
            this.Function = new System.Windows.Forms.CheckBox();
            this.ListString1 = new System.Windows.Forms.TextBox();
            this.listLabel = new System.Windows.Forms.Label();
            this.ListCaption1 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.DescForm = new System.Windows.Forms.Label();
            this.Title = new System.Windows.Forms.Label();
            this.helpButton = new System.Windows.Forms.Button();
            this.OKButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.tabControl1.SuspendLayout();
            this.CON.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Alignment = System.Windows.Forms.TabAlignment.Bottom;
            this.tabControl1.Controls.Add(this.CON);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Multiline = true;
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(784, 544);
            this.tabControl1.TabIndex = 2;
            // 
            // CON
            // 
            this.CON.Controls.Add(this.noteLabel);
            this.CON.Controls.Add(this.Share);
            this.CON.Controls.Add(this.Markup);
            this.CON.Controls.Add(this.serviceCheckBox6);
            this.CON.Controls.Add(this.serviceCheckBox5);
            this.CON.Controls.Add(this.serviceCheckBox4);
            this.CON.Controls.Add(this.serviceCheckBox2);
            this.CON.Controls.Add(this.serviceCheckBox3);
            this.CON.Controls.Add(this.serviceCheckBox1);
            this.CON.Controls.Add(this.Function);
            this.CON.Controls.Add(this.ListString1);
            this.CON.Controls.Add(this.listLabel);
            this.CON.Controls.Add(this.ListCaption1);
            this.CON.Controls.Add(this.panel1);
            this.CON.Controls.Add(this.helpButton);
            this.CON.Controls.Add(this.OKButton);
            this.CON.Controls.Add(this.cancelButton);
            this.CON.Location = new System.Drawing.Point(4, 4);
            this.CON.Name = "CON";
            this.CON.Padding = new System.Windows.Forms.Padding(3);
            this.CON.Size = new System.Drawing.Size(776, 516);
            this.CON.TabIndex = 101;
            this.CON.Text = "BODY";
            this.CON.UseVisualStyleBackColor = true;
            // 
            // noteLabel
            // 
            this.noteLabel.BackColor = System.Drawing.Color.Transparent;
            this.noteLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.noteLabel.ForeColor = System.Drawing.Color.ForestGreen;
            this.noteLabel.Location = new System.Drawing.Point(149, 183);
            this.noteLabel.Margin = new System.Windows.Forms.Padding(20, 10, 20, 0);
            this.noteLabel.Name = "noteLabel";
            this.noteLabel.Size = new System.Drawing.Size(521, 40);
            this.noteLabel.TabIndex = 190;
            this.noteLabel.Text = "Choose the services to count shares for.";
            // 
            // Share
            // 
            this.Share.AutoSize = true;
            this.Share.Enabled = false;
            this.Share.ForeColor = System.Drawing.Color.Black;
            this.Share.Location = new System.Drawing.Point(64, 308);
            this.Share.Name = "Share";
            this.Share.Size = new System.Drawing.Size(258, 19);
            this.Share.TabIndex = 189;
            this.Share.Text = "Supply Share function block";
            this.Share.UseVisualStyleBackColor = true;
            this.Share.CheckedChanged += new System.EventHandler(this.Share_CheckedChanged);
            // 
            // Markup
            // 
            this.Markup.AutoSize = true;
            this.Markup.Enabled = false;
            this.Markup.ForeColor = System.Drawing.Color.Black;
            this.Markup.Location = new System.Drawing.Point(64, 283);
            this.Markup.Name = "Markup";
            this.Markup.Size = new System.Drawing.Size(227, 19);
            this.Markup.TabIndex = 188;
            this.Markup.Text = "Use AEXLS function MARKUP 32767 characters";
            this.Markup.UseVisualStyleBackColor = true;
            this.Markup.CheckedChanged += new System.EventHandler(this.Markup_CheckedChanged);
            // 
            // serviceCheckBox6
            // 
            this.serviceCheckBox6.AutoSize = true;
            this.serviceCheckBox6.Checked = true;
            this.serviceCheckBox6.CheckState = System.Windows.Forms.CheckState.Checked;
            this.serviceCheckBox6.ForeColor = System.Drawing.Color.Black;
            this.serviceCheckBox6.Location = new System.Drawing.Point(569, 308);
            this.serviceCheckBox6.Name = "serviceCheckBox6";
            this.serviceCheckBox6.Size = new System.Drawing.Size(83, 19);
            this.serviceCheckBox6.TabIndex = 187;
            this.serviceCheckBox6.Text = "Service 6";
            this.serviceCheckBox6.UseVisualStyleBackColor = true;
            // 
            // serviceCheckBox5
            // 
            this.serviceCheckBox5.AutoSize = true;
            this.serviceCheckBox5.Checked = true;
            this.serviceCheckBox5.CheckState = System.Windows.Forms.CheckState.Checked;
            this.serviceCheckBox5.ForeColor = System.Drawing.Color.Black;
            this.serviceCheckBox5.Location = new System.Drawing.Point(569, 283);
            this.serviceCheckBox5.Name = "serviceCheckBox5";
            this.serviceCheckBox5.Size = new System.Drawing.Size(74, 19);
            this.serviceCheckBox5.TabIndex = 186;
            this.serviceCheckBox5.Text = "Service 5";
            this.serviceCheckBox5.UseVisualStyleBackColor = true;
            this.serviceCheckBox5.CheckedChanged += new System.EventHandler(this.serviceCheckBox5_CheckedChanged);
            // 
            // serviceCheckBox4
            // 
            this.serviceCheckBox4.AutoSize = true;
            this.serviceCheckBox4.Checked = true;
            this.serviceCheckBox4.CheckState = System.Windows.Forms.CheckState.Checked;
            this.serviceCheckBox4.ForeColor = System.Drawing.Color.Black;
            this.serviceCheckBox4.Location = new System.Drawing.Point(568, 257);
            this.serviceCheckBox4.Name = "serviceCheckBox4";
            this.serviceCheckBox4.Size = new System.Drawing.Size(102, 19);
            this.serviceCheckBox4.TabIndex = 185;
            this.serviceCheckBox4.Text = "Service 4";
            this.serviceCheckBox4.UseVisualStyleBackColor = true;
            this.serviceCheckBox4.CheckedChanged += new System.EventHandler(this.serviceCheckBox4_CheckedChanged);
            // 
            // serviceCheckBox2
            // 
            this.serviceCheckBox2.AutoSize = true;
            this.serviceCheckBox2.Checked = true;
            this.serviceCheckBox2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.serviceCheckBox2.ForeColor = System.Drawing.Color.Black;
            this.serviceCheckBox2.Location = new System.Drawing.Point(347, 282);
            this.serviceCheckBox2.Name = "serviceCheckBox2";
            this.serviceCheckBox2.Size = new System.Drawing.Size(73, 19);
            this.serviceCheckBox2.TabIndex = 182;
            this.serviceCheckBox2.Text = "Service 2";
            this.serviceCheckBox2.UseVisualStyleBackColor = true;
            this.serviceCheckBox2.CheckedChanged += new System.EventHandler(this.serviceCheckBox2_CheckedChanged);
            // 
            // serviceCheckBox3
            // 
            this.serviceCheckBox3.AutoSize = true;
            this.serviceCheckBox3.Checked = true;
            this.serviceCheckBox3.CheckState = System.Windows.Forms.CheckState.Checked;
            this.serviceCheckBox3.ForeColor = System.Drawing.Color.Black;
            this.serviceCheckBox3.Location = new System.Drawing.Point(347, 308);
            this.serviceCheckBox3.Name = "serviceCheckBox3";
            this.serviceCheckBox3.Size = new System.Drawing.Size(97, 19);
            this.serviceCheckBox3.TabIndex = 181;
            this.serviceCheckBox3.Text = "Service 3";
            this.serviceCheckBox3.UseVisualStyleBackColor = true;
            this.serviceCheckBox3.CheckedChanged += new System.EventHandler(this.serviceCheckBox3_CheckedChanged);
            // 
            // serviceCheckBox1
            // 
            this.serviceCheckBox1.AutoSize = true;
            this.serviceCheckBox1.Enabled = false;
            this.serviceCheckBox1.ForeColor = System.Drawing.Color.Black;
            this.serviceCheckBox1.Location = new System.Drawing.Point(347, 257);
            this.serviceCheckBox1.Name = "serviceCheckBox1";
            this.serviceCheckBox1.Size = new System.Drawing.Size(177, 19);
            this.serviceCheckBox1.TabIndex = 180;
            this.serviceCheckBox1.Text = "Service 1";
            this.serviceCheckBox1.UseVisualStyleBackColor = true;
            this.serviceCheckBox1.CheckedChanged += new System.EventHandler(this.serviceCheckBox1_CheckedChanged);
            // 
            // Function
            // 
            this.Function.AutoSize = true;
            this.Function.Enabled = false;
            this.Function.ForeColor = System.Drawing.Color.Black;
            this.Function.Location = new System.Drawing.Point(64, 257);
            this.Function.Name = "Function";
            this.Function.Size = new System.Drawing.Size(237, 19);
            this.Function.TabIndex = 179;
            this.Function.Text = "Use AEXLS function WRAPTEXT 32767 characters";
            this.Function.UseVisualStyleBackColor = true;
            this.Function.CheckedChanged += new System.EventHandler(this.Function_CheckedChanged);
            // 
            // ListString1
            // 
            this.ListString1.Location = new System.Drawing.Point(149, 158);
            this.ListString1.Name = "ListString1";
            this.ListString1.Size = new System.Drawing.Size(521, 21);
            this.ListString1.TabIndex = 45;
            // 
            // listLabel
            // 
            this.listLabel.AutoSize = true;
            this.listLabel.ForeColor = System.Drawing.Color.Black;
            this.listLabel.Location = new System.Drawing.Point(61, 161);
            this.listLabel.Name = "listLabel";
            this.listLabel.Size = new System.Drawing.Size(84, 15);
            this.listLabel.TabIndex = 44;
            this.listLabel.Text = "Page address:";
            // 
            // ListCaption1
            // 
            this.ListCaption1.BackColor = System.Drawing.Color.Transparent;
            this.ListCaption1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.ListCaption1.ForeColor = System.Drawing.Color.ForestGreen;
            this.ListCaption1.Location = new System.Drawing.Point(61, 68);
            this.ListCaption1.Margin = new System.Windows.Forms.Padding(20, 10, 20, 0);
            this.ListCaption1.Name = "ListCaption1";
            this.ListCaption1.Size = new System.Drawing.Size(666, 40);
            this.ListCaption1.TabIndex = 178;
            this.ListCaption1.Text = "Signs later picked key legal. Establish train simple answer show courage directio" +
    "n. Put purpose author hear memory source management spend.";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
            this.panel1.Controls.Add(this.DescForm);
            this.panel1.Controls.Add(this.Title);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.panel1.Location = new System.Drawing.Point(3, 3);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(10);
            this.panel1.Size = new System.Drawing.Size(770, 55);
            this.panel1.TabIndex = 113;
            // 
            // DescForm
            // 
            this.DescForm.BackColor = System.Drawing.Color.Transparent;
            this.DescForm.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.DescForm.ForeColor = System.Drawing.Color.Black;
            this.DescForm.Location = new System.Drawing.Point(146, 10);
            this.DescForm.Margin = new System.Windows.Forms.Padding(0);
            this.DescForm.Name = "DescForm";
            this.DescForm.Size = new System.Drawing.Size(602, 34);
            this.DescForm.TabIndex = 101;
            this.DescForm.Text = "This Social Metrics connector is different because it requires a formula that en" +
    "ters values into the <267 character comment to extract data for search optimiza" +
    "tion.";
            // 
            // Title
            // 
            this.Title.BackColor = System.Drawing.Color.Transparent;
            this.Title.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.Title.ForeColor = System.Drawing.Color.Black;
            this.Title.Location = new System.Drawing.Point(1, 1);
            this.Title.Margin = new System.Windows.Forms.Padding(10);
            this.Title.Name = "Title";
            this.Title.Size = new System.Drawing.Size(135, 53);
            this.Title.TabIndex = 99;
            this.Title.Text = "Metrics";
            this.Title.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // helpButton
            // 
            this.helpButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.helpButton.ForeColor = System.Drawing.Color.Black;
            this.helpButton.Location = new System.Drawing.Point(8, 487);
            this.helpButton.Name = "helpButton";
            this.helpButton.Size = new System.Drawing.Size(75, 23);
            this.helpButton.TabIndex = 112;
            this.helpButton.Tag = "Help";
            this.helpButton.Text = "Help";
            this.helpButton.UseVisualStyleBackColor = true;
            this.helpButton.Click += new System.EventHandler(this.Button_Click);
            // 
            // OKButton
            // 
            this.OKButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.OKButton.ForeColor = System.Drawing.Color.Black;
            this.OKButton.Location = new System.Drawing.Point(693, 487);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(75, 23);
            this.OKButton.TabIndex = 110;
            this.OKButton.Tag = "OK";
            this.OKButton.Text = "OK";
            this.OKButton.UseVisualStyleBackColor = true;
            this.OKButton.Click += new System.EventHandler(this.Button_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.cancelButton.ForeColor = System.Drawing.Color.Black;
            this.cancelButton.Location = new System.Drawing.Point(531, 487);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 111;
            this.cancelButton.Tag = "Cancel";
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.Button_Click);
            // 
            // ShareOptionsForm
            // 
            this.AcceptButton = this.OKButton;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(784, 558);
            this.Controls.Add(this.tabControl1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.DimGray;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "ShareOptionsForm";
            this.Text = "Social Shares";
            this.Shown += new System.EventHandler(this.Form_Shown);
            this.tabControl1.ResumeLayout(false);
            this.CON.ResumeLayout(false);
            this.CON.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage CON;
        private System.Windows.Forms.Label noteLabel;
        private System.Windows.Forms.CheckBox Share;
        private System.Windows.Forms.CheckBox Markup;
        private System.Windows.Forms.CheckBox serviceCheckBox6;
        private System.Windows.Forms.CheckBox serviceCheckBox5;
        private System.Windows.Forms.CheckBox serviceCheckBox4;
        private System.Windows.Forms.CheckBox serviceCheckBox2;
        private System.Windows.Forms.CheckBox serviceCheckBox3;
        private System.Windows.Forms.CheckBox serviceCheckBox1;
        private System.Windows.Forms.CheckBox Function;
        private System.Windows.Forms.TextBox ListString1;
        private System.Windows.Forms.Label listLabel;
        private System.Windows.Forms.Label ListCaption1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label DescForm;
        private System.Windows.Forms.Label Title;
        private System.Windows.Forms.Button helpButton;
        private System.Windows.Forms.Button OKButton;
        private System.Windows.Forms.Button cancelButton;
    }
}
