/*
 * Fills a text report for the selected profile and keeps the form's selection controls in step
 * with keys typed by the user. Keys typed into keyNames or itemKeys are resolved through the
 * connector into selectedProfileId or connector.AccountId. BuildReport then walks
 * connector.Reports and copies the matching account, property and profile into the form's selected
 * fields. BuildReport can change connector.IsLoggedIn, and when it does, the field list is
 * reloaded and the tracking parameters are rebuilt. Several input and option handlers refresh only
 * while their own control has focus.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace caldeRa
{
    internal partial class ConnectorForm : Form
    {
        /// <summary>
        /// Finds the profile whose Id equals selectedProfileId, copies its account, property and
        /// profile details into fields and fills reportOutput. It stops at the first match. If
        /// nothing matches, reportOutput stays empty and the fields keep their earlier values.
        /// </summary>
        private void BuildReport()
        {
            reportOutput.Text = string.Empty;
            // The login state is saved before the search so that a change caused by the matched
            // profile can be detected after the report is built.
            bool wasLoggedIn = connector.IsLoggedIn;
            foreach (AccountSummary account in connector.Reports)
            {
                foreach (WebProperty property in account.WebProperties)
                {
                    foreach (ProfileSummary profile in property.Profiles)
                    {
                        if (selectedProfileId != profile.Id)
                        {
                            continue;
                        }

                        selectedAccountId = account.Id;
                        selectedAccountName = account.Name;
                        selectedPropertyId = property.Id;
                        selectedPropertyName = property.Name;
                        selectedPropertyLevel = property.Level;
                        selectedProfileName = profile.Name;

                        // The login state is recomputed on every match from the PRO flag and the
                        // property's level or id. When PRO is false it always becomes false.
                        connector.IsLoggedIn = PRO && (selectedPropertyLevel == GetString(54696) || selectedPropertyId == GetString(56336));

                        StringBuilder report = new StringBuilder();
                        report.AppendLine(GetString(56364));
                        report.Append(GetString(608)).AppendLine(selectedAccountName);
                        report.AppendLine();
                        report.AppendLine(GetString(56384));
                        report.Append(GetString(608)).AppendLine(selectedPropertyName);
                        report.Append(GetString(608)).AppendLine(property.WebsiteUrl);
                        report.Append(GetString(608)).Append(selectedPropertyId);
                        // The suffix after the property id appears only when PRO is set and the
                        // level equals the same string that also grants the login state.
                        if (PRO && selectedPropertyLevel == GetString(54696))
                        {
                            report.Append(GetString(56406));
                        }
                        report.AppendLine();
                        report.AppendLine();
                        report.AppendLine(GetString(56446));
                        report.Append(GetString(608)).AppendLine(profile.Name);
                        // The id and the type are appended without line breaks, so both land on
                        // one line, each preceded by the same prefix string.
                        report.Append(GetString(608)).Append(profile.Id);
                        report.Append(GetString(608)).Append(profile.Type);
                        reportOutput.Text = report.ToString();

                        // The field list is reloaded only when the login state actually flipped,
                        // so picking another profile with the same state does not reload it.
                        if (wasLoggedIn != connector.IsLoggedIn)
                        {
                            cachedArray = connector.LoadFieldList();
                            BuildTrackingParameters();
                        }
                        // This break leaves only the profile loop. The outer loops stop because a
                        // non-empty reportOutput.Text acts as the found flag, and it is never
                        // empty after a match because the report always contains line breaks.
                        break;
                    }

                    if (!string.IsNullOrEmpty(reportOutput.Text))
                    {
                        break;
                    }
                }

                if (!string.IsNullOrEmpty(reportOutput.Text))
                {
                    break;
                }
            }

            // Runs whether or not a profile matched, so control states also reflect a failed
            // search.
            UpdateControlStates();
        }

        /// <summary>
        /// The three input handlers refresh the field list only while their control has focus.
        /// </summary>
        private void OnFirstInputChanged(object sender, EventArgs e)
        {
            if (firstInput.Focused)
            {
                RefreshFieldList();
            }
        }

        private void OnSecondInputChanged(object sender, EventArgs e)
        {
            if (secondInput.Focused)
            {
                RefreshFieldList();
            }
        }

        private void OnThirdInputChanged(object sender, EventArgs e)
        {
            if (thirdInput.Focused)
            {
                RefreshFieldList();
            }
        }

        /// <summary>
        /// The option handlers follow the same focus rule but refresh the options instead.
        /// </summary>
        private void OnFirstOptionChanged(object sender, EventArgs e)
        {
            if (firstOption.Focused)
            {
                RefreshOptions();
            }
        }

        private void OnSecondOptionChanged(object sender, EventArgs e)
        {
            if (secondOption.Focused)
            {
                RefreshOptions();
            }
        }

        private void OnThirdOptionChanged(object sender, EventArgs e)
        {
            if (thirdOption.Focused)
            {
                RefreshOptions();
            }
        }

        /// <summary>
        /// Returns early while loading, when no profile is selected, or when counter already holds
        /// four or more items.
        /// </summary>
        private void RefreshPageList(object sender, EventArgs e)
        {
            if (isLoading)
            {
                return;
            }

            if (string.IsNullOrEmpty(selectedProfileId))
            {
                return;
            }

            if (counter.Items.Count >= 4)
            {
                return;
            }

            // selectedProfileId is checked again after loading because LoadInitialState can leave it
            // empty.
            LoadInitialState();
            if (string.IsNullOrEmpty(selectedProfileId))
            {
                return;
            }

            // If the id contains this marker, found starts true and the not-found message is
            // suppressed regardless of the list contents.
            bool found = selectedProfileId.Contains(GetString(654));
            if (string.IsNullOrEmpty(keyNames.Text))
            {
                if (counter.Items.Count > 0)
                {
                    if (string.IsNullOrEmpty(selectedProfileName))
                    {
                        // A missing name is replaced by the id written twice around a separator.
                        selectedProfileName = string.Concat(selectedProfileId, GetString(3382), selectedProfileId);
                    }

                    for (int index = 0; index < counter.Items.Count; index++)
                    {
                        // An item matches when its text ends with the prefix string followed by
                        // the id. The prefix keeps id 12 from matching an item ending in 112.
                        if (counter.Items[index].ToString().EndsWith(string.Concat(GetString(608), selectedProfileId)))
                        {
                            counter.SelectedIndex = index;
                            found = true;
                            break;
                        }
                    }
                }
            }
            else
            {
                // The display name is read from the typed key before it is replaced, and it is
                // written back into keyNames once selection is done.
                string displayName = connector.GetDisplayName(keyNames.Text);
                // The id is resolved from the typed key before the report is rebuilt, because
                // BuildReport searches by selectedProfileId. A key that does not resolve becomes an
                // empty string rather than null.
                selectedProfileId = connector.ResolveVariable(keyNames.Text) ?? string.Empty;
                BuildReport();
                if (counter.Items.Count > 0)
                {
                    for (int index = 0; index < counter.Items.Count; index++)
                    {
                        if (counter.Items[index].ToString().EndsWith(string.Concat(GetString(608), selectedProfileId)))
                        {
                            counter.SelectedIndex = index;
                            found = true;
                            break;
                        }
                    }
                }
                keyNames.Text = displayName;
            }

            // A non-empty list with no match shows a message naming the id and resets comboBox to
            // its first entry.
            if (counter.Items.Count > 0 && !found)
            {
                MessageBox.Show(string.Concat(GetString(56478), selectedProfileId), GetString(2310));
                comboBox.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// The selection is reset only when the list has items, because SelectedIndex 0 on an empty
        /// list throws ArgumentOutOfRangeException.
        /// </summary>
        private void ResetFirstCounter(object sender, EventArgs e)
        {
            if (firstCounter.Items.Count > 0)
            {
                firstCounter.SelectedIndex = 0;
            }
        }

        private void ClearFirstText(object sender, EventArgs e)
        {
            firstText.Text = "";
        }

        private void ResetSecondCounter(object sender, EventArgs e)
        {
            if (errorLog.Items.Count > 0)
            {
                errorLog.SelectedIndex = 0;
            }
        }

        private void ClearSecondText(object sender, EventArgs e)
        {
            secondText.Text = "";
        }

        private void OnSecondGroupChanged(object sender, EventArgs e)
        {
            RefreshOptions();
        }

        private void OnSecondTextChanged(object sender, EventArgs e)
        {
            RefreshOptions();
        }

        private void OnFirstTextChanged(object sender, EventArgs e)
        {
            RefreshFieldList();
        }

        private void ClearThirdText(object sender, EventArgs e)
        {
            configuration.Text = "";
        }

        private void FlushPendingItems(object sender, EventArgs e)
        {
            // Items are cleared only once the pending text is empty, and only if there are items
            // to clear.
            if (string.IsNullOrEmpty(pendingQueue2.Text) && itemsList.Items.Count > 0)
            {
                itemsList.Items.Clear();
            }
        }

        /// <summary>
        /// An empty key hands selection back to counter and configuration. A non-empty key locks
        /// them, because the profile then comes from the key.
        /// </summary>
        private void OnKeyNamesChanged(object sender, EventArgs e)
        {
            string key = keyNames.Text;
            if (string.IsNullOrEmpty(key))
            {
                if (!counter.Enabled)
                {
                    counter.Enabled = true;
                    counter.BackColor = SystemColors.Window;
                    configuration.Enabled = true;
                }
            }
            else
            {
                string resolved;
                // A key starting with this prefix is resolved as a variable. Any other key is
                // looked up as a profile name.
                if (key.StartsWith(GetString(462)))
                {
                    resolved = connector.ResolveVariable(key);
                }
                else
                {
                    resolved = connector.FindProfileIdByName(key);
                }

                // Enabled and the colour change only on a transition, so repeated keystrokes do
                // not reassign them.
                if (counter.Enabled)
                {
                    counter.Enabled = false;
                    counter.BackColor = SystemColors.Control;
                    configuration.Enabled = false;
                }

                selectedProfileId = resolved;
                BuildReport();
            }

            UpdateControlStates();
        }

        /// <summary>
        /// Resolves itemKeys into connector.AccountId the same way OnKeyNamesChanged resolves
        /// profiles. If the account is unchanged it returns early and keeps counter's items.
        /// Otherwise counter is cleared so no entries of the previous account remain.
        /// </summary>
        private void SyncSelection(object sender, EventArgs e)
        {
            string key = itemKeys.Text;
            if (!string.IsNullOrEmpty(key))
            {
                string previous = connector.AccountId;
                if (key.StartsWith(GetString(462)))
                {
                    connector.AccountId = connector.ResolveVariable(key);
                }
                else
                {
                    connector.AccountId = connector.FindProfileIdByName(key);
                }

                if (previous == connector.AccountId)
                {
                    return;
                }

                counter.Items.Clear();
            }

            // While a key is present, comboBox stays disabled because the key decides the account.
            if (!string.IsNullOrEmpty(itemKeys.Text))
            {
                comboBox.Enabled = false;
                return;
            }

            comboBox.Enabled = true;
            // Reached only with an empty itemKeys.Text. AccountId changes only if resolution gives
            // a non-empty value that differs from the text itself.
            string resolved = connector.ResolveVariable(itemKeys.Text);
            if (string.IsNullOrEmpty(resolved) || resolved == itemKeys.Text)
            {
                return;
            }

            connector.AccountId = resolved;
        }

        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on explicit disposal, not from a finalizer.
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
