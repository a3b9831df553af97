using System.Drawing;
using System.Windows.Forms;

namespace caldeRa
{
    partial class AnalyticsSettingsForm
    {
        /// <summary>
        /// Creates the controls the form's code reads and wires the handlers of Handlers.cs to them:
        /// the mode combo and the option check boxes with their interlocks. The boxes that only
        /// follow an option start disabled, as the handlers leave them while that option is off.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabControl = new TabControl();
            this.settingsPage = new TabPage();
            this.modeComboBox = new ComboBox();
            this.enableOptionTwoBox = new CheckBox();
            this.fieldSelectorBox = new ComboBox();
            this.enableNoticeBox = new CheckBox();
            this.enableOptionThreeBox = new CheckBox();
            this.enableOptionFourBox = new CheckBox();
            this.checkBoxOne = new CheckBox();
            this.checkBoxTwo = new CheckBox();
            this.checkBoxThree = new CheckBox();
            this.enableAdvancedBox = new CheckBox();
            this.enableOptionFiveBox = new CheckBox();
            this.checkBoxFour = new CheckBox();
            this.checkBoxFive = new CheckBox();
            this.checkBoxSix = new CheckBox();
            this.tabControl.SuspendLayout();
            this.settingsPage.SuspendLayout();
            this.SuspendLayout();
            //
            //tabControl
            //
            this.tabControl.Controls.Add(this.settingsPage);
            this.tabControl.Dock = DockStyle.Fill;
            this.tabControl.DrawMode = TabDrawMode.OwnerDrawFixed;
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.DrawItem += new DrawItemEventHandler(this.DrawTabItem);
            //
            //settingsPage
            //
            this.settingsPage.Controls.Add(this.modeComboBox);
            this.settingsPage.Controls.Add(this.enableOptionTwoBox);
            this.settingsPage.Controls.Add(this.fieldSelectorBox);
            this.settingsPage.Controls.Add(this.enableNoticeBox);
            this.settingsPage.Controls.Add(this.enableOptionThreeBox);
            this.settingsPage.Controls.Add(this.enableOptionFourBox);
            this.settingsPage.Controls.Add(this.checkBoxOne);
            this.settingsPage.Controls.Add(this.checkBoxTwo);
            this.settingsPage.Controls.Add(this.checkBoxThree);
            this.settingsPage.Controls.Add(this.enableAdvancedBox);
            this.settingsPage.Controls.Add(this.enableOptionFiveBox);
            this.settingsPage.Controls.Add(this.checkBoxFour);
            this.settingsPage.Controls.Add(this.checkBoxFive);
            this.settingsPage.Controls.Add(this.checkBoxSix);
            this.settingsPage.Name = "settingsPage";
            this.settingsPage.Text = "Settings";
            SetTabPageVisualStyleBackColor(this.settingsPage, true);
            //
            //modeComboBox
            //
            // Its Name, like each check box's, is the key ApplySettings reads its saved value under.
            SetComboBoxDropDownStyle(this.modeComboBox, ComboBoxStyle.DropDownList);
            AddComboBoxItems(GetComboBoxItems(this.modeComboBox), new object[] { "OptionA", "OptionB", "OptionC", "OptionD" });
            this.modeComboBox.Location = new Point(20, 20);
            this.modeComboBox.Name = "statusControl";
            this.modeComboBox.Size = new Size(200, 23);
            AddComboBoxSelectedIndexChanged(this.modeComboBox, new System.EventHandler(this.UpdateControlStates));
            //
            //Option Two, its field selector and notice box
            //
            this.SetCheckBox(this.enableOptionTwoBox, "enableOptionTwoBox", "Option Two", 20, 55, this.UpdateFieldStates, null);
            this.fieldSelectorBox.Enabled = false;
            this.fieldSelectorBox.Location = new Point(40, 80);
            this.fieldSelectorBox.Name = "fieldSelectorBox";
            this.fieldSelectorBox.Size = new Size(180, 23);
            AddControlTextChanged(this.fieldSelectorBox, new System.EventHandler(this.OnFieldSelectorChanged));
            this.SetCheckBox(this.enableNoticeBox, "enableNoticeBox", "Notice", 40, 110, this.OnNoticeBoxChanged, null);
            this.enableNoticeBox.Enabled = false;
            //
            //Option Three, Option Four and boxes One to Three
            //
            this.SetCheckBox(this.enableOptionThreeBox, "enableOptionThreeBox", "Option Three", 20, 140, this.SyncOptionStates, null);
            this.SetCheckBox(this.enableOptionFourBox, "enableOptionFourBox", "Option Four", 40, 165, null, null);
            this.enableOptionFourBox.Enabled = false;
            this.SetCheckBox(this.checkBoxOne, "checkBoxOne", "One", 40, 190, this.OnCheckBoxOneChanged, this.OnCheckBoxOneClicked);
            this.SetCheckBox(this.checkBoxTwo, "checkBoxTwo", "Two", 40, 215, this.OnCheckBoxTwoChanged, this.OnCheckBoxTwoClicked);
            this.SetCheckBox(this.checkBoxThree, "checkBoxThree", "Three", 40, 240, this.OnCheckBoxThreeChanged, this.OnCheckBoxThreeClicked);
            //
            //Advanced, Option Five and boxes Four to Six
            //
            this.SetCheckBox(this.enableAdvancedBox, "advancedPanel", "Advanced", 260, 55, this.SyncAdvancedStates, null);
            this.SetCheckBox(this.enableOptionFiveBox, "enableOptionFiveBox", "Option Five", 280, 80, null, null);
            this.enableOptionFiveBox.Enabled = false;
            this.SetCheckBox(this.checkBoxFour, "checkBoxFour", "Four", 280, 105, this.OnCheckBoxFourChanged, this.OnCheckBoxFourClicked);
            this.SetCheckBox(this.checkBoxFive, "advancedTab", "Five", 280, 130, this.OnCheckBoxFiveChanged, this.OnCheckBoxFiveClicked);
            this.SetCheckBox(this.checkBoxSix, "checkBoxSix", "Six", 280, 155, this.OnCheckBoxSixChanged, this.OnCheckBoxSixClicked);
            //
            //AnalyticsSettingsForm
            //
            SetContainerControlAutoScaleMode(this, AutoScaleMode.None);
            SetFormClientSize(this, new Size(500, 320));
            this.Controls.Add(this.tabControl);
            SetFormBorderStyle(this, FormBorderStyle.FixedDialog);
            this.Name = "AnalyticsSettingsForm";
            this.Text = "Settings";
            ResumeControlLayout(this.settingsPage, false);
            ResumeControlLayout(this.tabControl, false);
            ResumeControlLayout(this, false);
        }

        /// <summary>
        /// Places one check box and wires its CheckedChanged and Click handlers; a null handler is
        /// not wired.
        /// </summary>
        private void SetCheckBox(CheckBox box, string name, string text, int x, int y, System.EventHandler changed, System.EventHandler clicked)
        {
            box.AutoSize = true;
            box.Location = new Point(x, y);
            box.Name = name;
            box.Text = text;
            if (changed != null) AddCheckBoxCheckedChanged(box, changed);
            if (clicked != null) AddControlClick(box, clicked);
        }
    }
}
