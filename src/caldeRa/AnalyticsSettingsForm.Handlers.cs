/*
 * Event handlers for a settings form: they reduce a tab control to one page, reorder list box
 * items by drag and drop, owner-draw the tab headers, and keep a group of option check boxes
 * consistent with one another. Drag and drop passes the dragged item's index between the start and
 * drop handlers as text. The mode combo box decides which options are enabled. The other handlers
 * tick, clear or enable boxes in response to related controls, so any state they share lives only
 * in the form's controls.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace caldeRa
{
    internal partial class AnalyticsSettingsForm : Form
    {
        private void ShowOnlyPage(TabControl tc, TabPage tp) {
            // Removing from the last index down keeps every remaining index valid while the
            // collection shrinks. If tp was already in tc, it is removed here and then added back.
            for (int index = tc.TabPages.Count - 1; index >= 0; index--) {
                tc.TabPages.RemoveAt(index);
            }
            tc.TabPages.Add(tp);
            // The page is renamed whatever its previous text was.
            tp.Text = "Settings";
        }

        /// <summary>
        /// Builds a table with one column headed "Error" holding a single row with err, and returns
        /// the table's array form.
        /// </summary>
        private object[] CreateErrorPayload(string err) {
            ColumnTable table = new ColumnTable();
            string[] values = new string[1];
            values[0] = err;
            table.AddColumn(values, "Error");
            return table.ToArray();
        }

        private void BeginItemDrag(object sender, MouseEventArgs e) {
            ListBox listBox = (ListBox)sender;
            // DoDragDrop blocks until the drag ends, so this list accepts drops only while a drag
            // that started from it is in progress.
            listBox.AllowDrop = true;
            int index = listBox.IndexFromPoint(e.Location);
            if (index != -1) {
                // The index travels as a string, and HandleItemDrop parses it back with
                // Convert.ToInt32.
                listBox.DoDragDrop(index.ToString(), DragDropEffects.Move);
            }
            listBox.AllowDrop = false;
        }

        private void HandleItemDrop(object sender, DragEventArgs e) {
            // Data without text, such as a drag from another application, is ignored.
            if (!e.Data.GetDataPresent(DataFormats.Text)) {
                return;
            }
            ListBox listBox = (ListBox)sender;
            int sourceIndex = Convert.ToInt32(e.Data.GetData(DataFormats.Text));
            // The drop position is in screen coordinates, so it is converted to list coordinates
            // before hit testing. A drop below the last item gives -1 and changes nothing.
            int targetIndex = listBox.IndexFromPoint(listBox.PointToClient(new Point(e.X, e.Y)));
            if (targetIndex == -1) {
                return;
            }
            object item = listBox.Items[sourceIndex];
            // The item is removed before it is inserted, so later indices shift first. For
            // example, with A,B,C,D,E, dropping B (1) onto D (3) gives A,C,D,E and then A,C,D,B,E.
            listBox.Items.Remove(item);
            listBox.Items.Insert(targetIndex, item);
        }

        private void HandleItemDragEnter(object sender, DragEventArgs e) {
            if (e.Data.GetDataPresent(DataFormats.Text)) {
                e.Effect = DragDropEffects.Move;
            }
        }

        private void DrawTabItem(object sender, DrawItemEventArgs e) {
            Graphics graphics = e.Graphics;
            using Brush textBrush = new SolidBrush(Color.Black);
            TabPage tabPage = tabControl.TabPages[e.Index];
            Rectangle tabBounds = tabControl.GetTabRect(e.Index);
            // Only a state exactly equal to Selected gets the white background. A state that also
            // carries another flag is painted in the control colour.
            if (e.State != DrawItemState.Selected) {
                graphics.FillRectangle(SystemBrushes.Control, e.Bounds);
            } else {
                graphics.FillRectangle(Brushes.White, e.Bounds);
            }
            using Font font = new Font("Segoe UI", 13f, FontStyle.Regular, GraphicsUnit.Pixel);
            using StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Center;
            format.LineAlignment = StringAlignment.Center;
            // The text is centred in the tab rectangle from GetTabRect rather than in e.Bounds.
            graphics.DrawString(tabPage.Text, font, textBrush, tabBounds, format);
        }

        private void UpdateControlStates(object sender, EventArgs e) {
            string mode = modeComboBox.Text;
            // Mode is matched on the combo box's display text. Any other text leaves every box's
            // enabled state as it is.
            if (mode == "OptionA") {
                enableOptionThreeBox.Enabled = true;
                enableOptionTwoBox.Enabled = true;
                enableAdvancedBox.Enabled = true;
                enableOptionFourBox.Enabled = true;
                enableOptionFiveBox.Enabled = true;
            } else if (mode == "OptionB" || mode == "OptionC") {
                enableOptionThreeBox.Enabled = true;
                enableOptionTwoBox.Enabled = false;
                enableAdvancedBox.Enabled = false;
                enableOptionFourBox.Enabled = true;
                enableOptionFiveBox.Enabled = false;
                // Option Three is forced on in modes B and C, where Option Two and Advanced are
                // disabled.
                enableOptionThreeBox.Checked = true;
            } else if (mode == "OptionD") {
                enableOptionThreeBox.Enabled = false;
                enableOptionTwoBox.Enabled = false;
                enableAdvancedBox.Enabled = true;
                enableOptionFourBox.Enabled = false;
                enableOptionFiveBox.Enabled = true;
                // Mode D is the mirror case: Three and Four are disabled and Advanced is forced
                // on.
                enableAdvancedBox.Checked = true;
            }
        }

        /// <summary>
        /// Option Four is available only while Option Three is ticked. Three and Two together clear
        /// Advanced, and the handlers below clear Three when Two and Advanced are both
        /// ticked.
        /// </summary>
        private void SyncOptionStates(object sender, EventArgs e) {
            if (enableOptionThreeBox.Checked) {
                enableOptionFourBox.Enabled = true;
                if (enableOptionTwoBox.Checked) {
                    enableAdvancedBox.Checked = false;
                }
            } else {
                // Option Four is disabled, but its checked state is left unchanged.
                enableOptionFourBox.Enabled = false;
            }
        }

        /// <summary>
        /// The field selector and notice box follow Option Two. Turning on Two while Advanced
        /// is ticked clears Option Three.
        /// </summary>
        private void UpdateFieldStates(object sender, EventArgs e) {
            if (enableOptionTwoBox.Checked) {
                fieldSelectorBox.Enabled = true;
                enableNoticeBox.Enabled = true;
                if (enableAdvancedBox.Checked) {
                    enableOptionThreeBox.Checked = false;
                }
            } else {
                fieldSelectorBox.Enabled = false;
                // Disabling these controls leaves their contents in place.
                enableNoticeBox.Enabled = false;
            }
        }

        /// <summary>
        /// Option Five is available only while Advanced is ticked.
        /// </summary>
        private void SyncAdvancedStates(object sender, EventArgs e) {
            if (enableAdvancedBox.Checked) {
                enableOptionFiveBox.Enabled = true;
                if (enableOptionTwoBox.Checked) {
                    enableOptionThreeBox.Checked = false;
                }
            } else {
                // Option Five is disabled without being unticked.
                enableOptionFiveBox.Enabled = false;
            }
        }

        private void OnCheckBoxThreeChanged(object sender, EventArgs e) {
            // The box is set back to ticked whatever the user did, and the option group it belongs
            // to, Three, is ticked with it.
            checkBoxThree.Checked = true;
            enableOptionThreeBox.Checked = true;
        }

        private void OnCheckBoxTwoChanged(object sender, EventArgs e) {
            checkBoxTwo.Checked = true;
            enableOptionThreeBox.Checked = true;
        }

        private void OnCheckBoxOneChanged(object sender, EventArgs e) {
            checkBoxOne.Checked = true;
            enableOptionThreeBox.Checked = true;
        }

        private void OnCheckBoxSixChanged(object sender, EventArgs e) {
            checkBoxSix.Checked = true;
            // Boxes Four to Six belong to the Advanced group, so Advanced is ticked instead of
            // Three.
            enableAdvancedBox.Checked = true;
        }

        private void OnCheckBoxFiveChanged(object sender, EventArgs e) {
            checkBoxFive.Checked = true;
            enableAdvancedBox.Checked = true;
        }

        private void OnCheckBoxFourChanged(object sender, EventArgs e) {
            checkBoxFour.Checked = true;
            enableAdvancedBox.Checked = true;
        }

        private void OnCheckBoxThreeClicked(object sender, EventArgs e) {
            // Unlike the Changed handlers, the Clicked handlers act only when the box ends up
            // ticked. Unticking does nothing.
            if (!checkBoxThree.Checked) {
                return;
            }
            enableOptionThreeBox.Checked = true;
        }

        private void OnCheckBoxTwoClicked(object sender, EventArgs e) {
            if (!checkBoxTwo.Checked) {
                return;
            }
            enableOptionThreeBox.Checked = true;
        }

        private void OnCheckBoxOneClicked(object sender, EventArgs e) {
            if (!checkBoxOne.Checked) {
                return;
            }
            enableOptionThreeBox.Checked = true;
        }

        private void OnCheckBoxSixClicked(object sender, EventArgs e) {
            if (!checkBoxSix.Checked) {
                return;
            }
            enableAdvancedBox.Checked = true;
        }

        private void OnCheckBoxFiveClicked(object sender, EventArgs e) {
            if (!checkBoxFive.Checked) {
                return;
            }
            enableAdvancedBox.Checked = true;
        }

        private void OnCheckBoxFourClicked(object sender, EventArgs e) {
            if (!checkBoxFour.Checked) {
                return;
            }
            enableAdvancedBox.Checked = true;
        }

        private void OnFieldSelectorChanged(object sender, EventArgs e) {
            // Clearing the selector text does not untick Option Two. Only a non-empty selection
            // ticks it.
            if (string.IsNullOrEmpty(fieldSelectorBox.Text)) {
                return;
            }
            enableOptionTwoBox.Checked = true;
        }

        private void OnNoticeBoxChanged(object sender, EventArgs e) {
            // Any change to the notice box ticks Option Two, with no check on its value.
            enableOptionTwoBox.Checked = true;
        }

        private void OpenHelpLink(object sender, LinkLabelLinkClickedEventArgs e) {
            // Process.Start is given the help address directly as the target to open.
            Process.Start("https://help.example/");
        }

        protected override void Dispose(bool disposing) {
            // The components container is released only on an explicit dispose, not when called
            // from a finalizer. The base class is always released afterwards.
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
