/*
 * Handles the form's selection events: moving fields from the results list into a metric list or a
 * group list, removing or clearing them, and keeping a set of check boxes mutually consistent.
 * Each change to the lists ends with CommitSettings, which passes the keys of both lists to the
 * connector's FilterCandidates and enables or disables two panels on its result, followed by
 * UpdateControlStates. When PRO is set, filterList mirrors the metric list behind a fixed first
 * entry, and its enabled state follows the group count. Several text and option handlers tick
 * their section's check box, so the check-box handlers apply the exclusivity rules, and an
 * isLoading guard stops some of those handlers from acting.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace caldeRa
{
    partial class ConnectorForm : Form
    {
        /// <summary>
        /// Removes every metric and group at once; unlike OnRemoveSelected it also re-enables
        /// filterList outright, since no groups remain to lock it.
        /// </summary>
        private void OnClearFields(object sender, EventArgs e)
        {
            //- clear both lists
            includeList.Items.Clear();
            accountList.Items.Clear();

            // The dimension choices fall back to the fixed entry, and the candidates are
            // recommitted for the empty lists.
            if (PRO)
            {
                filterList.Items.Clear();
                // The fixed entry has an empty key, which OnAddFields reads as nothing to restore,
                // falling back to index 0.
                filterList.Items.Add(new KeyValuePair<string, string>("", "ga:medium"));
                filterList.SelectedIndex = 0;
                filterList.Enabled = true;
            }

            // Every list handler in this class ends the same way: commit the keys first, then
            // refresh the controls.
            CommitSettings();
            UpdateControlStates();
        }



        /// <summary>
        /// Sorts each selected result into the metric list or the group list by its Type in
        /// cachedArray, which is cast to HitDetails[] and so must hold that array type; a key with
        /// no matching hit adds nothing.
        /// </summary>
        private void OnAddFields(object sender, EventArgs e)
        {
            //- for each selected field
            foreach (KeyValuePair<string, string> selected in resultTarget.SelectedItems)
            {
                string fieldId = selected.Key;

                // Every selected key is matched against every cached hit, so an Id that appears
                // twice in the array adds the field twice.
                foreach (HitDetails hit in (HitDetails[])cachedArray)
                {
                    if (hit.Id == fieldId)
                    {
                        // Only the exact string "Metric" counts as a metric; any other Type,
                        // including null, goes to the group branch.
                        if (hit.Type == "Metric")
                        {
                            // At most seven metrics are kept: with seven present the field is
                            // refused with a message, but the dimension choices below are still
                            // rebuilt.
                            if (includeList.Items.Count < 7)
                            {
                                //--- append the metric
                                includeList.Items.Add(selected);
                            }
                            else
                            {
                                MessageBox.Show("Maximum number of metrics reached.", "Limit reached");
                            }

                            if (PRO)
                            {
                                //--- remember the currently selected dimension, if there is one
                                string dimensionGroup = null;

                                // The key is read before the list is cleared, since clearing drops
                                // the selection.
                                if (filterList.Items.Count > 0 && filterList.SelectedIndex >= 0)
                                {
                                    var current = (KeyValuePair<string, string>)filterList.SelectedItem;
                                    dimensionGroup = current.Key;
                                }

                                //--- rebuild the dimension choices
                                filterList.Items.Clear();
                                // Index 0 is always the fixed entry, so a metric's index here is
                                // its includeList index plus one.
                                filterList.Items.Add(new KeyValuePair<string, string>("", "ga:medium"));

                                foreach (KeyValuePair<string, string> item in includeList.Items)
                                {
                                    filterList.Items.Add(item);
                                }

                                filterList.DisplayMember = "Value";
                                filterList.ValueMember = "Key";

                                //--- reposition the selected dimension
                                if (string.IsNullOrEmpty(dimensionGroup))
                                {
                                    // A null or empty key, which includes the fixed entry's key,
                                    // selects index 0.
                                    filterList.SelectedIndex = 0;
                                }
                                else
                                {
                                    // Restores the previous dimension by key; if that metric is no
                                    // longer in the list, the loop sets no index.
                                    for (int k = 0; k < filterList.Items.Count; k++)
                                    {
                                        var item = (KeyValuePair<string, string>)filterList.Items[k];

                                        if (dimensionGroup == item.Key)
                                        {
                                            filterList.SelectedIndex = k;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // && binds tighter than ||, so this reads as three cases: with no
                            // dimension choices or with the fixed entry selected, up to ten groups
                            // are allowed, while a metric chosen as dimension (SelectedIndex above
                            // 0) allows only one. For example, with SelectedIndex 2 and one group
                            // present, the field is refused with the dimension-specific message.
                            if (filterList.Items.Count == 0 && accountList.Items.Count < 10 || (filterList.SelectedIndex == 0 && accountList.Items.Count < 10 || filterList.SelectedIndex > 0 && accountList.Items.Count < 1))
                            {
                                //--- append the group
                                accountList.Items.Add(selected);
                            }
                            else if (filterList.SelectedIndex > 0)
                            {
                                MessageBox.Show("Maximum number of groups reached for the selected dimension.", "Limit reached");
                            }
                            else
                            {
                                MessageBox.Show("Maximum number of groups reached.", "Limit reached");
                            }

                            if (PRO)
                            {
                                // With two or more groups the dimension choice is locked, which
                                // keeps a metric from being picked while more groups exist than
                                // that case allows.
                                if (accountList.Items.Count > 1)
                                {
                                    filterList.Enabled = false;
                                }
                                else
                                {
                                    filterList.Enabled = true;
                                }
                            }
                        }
                    }
                }
            }

            // These are set after the loop so both lists show each pair's Value and bind its Key,
            // even when nothing was added.
            includeList.DisplayMember = "Value";
            includeList.ValueMember = "Key";
            accountList.DisplayMember = "Value";
            accountList.ValueMember = "Key";

            CommitSettings();
            UpdateControlStates();
        }



        /// <summary>
        /// Only the checked state acts: unchecking the view box neither changes the other boxes nor
        /// calls UpdateControlStates.
        /// </summary>
        private void OnViewToggled(object sender, EventArgs e)
        {
            if (viewCheckBox.Checked)
            {
                eventCheckBox.Checked = false;
                profileCheckBox.Checked = false;
                pageCheckBox.Checked = false;

                UpdateControlStates();
            }
        }



        private void OnEventToggled(object sender, EventArgs e)
        {
            if (eventCheckBox.Checked)
            {
                viewCheckBox.Checked = false;
                eventPanel.Enabled = true;

                // The check box and pageCheckBox cannot both stay checked while profileCheckBox is
                // on.
                if (profileCheckBox.Checked)
                {
                    pageCheckBox.Checked = false;
                }
            }
            else
            {
                eventPanel.Enabled = false;
            }

            UpdateControlStates();
        }



        private void OnProfileToggled(object sender, EventArgs e)
        {
            if (profileCheckBox.Checked)
            {
                // Each section box clears viewCheckBox when checked, the reverse of OnViewToggled.
                viewCheckBox.Checked = false;
                logCheckBox.Enabled = true;
                trackTextBox.Enabled = true;

                // This mirrors the rule in OnEventToggled: with profileCheckBox on,
                // eventCheckBox and pageCheckBox are never both checked.
                if (pageCheckBox.Checked)
                {
                    eventCheckBox.Checked = false;
                }
            }
            else
            {
                logCheckBox.Enabled = false;
                trackTextBox.Enabled = false;
            }

            UpdateControlStates();
        }



        /// <summary>
        /// Same pattern as OnEventToggled: pagePanel follows the box, and with profileCheckBox on,
        /// checking the page box unchecks the event box.
        /// </summary>
        private void OnPageToggled(object sender, EventArgs e)
        {
            if (pageCheckBox.Checked)
            {
                viewCheckBox.Checked = false;
                pagePanel.Enabled = true;

                if (profileCheckBox.Checked)
                {
                    eventCheckBox.Checked = false;
                }
            }
            else
            {
                pagePanel.Enabled = false;
            }

            UpdateControlStates();
        }



        private void OnEventOptionEntered(object sender, EventArgs e)
        {
            eventOptionRadio.Visible = true;
            // Setting Checked raises the CheckedChanged handler if it is wired, so entering the field also
            // runs the exclusivity rules and the control refresh.
            eventCheckBox.Checked = true;
        }



        private void OnEventFlagChanged(object sender, EventArgs e)
        {
            // While isLoading is true the change is ignored, so only changes made with the flag
            // cleared show the radio and tick eventCheckBox.
            if (!isLoading)
            {
                eventFlagRadio.Visible = true;
                eventCheckBox.Checked = true;
            }
        }



        /// <summary>
        /// Unlike the FlagChanged handlers, the Entered handlers have no isLoading guard.
        /// </summary>
        private void OnEventCheckEntered(object sender, EventArgs e)
        {
            eventCheckRadio.Visible = true;
            eventCheckBox.Checked = true;
        }



        private void OnPageOptionEntered(object sender, EventArgs e)
        {
            pageOptionRadio.Visible = true;
            pageCheckBox.Checked = true;
        }



        private void OnPageFlagChanged(object sender, EventArgs e)
        {
            if (!isLoading)
            {
                pageFlagRadio.Visible = true;
                pageCheckBox.Checked = true;
            }
        }



        private void OnPageCheckEntered(object sender, EventArgs e)
        {
            pageCheckRadio.Visible = true;
            pageCheckBox.Checked = true;
        }



        /// <summary>
        /// Ticking viewCheckBox runs OnViewToggled if it is wired, which unchecks the event,
        /// profile and page boxes.
        /// </summary>
        private void OnSegmentTextChanged(object sender, EventArgs e)
        {
            if (!isLoading)
            {
                viewCheckBox.Checked = true;
            }
        }



        /// <summary>
        /// hasPendingChanges chooses which list loses its selected items: the group list when true,
        /// the metric list when false; only one list is touched per call.
        /// </summary>
        private void OnRemoveSelected(object sender, EventArgs e)
        {
            if (hasPendingChanges)
            {
                //- remove the selected groups, last first
                for (int b = accountList.Items.Count - 1; b >= 0; b--)
                {
                    // Walking from the end keeps the indices still to be checked valid after each
                    // RemoveAt; with items 1 and 3 of five selected, 3 goes first and 1 still
                    // names the same item.
                    if (accountList.SelectedIndices.Contains(b))
                    {
                        accountList.Items.RemoveAt(b);
                    }
                }

                if (PRO)
                {
                    // Same lock rule as in OnAddFields, so removing groups down to one unlocks the
                    // dimension choice.
                    if (accountList.Items.Count > 1)
                    {
                        filterList.Enabled = false;
                    }
                    else
                    {
                        filterList.Enabled = true;
                    }
                }
            }
            else
            {
                //- remove the selected groups, last first
                for (int c = includeList.Items.Count - 1; c >= 0; c--)
                {
                    if (includeList.SelectedIndices.Contains(c))
                    {
                        includeList.Items.RemoveAt(c);
                    }
                }

                if (PRO)
                {
                    //-- rebuild the dimension choices
                    filterList.Items.Clear();
                    filterList.Items.Add(new KeyValuePair<string, string>("", "ga:medium"));

                    foreach (KeyValuePair<string, string> item in includeList.Items)
                    {
                        filterList.Items.Add(item);
                    }

                    filterList.DisplayMember = "Value";
                    filterList.ValueMember = "Key";
                    // Unlike OnAddFields, the previous dimension is not restored here; the
                    // selection returns to the fixed entry even if the chosen metric survived.
                    filterList.SelectedIndex = 0;
                }
            }

            CommitSettings();
            UpdateControlStates();
        }



        /// <summary>
        /// Resets the connector's candidates, then filters them by the keys of both lists; the
        /// connector field is cast to caldeRa, so it must hold that type.
        /// </summary>
        private void CommitSettings()
        {
            ((caldeRa)connector).ResetCandidates();

            //- collect the keys of both lists
            var included = new List<string>();

            foreach (object item in includeList.Items)
            {
                // The exact-type test skips any item that is not a KeyValuePair<string, string>,
                // so such items never reach FilterCandidates.
                if (item.GetType() == typeof(KeyValuePair<string, string>))
                {
                    var pair = (KeyValuePair<string, string>)item;
                    included.Add(pair.Key);
                }
            }

            var accounts = new List<string>();

            foreach (object item in accountList.Items)
            {
                if (item.GetType() == typeof(KeyValuePair<string, string>))
                {
                    var pair = (KeyValuePair<string, string>)item;
                    accounts.Add(pair.Key);
                }
            }

            int result = ((caldeRa)connector).FilterCandidates(included, accounts);
            // The results list loses its selection after every commit, so a field must be selected
            // again before it can be added again.
            resultTarget.ClearSelected();

            // Only a zero result enables errorPanel and progressPanel; any other value, negative
            // included, disables both.
            if (result == 0)
            {
                errorPanel.Enabled = true;
                progressPanel.Enabled = true;
            }
            else
            {
                errorPanel.Enabled = false;
                progressPanel.Enabled = false;
            }
        }
    }
}
