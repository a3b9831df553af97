/*
 * Shows a dialog for choosing share-counting options and moves those choices between its controls
 * and the connector's ShareUrls list. The main constructor hands the incoming list to the
 * connector. When the form is shown, LoadSettings parses its "VAR-name=value" entries into the
 * connector's _variables, restores each control from them, then empties the list. Pressing OK
 * rebuilds the list as "BEGIN", entries the connector adds per control, then "END", and
 * GetFunction returns a copy of it. Each control uses the same key when saved and restored, so the
 * two key lists must stay in step.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using caldeRa;

namespace galneLorSocialSharesFree
{
    partial class ShareOptionsForm : Form
    {
        /// <summary>
        /// Connector that holds the ShareUrls list and the _variables table this form reads and
        /// writes.
        /// </summary>
        galneLorSocialSharesFree connector;
        /// <summary>
        /// Names the help page opened by the Help button; while empty, the "home" page is used.
        /// </summary>
        string pageKey = "";

        internal ShareOptionsForm(galneLorSocialSharesFree connector, List<string> shareUrls)
        {
            this.connector = connector;
            // The list is stored on the connector before the controls exist; it is read back only
            // later, in Form_Shown.
            connector.ShareUrls = shareUrls;

            InitializeComponent();

            // Overrides the height the designer set through ClientSize.
            Height = 549;
        }

        private void Form_Shown(object sender, EventArgs e)
        {
            // Settings are restored only when a non-empty list was passed in; a null or empty list
            // leaves the designer defaults.
            if (connector.ShareUrls != null && connector.ShareUrls.Count > 0) LoadSettings();
        }

        internal ShareOptionsForm()
        {
            InitializeComponent();

            Close();
        }

        internal List<string> GetFunction()
        {
            List<string> result = new List<string>();

            // Copies the entries into a new list, so the caller can change the result without
            // touching the connector's list.
            foreach (string url in connector.ShareUrls) result.Add(url);

            return result;
        }

        internal void SetProMode(bool proMode)
        {
        }

        private void Button_Click(object sender, EventArgs e)
        {
            // Buttons are told apart by their Tag text ("Cancel", "Help", "OK"), not by their
            // instance.
            string tag = ((Control)sender).Tag.ToString();

            string page = "";

            if (tag.Equals("Cancel"))
            {
                Close();

                return;
            }
            if (tag.Equals("Help"))
            {
                // Example: pageKey "Abc" gives page "p_abc"; an empty key gives "home".
                if (string.IsNullOrEmpty(pageKey)) page = "home";
                else page = "p_" + pageKey.ToLowerInvariant();

                BrowserForm browser = new BrowserForm(page, connector.StatusMessage);

                browser.Show();

                return;
            }
            if (!tag.StartsWith("OK")) return;

            SaveSettings(tag);
        }

        private void SaveSettings(string tag)
        {
            connector.ShareUrls = new List<string>();

            connector.ShareUrls.Add("BEGIN");

            // With an empty page address the list holds only "BEGIN" and DialogResult is not set,
            // so the dialog stays open.
            if (string.IsNullOrEmpty(ListString1.Text)) return;

            connector.AddTextBoxUrl("ListStri1", ListString1);

            connector.AddCheckedUrl("drun", Function);
            connector.AddCheckedUrl("dMax", Markup);
            connector.AddCheckedUrl("nestedArray", Share);
            connector.AddCheckedUrl("pivot", serviceCheckBox1);
            connector.AddCheckedUrl("wrapText", serviceCheckBox2);
            connector.AddCheckedUrl("defaultResults", serviceCheckBox3);
            connector.AddCheckedUrl("getFill2", serviceCheckBox4);
            connector.AddCheckedUrl("getFillDebug", serviceCheckBox5);
            connector.AddCheckedUrl("getFill", serviceCheckBox6);

            connector.ShareUrls.Add("END");

            DialogResult = DialogResult.OK;
        }

        private void LoadSettings()
        {
            connector.PruneVariables();

            foreach (string entry in connector.ShareUrls)
            {
                if (!entry.StartsWith("VAR-")) continue;

                string variable = entry.Substring("VAR-".Length);

                // Splits at the first '=': "VAR-drun=True" gives name "drun" and value "True".
                // Every VAR- entry must contain '='.
                string name = variable.Substring(0, variable.IndexOf("="));
                string value = variable.Substring(variable.IndexOf("=") + 1);

                // A name seen for the first time is stored as a plain string.
                if (!connector._variables.ContainsKey(name))
                {
                    connector._variables.Add(name, value);
                    continue;
                }

                object existing = connector._variables[name];

                // On a second occurrence the string becomes a two-item List<string>; later
                // occurrences append to a copy that replaces the stored list.
                if (existing.GetType() == typeof(string))
                {
                    List<string> values = new List<string>();

                    values.Add((string)existing);
                    values.Add(value);

                    connector._variables.Remove(name);
                    connector._variables.Add(name, values);
                }
                else if (existing.GetType() == typeof(List<string>))
                {
                    List<string> values = new List<string>((List<string>)existing);

                    values.Add(value);

                    connector._variables.Remove(name);
                    connector._variables.Add(name, values);
                }
            }

            // Restoring runs only after every entry is parsed, so each control sees all values
            // gathered for its key.
            connector.RestoreTextBox("ListStri1", ListString1);

            connector.RestoreCheckBox("drun", Function);
            connector.RestoreCheckBox("dMax", Markup);
            connector.RestoreCheckBox("nestedArray", Share);
            connector.RestoreCheckBox("pivot", serviceCheckBox1);
            connector.RestoreCheckBox("wrapText", serviceCheckBox2);
            connector.RestoreCheckBox("defaultResults", serviceCheckBox3);
            connector.RestoreCheckBox("getFill2", serviceCheckBox4);
            connector.RestoreCheckBox("getFillDebug", serviceCheckBox5);
            connector.RestoreCheckBox("getFill", serviceCheckBox6);

            // The list is emptied after loading, so the parsed entries are not returned again
            // unless OK rebuilds them.
            connector.ShareUrls = new List<string>();
        }

        private void Function_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void Markup_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void Share_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void serviceCheckBox1_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void serviceCheckBox2_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void serviceCheckBox3_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void serviceCheckBox4_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void serviceCheckBox5_CheckedChanged(object sender, EventArgs e)
        {
        }

    }
}
