/*
 * Saves Windows Forms control state as text lines of the form $name="value and puts it back into
 * controls by name. The Add methods append to the shared FunctionLines list, one line per value,
 * and most of them write only when a gating CheckBox or RadioButton is checked or the text is
 * non-empty. The Restore and Load methods look a name up through GetVariableText or the _variables
 * dictionary and then set a selection or text. A combo box and text box pair is stored as one
 * line, split at the first separator.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Forms;
using ExcelDna.Integration;

namespace caldeRa
{
  public partial class caldeRa
  {
    /// <summary>
    /// Joins a combo box's text and a text box's value in one saved line; the restore methods split
    /// at its first occurrence.
    /// </summary>
    private const string ValueSeparator = "|";
    /// <summary>
    /// Stands in for any "|" inside combo text so that the first separator still falls after the
    /// combo part, e.g. combo "A|B" with text "x" is saved as "A¦B|x".
    /// </summary>
    private const string EscapedSeparator = "\u00A6";

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal void AddComboSelectionAndText(string name, ComboBox cb, TextBox tb)
    {
      // Only the text box decides whether a line is written, so a selected combo item with an
      // empty text box saves nothing.
      string value = ReplaceDelimiters(tb.Text);
      if (!string.IsNullOrEmpty(value))
        FunctionLines.Add("$"+name+"=\"" + cb.Text.Replace(ValueSeparator, EscapedSeparator) + ValueSeparator + value);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal void AddCommaSeparatedValues(string name, TextBox tb)
    {
      // Each comma-separated piece becomes its own line under the same name, so "a,b" gives two
      // lines. Pieces are not trimmed, and empty text still yields one line with an empty value.
      string[] values = tb.Text.Split(new char[] { ',' });
      for (int index = 0; index < values.Length; index++)
      {
        FunctionLines.Add("$"+name+"=\"" + values[index]);
      }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal void AddDateValue(string name, DateTimePicker tb)
    {
      // Saved as yyyy-MM-dd, the layout ApplyToControls reads a date picker back from.
      FunctionLines.Add("$"+name+"=\""+ tb.Value.ToString("yyyy-MM-dd"));
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal void AddAllListItems(string name, ListBox lb)
    {
      // Writes every item in list order, whether or not it is selected.
      for(int index = 0; index < lb.Items.Count; index++)
      {
        FunctionLines.Add("$"+name+"=\""+ lb.Items[index].ToString());
      }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal void AddListSelectedItems(string name, ListBox lb)
    {
      int index;
      // Writes only the selected items, so a list with no selection saves nothing.
      for(index = 0; index < lb.SelectedItems.Count; index++)
      {
        FunctionLines.Add("$"+name+"=\""+ lb.SelectedItems[index].ToString());
      }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal void AddCheckedRadioName(string name, RadioButton trueButton, RadioButton falseButton)
    {
      // Only the true case is written, as $name="TRUE" with a closing quote. An unchecked button
      // leaves no line, so a missing name stands for false.
      if (trueButton.Checked) FunctionLines.Add("$"+name+"=\""+ "TRUE" +"\"" );
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal void AddTextValueIfNotEmpty(string name, TextBox tb)
    {
      string value = ReplaceDelimiters(tb.Text);
      if (!string.IsNullOrEmpty(value))
        FunctionLines.Add("$"+name+"=\""+value);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal void AddComboValueIfChecked(string name, CheckBox cb, ComboBox tb)
    {
      // The combo text is written as it is, without the separator escaping or ReplaceDelimiters
      // applied elsewhere.
      if (cb.Checked) FunctionLines.Add("$"+name+"=\""+ tb.Text);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal void AddDateValueIfChecked(string name, CheckBox cb, DateTimePicker tb)
    {
      if (cb.Checked) FunctionLines.Add("$"+name+"=\""+ tb.Value.ToString("yyyy-MM-dd"));
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal void AddListValueIfChecked(string name, CheckBox cb, ListBox lb)
    {
      // ListBox.Text is the text of the currently selected item.
      if (cb.Checked) FunctionLines.Add("$"+name+"=\""+ lb.Text);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal void AddCheckedRadioChoice(string name, CheckBox cb, RadioButton rb1, RadioButton rb2)
    {
      // If the gate box is checked but neither radio button is, nothing is written either.
      if (!cb.Checked) return;
      if (rb1.Checked) FunctionLines.Add("$"+name+"=\""+ "TRUE" +"\"");
      else { if (rb2.Checked) FunctionLines.Add("$"+name+"=\""+ "FALSE" +"\""); }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal void AddRadioTextValue(string name, CheckBox cb, RadioButton rb, TextBox tb )
    {
      // Both the gate check box and the radio button must be checked, and the text is saved raw,
      // even when empty.
      if (cb.Checked) { if (rb.Checked)   FunctionLines.Add("$"+name+"=\""+ tb.Text );  }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal void AddCheckedTextValue(string name, CheckBox cb, TextBox tb)
    {
      // Unlike AddTextValueIfNotEmpty, a checked box saves the value even when it is empty.
      if (cb.Checked)
      {
        string value = ReplaceDelimiters(tb.Text);
        FunctionLines.Add("$"+name+"=\""+value);
      }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal void AddRadioCheckedText(string name, RadioButton rb, TextBox tb)
    {
      if (rb.Checked)
      {
        string value = ReplaceDelimiters(tb.Text);
        FunctionLines.Add("$"+name+"=\""+value);
      }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal void RestoreCheckBoxState(string name, CheckBox checkBox)
    {
      // This only ever checks the box. A missing or empty value leaves a box that is already
      // checked as it is.
      if (!string.IsNullOrEmpty( GetVariableText(name))) {checkBox.Checked = true;}
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal void RestoreComboSelection(string name, ComboBox cb)
    {
      string value = GetVariableText(name);
      if (string.IsNullOrEmpty(value)) return;
      // Selects the first item whose ToString equals the value exactly, which is case-sensitive.
      // If nothing matches, the current selection stays.
      for (int index = 0; index < cb.Items.Count; index++)
      {
        if (string.Equals(cb.Items[index].ToString(), value))
        {
          cb.SelectedIndex = index;
          return;
        }
      }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal void RestoreComboValueFromDictionary(string name, ComboBox cb, Dictionary<string,string> values)
    {
      // A null dictionary or a value that is not one of its keys leaves the combo untouched.
      // Otherwise it selects through SelectedValue.
      if (string.IsNullOrEmpty( GetVariableText(name)) ) {return;}
      string value = GetVariableText(name);
      if (values!=null && values.ContainsKey(value))
        { cb.SelectedValue = value; }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal void RestoreComboSelectionsFromText(string name, ComboBox cb, TextBox tb)
    {
      string value = GetVariableText(name);
      if (string.IsNullOrEmpty(value)) return;
      // A value without a separator is skipped completely, so the text box keeps its current text
      // too.
      if (!value.Contains(ValueSeparator)) return;

      // Splits at the first separator only: "Red|a|b" gives combo text "Red" and text "a|b".
      int position = value.IndexOf(ValueSeparator);
      string comboText = value.Substring(0, position);
      string text = value.Substring(position + 1);

      for (int index = 0; index < cb.Items.Count; index++)
      {
        if (string.Equals(cb.Items[index].ToString(), comboText))
        {
          cb.SelectedIndex = index;
          break;
        }
      }
      // The text box is set even when no combo item matched.
      tb.Text = text;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal void RestoreComboSelectionsFromList(string name, ComboBox cb, TextBox tb)
    {
      string value = GetVariableText(name);
      if (string.IsNullOrEmpty(value)) return;
      if (!value.Contains(ValueSeparator)) return;

      int position = value.IndexOf(ValueSeparator);
      string comboText = value.Substring(0, position);
      string text = value.Substring(position + 1);

      for (int index = 0; index < cb.Items.Count; index++)
      {
        // Turns the escaped bar back into "|" before comparing, so a saved "A¦B" matches the item
        // "A|B".
        if (string.Equals(cb.Items[index].ToString(), comboText.Replace(EscapedSeparator, ValueSeparator)))
        {
          cb.SelectedIndex = index;
          break;
        }
      }
      tb.Text = text;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal void RestoreComboByKeyValue(string name, ComboBox cb)
    {
      string value = GetVariableText(name);
      if (string.IsNullOrEmpty(value)) return;

      for (int index = 0; index < cb.Items.Count; index++)
      {
        // Every item must be a KeyValuePair<string,string>, or the cast throws. Matching is on
        // Value, not Key, and the first match wins.
        KeyValuePair <string, string> item = (KeyValuePair <string, string>)cb.Items[index];
        if (string.Equals(item.Value, value))
        {
          cb.SelectedIndex = index;
          return;
        }
      }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal void LoadTextFromVariables(string name, TextBox tb)
    {
      // An unknown name leaves the text box unchanged.
      if (!_variables.ContainsKey(name)) return;
      object stored = _variables[name];

      // The exact runtime type is checked: a string is used directly, a List<string> is joined
      // with commas, and any other type is ignored.
      if (stored.GetType() == typeof(string))
      {
        tb.Text = (string)stored;
        return;
      }

      if (stored.GetType() == typeof(List<string>))
      {
        // Joins with commas, the reverse of AddCommaSeparatedValues: ["a","b"] becomes "a,b".
        StringBuilder sb = new StringBuilder();
        foreach (string s in (List<string>)stored)
        {
          if (sb.Length > 0)
            sb.Append(',');
          sb.Append(s);
        }
        tb.Text = sb.ToString();
      }
    }
  }
}
