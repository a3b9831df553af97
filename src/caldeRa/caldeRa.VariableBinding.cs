/*
 * Copies values from the shared _variables dictionary into WinForms controls, and provides the
 * lookups those copies rely on. Each bind, select, fill or set method reads entry p, mostly
 * through GetVariableText, which turns a string, a List<string> or any other object into one
 * string and returns "" for a missing key, so a missing variable and an empty one behave the same.
 * Date text is parsed with a fixed or supplied exact format under the invariant culture, and the
 * current time is used when parsing fails. FilterVariables swaps in a new, smaller dictionary,
 * which changes the result of every lookup made after it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;

namespace caldeRa
{
    public partial class caldeRa
    {
        #region To/from Designer variable loading functions
        #region Load _variables to Designer values
        /// <summary> Load DTP value from _variables[p] </summary> 
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void BindDatePicker(string p, DateTimePicker datePicker)
        {
            // dt is only assigned by TryParseExact or by the fallback; when the variable text is
            // empty the picker keeps whatever value it already held.
            DateTime dt;

            if (!string.IsNullOrEmpty(GetVariableText(p)))
            {
                // The exact pattern needs a two-digit month and day, a four-digit year and a
                // 24-hour time with a space between them; a single-digit month or an added seconds
                // field makes the parse fail and drops into the else branch.
                if(DateTime.TryParseExact(GetVariableText(p), "MM/dd/yyyy HH:mm", System.Globalization.DateTimeFormatInfo.InvariantInfo,DateTimeStyles.None, out dt) )
                {
                    datePicker.Value = dt;
                }
                else
                {
                    // Unparseable text resets the picker to the current local time instead of
                    // leaving its previous value.
                    dt = DateTime.Now;
                    datePicker.Value = dt;
                }
            }
        }
        /// <summary> Load DTP value from _variables[p] </summary> 
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void BindDatePickerWithFormat(string p, DateTimePicker datePicker, string format)
        {
            // Unlike BindDatePicker, this method also sets the picker when the variable is empty,
            // using this initial current time.
            DateTime dt = DateTime.Now;

            // GetVariableText returns "" for a missing key, so a missing variable and an empty one
            // both take this first branch.
            if (string.IsNullOrEmpty(GetVariableText(p)))
            {
                datePicker.Value = dt;
            }
            else if(DateTime.TryParseExact(GetVariableText(p), format, System.Globalization.DateTimeFormatInfo.InvariantInfo,DateTimeStyles.None, out dt) )
            {
                datePicker.Value = dt;
            }
            else
            {
                // A failed TryParseExact leaves dt at DateTime.MinValue, so dt is reassigned to
                // now before it reaches the picker.
                dt = DateTime.Now;
                datePicker.Value = dt;
            }
        }
        /// <summary> 
        /// Load DTP value from _variables[p]
        /// Used for listing multiple dateTime formats in order
        /// </summary> 
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void BindDatePickerWithFormats(string p, DateTimePicker datePicker, List<string> formats)
        {
            // dt receives each parse attempt, while dateTime holds the value to show; it starts at
            // the current time so that empty text, an empty format list or no matching format
            // still set the picker to now.
            DateTime dt = DateTime.MinValue;
            DateTime dateTime = DateTime.Now;

            if (!string.IsNullOrEmpty(GetVariableText(p)))
            {
                // The loop does not stop at the first match: every format is tried, and a later
                // format that also parses overwrites dateTime, so the last matching entry in the
                // list decides the value.
                foreach (String format in formats)
                {
                    if (DateTime.TryParseExact(GetVariableText(p), format, CultureInfo.InvariantCulture, DateTimeStyles.None, out dt))
                    {
                        dateTime = dt;
                    }
                }
            }

            // The picker is always assigned, even when nothing parsed.
            datePicker.Value = dateTime;
        }
        /// <summary> Select listbox lines from _variables[p] </summary> 
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void SelectListBoxItems(string p, ListBox lb)
        {
            //if _variables contains the Designer field being filled in (p)
            //Either:
            //  1. Variable is a list, we select all lines that equal any string in the list.
            //  2. Otherwise, we select all lines that equal the variable's text.
            if (_variables.ContainsKey(p))
            {
                // The entry is read once and its runtime type is tested for each line; the exact
                // type comparison means a type derived from List<string> falls to the ToString
                // branch.
                object obj = _variables[p];
                // Lines are only ever selected here, never deselected, so lines that match nothing
                // keep their earlier selection state.
                for (int i = 0; i < lb.Items.Count; i++)
                {
                    // Matching compares the item's ToString text with ordinal, case-sensitive
                    // string equality.
                    string text2 = lb.Items[i].ToString();
                    bool flag = false;
                    if (obj.GetType() == typeof(string))
                    {
                        flag = (string)obj == text2;
                    }
                    else if (obj.GetType() == typeof(List<string>))
                    {
                        // The scan continues after a match, so duplicate values in the list do no
                        // harm.
                        foreach (string value in ((List<string>)obj))
                        {
                            if (value == text2)
                            {
                                flag = true;
                            }
                        }
                    }
                    else
                    {
                        // Any other type is compared through ToString; for example a boxed int 5
                        // selects a line reading "5".
                        flag = obj.ToString() == text2;
                    }
                    if (flag)
                    {
                        lb.SetSelected(i, true);
                    }
                }
            }
        }
        /// <summary> Fill listbox from _variables[p] </summary> 
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void FillListBox(string p, ListBox lb)
        {
            //Clear listbox, then fill it with p content if _variables contains the Designer field (p)
            lb.Items.Clear();
            // The items are cleared before this check, so a missing key leaves the ListBox empty.
            if(_variables.ContainsKey(p))
            {
                object obj = _variables[p];
                // List entries are added in their stored order, and the early return skips the
                // string check; a value of any other type adds nothing, unlike GetVariableText,
                // which would fall back to ToString.
                if (obj.GetType() == typeof(List<string>))
                {
                    foreach (string text in ((List<string>)obj))
                    {
                        lb.Items.Add(text);
                    }
                    return;
                }
                else if (obj.GetType() == typeof(string))
                {
                    lb.Items.Add((string)obj);
                }
            }
        }
        /// <summary> Check one of two RadioButtons from _variables[p] </summary> 
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void SelectRadioButton(string p, RadioButton radioButton1, RadioButton radioButton2)
        {
            // Only the exact text "1" checks radioButton1; missing, empty and any other text, such
            // as "0" or "true", check radioButton2.
            if (string.IsNullOrEmpty(GetVariableText(p)))
            {
                radioButton2.Checked = true;
                return;
            }
            else if (GetVariableText(p) == "1")
            {
                radioButton1.Checked = true;
                return;
            }
            else
            {
                radioButton2.Checked = true;
                return;
            }
        }
        /// <summary> Load TextBox value from _variables[p] </summary> 
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void SetTextBoxText(string p, System.Windows.Forms.TextBox textBox)
        {
            // Missing or empty text leaves the TextBox unchanged; otherwise the text passes
            // through UnwrapValue before display.
            if (!string.IsNullOrEmpty(GetVariableText(p)))
            {
                textBox.Text = UnwrapValue(GetVariableText(p));
            }
        }
        /// <summary> Load CheckBox and ComboBox values from variable p </summary> 
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void BindCheckBoxAndComboBox(string p, CheckBox checkBox, ComboBox comboBox)
        {
            // The CheckBox is only ever set to checked here; an empty variable leaves both
            // controls as they were.
            if (!string.IsNullOrEmpty(GetVariableText(p)))
            {
                checkBox.Checked = true;
                comboBox.Text = GetVariableText(p);
            }
        }

        /// <summary> Load CheckBox and DateTimePicker values from variable p </summary> 
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void BindCheckBoxAndDatePicker(string p, CheckBox checkBox, DateTimePicker datePicker)
        {
            DateTime dt;

            // This uses the same exact pattern and current-time fallback as BindDatePicker, and it
            // checks the CheckBox only when the variable is non-empty.
            bool flag = !string.IsNullOrEmpty(GetVariableText(p));
            if (flag)
            {
                checkBox.Checked = true;
                if(DateTime.TryParseExact(GetVariableText(p), "MM/dd/yyyy HH:mm", System.Globalization.DateTimeFormatInfo.InvariantInfo,DateTimeStyles.None, out dt) )
                {
                    datePicker.Value = dt;
                }
                else
                {
                    dt = DateTime.Now;
                    datePicker.Value = dt;
                }
            }
        }
        /// <summary> Load CheckBox and ListBox values from variable p </summary> 
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void BindCheckBoxAndListBox(string p, CheckBox checkBox, ListBox listBox)
        {
            // Assigning ListBox.Text selects the item whose text matches and does not add an item,
            // so a value with no matching line selects nothing.
            bool flag = !string.IsNullOrEmpty(GetVariableText(p));
            if (flag)
            {
                checkBox.Checked = true;
                listBox.Text = GetVariableText(p);
            }
        }
        /// <summary> Load CheckBox and RadioButtons values from variable p </summary> 
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void BindCheckBoxAndRadioButtons(string p, CheckBox checkBox, RadioButton radioButton1, RadioButton radioButton2)
        {
            // Unlike SelectRadioButton, an empty variable here leaves both radio buttons
            // untouched; a non-empty value follows the same rule of "1" for the first button and
            // anything else for the second.
            bool flag = !string.IsNullOrEmpty(GetVariableText(p));
            if (flag)
            {
                checkBox.Checked = true;
                if (GetVariableText(p) == "1")
                {
                    radioButton1.Checked = true;
                    return;
                }
                else
                {
                    radioButton2.Checked = true;
                    return;
                }
            }
        }
        /// <summary> Load CheckBox and RadioButton and TextBox values from variable p </summary> 
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void BindCheckBoxRadioButtonAndTextBox(string p, CheckBox checkBox, RadioButton radioButton, System.Windows.Forms.TextBox tb)
        {
            // The raw variable text is shown here without UnwrapValue, whereas
            // BindCheckBoxAndTextBox and BindRadioButtonAndTextBox apply it.
            if (!string.IsNullOrEmpty(GetVariableText(p)))
            {
                checkBox.Checked = true;
                radioButton.Checked = true;
                tb.Text = GetVariableText(p);
            }
        }

        /// <summary> Load CheckBox and textbox values from variable p </summary> 
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void BindCheckBoxAndTextBox(string p, CheckBox checkBox, System.Windows.Forms.TextBox textBox)
        {
            bool flag = !string.IsNullOrEmpty(GetVariableText(p));
            if (flag)
            {
                checkBox.Checked = true;
                textBox.Text = UnwrapValue(GetVariableText(p));
            }
        }
        /// <summary> Load RadioButton and textbox values from variable p </summary> 
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void BindRadioButtonAndTextBox(string p, RadioButton radioButton, System.Windows.Forms.TextBox textBox)
        {
            // The radio button is checked only when text is present; it is never unchecked here.
            bool flag = !string.IsNullOrEmpty(GetVariableText(p));
            if (flag)
            {
                radioButton.Checked = true;
                textBox.Text = UnwrapValue(GetVariableText(p));
                return;
            }
        }
        #endregion
        #endregion

        #region _variables Data Access Helpers
        /// <summary> Keep only the keys of _variables that start with CommentPrefix</summary> 
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void FilterVariables()
        {
            // The matching entries are collected into a new dictionary instead of removing keys
            // from _variables, because changing a Dictionary while enumerating its Keys throws.
            Dictionary<string, object> dictionary = new Dictionary<string, object>();
            bool flag = _variables != null;
            if (flag)
            {
                foreach (string text in _variables.Keys)
                {
                    // StartsWith(string) compares using the current culture; keys without the
                    // prefix are dropped.
                    bool flag2 = text.StartsWith(CommentPrefix);
                    if (flag2)
                    {
                        dictionary.Add(text, _variables[text]);
                    }
                }
                // The swap happens only when _variables is non-null; afterwards, lookups of
                // dropped keys give "" or an empty list.
                _variables = dictionary;
            }
        }

        /// <summary> Get single string value from _variables[key], does not add key.  </summary> 
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal string GetVariableText(string key)
        {
            // A missing key yields "" rather than null, which is why callers test with
            // string.IsNullOrEmpty.
            bool flag = _variables.ContainsKey(key);
            if (flag)
            {
                object obj = _variables[key];
                bool flag2 = obj.GetType() == typeof(string);
                if (flag2)
                {
                    return (string)obj;
                }
                else if (obj.GetType() == typeof(List<string>)) //Get first string from list
                {
                    // An empty list counts as no value and yields "".
                    if (((List<string>)obj).Count > 0)
                    {
                        return ((List<string>)obj)[0];
                    }
                    return "";
                }
                // Other types fall back to ToString; a stored DateTime, for example, is formatted
                // by the current culture here, whereas GetFormattedVariableText applies a
                // caller-given format.
                return obj.ToString();
            }
            return "";
        }
        /// <summary> Get single string value from _variables[key], dates formatted with format, does not add key.  </summary> 
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal string GetFormattedVariableText(string key, string format)
        {
            bool flag = _variables.ContainsKey(key);
            if (flag)
            {
                object obj = _variables[key];
                if (obj.GetType() == typeof(string))
                {
                    return (string)obj;
                }
                else if (obj.GetType() == typeof(List<string>)) //Get first string from list
                {
                    if (((List<string>)obj).Count > 0)
                    {
                        return ((List<string>)obj)[0];
                    }
                    return "";
                }
                // Only a DateTime gets the format; strings and lists come back as stored, so a
                // date already stored as text is not reformatted.
                if (obj.GetType() == typeof(DateTime)) //Format date
                {
                    DateTime dt = (DateTime)obj;
                    // In a custom pattern such as "MM/dd/yyyy HH:mm", "/" and ":" are replaced by
                    // the current culture's date and time separators.
                    return dt.ToString(format);
                }

                return obj.ToString();
            }
            return "";
        }

        /// <summary> Get list of strings from _variables[key] </summary> 
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal List<string> GetVariableList(string key)
        {
            // Every branch returns a non-null list.
            bool flag = _variables.ContainsKey(key);
            if (flag)
            {
                object obj = _variables[key];
                bool flag2 = obj.GetType() == typeof(string);
                if (flag2)
                {
                    // A single string is wrapped in a new one-item list.
                    return new List<string> { (string)obj };
                }
                else if (obj.GetType() == typeof(List<string>)) {
                    // The stored list itself is returned, not a copy, so a caller that changes it
                    // also changes the _variables entry.
                    return (List<string>)obj;
                }
                return new List<string> { obj.ToString() };
            }
            // A missing key gives a fresh empty list rather than null.
            return new List<string>();
        }

        /// <summary> Wrapper in case we need "p in _variables" logic processed differently  </summary> 
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal bool HasVariable(string key)
        {
            // This tests key presence only: a key holding "" or an empty list still returns true,
            // whereas the binding methods treat such values as absent.
            bool flag = _variables.ContainsKey(key);
            if (flag)
            {
                return true;
            }
            return false;
        }
        #endregion



    }
}
