using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace caldeRa
{
    internal partial class ConnectorForm : Form
    {
        /// <summary>
        /// Rebuilds the pick-list of saved items: two fixed entries, then the items of each of two
        /// kinds, each kind preceded by a header entry and sorted by name. The isLoading flag guards
        /// against re-entry while the list is being changed.
        /// </summary>
        private void FillPendingQueue()
        {
            if (isLoading)
            {
                return;
            }
            isLoading = true;
            ComboBox queue = (ComboBox)pendingQueue;
            queue.Items.Clear();
            queue.Items.Add(new KeyValuePair<string, string>(GetString(654), GetString(54772)));
            queue.Items.Add(new KeyValuePair<string, string>(GetString(54812), GetString(54812)));
            // Without a session only the two fixed entries are listed, and the flag is reset so a
            // later call can run again.
            if (currentSession == null)
            {
                isLoading = false;
                return;
            }
            queue.Items.Add(new KeyValuePair<string, string>(GetString(654), GetString(55626)));

            SortedList<string, string> firstGroup = new SortedList<string, string>();
            CampaignInfo[] entries = (CampaignInfo[])currentSession;
            for (int i = 0; i < entries.Length; i++)
            {
                CampaignInfo entry = entries[i];
                if (entry.Kind == GetString(55676))
                {
                    string key = entry.Name;
                    // SortedList rejects duplicate keys, so a repeated name gets the same suffix
                    // appended until it is unique. Three items named "A" end up as "A", "A" plus
                    // one suffix, and "A" plus two suffixes.
                    while (firstGroup.ContainsKey(key))
                    {
                        key = key + GetString(654);
                    }
                    firstGroup.Add(key, entry.Id);
                }
            }
            foreach (string key in firstGroup.Keys)
            {
                // Each item stores the id as Key and the display name as Value. The header entries
                // follow the same Key/Value layout.
                queue.Items.Add(new KeyValuePair<string, string>(firstGroup[key], key));
            }
            queue.Items.Add(new KeyValuePair<string, string>(GetString(654), GetString(55696)));

            SortedList<string, string> secondGroup = new SortedList<string, string>();
            entries = (CampaignInfo[])currentSession;
            for (int i = 0; i < entries.Length; i++)
            {
                CampaignInfo entry = entries[i];
                if (entry.Kind == GetString(55746))
                {
                    string key = entry.Name;
                    while (secondGroup.ContainsKey(key))
                    {
                        key = key + GetString(654);
                    }
                    secondGroup.Add(key, entry.Id);
                }
            }
            foreach (string key in secondGroup.Keys)
            {
                queue.Items.Add(new KeyValuePair<string, string>(secondGroup[key], key));
            }
            queue.DisplayMember = GetString(51064);
            queue.ValueMember = GetString(51054);

            // An empty stored selection is replaced with the value used as Key by the header
            // entries, so the first header (index 0) is matched.
            if (string.IsNullOrEmpty(selectedQueueKey))
            {
                selectedQueueKey = GetString(654);
            }
            for (int index = 0; index < queue.Items.Count; index++)
            {
                KeyValuePair<string, string> item = (KeyValuePair<string, string>)queue.Items[index];
                if (item.Key == selectedQueueKey)
                {
                    queue.SelectedIndex = index;
                    break;
                }
            }
            // If no item's Key matches the stored selection, index 0 is selected.
            if (queue.SelectedIndex < 0)
            {
                queue.SelectedIndex = 0;
            }
            // Index 1 is the second fixed entry. Only when it is selected are the current query's
            // parameters listed in the status box.
            if (queue.SelectedIndex == 1)
            {
                outputLines.Clear();
                StringBuilder text = new StringBuilder(string.Format(GetString(54830), Environment.NewLine, Environment.NewLine));
                caldeRa settings = (caldeRa)connector;
                foreach (string name in settings._variables.Keys)
                {
                    if (!name.StartsWith(GetString(54858)))
                    {
                        continue;
                    }
                    // The first six characters of each matching variable name are dropped for
                    // display. outputLines keeps the full name.
                    text.Append(name.Substring(6)).Append(GetString(468)).Append(settings._variables[name]).Append(Environment.NewLine);
                    outputLines.Add(GetString(530) + name + GetString(468) + settings._variables[name]);
                }
                TextBox status = (TextBox)statusControl;
                // Toggling Enabled before setting the colours lets the read-only look be replaced
                // by normal window colours.
                status.Enabled = false;
                status.BackColor = SystemColors.Window;
                status.ForeColor = SystemColors.WindowText;
                status.Enabled = true;
                status.Text = text.ToString();
            }
            isLoading = false;
        }

        private void RefreshFieldList()
        {
            ((Control)outputBox).Text = "";
            // The group combo is filled without a data source, so its text is the chosen group.
            string group = ((ListControl)firstCounter).Text;
            bool allGroups = group.StartsWith(GetString(55762));
            string filter = ((Control)firstText).Text.ToLower();
            SortedList<string, string> entries = new SortedList<string, string>();
            HitDetails[] details = (HitDetails[])cachedArray;
            caldeRa settings = (caldeRa)connector;
            for (int i = 0; i < details.Length; i++)
            {
                HitDetails detail = details[i];
                // Only entries in the first category pass, plus entries in the second category
                // when the checkbox is ticked.
                if (detail.Category != GetString(13346)
                    && !(detail.Category == GetString(13074) && ((CheckBox)enabledFlag).Checked))
                {
                    continue;
                }
                if (!allGroups && group != detail.Group)
                {
                    continue;
                }

                bool hideFirstKind = ((CheckBox)firstInput).Checked;
                bool hideSecondKind = ((CheckBox)secondInput).Checked;
                string label;
                if (detail.Type == GetString(54874) && !hideSecondKind && settings.Parameters.ContainsKey(detail.Id))
                {
                    string parameter = settings.Parameters[detail.Id];
                    // Only the text before the last occurrence of the marker string is kept. Text
                    // without the marker is used whole.
                    if (parameter.Contains(GetString(1332)))
                    {
                        parameter = parameter.Substring(0, parameter.LastIndexOf(GetString(1332)));
                    }
                    StringBuilder builder = new StringBuilder();
                    builder.Append(detail.Name).Append(GetString(55202));
                    builder.Append(parameter).Append(GetString(37650));
                    label = builder.ToString();
                }
                else if (detail.Type == GetString(13280) && !hideFirstKind && settings.Aliases.ContainsKey(detail.Id))
                {
                    string alias = settings.Aliases[detail.Id];
                    if (alias.Contains(GetString(1332)))
                    {
                        alias = alias.Substring(0, alias.LastIndexOf(GetString(1332)));
                    }
                    StringBuilder builder = new StringBuilder();
                    builder.Append(detail.Name).Append(GetString(55202));
                    builder.Append(alias).Append(GetString(37650));
                    label = builder.ToString();
                }
                else if ((detail.Type == GetString(54874) && !hideSecondKind)
                    || (detail.Type == GetString(13280) && !hideFirstKind))
                {
                    label = detail.Name;
                }
                else
                {
                    continue;
                }

                // The filter is case-insensitive and matches either the id or the name.
                if (string.IsNullOrEmpty(filter)
                    || detail.Id.ToLower().Contains(filter)
                    || detail.Name.ToLower().Contains(filter))
                {
                    // Two entries with the same label share one line, the later one's id.
                    entries[label] = detail.Id;
                }
            }

            ListBox target = resultTarget;
            target.Items.Clear();
            foreach (KeyValuePair<string, string> entry in entries)
            {
                // The label/id pairs are swapped so the id becomes Key and the label becomes
                // Value, the same layout the other pick-list uses.
                target.Items.Add(new KeyValuePair<string, string>(entry.Value, entry.Key));
            }
            target.DisplayMember = GetString(51064);
            target.ValueMember = GetString(51054);
            ((Control)outputBox).Text = "";
        }

        /// <summary>
        /// Fills the second field list (headerPairs) the way RefreshFieldList fills the first,
        /// from errorLog, secondText and the three options.
        /// </summary>
        private void RefreshOptions()
        {
            ((Control)outputBox).Text = "";
            string group = errorLog.Text;
            bool allGroups = group.StartsWith(GetString(55762));
            string filter = secondText.Text.ToLower();
            SortedList<string, string> entries = new SortedList<string, string>();
            caldeRa settings = (caldeRa)connector;
            foreach (HitDetails detail in cachedArray)
            {
                if (detail.Category != GetString(13346)
                    && !(detail.Category == GetString(13074) && thirdOption.Checked))
                {
                    continue;
                }
                if (!allGroups && group != detail.Group)
                {
                    continue;
                }
                bool isSecondKind = detail.Type == GetString(54874) && !secondOption.Checked;
                bool isFirstKind = detail.Type == GetString(13280) && !firstOption.Checked;
                if (!isSecondKind && !isFirstKind)
                {
                    continue;
                }
                string label = detail.Name;
                Dictionary<string, string> names = isSecondKind ? settings.Parameters : settings.Aliases;
                if (names.ContainsKey(detail.Id))
                {
                    string name = names[detail.Id];
                    if (name.Contains(GetString(1332)))
                    {
                        name = name.Substring(0, name.LastIndexOf(GetString(1332)));
                    }
                    label = label + GetString(55202) + name + GetString(37650);
                }
                if (string.IsNullOrEmpty(filter)
                    || detail.Id.ToLower().Contains(filter)
                    || detail.Name.ToLower().Contains(filter))
                {
                    entries[label] = detail.Id;
                }
            }

            headerPairs.Items.Clear();
            foreach (KeyValuePair<string, string> entry in entries)
            {
                headerPairs.Items.Add(new KeyValuePair<string, string>(entry.Value, entry.Key));
            }
            headerPairs.DisplayMember = GetString(51064);
            headerPairs.ValueMember = GetString(51054);
        }

        private void OnFirstGroupChanged(object sender, EventArgs e)
        {
            RefreshFieldList();
        }
    }
}
