/*
 * Turns the values of WinForms input controls into lines added to the shared FunctionLines
 * collection, each built as "A", the key p, then a marker and the control's value. CollectControls
 * is the entry point: it picks a helper by the exact runtime types of an optional condition object
 * and a control, and each helper appends zero or more lines. A condition can be null, a CheckBox,
 * a RadioButton or a List<object> of them, and it decides whether the control's value is written.
 * The bool results report false only when an unconditional control has nothing to write.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace caldeRa
{
    public partial class caldeRa
    {
        /// <summary>
        /// Strips a leading "&amp;" and trailing ";" and wraps the rest in double quotes, e.g.
        /// "&amp;abc;" gives "\"abc\"" and "&amp;;" gives "\"\""; any other string comes back
        /// unchanged.
        /// </summary>
        internal string UnwrapValue(string p)
        {
            if (p.StartsWith("&") && p.EndsWith(";"))
            {
                return string.Concat("\"", p.Substring(1, p.Length - 2), "\"");
            }
            return p;
        }

        /// <summary>
        /// Type tests use GetType() == typeof(...), so a subclass of TextBox, ComboBox or the other
        /// controls matches no branch and falls through to return true.
        /// </summary>
        internal bool CollectControls(string p, object condition, object control)
        {
            // With no condition the value is required, so an empty text, combo or list selection
            // returns false; other control types return true with nothing added.
            if (condition == null)
            {
                if (control.GetType() == typeof(TextBox))
                {
                    return AddTextValue(p, (TextBox)control);
                }
                if (control.GetType() == typeof(DateTimePicker))
                {
                    return AddDate(p, (DateTimePicker)control);
                }
                if (control.GetType() == typeof(ComboBox))
                {
                    return AddComboBoxValue(p, (ComboBox)control);
                }
                if (control.GetType() == typeof(ListBox))
                {
                    return AddListItems(p, (ListBox)control);
                }
                return true;
            }

            // Checkbox-guarded controls always return true, even when unchecked or empty, so the
            // caller cannot tell whether a line was added.
            if (condition.GetType() == typeof(CheckBox))
            {
                if (control.GetType() == typeof(TextBox))
                {
                    AddCheckedText(p, (CheckBox)condition, (TextBox)control);
                }
                else if (control.GetType() == typeof(DateTimePicker))
                {
                    AddCheckedDate(p, (CheckBox)condition, (DateTimePicker)control);
                }
                else if (control.GetType() == typeof(ComboBox))
                {
                    AddCheckedComboBox(p, (CheckBox)condition, (ComboBox)control);
                }
                return true;
            }

            if (condition.GetType() == typeof(RadioButton))
            {
                if (control.GetType() == typeof(RadioButton))
                {
                    AddRadioChoice(p, (RadioButton)condition, (RadioButton)control);
                }
                else if (control.GetType() == typeof(TextBox))
                {
                    AddRadioText(p, (RadioButton)condition, (TextBox)control);
                }
                return true;
            }

            // Every CheckBox and RadioButton in the list must be checked; items of other types are
            // ignored, and an empty list counts as all checked.
            if (condition.GetType() == typeof(List<object>))
            {
                bool allChecked = true;
                foreach (object item in (List<object>)condition)
                {
                    if (item.GetType() == typeof(CheckBox))
                    {
                        if (!((CheckBox)item).Checked)
                        {
                            allChecked = false;
                        }
                    }
                    else if (item.GetType() == typeof(RadioButton))
                    {
                        if (!((RadioButton)item).Checked)
                        {
                            allChecked = false;
                        }
                    }
                }
                // An unmet condition skips the control and reports success rather than failure.
                if (!allChecked)
                {
                    return true;
                }
                if (control.GetType() == typeof(TextBox))
                {
                    return AddTextValue(p, (TextBox)control);
                }
                if (control.GetType() == typeof(DateTimePicker))
                {
                    return AddDate(p, (DateTimePicker)control);
                }
                if (control.GetType() == typeof(ComboBox))
                {
                    return AddComboBoxValue(p, (ComboBox)control);
                }
                if (control.GetType() == typeof(ListBox))
                {
                    return AddListItems(p, (ListBox)control);
                }
            }
            // Reached for a condition of any other type, or a list condition whose control is none
            // of the four handled types.
            return true;
        }

        internal void AddCheckedComboBox(string p, CheckBox cb, ComboBox tb)
        {
            if (cb.Checked)
            {
                FunctionLines.Add(string.Concat("A", p, "B", tb.Text));
            }
        }

        internal void AddCheckedDate(string p, CheckBox cb, DateTimePicker tb)
        {
            if (cb.Checked)
            {
                // The date is formatted with the custom format string "UC", the same one AddDate
                // uses.
                FunctionLines.Add(string.Concat("A", p, "B", tb.Value.ToString("UC")));
            }
        }

        internal void AddCheckedText(string p, CheckBox cb, TextBox tb)
        {
            if (cb.Checked)
            {
                // The text passes through ReplaceDelimiters before being appended, as it does in
                // AddRadioText and AddTextValue; combo box and list values are appended as they
                // are.
                string value = ReplaceDelimiters(tb.Text);
                FunctionLines.Add(string.Concat("A", p, "B", value));
            }
        }

        /// <summary>
        /// Adds nothing when the checkbox is clear; otherwise rb1 takes precedence and gives the
        /// "UB" marker, rb2 gives "UD", and if neither is checked nothing is added.
        /// </summary>
        internal void AddCheckedRadios(string p, CheckBox cb, RadioButton rb1, RadioButton rb2)
        {
            if (!cb.Checked)
            {
                return;
            }
            if (rb1.Checked)
            {
                FunctionLines.Add(string.Concat("A", p, "UB"));
            }
            else if (rb2.Checked)
            {
                FunctionLines.Add(string.Concat("A", p, "UD"));
            }
        }

        internal bool AddDate(string p, DateTimePicker tb)
        {
            FunctionLines.Add(string.Concat("A", p, "B", tb.Value.ToString("UC")));
            return true;
        }

        /// <summary>
        /// Adds one line per selected item, in SelectedItems order, so three selections give three
        /// lines with the same key p.
        /// </summary>
        internal bool AddListItems(string p, ListBox lb)
        {
            if (lb.Items.Count == 0)
            {
                return false;
            }
            if (lb.SelectedItems.Count == 0)
            {
                return false;
            }
            for (int i = 0; i < lb.SelectedItems.Count; i++)
            {
                FunctionLines.Add(string.Concat("A", p, "B", lb.SelectedItems[i].ToString()));
            }
            return true;
        }

        internal bool AddComboBoxValue(string p, ComboBox cb)
        {
            // Whitespace-only text is not empty here and is appended.
            if (string.IsNullOrEmpty(cb.Text))
            {
                return false;
            }
            FunctionLines.Add(string.Concat("A", p, "B", cb.Text));
            return true;
        }

        internal void AddRadioChoice(string p, RadioButton rb1, RadioButton rb2)
        {
            // Adds a "UB" line with no value only when rb1 is checked; nothing is added otherwise.
            if (rb1.Checked)
            {
                FunctionLines.Add(string.Concat("A", p, "UB"));
            }
        }

        internal void AddRadioText(string p, RadioButton rb, TextBox tb)
        {
            if (!rb.Checked)
            {
                return;
            }
            string value = ReplaceDelimiters(tb.Text);
            FunctionLines.Add(string.Concat("A", p, "B", value));
        }

        internal bool AddTextValue(string p, TextBox tb)
        {
            string value = ReplaceDelimiters(tb.Text);
            // Emptiness is tested after ReplaceDelimiters, so the result of that call, not the raw
            // text, decides whether false is returned.
            if (string.IsNullOrEmpty(value))
            {
                return false;
            }
            FunctionLines.Add(string.Concat("A", p, "B", value));
            return true;
        }
    }
}
