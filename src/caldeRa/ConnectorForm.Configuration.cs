using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace caldeRa {
    internal partial class ConnectorForm : System.Windows.Forms.Form {
        /// <summary>
        /// Runs from Load while isLoading is set. The limit box starts at the value BuildFunction
        /// treats as untouched, so no limit line is written unless the user changes it.
        /// </summary>
        private void Connect(object connector)
        {
            caldeRa.SetControlText(limitBox, GetString(13134));
        }

        /// <summary>
        /// Restores a saved function: the entries the Save* helpers wrote are read back into
        /// _variables (a repeated name becomes a List&lt;string&gt;), then each control is
        /// filled from its name. These pairs must match the Save* calls in BuildFunction one for one.
        /// </summary>
        private void ApplyConfiguration()
        {
            foreach (string line in connector.FunctionLines)
            {
                // The three shapes written by caldeRa's writers: "$name=\"value" (AddAllListItems),
                // "\"name\":value" (AddCheckBoxStatement) and "A" + name + "B" + value (CollectControls).
                int split;
                int skip;
                if (line.StartsWith("$") && line.Contains("=\""))
                {
                    split = line.IndexOf("=\"");
                    skip = 2;
                }
                else if (line.StartsWith("\"") && line.Contains("\":"))
                {
                    split = line.IndexOf("\":");
                    skip = 2;
                }
                else if (line.StartsWith("A") && line.IndexOf("B", 1) > 0)
                {
                    split = line.IndexOf("B", 1);
                    skip = 1;
                }
                else
                {
                    continue;
                }
                string name = line.Substring(1, split - 1);
                string value = line.Substring(split + skip);
                if (!connector._variables.ContainsKey(name))
                {
                    connector._variables.Add(name, value);
                    continue;
                }
                object existing = connector._variables[name];
                List<string> values = existing.GetType() == typeof(List<string>) ? new List<string>((List<string>)existing) : new List<string> { existing.ToString() };
                values.Add(value);
                connector._variables[name] = values;
            }

            connector.ApplyToControls(GetString(660), null, optionValueOne);
            connector.ApplyToControls(GetString(682), null, flagValueOne);
            connector.RestoreCheckBoxState(GetString(700), checkValueOne);
            connector.RestoreCheckBoxState(GetString(1144), logCheckBox);
            connector.ApplyToControls(GetString(1176), null, trackTextBox);
            connector.ApplyToControls(GetString(1074), null, optionValueTwo);
            connector.ApplyToControls(GetString(1092), null, flagValueTwo);
            connector.RestoreCheckBoxState(GetString(1106), checkValueTwo);
            connector.FillListBox(GetString(2954), itemsList);
            connector.FillListBox(GetString(2970), extraList);
            connector.ApplyToControls(GetString(2986), rangeStartSeven, rangeEndSeven);
            connector.ApplyToControls(GetString(3020), rangeStartTwo, rangeEndTwo);
            connector.ApplyToControls(GetString(3048), rangeStartFour, rangeEndFour);
            connector.ApplyToControls(GetString(3082), rangeStartOne, rangeEndOne);
            connector.ApplyToControls(GetString(3112), rangeStartThree, rangeEndThree);
            connector.ApplyToControls(GetString(10024), null, textValueTwo);
            connector.ApplyToControls(GetString(3208), null, textValueOne);
            connector.ApplyToControls(GetString(3236), null, textValueThree);
            connector.ApplyToControls(GetString(3148), rangeStartSix, rangeEndShared);
            connector.ApplyToControls(GetString(3180), rangeStartFive, rangeEndShared);
        }

        // The Save* helpers write one control's value into FunctionLines through caldeRa's writers.
        private static void SaveOption(object connector, object name, object control) => ((caldeRa)connector).CollectControls((string)name, null, control);
        private static void SaveFlag(object connector, object name, object control) => ((caldeRa)connector).CollectControls((string)name, null, control);
        private static void SaveText(object connector, object name, object control) => ((caldeRa)connector).CollectControls((string)name, null, control);
        private static void SaveCheck(object connector, object name, object control) => ((caldeRa)connector).AddCheckBoxStatement((string)name, (CheckBox)control);
        private static void SaveList(object connector, object name, object control) => ((caldeRa)connector).AddAllListItems((string)name, (ListBox)control);
        private static void SavePair(object connector, object name, object condition, object control) => ((caldeRa)connector).CollectControls((string)name, condition, control);

        private string GetTitleText() => Text;
        private string GetHintText() => reportOutput.Text;

        // HitDetails under the names LoadFieldList gives them: Id, Type, Name.
        private static object GetFieldId(object hit) => ((HitDetails)hit).Id;
        private static object GetFieldType(object hit) => ((HitDetails)hit).Type;
        private static object GetFieldName(object hit) => ((HitDetails)hit).Name;

        private static IList GetItems(object listBox) => ((ListBox)listBox).Items;
        private static object GetEnumerator(object items) => ((IEnumerable)items).GetEnumerator();
        private static int GetSelectedIndex(object listControl) => ((ListControl)listControl).SelectedIndex;
        private static object GetSelectedItem(object listControl) => listControl is ComboBox ? ((ComboBox)listControl).SelectedItem : ((ListBox)listControl).SelectedItem;
        private static void SetDisplayMember(object listControl, object member) => ((ListControl)listControl).DisplayMember = (string)member;
        private static void SetValueMember(object listControl, object member) => ((ListControl)listControl).ValueMember = (string)member;
        private static void SetWaitCursor(object form, bool value) => ((Form)form).UseWaitCursor = value;
        private static object GetSelectedTab(object tabControl) => ((TabControl)tabControl).SelectedTab;
        private static void SetSelectedTab(object tabControl, object tabPage) => ((TabControl)tabControl).SelectedTab = (TabPage)tabPage;
        private static object GetTabPages(object tabControl) => ((TabControl)tabControl).TabPages;
        private static int GetCollectionCount(object collection) => ((ICollection)collection).Count;
        private static void RemovePageAt(object tabPages, int index) => ((TabControl.TabPageCollection)tabPages).RemoveAt(index);
    }
}
