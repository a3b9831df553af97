using caldeRa;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
namespace caldeRa
{
    internal partial class ConnectorForm : System.Windows.Forms.Form
    {
        private object connector;
        private SortedList<string, string> parameters;
        private SortedList<string, string> secondaryParameters;
        private SortedList<string, string> additionalParameters;
        private List<string> keys;
        private SortedList<string, string> sortedParameters;
        private List<string> outputLines;
        private bool PRO;
        private bool hasPendingChanges;
        private object firstPart;
        private object secondPart;
        private object accountSettings;
        private object groupLabel;
        private object sectionLabel;
        private object sectionType;
        private object itemValue;
        private object selectedItem;
        private object skipKey;
        private bool isLoaded;
        private object lastSelection;
        private object cachedArray;
        private object currentSession;
        private object components;
        private object tabControl;
        private object tabPage1;
        private object control1;
        private object control2;
        private object control3;
        private object includeList;
        private object resultTarget;
        private object tabPage2;
        private object tabPage3;
        private object control4;
        private object saveButton2;
        private object control5;
        private object control6;
        private object control7;
        private object control8;
        private object cancelButton;
        private object control9;
        private object addButton;
        private object isProfileSelected;
        private object eventCheckBox;
        private object enableCheckBox;
        private object hintLabelOne;
        private object hintLabelTwo;
        private object hintLabelThree;
        private object control10;
        private object control11;
        private object control12;
        private object saveCheckBox;
        private object hintLabelFour;
        private object hintLabelFive;
        private object hintLabelSix;
        private object control13;
        private object control14;
        private object control15;
        private object trackCheckBox;
        private object logCheckBox;
        private object isViewSelected;
        private object control16;
        private object control17;
        private object itemsList;
        private object tabPage4;
        private object control18;
        private object control19;
        private object tabPage5;
        private object control20;
        private object comboBox;
        private object firstCounter;
        private object control21;
        private object accountList;
        private object progressPanel;
        private object errorPanel;
        private object deleteButton;
        private object saveButton;
        private object control22;
        private object control23;
        private object control24;
        private object control25;
        private object control26;
        private object control27;
        private object control28;
        private object control29;
        private object control30;
        private object firstText;
        private object tabPage6;
        private object control31;
        private object tabPage7;
        private object control32;
        private object control33;
        private object control34;
        private object control35;
        private object control36;
        private object control37;
        private object control38;
        private object control39;
        private object control40;
        private object control41;
        private object control42;
        private object control43;
        private object control44;
        private object control45;
        private object control46;
        private object control47;
        private object control48;
        private object control49;
        private object control50;
        private object control51;
        private object control52;
        private object titleLabel;
        private object control53;
        private object control54;
        private object control55;
        private object control56;
        private object control57;
        private object errorLog;
        private object control58;
        private object keyNames;
        private object trackingLabel;
        private object control59;
        private object itemKeys;
        private object control60;
        private object filterList;
        private object control61;
        private object control62;
        private object control63;
        private object control64;
        private object control65;
        private object control66;
        private object control67;
        private object control68;
        private object control69;
        private object secondText;
        private object control70;
        private object control71;
        private object control72;
        private object control73;
        private object control74;
        private object outputBox;
        private object headerPairs;
        private object control75;
        private object thirdInput;
        private object secondInput;
        private object firstInput;
        private object thirdOption;
        private object secondOption;
        private object firstOption;
        private object control76;
        private object control77;
        private object control78;
        private object control79;
        private object pendingQueue;
        private object reportOutput;
        private object counter;
        private object control80;
        private object configuration;
        private object control81;
        private object control82;
        private object control83;
        private object control84;
        private object control85;
        private object control86;
        private object control87;
        private object control88;
        private object control89;
        private object control90;
        private object enabledFlag;
        private object control91;
        private object statusControl;
        private object control92;
        private object control93;
        private object control94;
        private object pendingQueue2;
        private object control95;
        private object control96;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal ConnectorForm(caldeRa altevel, List<string> columns)
        {
            parameters = new SortedList<string, string>();
            secondaryParameters = new SortedList<string, string>();
            additionalParameters = new SortedList<string, string>();
            keys = new List<string>();
            sortedParameters = new SortedList<string, string>();
            outputLines = new List<string>();
            firstPart = LiteralTable.StringResources.GetString(654);
            secondPart = LiteralTable.StringResources.GetString(654);
            accountSettings = LiteralTable.StringResources.GetString(654);
            groupLabel = "";
            sectionLabel = "";
            sectionType = "";
            itemValue = "";
            selectedItem = LiteralTable.StringResources.GetString(53198);
            skipKey = LiteralTable.StringResources.GetString(654);
            lastSelection = string.Empty;
            connector = altevel;
            InitializeComponent();
            // When columns are passed in, the connector keeps that same list, so GetFunction later
            // hands back these entries. A null argument is replaced with an empty list, which
            // means Columns2 is never null once this constructor returns.
            if (columns != null)
            {
                ((caldeRa)connector).Columns2 = columns;
                // Returning early here stops the empty-list assignment below from overwriting the
                // columns that were just supplied.
                return;
            }
            ((caldeRa)connector).Columns2 = new List<string>();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnConnectClick(object sender, EventArgs e)
        {
            // isLoaded stays true only while Connect runs, which gives handlers fired during the
            // load a flag to check. It is cleared right after Connect returns.
            isLoaded = true;
            SetControlText(control10, LiteralTable.StringResources.GetString(714));
            SetControlText(trackCheckBox, LiteralTable.StringResources.GetString(1226));
            SetControlText(control13, LiteralTable.StringResources.GetString(714));
            SetControlText(control9, LiteralTable.StringResources.GetString(3612));
            Connect(connector);
            isLoaded = false;
            // The filter controls are enabled only when PRO is set, so a free session sees them
            // disabled after connecting.
            SetControlEnabled(filterList, PRO);
            SetControlEnabled(control60, PRO);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RefreshFunctionList(object sender, EventArgs e)
        {
            // DoEvents lets the wait cursor repaint before ListKeys blocks the UI thread.
            SetWaitCursor(this, true);
            DoEvents();
            List<string> allKeys = ((caldeRa)connector).ListKeys();
            // An empty key list ends the dialog: the user is shown a message and then the form
            // closes. The cursor is reset before the message so the box does not appear under a
            // wait cursor.
            if (GetCount(allKeys) == 0)
            {
                SetWaitCursor(this, false);
                DoEvents();
                ShowMessage(LiteralTable.StringResources.GetString(46226), LiteralTable.StringResources.GetString(46362));
                CloseForm(this);
                SetWaitCursor(this, false);
                return;
            }
            List<string> functions = new List<string>();
            // Any key containing one of the five excluded markers is skipped, and the rest become
            // the profile choices. Order matters for the selection below: if several keys match,
            // the last matching key wins, because each match overwrites the selection.
            foreach (string key in allKeys)
            {
                if (ContainsText(key, LiteralTable.StringResources.GetString(1726)))
                {
                    continue;
                }
                if (ContainsText(key, LiteralTable.StringResources.GetString(1746)))
                {
                    continue;
                }
                if (ContainsText(key, LiteralTable.StringResources.GetString(1776)))
                {
                    continue;
                }
                if (ContainsText(key, LiteralTable.StringResources.GetString(1814)))
                {
                    continue;
                }
                if (ContainsText(key, LiteralTable.StringResources.GetString(1834)))
                {
                    continue;
                }
                functions.Add(key);
                if (MatchesText(key, LiteralTable.StringResources.GetString(654)))
                {
                    // The stored selection drops the first character of the matching key. For a
                    // key "xABC" the selection becomes "ABC".
                    SetConnectorSelection(connector, Substring(key, 1));
                }
            }
            // A fallback selection is used when no kept key matched, so the connector never holds
            // an empty selection when the tracking parameters are built.
            if (IsEmpty(GetConnectorSelection(connector)))
            {
                SetConnectorSelection(connector, LiteralTable.StringResources.GetString(654));
            }
            BuildTrackingParameters();
            PopulateProfileCombo(functions);
            // The filter list is rebuilt only in PRO mode. An empty-key entry is put at index 0,
            // so selecting index 0 always picks that leading entry rather than a real filter.
            if (PRO)
            {
                ClearItems(GetItems(filterList));
                AddItem(GetItems(filterList), (object)new KeyValuePair<string, string>("", (string)LiteralTable.StringResources.GetString(53226)));
                // The explicit enumerator with Dispose in finally mirrors what foreach does for
                // includeList's items.
                IEnumerator enumerator = (IEnumerator)GetEnumerator(GetListItems(includeList));
                try
                {
                    while (enumerator.MoveNext())
                    {
                        KeyValuePair<string, string> entry = (KeyValuePair<string, string>)enumerator.Current;
                        AddItem(GetItems(filterList), (object)entry);
                    }
                }
                finally
                {
                    IDisposable disposable = enumerator as IDisposable;
                    if (disposable != null)
                    {
                        disposable.Dispose();
                    }
                }
                SetDisplayMember(filterList, LiteralTable.StringResources.GetString(51064));
                SetValueMember(filterList, LiteralTable.StringResources.GetString(51054));
                SetSelectedIndex(filterList, 0);
            }
            // When the form was opened with existing columns, the saved configuration is applied
            // and committed at once. In that case the default combo selection below is skipped.
            if (((caldeRa)connector).Columns2 != null && GetCount(((caldeRa)connector).Columns2) > 0)
            {
                ApplyConfiguration();
                CommitSettings();
                SetWaitCursor(this, false);
                return;
            }
            // The first profile is chosen as a default so the combo never stays unselected when it
            // has items. The loop that follows then moves to the entry matching selectedItem, if
            // one is present.
            if (GetSelectedIndex(comboBox) == -1 && GetItemCount(GetItems(comboBox)) > 0)
            {
                SetSelectedIndex(comboBox, 0);
            }
            // There is no break, so if several entries match, the last match is the one left
            // selected.
            for (int index = 0; index < GetItemCount(GetItems(comboBox)); index++)
            {
                if (AreEqual(GetItemAt(GetItems(comboBox), index).ToString(), selectedItem))
                {
                    SetSelectedIndex(comboBox, index);
                }
            }
            SetWaitCursor(this, false);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal ConnectorForm()
        {
            parameters = new SortedList<string, string>();
            secondaryParameters = new SortedList<string, string>();
            additionalParameters = new SortedList<string, string>();
            keys = new List<string>();
            sortedParameters = new SortedList<string, string>();
            outputLines = new List<string>();
            firstPart = LiteralTable.StringResources.GetString(654);
            secondPart = LiteralTable.StringResources.GetString(654);
            accountSettings = LiteralTable.StringResources.GetString(654);
            groupLabel = "";
            sectionLabel = "";
            sectionType = "";
            itemValue = "";
            selectedItem = LiteralTable.StringResources.GetString(53198);
            skipKey = LiteralTable.StringResources.GetString(654);
            lastSelection = string.Empty;
            InitializeComponent();
            CloseForm(this);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal List<string> GetFunction()
        {
            List<string> functions = new List<string>();
            if (((caldeRa)connector).Columns2 != null && ((caldeRa)connector).Columns2.Count > 0)
            {
                foreach (string c in ((caldeRa)connector).Columns2)
                {
                    functions.Add(c);
                }
            }
            return functions;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SetProMode(bool isPro)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SelectTabPage(TabControl tc, TabPage tp)
        {
            for (int index = GetCollectionCount(GetTabPages(tc)) - 1; index >= 0; index--)
            {
                RemovePageAt(GetTabPages(tc), index);
            }
            AddPage(GetControls(tc), tp);
            SetPageName(tp, LiteralTable.StringResources.GetString(38838));
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnFieldValidating(object sender, EventArgs e)
        {
            string name = GetControlName((System.Windows.Forms.Control)sender).ToString();
            if (EqualsText(name, LiteralTable.StringResources.GetString(37784)))
            {
                CloseForm(this);
                return;
            }
            if (EqualsText(name, LiteralTable.StringResources.GetString(37800)))
            {
                // The help topic follows the current tab. Any tab not listed falls back to a
                // general topic.
                string topic;
                if (GetSelectedTab(tabControl) == tabPage4)
                {
                    topic = (string)LiteralTable.StringResources.GetString(53242);
                }
                else if (GetSelectedTab(tabControl) == tabPage1)
                {
                    topic = (string)LiteralTable.StringResources.GetString(53272);
                }
                else if (GetSelectedTab(tabControl) == tabPage2)
                {
                    topic = (string)LiteralTable.StringResources.GetString(53304);
                }
                else if (GetSelectedTab(tabControl) == tabPage3)
                {
                    topic = (string)LiteralTable.StringResources.GetString(53338);
                }
                else if (GetSelectedTab(tabControl) == tabPage5)
                {
                    topic = (string)LiteralTable.StringResources.GetString(53368);
                }
                else if (GetSelectedTab(tabControl) == tabPage6)
                {
                    topic = (string)LiteralTable.StringResources.GetString(53396);
                }
                else if (GetSelectedTab(tabControl) == tabPage7)
                {
                    topic = (string)LiteralTable.StringResources.GetString(53432);
                }
                else
                {
                    topic = (string)LiteralTable.StringResources.GetString(53466);
                }
                ShowForm(new BrowserForm(topic, (string)GetConnectorName(connector)));
                return;
            }
            // A navigation check runs here. With no accounts loaded, the user is sent back to the
            // first tab.
            if (MatchesText(name, LiteralTable.StringResources.GetString(53484)))
            {
                if (GetListCount(GetListItems(accountList)) == 0)
                {
                    SetSelectedTab(tabControl, tabPage1);
                    return;
                }
                // The user stays on the current page if the view option is checked or if any two
                // of the add, profile and event options are both checked. Otherwise the user is
                // moved to tabPage3.
                if (IsChecked(isViewSelected))
                {
                    return;
                }
                if (IsChecked(addButton) && IsChecked(isProfileSelected))
                {
                    return;
                }
                if (IsChecked(addButton) && IsChecked(eventCheckBox))
                {
                    return;
                }
                if (IsChecked(isProfileSelected) && IsChecked(eventCheckBox))
                {
                    return;
                }
                SetSelectedTab(tabControl, tabPage3);
                return;
            }
            if (MatchesText(name, LiteralTable.StringResources.GetString(37864)))
            {
                BuildTagOutput(name);
            }
        }
    }
}
