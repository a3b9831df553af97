/*
 * Moves stored variable values into Windows Forms controls, and turns control states back into
 * quoted key/value lines. ApplyToControls picks a helper by the exact runtime types of its source
 * and target: with no source the target alone is filled, with a CheckBox or RadioButton source
 * that control is checked and the target filled, and a List<object> source repeats this for each
 * element. Most Apply helpers read the value through GetVariableText and leave the controls
 * untouched when it is null or empty. ApplyListBox reads _variables directly. The Add*Statement
 * methods append strings of the form "key":value to FunctionLines.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace caldeRa
{
    public partial class caldeRa
    {
        /// <summary>
        /// Types are compared with GetType() == typeof, so a subclass of TextBox or another control
        /// does not match, and any source/target pair not listed does nothing. The target must be
        /// non-null, since GetType is called on it on every path that reaches a helper.
        /// </summary>
        internal void ApplyToControls(string key, object source, object target)
        {
            if (source == null)
            {
                if (target.GetType() == typeof(TextBox))
                {
                    ApplyTextBox(key, (TextBox)target);
                    return;
                }

                if (target.GetType() == typeof(DateTimePicker))
                {
                    ApplyDateTimePicker(key, (DateTimePicker)target);
                    return;
                }

                if (target.GetType() == typeof(ComboBox))
                {
                    ApplyComboBox(key, (ComboBox)target);
                    return;
                }

                if (target.GetType() == typeof(ListBox))
                {
                    ApplyListBox(key, (ListBox)target);
                }
                return;
            }

            // A CheckBox source supports TextBox, DateTimePicker and ComboBox targets only. Any
            // other target returns without changing anything.
            if (source.GetType() == typeof(CheckBox))
            {
                if (target.GetType() == typeof(TextBox))
                {
                    ApplyCheckBoxToTextBox(key, (CheckBox)source, (TextBox)target);
                }
                else if (target.GetType() == typeof(DateTimePicker))
                {
                    ApplyCheckBoxToDateTimePicker(key, (CheckBox)source, (DateTimePicker)target);
                }
                else if (target.GetType() == typeof(ComboBox))
                {
                    ApplyCheckBoxToComboBox(key, (CheckBox)source, (ComboBox)target);
                }
                return;
            }
            // With two radio buttons, the source acts as the button for "true" and the target as
            // the button for any other value.
            if (source.GetType() == typeof(RadioButton))
            {
                if (target.GetType() == typeof(RadioButton))
                {
                    ApplyRadioButtonPair(key, (RadioButton)source, (RadioButton)target);
                }
                else if (target.GetType() == typeof(TextBox))
                {
                    ApplyRadioButtonToTextBox(key, (RadioButton)source, (TextBox)target);
                }
                return;
            }
            // Every element shares the same key, so when the value is present each CheckBox or
            // RadioButton in the list is checked and the target is written once per element.
            // Elements of other types are skipped.
            if (source.GetType() == typeof(List<object>))
            {
                foreach (object control in (List<object>)source)
                {
                    if (control.GetType() == typeof(CheckBox))
                    {
                        if (target.GetType() == typeof(TextBox))
                        {
                            ApplyCheckBoxToTextBox(key, (CheckBox)control, (TextBox)target);
                        }
                        else if (target.GetType() == typeof(DateTimePicker))
                        {
                            ApplyCheckBoxToDateTimePicker(key, (CheckBox)control, (DateTimePicker)target);
                        }
                        else if (target.GetType() == typeof(ComboBox))
                        {
                            ApplyCheckBoxToComboBox(key, (CheckBox)control, (ComboBox)target);
                        }
                    }
                    else if (control.GetType() == typeof(RadioButton))
                    {
                        if (target.GetType() == typeof(RadioButton))
                        {
                            ApplyRadioButtonPair(key, (RadioButton)control, (RadioButton)target);
                        }
                        else if (target.GetType() == typeof(TextBox))
                        {
                            ApplyRadioButtonToTextBox(key, (RadioButton)control, (TextBox)target);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// The text is assigned directly and is not matched against the items, unlike
        /// ApplyComboBox. A value missing from the list still shows as text.
        /// </summary>
        internal void ApplyCheckBoxToComboBox(string p, CheckBox checkBox, ComboBox comboBox)
        {
            if (string.IsNullOrEmpty(GetVariableText(p)))
            {
                return;
            }

            checkBox.Checked = true;

            comboBox.Text = GetVariableText(p);
        }
        internal void ApplyCheckBoxToDateTimePicker(string p, CheckBox checkBox, DateTimePicker datePicker)
        {
            DateTime date;

            if (string.IsNullOrEmpty(GetVariableText(p)))
            {
                return;
            }

            checkBox.Checked = true;

            // Only the exact yyyy-MM-dd pattern parses. Any other non-empty value falls back to
            // the current date and time, and the check box stays checked.
            if (!DateTime.TryParseExact(GetVariableText(p), "yyyy-MM-dd", System.Globalization.CultureInfo.CurrentCulture, System.Globalization.DateTimeStyles.None, out date))
            {
                date = DateTime.Now;
            }

            datePicker.Value = date;
        }
        /// <summary>
        /// Only the exact lowercase string "true" selects trueButton. "True", "false" or any other
        /// text selects falseButton.
        /// </summary>
        internal void ApplyCheckBoxToRadioButtons(string p, CheckBox checkBox, RadioButton trueButton, RadioButton falseButton)
        {
            if (string.IsNullOrEmpty(GetVariableText(p)))
            {
                return;
            }

            checkBox.Checked = true;

            if (GetVariableText(p) == "true")
            {
                trueButton.Checked = true;
            }
            else
            {
                falseButton.Checked = true;
            }
        }
        internal void ApplyCheckBoxToTextBox(string p, CheckBox checkBox, TextBox textBox)
        {
            if (!string.IsNullOrEmpty(GetVariableText(p)))
            {
                checkBox.Checked = true;
                // UnwrapValue is applied before display, so the box shows the transformed value
                // rather than the stored text.
                textBox.Text = UnwrapValue(GetVariableText(p));
            }
        }
        internal void ApplyComboBox(string p, ComboBox cb)
        {
            if (string.IsNullOrEmpty(GetVariableText(p)))
            {
                return;
            }

            // Selects the first item whose ToString equals the value exactly, with case counting.
            // If no item matches, the current selection is left unchanged.
            for (int b = 0; b < cb.Items.Count; b++)
            {
                if (cb.Items[b].ToString() == GetVariableText(p))
                {
                    cb.SelectedIndex = b;
                    break;
                }
            }
        }
        internal void ApplyDateTimePicker(string p, DateTimePicker datePicker)
        {
            DateTime date;

            if (string.IsNullOrEmpty(GetVariableText(p)))
            {
                return;
            }

            if (!DateTime.TryParseExact(GetVariableText(p), "yyyy-MM-dd", System.Globalization.CultureInfo.CurrentCulture, System.Globalization.DateTimeStyles.None, out date))
            {
                date = DateTime.Now;
            }

            datePicker.Value = date;
        }
        /// <summary>
        /// Reads _variables instead of GetVariableText, so the stored object can be a string, a
        /// List&lt;string&gt; or any other object. A missing key returns early.
        /// </summary>
        internal void ApplyListBox(string p, ListBox lb)
        {
            object temp = null;

            if (!_variables.ContainsKey(p))
            {
                return;
            }

            temp = _variables[p];

            // Selections are only ever added, never cleared, so items that were already selected
            // stay selected.
            for (int i = 0; i < lb.Items.Count; i++)
            {
                bool selected = false;

                if (temp.GetType() == typeof(string))
                {
                    if ((string)temp == lb.Items[i].ToString())
                    {
                        selected = true;
                    }
                }
                else if (temp.GetType() == typeof(List<string>))
                {
                    // Several values can be selected. For example, a list {"a","c"} against items
                    // a, b, c selects indices 0 and 2.
                    foreach (string value in (List<string>)temp)
                    {
                        if (value == lb.Items[i].ToString())
                        {
                            selected = true;
                        }
                    }
                }
                else
                {
                    if (temp.ToString() == lb.Items[i].ToString())
                    {
                        selected = true;
                    }
                }

                if (selected)
                {
                    lb.SetSelected(i, true);
                }
            }
        }
        internal void ApplyRadioButtonToTextBox(string p, RadioButton radioButton, TextBox textBox)
        {
            if (!string.IsNullOrEmpty(GetVariableText(p)))
            {
                radioButton.Checked = true;
                textBox.Text = UnwrapValue(GetVariableText(p));
            }
        }
        /// <summary>
        /// Like ApplyCheckBoxToRadioButtons but without a check box to enable. An empty value
        /// leaves both buttons as they are.
        /// </summary>
        internal void ApplyRadioButtonPair(string p, RadioButton trueButton, RadioButton falseButton)
        {
            if (string.IsNullOrEmpty(GetVariableText(p)))
            {
                return;
            }

            if (GetVariableText(p) == "true")
            {
                trueButton.Checked = true;
            }
            else
            {
                falseButton.Checked = true;
            }
        }
        internal void ApplyTextBox(string p, TextBox textBox)
        {
            if (!string.IsNullOrEmpty(GetVariableText(p)))
            {
                textBox.Text = UnwrapValue(GetVariableText(p));
            }
        }
        /// <summary>
        /// An unchecked box adds no line, so a missing key stands for false. For example, key "x"
        /// checked gives "x":true.
        /// </summary>
        internal void AddCheckBoxStatement(string p, CheckBox cb)
        {
            if (cb.Checked == true)
            {
                FunctionLines.Add("\"" + p + "\":" + "true");
            }
        }
        internal void AddComboBoxStatement(string p, ComboBox cb)
        {
            // A line is added even when the text is empty, and the value is not quoted. For
            // example, key "mode" with text "fast" gives "mode":fast.
            FunctionLines.Add("\"" + p + "\":" + cb.Text);
        }
        internal void AddComboBoxStatementFromArray(string p, ComboBox cb)
        {
            // A null SelectedValue concatenates as an empty string, giving "key": with nothing
            // after it.
            FunctionLines.Add("\"" + p + "\":" + cb.SelectedValue);
        }
        internal void AddComboBoxTextStatement(string p, ComboBox cb, TextBox tb)
        {
            string tid;
            // The text box is passed through ReplaceDelimiters first, and the result decides
            // whether anything is written at all.
            tid = ReplaceDelimiters(tb.Text);

            if (!string.IsNullOrEmpty(tid))
            {
                // For example, p "type", combo text "id" and tid "42" give "type":id,"value":42.
                FunctionLines.Add("\"" + p + "\":" + cb.Text + ",\"value\":" + tid);
            }
        }
    }
}
