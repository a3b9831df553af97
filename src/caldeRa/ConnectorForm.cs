/*
 * Runs a tabbed settings dialog for a caldeRa connector. The main constructor stores the connector
 * and gives it a FunctionLines list. On load, the form fills default texts and calls Connect. On
 * first show, it reads the connector's keys, filters them, sets AccountId and fills the combo and
 * filter lists. When FunctionLines already holds entries, the Shown handler reapplies them through
 * ApplyConfiguration and CommitSettings instead of picking a default combo item. Clicks are routed
 * by control name to close the form, open a BrowserForm for the current tab, steer tab navigation
 * or build a function, and GetFunction hands a copy of FunctionLines back to the caller.
 */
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
        /// <summary>
        /// Connector shared with the caller; the first constructor stores the passed instance, and
        /// FunctionLines, AccountId and ClientId are read and written on it. The parameterless
        /// constructor leaves it null.
        /// </summary>
        private caldeRa connector;
        /// <summary>
        /// Created empty by both constructors, like the other collections below; SortedList keeps
        /// entries ordered by key and throws ArgumentException if Add is given a key already
        /// present.
        /// </summary>
        private SortedList<string, string> parameters;
        private SortedList<string, string> secondaryParameters;
        private SortedList<string, string> additionalParameters;
        private List<string> keys;
        private SortedList<string, string> sortedParameters;
        private List<string> outputLines;
        /// <summary>
        /// Gates the filter list: OnFormLoad enables filterList and filterLabel from it, and
        /// OnFormShown rebuilds filterList only when it is true.
        /// </summary>
        private bool PRO;
        private bool hasPendingChanges;
        /// <summary>
        /// The id fields start at the same resource string that OnFormShown uses as the AccountId
        /// fallback and as the key prefix, while the name fields start empty.
        /// </summary>
        private string selectedAccountId;
        private string selectedPropertyId;
        private string selectedProfileId;
        private string selectedAccountName;
        private string selectedPropertyName;
        private string selectedPropertyLevel;
        private string selectedProfileName;
        /// <summary>
        /// Its starting value is the text OnFormShown looks for when choosing which comboBox entry
        /// ends up selected.
        /// </summary>
        private string selectedItem;
        private string selectedQueueKey;
        private bool isLoading;
        private string lastSelection;
        private HitDetails[] cachedArray;
        private CampaignInfo[] currentSession;
        private System.ComponentModel.IContainer components;
        private TabControl tabControl;
        private TabPage tabPage1;
        private object control1;
        private object control2;
        private object control3;
        /// <summary>
        /// Its items are copied into filterList when PRO is true and must be
        /// KeyValuePair&lt;string, string&gt; there, or the cast in OnFormShown throws
        /// InvalidCastException.
        /// </summary>
        private ListBox includeList;
        private ListBox resultTarget;
        private TabPage tabPage2;
        private TabPage tabPage3;
        private object control4;
        private Button okButton;
        private object control5;
        private object control6;
        private object control7;
        private object control8;
        private Button cancelButton;
        private TextBox segmentBox;
        private CheckBox pageCheckBox;
        private CheckBox profileCheckBox;
        private CheckBox eventCheckBox;
        private Panel eventPanel;
        private RadioButton eventCheckRadio;
        private RadioButton eventFlagRadio;
        private RadioButton eventOptionRadio;
        private TextBox flagValueOne;
        private object control11;
        private object control12;
        private Panel pagePanel;
        private RadioButton pageCheckRadio;
        private RadioButton pageFlagRadio;
        private RadioButton pageOptionRadio;
        private TextBox flagValueTwo;
        private object control14;
        private object control15;
        private TextBox trackTextBox;
        private CheckBox logCheckBox;
        private CheckBox viewCheckBox;
        private object control16;
        private object control17;
        private ListBox itemsList;
        private TabPage tabPage4;
        private object control18;
        private object control19;
        private TabPage tabPage5;
        private object control20;
        private ComboBox comboBox;
        private ComboBox firstCounter;
        private object control21;
        /// <summary>
        /// When this list has no items, the navigation buttons send the user back to tabPage1
        /// before any option is checked.
        /// </summary>
        private ListBox accountList;
        private Panel progressPanel;
        private Panel errorPanel;
        private Button deleteButton;
        private Button saveButton;
        private object control22;
        private object control23;
        private object control24;
        private object control25;
        private object control26;
        private object control27;
        private object control28;
        private object control29;
        private object control30;
        private TextBox firstText;
        private TabPage tabPage6;
        private object control31;
        private TabPage tabPage7;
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
        private Label titleLabel;
        private object control53;
        private object control54;
        private object control55;
        private object control56;
        private object control57;
        private ComboBox errorLog;
        private object control58;
        private TextBox keyNames;
        private Label trackingLabel;
        private object control59;
        private TextBox itemKeys;
        private Label filterLabel;
        private ListBox filterList;
        private object control61;
        private object control62;
        private object control63;
        private object control64;
        private object control65;
        private object control66;
        private object control67;
        private object control68;
        private object control69;
        private TextBox secondText;
        private object control70;
        private object control71;
        private object control72;
        private object control73;
        private object control74;
        private TextBox outputBox;
        private ListBox headerPairs;
        private object control75;
        private CheckBox thirdInput;
        private CheckBox secondInput;
        private CheckBox firstInput;
        private CheckBox thirdOption;
        private CheckBox secondOption;
        private CheckBox firstOption;
        private object control76;
        private object control77;
        private object control78;
        private object control79;
        private ComboBox pendingQueue;
        private TextBox reportOutput;
        private ListBox counter;
        private object control80;
        private TextBox configuration;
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
        private CheckBox enabledFlag;
        private object control91;
        private TextBox statusControl;
        private object control92;
        private object control93;
        private object control94;
        private TextBox pendingQueue2;
        private object control95;
        private object control96;
        /// <summary>
        /// Sets up the collections and selection defaults, stores the connector and builds the
        /// controls. FunctionLines is assigned after InitializeComponent, and that list is what
        /// OnFormShown later checks to decide between reapplying saved lines and choosing a default
        /// combo entry.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal ConnectorForm(caldeRa altevel, List<string> columns)
        {
            parameters = new SortedList<string, string>();
            secondaryParameters = new SortedList<string, string>();
            additionalParameters = new SortedList<string, string>();
            keys = new List<string>();
            sortedParameters = new SortedList<string, string>();
            outputLines = new List<string>();
            selectedAccountId = LiteralTable.StringResources.GetString(654);
            selectedPropertyId = LiteralTable.StringResources.GetString(654);
            selectedProfileId = LiteralTable.StringResources.GetString(654);
            selectedAccountName = "";
            selectedPropertyName = "";
            selectedPropertyLevel = "";
            selectedProfileName = "";
            selectedItem = LiteralTable.StringResources.GetString(53198);
            selectedQueueKey = LiteralTable.StringResources.GetString(654);
            lastSelection = string.Empty;
            connector = altevel;
            InitializeComponent();
            // When columns are passed in, the connector keeps that same list, so GetFunction later
            // hands back these entries. A null argument is replaced with an empty list, which
            // means FunctionLines is never null once this constructor returns.
            if (columns != null)
            {
                ((caldeRa)connector).FunctionLines = columns;
                return;
            }
            ((caldeRa)connector).FunctionLines = new List<string>();
        }
        /// <summary>
        /// Puts default text into four text boxes, with flagValueOne and flagValueTwo getting the
        /// same string, before Connect runs. Enabling of filterList and filterLabel is decided
        /// after Connect returns, so it follows whatever PRO holds at that moment.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnFormLoad(object sender, EventArgs e)
        {
            // isLoading stays true only while Connect runs, which gives handlers fired during the
            // load a flag to check. It is cleared right after Connect returns.
            isLoading = true;
            caldeRa.SetControlText(flagValueOne, LiteralTable.StringResources.GetString(714));
            caldeRa.SetControlText(trackTextBox, LiteralTable.StringResources.GetString(1226));
            caldeRa.SetControlText(flagValueTwo, LiteralTable.StringResources.GetString(714));
            caldeRa.SetControlText(segmentBox, LiteralTable.StringResources.GetString(3612));
            Connect(connector);
            isLoading = false;
            galneLorSocialSharesFree.StatusForm.SetControlEnabled(filterList, PRO);
            galneLorSocialSharesFree.StatusForm.SetControlEnabled(filterLabel, PRO);
        }
        /// <summary>
        /// Runs once the form is visible. The wait cursor is set and pending events are processed
        /// first, so the cursor change is painted before ListKeys is called.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnFormShown(object sender, EventArgs e)
        {
            SetWaitCursor(this, true);
            caldeRa.ProcessPendingEvents();
            List<string> allKeys = ((caldeRa)connector).ListKeys();
            // With no keys there is nothing to configure: the cursor is reset before the message
            // box so it is not left busy while the message is up, then the form is closed and the
            // handler stops.
            if (caldeRa.GetListCount(allKeys) == 0)
            {
                SetWaitCursor(this, false);
                caldeRa.ProcessPendingEvents();
                caldeRa.ShowMessage(LiteralTable.StringResources.GetString(46226), LiteralTable.StringResources.GetString(46362));
                CloseWindow(this);
                SetWaitCursor(this, false);
                return;
            }
            // Keys containing any of the five excluded strings are skipped; each remaining key
            // goes into functions, which is later handed to PopulateProfileCombo.
            List<string> functions = new List<string>();
            foreach (string key in allKeys)
            {
                if (caldeRa.ContainsString(key, LiteralTable.StringResources.GetString(1726)))
                {
                    continue;
                }
                if (caldeRa.ContainsString(key, LiteralTable.StringResources.GetString(1746)))
                {
                    continue;
                }
                if (caldeRa.ContainsString(key, LiteralTable.StringResources.GetString(1776)))
                {
                    continue;
                }
                if (caldeRa.ContainsString(key, LiteralTable.StringResources.GetString(1814)))
                {
                    continue;
                }
                if (caldeRa.ContainsString(key, LiteralTable.StringResources.GetString(1834)))
                {
                    continue;
                }
                functions.Add(key);
                // Every remaining key that starts with the prefix overwrites AccountId, so with
                // several such keys the last one in ListKeys order wins. The stored value is what
                // SubstringFrom returns from index 1.
                if (caldeRa.StartsWithString(key, LiteralTable.StringResources.GetString(654)))
                {
                    connector.AccountId = (string)caldeRa.SubstringFrom(key, 1);
                }
            }
            // If AccountId is still null or empty here, it falls back to the same string used as
            // the prefix and as the initial id fields.
            if (caldeRa.IsNullOrEmpty(connector.AccountId))
            {
                connector.AccountId = LiteralTable.StringResources.GetString(654);
            }
            // BuildTrackingParameters runs before PopulateProfileCombo, and both run before the
            // FunctionLines check, so they happen whether or not saved lines exist.
            BuildTrackingParameters();
            PopulateProfileCombo(functions);
            if (PRO)
            {
                // The list is rebuilt from scratch on each call: a placeholder pair with an empty
                // key comes first, followed by every includeList entry in its current order.
                caldeRa.ClearItems(caldeRa.GetListBoxItems(filterList));
                caldeRa.AddItem(caldeRa.GetListBoxItems(filterList), (object)new KeyValuePair<string, string>("", (string)LiteralTable.StringResources.GetString(53226)));
                // The explicit enumerator loop with Dispose in finally behaves like a foreach over
                // the includeList items.
                IEnumerator enumerator = (IEnumerator)GetEnumerator(caldeRa.GetListBoxItems(includeList));
                try
                {
                    while (enumerator.MoveNext())
                    {
                        KeyValuePair<string, string> entry = (KeyValuePair<string, string>)enumerator.Current;
                        caldeRa.AddItem(caldeRa.GetListBoxItems(filterList), (object)entry);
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
                // Display and value members are set after the items are added, and selecting index
                // 0 picks the empty-key placeholder.
                SetDisplayMember(filterList, LiteralTable.StringResources.GetString(51064));
                SetValueMember(filterList, LiteralTable.StringResources.GetString(51054));
                caldeRa.SetSelectedIndex(filterList, 0);
            }
            // Nonempty FunctionLines, such as a list passed to the first constructor, are applied
            // with ApplyConfiguration and then CommitSettings. The default combo selection below
            // is then skipped.
            if (((caldeRa)connector).FunctionLines != null && caldeRa.GetListCount(((caldeRa)connector).FunctionLines) > 0)
            {
                ApplyConfiguration();
                CommitSettings();
                SetWaitCursor(this, false);
                return;
            }
            // With no selection and at least one entry, the first entry is picked. Each entry
            // whose text equals selectedItem is then selected in turn, so the last match wins, and
            // with no match the earlier selection stands. For example, if entries 1 and 2 both
            // match, index 2 ends up selected.
            if (GetSelectedIndex(comboBox) == -1 && caldeRa.GetComboCount(caldeRa.GetComboItems(comboBox)) > 0)
            {
                caldeRa.SetSelectedIndex(comboBox, 0);
            }
            for (int index = 0; index < caldeRa.GetComboCount(caldeRa.GetComboItems(comboBox)); index++)
            {
                if (caldeRa.StringEquals(caldeRa.GetComboItem(caldeRa.GetComboItems(comboBox), index).ToString(), selectedItem))
                {
                    caldeRa.SetSelectedIndex(comboBox, index);
                }
            }
            SetWaitCursor(this, false);
        }
        /// <summary>
        /// Sets up the same fields and controls as the main constructor but stores no connector,
        /// and calls CloseWindow before returning.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal ConnectorForm()
        {
            parameters = new SortedList<string, string>();
            secondaryParameters = new SortedList<string, string>();
            additionalParameters = new SortedList<string, string>();
            keys = new List<string>();
            sortedParameters = new SortedList<string, string>();
            outputLines = new List<string>();
            selectedAccountId = LiteralTable.StringResources.GetString(654);
            selectedPropertyId = LiteralTable.StringResources.GetString(654);
            selectedProfileId = LiteralTable.StringResources.GetString(654);
            selectedAccountName = "";
            selectedPropertyName = "";
            selectedPropertyLevel = "";
            selectedProfileName = "";
            selectedItem = LiteralTable.StringResources.GetString(53198);
            selectedQueueKey = LiteralTable.StringResources.GetString(654);
            lastSelection = string.Empty;
            InitializeComponent();
            CloseWindow(this);
        }
        /// <summary>
        /// Returns a new list holding the entries of FunctionLines in order, so the caller can
        /// change it without touching the connector's list. The result is empty when FunctionLines
        /// is null or has no entries.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal List<string> GetFunction()
        {
            List<string> functions = new List<string>();
            if (((caldeRa)connector).FunctionLines != null && ((caldeRa)connector).FunctionLines.Count > 0)
            {
                foreach (string c in ((caldeRa)connector).FunctionLines)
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
        /// <summary>
        /// Leaves tp as the only page of tc. Pages are removed from the last index down so each
        /// index given to RemovePageAt is still valid; with three pages it removes 2, then 1, then
        /// 0. tp is then added back and its text is replaced with a fixed resource string.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SelectTabPage(TabControl tc, TabPage tp)
        {
            for (int index = GetCollectionCount(GetTabPages(tc)) - 1; index >= 0; index--)
            {
                RemovePageAt(GetTabPages(tc), index);
            }
            galneLorSocialSharesFree.StatusForm.AddControl(GetChildControls(tc), tp);
            caldeRa.SetControlText(tp, LiteralTable.StringResources.GetString(38838));
        }
        /// <summary>
        /// Routes every click by the sender's control name. Two exact names are tested first, then
        /// two prefixes, so a name matching an earlier test never reaches a later one, and a name
        /// matching none does nothing. The sender must be a Control, or the cast throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnButtonClick(object sender, EventArgs e)
        {
            string name = GetControlName((System.Windows.Forms.Control)sender).ToString();
            if (caldeRa.StringEquals(name, LiteralTable.StringResources.GetString(37784)))
            {
                CloseWindow(this);
                return;
            }
            if (caldeRa.StringEquals(name, LiteralTable.StringResources.GetString(37800)))
            {
                // The topic follows the selected tab; any other page, or no selection, gets the
                // last fallback topic. The BrowserForm also receives the connector's ClientId.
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
                caldeRa.ShowControl(new BrowserForm(topic, connector.ClientId));
                return;
            }
            if (caldeRa.StartsWithString(name, LiteralTable.StringResources.GetString(53484)))
            {
                // With no accounts loaded, the user is sent back to tabPage1 before any of the
                // option checks below.
                if (caldeRa.GetObjectCount(caldeRa.GetListBoxItems(accountList)) == 0)
                {
                    SetSelectedTab(tabControl, tabPage1);
                    return;
                }
                // The user stays on the current page if the view option is checked or if any two
                // of the page, profile and event options are both checked. Otherwise the user is
                // moved to tabPage3.
                if (caldeRa.IsCheckBoxChecked(viewCheckBox))
                {
                    return;
                }
                if (caldeRa.IsCheckBoxChecked(pageCheckBox) && caldeRa.IsCheckBoxChecked(profileCheckBox))
                {
                    return;
                }
                if (caldeRa.IsCheckBoxChecked(pageCheckBox) && caldeRa.IsCheckBoxChecked(eventCheckBox))
                {
                    return;
                }
                if (caldeRa.IsCheckBoxChecked(profileCheckBox) && caldeRa.IsCheckBoxChecked(eventCheckBox))
                {
                    return;
                }
                SetSelectedTab(tabControl, tabPage3);
                return;
            }
            if (caldeRa.StartsWithString(name, LiteralTable.StringResources.GetString(37864)))
            {
                // BuildFunction receives the full control name, prefix included.
                BuildFunction(name);
            }
        }
    }
}
