using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;

namespace caldeRa;

internal partial class ConnectorForm : Form
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void BuildFunction(string tag)
    {
        // FunctionLines is rebuilt from scratch on every call, so lines from an earlier attempt never
        // leak into this one.
        connector.FunctionLines.Clear();
        connector.FunctionLines.Add(GetString(53496));

        if (caldeRa.IsNullOrEmpty(caldeRa.GetControlText(itemKeys)))
        {
            if (caldeRa.StringEquals(caldeRa.GetControlText(comboBox), GetString(654)))
                connector.FunctionLines.Add(GetString(53596));
            else
                connector.FunctionLines.Add(GetString(46570) + connector.AccountId);
        }
        else
        {
            connector.FunctionLines.Add(GetString(53540));
            connector.FunctionLines.Add(GetString(46570) + CallGetItemByName(connector, caldeRa.GetControlText(itemKeys)));
        }

        if (!caldeRa.IsNullOrEmpty(caldeRa.GetControlText(keyNames)))
        {
            string keyName = (string)CallGetItemByName(connector, caldeRa.GetControlText(keyNames));
            // A key name equal to this value loses its first three characters before it is
            // written.
            if (caldeRa.StringEquals(keyName, GetString(13064)))
                keyName = keyName.Substring(3);

            connector.FunctionLines.Add(GetString(53626));
            connector.FunctionLines.Add(GetString(46742) + keyName);
            connector.FunctionLines.Add(GetString(53676) + selectedPropertyLevel);
        }
        else
        {
            if (caldeRa.StringEquals(selectedAccountId, GetString(654)))
            {
                connector.FunctionLines.Add(GetString(53724));
            }
            else
            {
                connector.FunctionLines.Add(GetString(53766) + selectedAccountName);
                connector.FunctionLines.Add(GetString(46660) + selectedAccountId);
            }

            if (caldeRa.StringEquals(selectedPropertyId, GetString(654)))
            {
                connector.FunctionLines.Add(GetString(53810));
            }
            else
            {
                connector.FunctionLines.Add(GetString(53854) + selectedPropertyName);
                connector.FunctionLines.Add(GetString(46700) + selectedPropertyId);
                connector.FunctionLines.Add(GetString(53676) + selectedPropertyLevel);
            }

            if (caldeRa.StringEquals(selectedProfileId, GetString(654)))
            {
                connector.FunctionLines.Add(GetString(53900));
            }
            else
            {
                connector.FunctionLines.Add(GetString(53936) + selectedProfileName);
                connector.FunctionLines.Add(GetString(46742) + selectedProfileId);
            }
        }

        // With nothing selected, selectedQueueKey falls back to the same string the other branches compare
        // against, so the first branch below handles that case.
        if (GetSelectedIndex(pendingQueue) <= -1)
        {
            selectedQueueKey = GetString(654);
        }
        else
        {
            KeyValuePair<string, string> selectedEntry = (KeyValuePair<string, string>)GetSelectedItem(pendingQueue);
            selectedQueueKey = selectedEntry.Key;
        }

        if (caldeRa.StringEquals(selectedQueueKey, GetString(654)))
        {
            connector.FunctionLines.Add(GetString(53974));
        }
        else if (GetSelectedIndex(pendingQueue) != 1)
        {
            connector.FunctionLines.Add(GetString(47128) + selectedQueueKey);
        }
        else
        {
            connector.FunctionLines.Add(GetString(54016));
            foreach (string line in outputLines)
                connector.FunctionLines.Add(line);
        }

        StringBuilder aliasKeys = new StringBuilder();
        StringBuilder parameterKeys = new StringBuilder();
        List<string> knownValues = new List<string>();

        // A non-pair item in the include list ends the method at once, leaving FunctionLines half built
        // and DialogResult unset, so the dialog stays open.
        foreach (object item in GetItems(includeList))
        {
            if (item.GetType() != typeof(KeyValuePair<string, string>))
                return;

            KeyValuePair<string, string> entry = (KeyValuePair<string, string>)item;
            // Every pair is checked against every cached detail; a name that matches several
            // details in the group adds one line and one known value for each.
            HitDetails[] details = (HitDetails[])cachedArray;
            for (int index = 0; index < details.Length; index++)
            {
                HitDetails detail = details[index];
                if (!caldeRa.StringEquals(GetFieldId(detail), entry.Key))
                    continue;
                if (!caldeRa.StringEquals(GetFieldType(detail), GetString(54072)))
                    continue;

                // The separator goes in only before the second and later keys, so "a" then "b"
                // gives "a" + separator + "b" with none at the ends.
                if (parameterKeys.Length > 0)
                    parameterKeys.Append(GetString(1332));
                parameterKeys.Append(entry.Key);

                // In PRO mode a stored parameter wins over the detail's own value, and only the
                // text before its first separator is kept, so a stored "x" + separator + "y"
                // yields "x".
                if (PRO && connector.Parameters.ContainsKey((string)GetFieldId(detail)))
                {
                    string parameterValue = connector.Parameters[(string)GetFieldId(detail)];
                    if (parameterValue.Contains(GetString(1332)))
                        parameterValue = parameterValue.Substring(0, parameterValue.IndexOf(GetString(1332)));
                    // knownValues collects every value written here and in the alias loop below;
                    // the extra-list check further down depends on both loops running first.
                    knownValues.Add(parameterValue);
                    connector.FunctionLines.Add(GetString(54078) + GetFieldId(detail) + GetString(1332) + parameterValue);
                }
                else
                {
                    knownValues.Add((string)GetFieldName(detail));
                    connector.FunctionLines.Add(GetString(54078) + GetFieldId(detail) + GetString(1332) + GetFieldName(detail));
                }
            }
        }

        if (parameterKeys.Length > 0)
            connector.FunctionLines.Add(GetString(46942) + parameterKeys.ToString());

        // Same shape as the include loop, but it matches the other group and reads the alias
        // store; a non-pair item again returns before OK is set.
        foreach (object item in GetItems(accountList))
        {
            if (item.GetType() != typeof(KeyValuePair<string, string>))
                return;

            KeyValuePair<string, string> entry = (KeyValuePair<string, string>)item;
            HitDetails[] details = (HitDetails[])cachedArray;
            for (int index = 0; index < details.Length; index++)
            {
                HitDetails detail = details[index];
                if (!caldeRa.StringEquals(GetFieldId(detail), entry.Key))
                    continue;
                if (!caldeRa.StringEquals(GetFieldType(detail), GetString(1214)))
                    continue;

                if (aliasKeys.Length > 0)
                    aliasKeys.Append(GetString(1332));
                aliasKeys.Append(entry.Key);

                if (PRO && connector.Aliases.ContainsKey((string)GetFieldId(detail)))
                {
                    string aliasValue = connector.Aliases[(string)GetFieldId(detail)];
                    if (aliasValue.Contains(GetString(1332)))
                        aliasValue = aliasValue.Substring(0, aliasValue.IndexOf(GetString(1332)));
                    knownValues.Add(aliasValue);
                    connector.FunctionLines.Add(GetString(54078) + GetFieldId(detail) + GetString(1332) + aliasValue);
                }
                else
                {
                    knownValues.Add((string)GetFieldName(detail));
                    connector.FunctionLines.Add(GetString(54078) + GetFieldId(detail) + GetString(1332) + GetFieldName(detail));
                }
            }
        }

        if (PRO && GetSelectedIndex(filterList) > 0)
        {
            KeyValuePair<string, string> filterEntry = (KeyValuePair<string, string>)GetSelectedItem(filterList);
            connector.FunctionLines.Add(GetString(54108) + filterEntry.Key);
        }

        // Unlike the parameter line, this line is always added, even when no alias key matched and
        // the list after it is empty.
        connector.FunctionLines.Add(GetString(47032) + aliasKeys.ToString());

        if (caldeRa.IsCheckBoxChecked(viewCheckBox))
            connector.FunctionLines.Add(GetString(54136) + caldeRa.GetControlText(segmentBox));

        if (caldeRa.IsCheckBoxChecked(eventCheckBox))
        {
            if (caldeRa.IsRadioChecked(eventOptionRadio))
                SaveOption(connector, GetString(660), optionValueOne);
            else if (caldeRa.IsRadioChecked(eventFlagRadio))
                SaveFlag(connector, GetString(682), flagValueOne);
            else if (caldeRa.IsRadioChecked(eventCheckRadio))
                SaveCheck(connector, GetString(700), checkValueOne);
        }

        if (caldeRa.IsCheckBoxChecked(profileCheckBox))
        {
            SaveCheck(connector, GetString(1144), logCheckBox);
            SaveFlag(connector, GetString(1176), trackTextBox);
        }

        if (caldeRa.IsCheckBoxChecked(pageCheckBox))
        {
            if (caldeRa.IsRadioChecked(pageOptionRadio))
                SaveOption(connector, GetString(1074), optionValueTwo);
            else if (caldeRa.IsRadioChecked(pageFlagRadio))
                SaveFlag(connector, GetString(1092), flagValueTwo);
            else if (caldeRa.IsRadioChecked(pageCheckRadio))
                SaveCheck(connector, GetString(1106), checkValueTwo);
        }

        if (caldeRa.IsNullOrEmpty(caldeRa.GetControlText(pendingQueue2)))
        {
            SaveList(connector, GetString(2954), itemsList);
        }
        else
        {
            string pendingName = (string)CallGetItemByName(connector, caldeRa.GetControlText(pendingQueue2));
            connector.FunctionLines.Add(GetString(54162) + pendingName);
        }

        // Only the text after the first marker is compared, so an entry of "label" + marker +
        // "value" is checked as "value"; entries without the marker are compared whole.
        for (int listIndex = 0; listIndex < caldeRa.GetObjectCount(caldeRa.GetListBoxItems(extraList)); listIndex++)
        {
            string listItem = caldeRa.GetListItem(caldeRa.GetListBoxItems(extraList), listIndex) as string;
            if (listItem != null && listItem.Contains(GetString(608)))
                listItem = listItem.Substring(listItem.IndexOf(GetString(608)) + 1);

            // An entry with no matching known value shows a message and returns before
            // DialogResult is set, so the dialog stays open and FunctionLines stays partial.
            if (!knownValues.Contains(listItem))
            {
                caldeRa.ShowMessage(GetString(54208) + listItem, "");
                return;
            }
        }

        // The extra list is saved only once every entry has passed the check above.
        SaveList(connector, GetString(2970), extraList);

        if (caldeRa.IsStringNotEqual(caldeRa.GetControlText(limitBox), GetString(13134)))
            connector.FunctionLines.Add(GetString(48216) + caldeRa.GetControlText(limitBox));

        SavePair(connector, GetString(2986), rangeStartSeven, rangeEndSeven);
        SavePair(connector, GetString(3020), rangeStartTwo, rangeEndTwo);
        SavePair(connector, GetString(3048), rangeStartFour, rangeEndFour);
        SavePair(connector, GetString(3082), rangeStartOne, rangeEndOne);
        SavePair(connector, GetString(3112), rangeStartThree, rangeEndThree);
        SaveText(connector, GetString(10024), textValueTwo);
        SaveText(connector, GetString(3208), textValueOne);
        SaveText(connector, GetString(3236), textValueThree);
        // Both of these pairs share one end control, so changing it affects two saved ranges.
        SavePair(connector, GetString(3148), rangeStartSix, rangeEndShared);
        SavePair(connector, GetString(3180), rangeStartFive, rangeEndShared);

        // The closing line differs between PRO and free builds; every earlier line must already be
        // in place when it is added.
        if (PRO)
            connector.FunctionLines.Add(GetString(54306));
        else
            connector.FunctionLines.Add(GetString(49432));

        // OK is reached only when every item was a pair and every extra entry matched, so closing
        // with OK means FunctionLines is complete.
        DialogResult = DialogResult.OK;
    }
}
