/*
 * Event handlers for a Windows Forms window that edit, label and owner-draw its lists. Deleting
 * entries from itemsList tidies the new first line and disables the save and delete buttons once
 * the list is empty. Three draw handlers paint entries in place of the default drawing, using the
 * shared connector and cachedArray to choose a colour. Picking a line in counter takes a profile
 * id from its text into selectedProfileId, which BuildReport and RefreshPropertyList are run
 * after.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace caldeRa
{
    partial class ConnectorForm : Form
    {
        private void DeleteSelectedEntries(object sender, EventArgs e)
        {
            // The loop runs from the end so that each RemoveAt shifts only entries already
            // visited, which keeps the lower SelectedIndices still to be checked valid.
            for (int index = itemsList.Items.Count - 1; index >= 0; index--)
            {
                if (!itemsList.SelectedIndices.Contains(index))
                {
                    continue;
                }
                itemsList.Items.RemoveAt(index);
                // The fix-up runs only when index 0 itself was just removed and entries remain.
                // Because the loop counts down, this can only happen on its last pass.
                if (index != 0 || itemsList.Items.Count <= 0)
                {
                    continue;
                }
                string first = itemsList.Items[0].ToString();
                // When the new first line starts with either looked-up prefix, it is replaced by
                // the same text with its first four or three characters dropped. It is removed and
                // reinserted because a ListBox string item cannot be edited in place.
                if (first.StartsWith(LookupString(4848)))
                {
                    itemsList.Items.RemoveAt(index);
                    itemsList.Items.Insert(0, first.Substring(4));
                }
                else if (first.StartsWith(LookupString(4866)))
                {
                    itemsList.Items.RemoveAt(index);
                    itemsList.Items.Insert(0, first.Substring(3));
                }
            }
            if (itemsList.Items.Count == 0)
            {
                saveButton.Enabled = false;
                deleteButton.Enabled = false;
            }
        }

        /// <summary>
        /// titleLabel is shared, so these handlers swap its text between the title and the hint
        /// text. The summary and detail handlers both show the same hint.
        /// </summary>
        private void SetTitleText(object sender, EventArgs e)
        {
            titleLabel.Text = GetTitleText();
        }

        private void ShowSummaryText(object sender, EventArgs e)
        {
            titleLabel.Text = GetHintText();
        }

        private void ShowDetailText(object sender, EventArgs e)
        {
            titleLabel.Text = GetHintText();
        }

        /// <summary>
        /// Each change, click or entry on eventCheckBox sets it back to checked, so the user cannot
        /// leave it cleared.
        /// </summary>
        private void OnEventCheckBoxChanged(object sender, EventArgs e)
        {
            eventCheckBox.Checked = true;
        }

        private void OnEventCheckBoxClicked(object sender, EventArgs e)
        {
            eventCheckBox.Checked = true;
        }

        private void OnEventCheckBoxEntered(object sender, EventArgs e)
        {
            eventCheckBox.Checked = true;
        }

        private void OnPageCheckBoxChanged(object sender, EventArgs e)
        {
            // Same rule for the page option: every change, click or entry leaves pageCheckBox
            // checked.
            pageCheckBox.Checked = true;
        }

        private void OnPageCheckBoxClicked(object sender, EventArgs e)
        {
            pageCheckBox.Checked = true;
        }

        private void OnPageCheckBoxEntered(object sender, EventArgs e)
        {
            pageCheckBox.Checked = true;
        }

        private void DrawFieldItem(object sender, DrawItemEventArgs e)
        {
            // The index is -1 when there is no item to paint, for example in an empty list.
            if (e.Index < 0)
            {
                return;
            }
            // For a selected item, new event data is built with the Selected flag removed by XOR
            // (the check above proves the flag is set) and a LightBlue back colour. DrawBackground
            // then paints light blue instead of the system highlight, so the coloured text stays
            // readable.
            if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
            {
                e = new DrawItemEventArgs(e.Graphics, e.Font, e.Bounds, e.Index, e.State ^ DrawItemState.Selected, e.ForeColor, Color.LightBlue);
            }
            e.DrawBackground();
            // Items are expected to be string pairs. The key is the id to look up and the value is
            // the text shown.
            KeyValuePair<string, string> pair = (KeyValuePair<string, string>)resultTarget.Items[e.Index];
            string text = pair.Value;
            // The text is grey when connector has no candidate for the key, or when the text
            // contains the looked-up marker.
            if (connector.FindCandidateIndex(pair.Key) < 0 || text.Contains(LookupString(654)))
            {
                e.Graphics.DrawString(text, e.Font, Brushes.Gray, e.Bounds, StringFormat.GenericDefault);
            }
            else
            {
                // The first cachedArray entry with a matching Id decides between green and black.
                // If no entry matches, only the background and focus rectangle are drawn.
                foreach (HitDetails detail in cachedArray)
                {
                    if (detail.Id != pair.Key)
                    {
                        continue;
                    }
                    if (detail.Type == LookupString(54874))
                    {
                        e.Graphics.DrawString(text, e.Font, Brushes.Green, e.Bounds, StringFormat.GenericDefault);
                    }
                    else
                    {
                        e.Graphics.DrawString(text, e.Font, Brushes.Black, e.Bounds, StringFormat.GenericDefault);
                    }
                    break;
                }
            }
            e.DrawFocusRectangle();
        }

        private void DrawTreeItem(object sender, DrawItemEventArgs e)
        {
            if (e.Index < 0)
            {
                return;
            }
            if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
            {
                e = new DrawItemEventArgs(e.Graphics, e.Font, e.Bounds, e.Index, e.State ^ DrawItemState.Selected, e.ForeColor, Color.LightBlue);
            }
            e.DrawBackground();
            string text = counter.Items[e.Index].ToString();
            // counter lines are told apart by their prefix. Lines that UpdateCurrentPath accepts
            // as selectable are drawn black, the second prefix dark blue, and any other line as a
            // bold 12-pixel heading.
            if (text.StartsWith(LookupString(55228)))
            {
                e.Graphics.DrawString(text, e.Font, Brushes.Black, e.Bounds, StringFormat.GenericDefault);
            }
            else if (text.StartsWith(LookupString(55218)))
            {
                e.Graphics.DrawString(text, e.Font, Brushes.DarkBlue, e.Bounds, StringFormat.GenericDefault);
            }
            else
            {
                // A new font is created on every draw of a heading line and released after it.
                using (Font boldFont = new Font(LookupString(366), 12f, FontStyle.Bold, GraphicsUnit.Pixel, 0))
                {
                    e.Graphics.DrawString(text, boldFont, Brushes.DarkBlue, e.Bounds, StringFormat.GenericDefault);
                }
            }
            e.DrawFocusRectangle();
        }

        private void DrawRowItem(object sender, DrawItemEventArgs e)
        {
            if (e.Index < 0)
            {
                return;
            }
            if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
            {
                e = new DrawItemEventArgs(e.Graphics, e.Font, e.Bounds, e.Index, e.State ^ DrawItemState.Selected, e.ForeColor, Color.LightBlue);
            }
            e.DrawBackground();
            KeyValuePair<string, string> row = (KeyValuePair<string, string>)headerPairs.Items[e.Index];
            string caption = row.Value;
            // Same colouring rule as DrawFieldItem, applied to headerPairs.
            if (connector.FindCandidateIndex(row.Key) >= 0 && !caption.Contains(LookupString(654)))
            {
                // The loop stops at the first entry whose Id matches, just as the foreach in
                // DrawFieldItem does.
                HitDetails[] details = cachedArray;
                for (int i = 0; i < details.Length; i++)
                {
                    if (details[i].Id == row.Key)
                    {
                        Brush brush = details[i].Type == LookupString(54874) ? Brushes.Green : Brushes.Black;
                        e.Graphics.DrawString(caption, e.Font, brush, e.Bounds, StringFormat.GenericDefault);
                        break;
                    }
                }
            }
            else
            {
                e.Graphics.DrawString(caption, e.Font, Brushes.Gray, e.Bounds, StringFormat.GenericDefault);
            }
            e.DrawFocusRectangle();
        }

        private void UpdateCurrentPath(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when the selection is cleared, and then nothing changes.
            if (counter.SelectedIndex < 0)
            {
                return;
            }
            // keyNames is cleared before the heading check, so it is also emptied when the
            // selection only moves on from a heading.
            keyNames.Text = string.Empty;
            string selected = counter.SelectedItem.ToString();
            // A line without the selectable prefix is a heading, so the selection moves to the
            // next line, whose own change takes it from there; a heading on the last line stays.
            if (!selected.StartsWith(LookupString(55228)))
            {
                if (counter.SelectedIndex + 1 < counter.Items.Count)
                {
                    counter.SelectedIndex = counter.SelectedIndex + 1;
                }
                return;
            }
            // The id is the text after the first occurrence of the looked-up separator. If the
            // separator is missing, IndexOf returns -1, the start becomes 0, and the whole line
            // becomes the id.
            selectedProfileId = selected.Substring(selected.IndexOf(LookupString(608)) + 1);
            trackingLabel.Text = LookupString(56322) + selectedProfileId;
            // The report is rebuilt before control states are updated so they reflect the newly
            // chosen profile.
            BuildReport();
            UpdateControlStates();
        }

        private void ResetCurrentPath(object sender, EventArgs e)
        {
            // Clearing the profile before refreshing makes the property list load with no profile
            // chosen.
            selectedProfileId = string.Empty;
            RefreshPropertyList();
        }
    }
}
