/*
 * Manages named connections kept in the connector's key-value store, and lets the user add one by
 * signing in through an embedded browser or by pasting a code. Adding runs OpenAuthorizationPage,
 * then OnDocumentCompleted or OnCodeSubmit, and RequestAccessToken, which stores the token, expiry
 * and refresh token under keys derived from the typed name and reloads the list. Selecting a
 * connection makes OnConnectionSelected fill the account, property and profile lists in turn, with
 * the updating flag keeping the change handlers quiet meanwhile. Save and OK write the chosen ids
 * as one joined selection. OK also builds the result lines that the caller reads through
 * GetFunction once the dialog has closed.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace caldeRa
{
    partial class ConnectorSettingsForm : Form
    {
        /// <summary>
        /// Holds the store and the account, property and profile listing calls; the form both reads
        /// and writes its AccountId and ClientId2.
        /// </summary>
        caldeRa connector;
        /// <summary>
        /// Result lines handed back by GetFunction; SetResult replaces the list, and
        /// OnConnectionSelected enables OK only when it has entries.
        /// </summary>
        List<string> function = new List<string>();
        /// <summary>
        /// Set from each token response; an empty value stops RequestAccessToken before anything is
        /// stored.
        /// </summary>
        string accessToken;
        /// <summary>
        /// True only while OnConnectionSelected rebinds the three lists, so the account and
        /// property change handlers skip their own reloads.
        /// </summary>
        bool updating;
        /// <summary>
        /// Built by OpenAuthorizationPage and reused by OnAuthorizationLinkClicked to open the same
        /// address outside the dialog.
        /// </summary>
        string authorizationUrl = string.Empty;

        IContainer components = null;
        /// <summary>
        /// Owns the three pages; ShowOnlyPage swaps which single page it contains.
        /// </summary>
        TabControl tabControl;
        TabPage settingsPage;
        Button deleteButton;
        Button addButton;
        ListBox connectionListBox;
        TabPage browserPage;
        Label infoLabel;
        Panel headerPanel;
        Label headerLabel;
        Label titleLabel;
        Button closeButton;
        Button browserButton;
        Button saveButton;
        GroupBox connectionGroup;
        GroupBox newConnectionGroup;
        Label nameLabel;
        TextBox nameTextBox;
        Label errorLabel;
        Button okButton;
        Label profileLabel;
        Label propertyLabel;
        Label accountLabel;
        ComboBox profileComboBox;
        ComboBox propertyComboBox;
        ComboBox accountComboBox;
        TabPage codePage;
        Button cancelButton;
        Label codeHintLabel;
        Button submitCodeButton;
        Label codeLabel;
        TextBox codeTextBox;
        Label codeInstructionsLabel;
        /// <summary>
        /// The top panel, fixed at 25 pixels, holds the labels and the link; the bottom panel holds
        /// the browser.
        /// </summary>
        SplitContainer browserSplitContainer;
        LinkLabel authorizationLinkLabel;
        Label statusLabel;
        Label browserInfoLabel;
        WebBrowser webBrowser;

        /// <summary>
        /// P/Invoke into wininet's InternetSetOption; the handle is passed as an int, so 0
        /// addresses the process-wide setting, and SetLastError keeps the Win32 error available
        /// although the caller only checks the returned bool.
        /// </summary>
        [
            DllImport("wininet.dll", SetLastError = true, CharSet = CharSet.Auto)
        ]
        public static extern bool InternetSetOption(
          int hInternet,
          int dwOption,
          IntPtr lpBuffer,
          int dwBufferLength);


        /// <summary>
        /// Used when an existing result is being edited; the passed list becomes the function field
        /// and is what GetFunction returns if the dialog is cancelled.
        /// </summary>
        internal ConnectorSettingsForm(caldeRa connector, List<string> existingFunction)
        {
            this.connector = connector;

            // Must run first, because every following step touches controls that it creates.
            InitializeComponent();

            webBrowser.ScriptErrorsSuppressed = true;
            // Closing in any way other than through SetResult reports Cancel.
            DialogResult = DialogResult.Cancel;

            // Runs before the function is assigned; this is harmless because it only fills the
            // list and disables the buttons.
            LoadConnections();

            // A passed-in function is returned unchanged unless OK builds a new one. OK is enabled
            // only when this list is non-empty.
            if (existingFunction != null) function = existingFunction;
        }

        /// <summary>
        /// Without an existing function the list stays empty, so OK never becomes enabled and the
        /// dialog can only save selections.
        /// </summary>
        internal ConnectorSettingsForm(caldeRa connector)
        {

            this.connector = connector;

            InitializeComponent();

            DialogResult = DialogResult.Cancel;

            LoadConnections();
        }

        /// <summary>
        /// Returns the field itself, so the caller gets the passed-in list after a cancel and a
        /// fresh list after OK.
        /// </summary>
        internal List<string> GetFunction()
        {
            return function;
        }

        internal void SetProMode(bool proMode)
        {
        }

        /// <summary>
        /// Every tag, key suffix, label text and control name in this form comes from the string
        /// table by numeric id, so a tag set in InitializeComponent matches the comparison in
        /// OnButtonClick only because both use the same id.
        /// </summary>
        static string LookupString(int id)
        {
            return LiteralTable.StringResources.GetString(id);
        }

        /// <summary>
        /// Serves as the only page-switching path for the sign-in flow, from settings to browser or
        /// code page and back.
        /// </summary>
        void ShowOnlyPage(TabControl tc, TabPage tp)
        {
            // Removing every page and adding just one means only that page is visible. The tab
            // strip is one pixel high, so this is the only way pages change.
            for (int index = tc.TabPages.Count - 1; index >= 0; index--) tc.TabPages.RemoveAt(index);

            // Adding the page to the control collection makes it the single remaining tab, and so
            // the selected one.
            tc.Controls.Add(tp);

            // Every page shown through this method gets the same text, which replaces the text set
            // by the designer code.
            tp.Text = LookupString(38838);
        }

        /// <summary>
        /// One handler for the buttons wired to it, dispatching on the Tag string. The first
        /// matching tag handles the click and returns, and a tag that matches nothing does nothing.
        /// </summary>
        void OnButtonClick(object sender, EventArgs e)
        {
            // Each button wired to this handler has a Tag set in InitializeComponent; ToString on
            // a missing Tag would throw.
            string tag = ((Control)sender).Tag.ToString();

            if (tag == LookupString(37784))
            {
                Close();
                return;
            }

            if (tag == LookupString(37800))
            {
                // Opens a separate, non-modal form with the connector's ClientId, and this dialog
                // carries on without waiting for it.
                new BrowserForm(LookupString(50304), connector.ClientId).Show();
                return;
            }

            if (tag == LookupString(37864))
            {
                // Only an empty result here leads to the default selection below; otherwise the
                // dialog just closes.
                string name = connector.ReadEntry();

                // When the dialog closes with nothing read back from ReadEntry, the first listed
                // connection becomes active. If it has no saved selection, the first account,
                // property and profile are stored for it.
                if (string.IsNullOrEmpty(name) && connectionListBox.Items.Count > 0)
                {
                    // The list is sorted by LoadConnections, so this is the first name in sort
                    // order.
                    name = connectionListBox.Items[0].ToString();

                    connector.AccountId = name;
                    // The base key holds the access token written by RequestAccessToken.
                    connector.ClientId2 = connector.GetValue(name);

                    if (string.IsNullOrEmpty(connector.GetValue(name + LookupString(1834))))
                    {
                        // SortedList orders by key, so Values[0] at each level is the id whose
                        // display key sorts first. For example, with keys B and A, the value
                        // stored under A is taken.
                        SortedList<string, string> accounts = connector.ListAccounts();

                        // Any empty level stops the default selection; the dialog still closes.
                        if (accounts == null) { Close(); return; }
                        if (accounts.Count == 0) { Close(); return; }

                        string account = accounts.Values[0];
                        SortedList<string, string> properties = connector.ListWebProperties(account);

                        if (properties == null) { Close(); return; }
                        if (properties.Count == 0) { Close(); return; }

                        string property = properties.Values[0];
                        SortedList<string, string> profiles = connector.ListProfiles(account, property);

                        if (profiles == null) { Close(); return; }
                        if (profiles.Count == 0) { Close(); return; }

                        string profile = profiles.Values[0];

                        // The entry is marked selected before the new selection is written. Save and OK
                        // do the same.
                        connector.SelectEntry(name);

                        StringBuilder selection = new StringBuilder();

                        // The three ids are joined with the separator string that
                        // OnConnectionSelected checks for before it splits a stored selection back
                        // into three ids.
                        selection.Append(account).Append(LookupString(2656));
                        selection.Append(property).Append(LookupString(2656));
                        selection.Append(profile);

                        connector.SetValue(name + LookupString(1834), selection.ToString());
                    }
                }

                Close();
                return;
            }

            // Adding a connection starts the sign-in flow; the name itself is stored only once a
            // token comes back.
            if (tag == LookupString(50330))
            {
                // A name made only of spaces is ignored, because the token is later stored under
                // the trimmed name.
                if (string.IsNullOrEmpty(nameTextBox.Text.Trim())) return;

                // Once sign-in starts, Enter goes to the close button instead of add.
                AcceptButton = closeButton;

                OpenAuthorizationPage();
                return;
            }

            if (tag == LookupString(50340))
            {
                // With nothing selected, no keys are deleted.
                if (connectionListBox.SelectedItem == null) return;

                string name = connectionListBox.SelectedItem.ToString();

                // A leading marker on a listed name is stripped so the stored keys are addressed
                // by the plain name.
                if (name.StartsWith(LookupString(654))) name = name.Substring(1);

                // These are the base key and all five suffixed keys of a connection. The suffix
                // list must match the one LoadConnections filters on.
                connector.DeleteValue(name);
                connector.DeleteValue(name + LookupString(1726));
                connector.DeleteValue(name + LookupString(1746));
                connector.DeleteValue(name + LookupString(1814));
                connector.DeleteValue(name + LookupString(1776));
                connector.DeleteValue(name + LookupString(1834));

                // Clearing AccountId makes the next selection reload even if it has the same name.
                connector.AccountId = string.Empty;

                // Emptying the three lists means no stale ids from the deleted connection remain
                // selectable.
                accountComboBox.DataSource = null;
                propertyComboBox.DataSource = null;
                profileComboBox.DataSource = null;

                // Reloading removes the deleted name and disables Save, OK and Delete until a new
                // selection is made.
                LoadConnections();
                return;
            }

            if (tag == LookupString(50356))
            {
                // Save reports a missing selection in a message box, whereas OK returns silently
                // in the same case.
                if (connectionListBox.SelectedItem == null
                    || accountComboBox.SelectedItem == null
                    || propertyComboBox.SelectedItem == null
                    || profileComboBox.SelectedItem == null)
                {
                    MessageBox.Show(LookupString(50374), LookupString(46362));
                    return;
                }

                string name = connectionListBox.SelectedItem.ToString();

                if (name.StartsWith(LookupString(654))) name = name.Substring(1);

                connector.SelectEntry(name);

                StringBuilder selection = new StringBuilder();

                // Each list is bound to a SortedList<string, string>, so its items are key-value
                // pairs; the Value is the id that gets stored.
                KeyValuePair<string, string> account = (KeyValuePair<string, string>)accountComboBox.SelectedItem;
                selection.Append(account.Value).Append(LookupString(2656));

                KeyValuePair<string, string> property = (KeyValuePair<string, string>)propertyComboBox.SelectedItem;
                selection.Append(property.Value).Append(LookupString(2656));

                KeyValuePair<string, string> profile = (KeyValuePair<string, string>)profileComboBox.SelectedItem;
                selection.Append(profile.Value);

                connector.SetValue(name + LookupString(1834), selection.ToString());

                // The reload clears the selection, so the user must pick a connection again before
                // saving or confirming.
                LoadConnections();
                return;
            }

            if (tag == LookupString(50446))
            {
                // Holding Ctrl returns a result with default values and needs no selection.
                if ((ModifierKeys & Keys.Control) == Keys.Control)
                {
                    SetResult(LookupString(654), LookupString(2662));
                    return;
                }

                // Without all four selections the click is ignored and no message is shown.
                if (connectionListBox.SelectedItem == null) return;
                if (accountComboBox.SelectedItem == null) return;
                if (propertyComboBox.SelectedItem == null) return;
                if (profileComboBox.SelectedItem == null) return;

                string name = connectionListBox.SelectedItem.ToString();

                StringBuilder selection = new StringBuilder();

                if (name.StartsWith(LookupString(654))) name = name.Substring(1);

                connector.SelectEntry(name);

                KeyValuePair<string, string> account = (KeyValuePair<string, string>)accountComboBox.SelectedItem;
                selection.Append(account.Value).Append(LookupString(2656));

                KeyValuePair<string, string> property = (KeyValuePair<string, string>)propertyComboBox.SelectedItem;
                selection.Append(property.Value).Append(LookupString(2656));

                KeyValuePair<string, string> profile = (KeyValuePair<string, string>)profileComboBox.SelectedItem;
                selection.Append(profile.Value);

                // The selection is stored before the result is built, so reopening the dialog
                // preselects the same ids.
                connector.SetValue(name + LookupString(1834), selection.ToString());

                // The reload disables OK, but the result below still closes the dialog.
                LoadConnections();

                // SetResult sets DialogResult to OK, which closes the dialog when it is shown
                // modally.
                SetResult(name, selection.ToString());
            }
        }

        /// <summary>
        /// Rebuilds the connection list from the store keys. A key ending in any of the five
        /// suffixes belongs to a connection and is skipped, so a base key X together with X plus
        /// suffixes shows up as the single entry X.
        /// </summary>
        void LoadConnections()
        {
            connectionListBox.Items.Clear();

            List<string> names = new List<string>();

            foreach (string key in connector.ListKeys())
            {
                if (key.EndsWith(LookupString(1726))) continue;
                if (key.EndsWith(LookupString(1746))) continue;
                if (key.EndsWith(LookupString(1776))) continue;
                if (key.EndsWith(LookupString(1814))) continue;
                if (key.EndsWith(LookupString(1834))) continue;

                names.Add(key);
            }

            // Uses the default string comparer, so names appear in culture-aware alphabetical
            // order.
            names.Sort();

            // The list was cleared first, so repeated reloads do not add duplicate names.
            foreach (string name in names) connectionListBox.Items.Add(name);

            // The buttons stay off until a connection is selected again, since Items.Clear drops
            // the selection.
            saveButton.Enabled = false;
            okButton.Enabled = false;
            deleteButton.Enabled = false;
        }

        /// <summary>
        /// The result replaces any function passed in. Its five lines embed the connection name
        /// twice and the dotted selection once.
        /// </summary>
        void SetResult(string connection, string selection)
        {
            // Assigning a new list leaves a list passed in by the caller unchanged.
            function = new List<string>();

            function.Add(LookupString(50474) + connection);
            function.Add(LookupString(50520));
            function.Add(LookupString(46570) + connection);
            function.Add(LookupString(50560) + selection);
            function.Add(LookupString(50588));

            // For a modal dialog, setting DialogResult closes the form right away.
            DialogResult = DialogResult.OK;
        }

        void OpenAuthorizationPage()
        {
            // Joins the connector's static values with table fragments; only ProVersionKey and
            // TokenFileName are URL-encoded, and the others are appended exactly as they are.
            StringBuilder url = new StringBuilder();

            url.Append(caldeRa.ScopeName);
            url.Append(LookupString(50658));
            url.Append(caldeRa.CampaignMediumValue);
            url.Append(LookupString(50722));
            url.Append(GoogleAnalyticsClient.UrlEncode(caldeRa.ProVersionKey));
            url.Append(LookupString(50754));
            url.Append(GoogleAnalyticsClient.UrlEncode(caldeRa.TokenFileName));
            url.Append(LookupString(50772));

            // Kept so the link and the navigation fallback open exactly the same address.
            authorizationUrl = url.ToString();

            // The browser page is shown before navigating so the sign-in is visible when it loads.
            ShowOnlyPage(tabControl, browserPage);

            try
            {
                // Cookie suppression is set before each navigation so a sign-in from an earlier
                // connection is not reused.
                SuppressCookiePersistence();
                webBrowser.ScriptErrorsSuppressed = true;
                webBrowser.Navigate(authorizationUrl);
            }
            catch
            {
                // If the embedded browser cannot navigate, the user is sent to the code page and
                // the URL opens outside the dialog.
                OnAuthorizationLinkClicked(null, null);
            }
        }

        /// <summary>
        /// Can fire several times during one sign-in; only the redirect passes the prefix check
        /// below.
        /// </summary>
        void OnDocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            // Pages loaded during sign-in are ignored. Only the redirect back to the ProVersionKey
            // prefix carries a code or an error in its query.
            if (!webBrowser.Url.ToString().StartsWith(caldeRa.ProVersionKey)) return;

            // Pulls the code from the query with a pattern taken from the table; an empty result
            // means the redirect carried no code.
            string code = GoogleAnalyticsClient.ExtractRegexGroup(LookupString(50860), webBrowser.Url.Query);

            if (string.IsNullOrEmpty(code))
            {
                // The settings page comes back with the typed name still present, so the user can
                // retry add without typing it again.
                ShowOnlyPage(tabControl, settingsPage);

                string error = GoogleAnalyticsClient.ExtractRegexGroup(LookupString(50872), webBrowser.Url.Query);

                errorLabel.Text = LookupString(50886) + error;
                return;
            }

            ShowOnlyPage(tabControl, settingsPage);

            // The code comes URL-encoded in the query and is decoded before it is exchanged.
            code = GoogleAnalyticsClient.UrlDecode(code);

            RequestAccessToken(code);
        }

        /// <summary>
        /// Shared by the browser path and the pasted-code path. It posts the code and the
        /// connector's values as form parameters with no extra headers, parses the reply by key,
        /// and stores the result under the name currently in the text box.
        /// </summary>
        void RequestAccessToken(string code)
        {
            NameValueCollection headers = new NameValueCollection();
            NameValueCollection parameters = new NameValueCollection();

            parameters.Add(LookupString(50860), code);
            parameters.Add(LookupString(12262), caldeRa.CampaignMediumValue);
            parameters.Add(LookupString(12284), caldeRa.ApiKeyName);
            parameters.Add(LookupString(50904), caldeRa.ProVersionKey);
            parameters.Add(LookupString(12208), LookupString(50932));

            // The response is returned as a string and used immediately, so the dialog waits for
            // the exchange to finish.
            string response = GoogleAnalyticsClient.SendHttpRequest(LookupString(12314), caldeRa.EndpointFormat, headers, parameters);

            // A response that starts with the error prefix is shown as is, and the stored token
            // values are left untouched.
            if (response.StartsWith(LookupString(36382)))
            {
                errorLabel.Text = response;
                return;
            }

            errorLabel.Text = "";

            accessToken = GoogleAnalyticsClient.FindValueByKey(LookupString(12148), response);

            int expiresIn = 0;

            // If parsing fails, TryParse sets the out value to 0.
            int.TryParse(GoogleAnalyticsClient.FindValueByKey(LookupString(12176), response), out expiresIn);

            string refreshToken = GoogleAnalyticsClient.FindValueByKey(LookupString(12232), response);

            // The stored expiry is moved five minutes early so the token is renewed before it
            // really lapses. For example, 3600 becomes 3300. Values of 300 or less are kept as
            // they are. A missing or unparsable value stays 0, so the expiry equals now.
            if (expiresIn > 300) expiresIn -= 300;

            // In UTC, the time the stored expiry is compared with when it is read back.
            DateTime now = DateTime.UtcNow;
            DateTime expires = now.AddSeconds(expiresIn);

            // Without an access token nothing is stored, even though the expiry was already
            // computed.
            if (string.IsNullOrEmpty(accessToken)) return;

            // Trimmed in the same way as the check in the add branch, so the key matches the name
            // the user typed.
            string name = nameTextBox.Text.Trim();

            // The access token is stored under the bare connection name. OnConnectionSelected and
            // the close handler read it back from that key into ClientId2.
            connector.SetValue(name, accessToken);
            // The expiry and refresh token go under the name plus a suffix. LoadConnections skips
            // these suffixed keys so they never show up as connections.
            connector.SetValue(name + LookupString(1726), expires.ToString(LookupString(12106), System.Globalization.CultureInfo.InvariantCulture));
            // The refresh token is written even when it is empty or missing from the response.
            connector.SetValue(name + LookupString(1776), refreshToken);

            // The reload makes the new name appear in the list; the user still has to select it to
            // load its lists.
            LoadConnections();
        }

        /// <summary>
        /// Requires unsafe compilation. The pointer refers to a stack local and only needs to be
        /// valid for the duration of the call.
        /// </summary>
        static unsafe void SuppressCookiePersistence()
        {
            int option = 3;
            int* optionPointer = &option;

            // Option 81 is given a 4-byte int holding 3, and handle 0 applies it to the whole
            // process. If it fails, only a message is shown and navigation still goes ahead.
            if (!InternetSetOption(0, 81, new IntPtr(optionPointer), 4))
                MessageBox.Show(LookupString(50972));
        }

        /// <summary>
        /// Loads the selected connection's token and saved ids, then binds the account, property
        /// and profile lists in order. Each lookup uses the id selected at the level above.
        /// </summary>
        void OnConnectionSelected(object sender, EventArgs e)
        {
            if (connectionListBox.SelectedItem == null)
            {
                deleteButton.Enabled = false;
                saveButton.Enabled = false;
                okButton.Enabled = false;
                return;
            }

            // Clicking the connection that is already active and shown does not reload its lists.
            // Once the list was reloaded, or in a new dialog, Delete is off and it loads again.
            if (deleteButton.Enabled && connector.AccountId == connectionListBox.SelectedItem.ToString()) return;

            // The updating flag stops OnAccountChanged and OnPropertyChanged from reloading lists
            // while this method sets DataSource and SelectedIndex itself. Every return path clears
            // it, and so does the line after the catch.
            updating = true;
            // Delete is enabled first, because it also serves as the "already loaded" marker for
            // the early return above.
            deleteButton.Enabled = true;

            try
            {
                string name = connectionListBox.SelectedItem.ToString();

                // The leading marker is stripped so AccountId and the store keys use the plain
                // name.
                if (name.StartsWith(LookupString(654))) name = name.Substring(1);

                connector.AccountId = name;
                connector.ClientId2 = connector.GetValue(name);

                string selection = connector.GetValue(name + LookupString(1834));

                // The stored selection must split on '.' into exactly three ids: account, property
                // and profile. Otherwise a default is used, so ids[0] to ids[2] below are always
                // in range.
                if (string.IsNullOrEmpty(selection)
                    || !selection.Contains(LookupString(2656))
                    || selection.Split(new char[] { '.' }).Length != 3)
                    selection = LookupString(2662);

                // After the check above, this always yields exactly three ids. The default
                // selection is used when the stored one does not have three parts.
                string[] ids = selection.Split(new char[] { '.' });

                SortedList<string, string> accounts = connector.ListAccounts();

                if (accounts == null || accounts.Count == 0)
                {
                    accountComboBox.DataSource = null;
                    propertyComboBox.DataSource = null;
                    profileComboBox.DataSource = null;

                    updating = false;
                    return;
                }

                // The list is bound to a BindingSource over the sorted pairs, so its items appear
                // in key order.
                accountComboBox.DataSource = new BindingSource(accounts, null);
                accountComboBox.DisplayMember = LookupString(51054);
                accountComboBox.ValueMember = LookupString(51064);

                // Selects the item whose id equals the stored account id; if none matches, no
                // index is set here.
                for (int index = 0; index < accountComboBox.Items.Count; index++)
                {
                    KeyValuePair<string, string> item = (KeyValuePair<string, string>)accountComboBox.Items[index];

                    if (ids[0] == item.Value)
                    {
                        accountComboBox.SelectedIndex = index;
                        break;
                    }
                }

                // Repainting and pumping messages lets the account list show before the next,
                // possibly slow, property lookup.
                Refresh();
                Application.DoEvents();

                // The accounts list is non-empty at this point, so the account list has items to
                // read from.
                KeyValuePair<string, string> account = (KeyValuePair<string, string>)accountComboBox.SelectedItem;
                string accountId = account.Value;

                SortedList<string, string> properties = connector.ListWebProperties(accountId);

                // The data source is set before the empty check; in the empty case it is then
                // cleared again below.
                propertyComboBox.DataSource = new BindingSource(properties, null);

                if (properties == null || properties.Count == 0)
                {
                    propertyComboBox.DataSource = null;
                    profileComboBox.DataSource = null;

                    updating = false;
                    return;
                }

                propertyComboBox.DisplayMember = LookupString(51054);
                propertyComboBox.ValueMember = LookupString(51064);

                // Selects the saved property id in the same way as the account id above.
                for (int index = 0; index < propertyComboBox.Items.Count; index++)
                {
                    KeyValuePair<string, string> item = (KeyValuePair<string, string>)propertyComboBox.Items[index];

                    if (ids[1] == item.Value)
                    {
                        propertyComboBox.SelectedIndex = index;
                        break;
                    }
                }

                Refresh();
                Application.DoEvents();

                KeyValuePair<string, string> property = (KeyValuePair<string, string>)propertyComboBox.SelectedItem;
                string propertyId = property.Value;

                SortedList<string, string> profiles = connector.ListProfiles(accountId, propertyId);

                // With no profiles only the profile list is cleared, and Save and OK stay
                // disabled.
                if (profiles == null || profiles.Count == 0)
                {
                    profileComboBox.DataSource = null;

                    updating = false;
                    return;
                }

                profileComboBox.DataSource = new BindingSource(profiles, null);
                profileComboBox.DisplayMember = LookupString(51054);
                profileComboBox.ValueMember = LookupString(51064);

                // Selects the saved profile id the same way.
                for (int index = 0; index < profileComboBox.Items.Count; index++)
                {
                    KeyValuePair<string, string> item = (KeyValuePair<string, string>)profileComboBox.Items[index];

                    if (ids[2] == item.Value)
                    {
                        profileComboBox.SelectedIndex = index;
                        break;
                    }
                }

                // Save is enabled only once all three lists have loaded.
                saveButton.Enabled = true;

                // OK needs an existing function, so a dialog opened without one can only save.
                if (function != null && function.Count > 0) okButton.Enabled = true;
            }
            catch (Exception ex) { MessageBox.Show(ex.Message, LookupString(46362)); }

            // Runs after both success and a caught exception, so a failed load never leaves the
            // change handlers disabled.
            updating = false;
        }

        /// <summary>
        /// Responds to the user picking an account. It reloads the property list, then loads the
        /// profiles of whichever property ends up selected.
        /// </summary>
        void OnAccountChanged(object sender, EventArgs e)
        {
            if (updating) return;

            if (accountComboBox.SelectedItem == null) return;

            KeyValuePair<string, string> account = (KeyValuePair<string, string>)accountComboBox.SelectedItem;
            string accountId = account.Value;

            SortedList<string, string> properties = connector.ListWebProperties(accountId);

            propertyComboBox.DataSource = new BindingSource(properties, null);
            propertyComboBox.DisplayMember = LookupString(51054);
            propertyComboBox.ValueMember = LookupString(51064);

            Refresh();
            Application.DoEvents();

            // A null or empty property list leaves no selection, so the profile list keeps its old
            // contents.
            if (propertyComboBox.SelectedItem == null) return;

            KeyValuePair<string, string> property = (KeyValuePair<string, string>)propertyComboBox.SelectedItem;
            string propertyId = property.Value;

            SortedList<string, string> profiles = connector.ListProfiles(accountId, propertyId);

            profileComboBox.DataSource = new BindingSource(profiles, null);
            profileComboBox.DisplayMember = LookupString(51054);
            profileComboBox.ValueMember = LookupString(51064);
        }

        /// <summary>
        /// Responds to the user picking a property. It reloads only the profile list and needs both
        /// an account and a property to be selected.
        /// </summary>
        void OnPropertyChanged(object sender, EventArgs e)
        {
            if (updating) return;

            if (accountComboBox.SelectedItem == null) return;
            if (propertyComboBox.SelectedItem == null) return;

            KeyValuePair<string, string> account = (KeyValuePair<string, string>)accountComboBox.SelectedItem;
            string accountId = account.Value;

            KeyValuePair<string, string> property = (KeyValuePair<string, string>)propertyComboBox.SelectedItem;
            string propertyId = property.Value;

            SortedList<string, string> profiles = connector.ListProfiles(accountId, propertyId);

            profileComboBox.DataSource = new BindingSource(profiles, null);
            profileComboBox.DisplayMember = LookupString(51054);
            profileComboBox.ValueMember = LookupString(51064);
        }

        /// <summary>
        /// Text made only of spaces still enables add; the add branch then ignores it.
        /// </summary>
        void OnNameChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(nameTextBox.Text))
            {
                addButton.Enabled = false;
                return;
            }

            addButton.Enabled = true;

            // While a name is being typed, Enter triggers add.
            AcceptButton = addButton;
        }

        /// <summary>
        /// Handles the pasted-code path. RequestAccessToken reads the connection name from the name
        /// box on the settings page, so that name must still be filled in.
        /// </summary>
        void OnCodeSubmit(object sender, EventArgs e)
        {
            string code = codeTextBox.Text;

            // The code is exchanged exactly as typed, so surrounding spaces are sent too.
            ShowOnlyPage(tabControl, settingsPage);

            RequestAccessToken(code);
        }

        /// <summary>
        /// Also called from the navigation fallback with null arguments; neither argument is used.
        /// </summary>
        void OnAuthorizationLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ShowOnlyPage(tabControl, codePage);
            // The authorization URL opens in the system's default handler, and the code page waits
            // for the pasted code.
            Process.Start(authorizationUrl);
        }

        /// <summary>
        /// Disposes the designer container when present, then the form and its child controls
        /// through the base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and places every control, wires all event handlers, and takes all names and texts
        /// from the string table. Layout is suspended at the start and resumed at the end, so
        /// positioning runs once. The tab strip is owner-drawn at the bottom and one pixel high,
        /// which leaves ShowOnlyPage as the only way to move between pages.
        /// </summary>
        void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ConnectorSettingsForm));

            tabControl = new TabControl();
            settingsPage = new TabPage();
            connectionGroup = new GroupBox();
            profileLabel = new Label();
            propertyLabel = new Label();
            accountLabel = new Label();
            profileComboBox = new ComboBox();
            propertyComboBox = new ComboBox();
            accountComboBox = new ComboBox();
            okButton = new Button();
            errorLabel = new Label();
            saveButton = new Button();
            deleteButton = new Button();
            connectionListBox = new ListBox();
            newConnectionGroup = new GroupBox();
            nameLabel = new Label();
            nameTextBox = new TextBox();
            addButton = new Button();
            infoLabel = new Label();
            headerPanel = new Panel();
            headerLabel = new Label();
            titleLabel = new Label();
            browserButton = new Button();
            closeButton = new Button();
            browserPage = new TabPage();
            browserSplitContainer = new SplitContainer();
            authorizationLinkLabel = new LinkLabel();
            statusLabel = new Label();
            browserInfoLabel = new Label();
            webBrowser = new WebBrowser();
            codePage = new TabPage();
            cancelButton = new Button();
            codeHintLabel = new Label();
            submitCodeButton = new Button();
            codeLabel = new Label();
            codeTextBox = new TextBox();
            codeInstructionsLabel = new Label();
            tabControl.SuspendLayout();
            settingsPage.SuspendLayout();
            connectionGroup.SuspendLayout();
            newConnectionGroup.SuspendLayout();
            headerPanel.SuspendLayout();
            browserPage.SuspendLayout();
            ((ISupportInitialize)browserSplitContainer).BeginInit();
            browserSplitContainer.Panel1.SuspendLayout();
            browserSplitContainer.Panel2.SuspendLayout();
            browserSplitContainer.SuspendLayout();
            codePage.SuspendLayout();
            SuspendLayout();
            // 
            // tabControl
            // 
            tabControl.Alignment = TabAlignment.Bottom;
            tabControl.Controls.Add(settingsPage);
            tabControl.Controls.Add(browserPage);
            tabControl.Controls.Add(codePage);
            tabControl.Dock = DockStyle.Fill;
            tabControl.DrawMode = TabDrawMode.OwnerDrawFixed;
            tabControl.ItemSize = new Size(65, 1);
            tabControl.Location = new Point(0, 0);
            tabControl.Margin = new Padding(0);
            tabControl.Name = LookupString(51078);
            tabControl.SelectedIndex = 0;
            tabControl.Size = new Size(584, 562);
            tabControl.TabIndex = 1;
            // 
            // settingsPage
            // 
            settingsPage.Controls.Add(connectionGroup);
            settingsPage.Controls.Add(newConnectionGroup);
            settingsPage.Controls.Add(infoLabel);
            settingsPage.Controls.Add(headerPanel);
            settingsPage.Controls.Add(browserButton);
            settingsPage.Controls.Add(closeButton);
            settingsPage.Location = new Point(4, 4);
            settingsPage.Name = LookupString(40624);
            settingsPage.Padding = new Padding(3);
            settingsPage.Size = new Size(576, 553);
            settingsPage.TabIndex = 0;
            settingsPage.Text = LookupString(40624);
            settingsPage.UseVisualStyleBackColor = true;
            // 
            // connectionGroup
            // 
            connectionGroup.Controls.Add(profileLabel);
            connectionGroup.Controls.Add(propertyLabel);
            connectionGroup.Controls.Add(accountLabel);
            connectionGroup.Controls.Add(profileComboBox);
            connectionGroup.Controls.Add(propertyComboBox);
            connectionGroup.Controls.Add(accountComboBox);
            connectionGroup.Controls.Add(okButton);
            connectionGroup.Controls.Add(errorLabel);
            connectionGroup.Controls.Add(saveButton);
            connectionGroup.Controls.Add(deleteButton);
            connectionGroup.Controls.Add(connectionListBox);
            connectionGroup.Location = new Point(23, 190);
            connectionGroup.Name = LookupString(51104);
            connectionGroup.Size = new Size(533, 301);
            connectionGroup.TabIndex = 116;
            connectionGroup.TabStop = false;
            connectionGroup.Text = LookupString(51126);
            // 
            // profileLabel
            // 
            profileLabel.AutoSize = true;
            profileLabel.ForeColor = Color.Black;
            profileLabel.Location = new Point(17, 262);
            profileLabel.Name = LookupString(45882);
            profileLabel.Size = new Size(79, 15);
            profileLabel.TabIndex = 119;
            profileLabel.Text = LookupString(51188);
            // 
            // propertyLabel
            // 
            propertyLabel.AutoSize = true;
            propertyLabel.ForeColor = Color.Black;
            propertyLabel.Location = new Point(44, 233);
            propertyLabel.Name = LookupString(40468);
            propertyLabel.Size = new Size(52, 15);
            propertyLabel.TabIndex = 118;
            propertyLabel.Text = LookupString(51220);
            // 
            // accountLabel
            // 
            accountLabel.AutoSize = true;
            accountLabel.ForeColor = Color.Black;
            accountLabel.Location = new Point(46, 204);
            accountLabel.Name = LookupString(40496);
            accountLabel.Size = new Size(50, 15);
            accountLabel.TabIndex = 117;
            accountLabel.Text = LookupString(51240);
            // 
            // profileComboBox
            // 
            profileComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            profileComboBox.FormattingEnabled = true;
            profileComboBox.Location = new Point(102, 259);
            profileComboBox.Name = LookupString(39818);
            profileComboBox.Size = new Size(272, 23);
            profileComboBox.TabIndex = 115;
            // 
            // propertyComboBox
            // 
            propertyComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            propertyComboBox.FormattingEnabled = true;
            propertyComboBox.Location = new Point(102, 230);
            propertyComboBox.Name = LookupString(39918);
            propertyComboBox.Size = new Size(272, 23);
            propertyComboBox.TabIndex = 114;
            propertyComboBox.SelectedIndexChanged += OnPropertyChanged;
            // 
            // accountComboBox
            // 
            accountComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            accountComboBox.FormattingEnabled = true;
            accountComboBox.Location = new Point(102, 201);
            accountComboBox.Name = LookupString(40032);
            accountComboBox.Size = new Size(272, 23);
            accountComboBox.TabIndex = 113;
            accountComboBox.SelectedIndexChanged += OnAccountChanged;
            // 
            // okButton
            // 
            okButton.Enabled = false;
            okButton.ForeColor = Color.Black;
            okButton.Location = new Point(400, 135);
            okButton.Margin = new Padding(3, 3, 20, 3);
            okButton.Name = LookupString(51258);
            okButton.Size = new Size(110, 44);
            okButton.TabIndex = 112;
            okButton.Tag = LookupString(50446);
            okButton.Text = LookupString(51276);
            okButton.UseVisualStyleBackColor = true;
            okButton.Click += OnButtonClick;
            // 
            // errorLabel
            // 
            errorLabel.ForeColor = Color.OrangeRed;
            errorLabel.Location = new Point(380, 25);
            errorLabel.Name = LookupString(45770);
            errorLabel.Size = new Size(147, 77);
            errorLabel.TabIndex = 111;
            // 
            // saveButton
            // 
            saveButton.Enabled = false;
            saveButton.ForeColor = Color.Black;
            saveButton.Location = new Point(400, 106);
            saveButton.Margin = new Padding(3, 3, 20, 3);
            saveButton.Name = LookupString(51328);
            saveButton.Size = new Size(110, 23);
            saveButton.TabIndex = 110;
            saveButton.Tag = LookupString(50356);
            saveButton.Text = LookupString(51346);
            saveButton.UseVisualStyleBackColor = true;
            saveButton.Click += OnButtonClick;
            // 
            // deleteButton
            // 
            deleteButton.Enabled = false;
            deleteButton.ForeColor = Color.Black;
            deleteButton.Location = new Point(400, 185);
            deleteButton.Margin = new Padding(20, 3, 3, 3);
            deleteButton.Name = LookupString(51374);
            deleteButton.Size = new Size(110, 23);
            deleteButton.TabIndex = 3;
            deleteButton.Tag = LookupString(50340);
            deleteButton.Text = LookupString(51392);
            deleteButton.UseVisualStyleBackColor = true;
            deleteButton.Click += OnButtonClick;
            // 
            // connectionListBox
            // 
            connectionListBox.BorderStyle = BorderStyle.FixedSingle;
            connectionListBox.FormattingEnabled = true;
            connectionListBox.ItemHeight = 15;
            connectionListBox.Location = new Point(20, 25);
            connectionListBox.Name = LookupString(51424);
            connectionListBox.Size = new Size(354, 167);
            connectionListBox.TabIndex = 1;
            connectionListBox.SelectedIndexChanged += OnConnectionSelected;
            // 
            // newConnectionGroup
            // 
            newConnectionGroup.Controls.Add(nameLabel);
            newConnectionGroup.Controls.Add(nameTextBox);
            newConnectionGroup.Controls.Add(addButton);
            newConnectionGroup.Location = new Point(23, 114);
            newConnectionGroup.Name = LookupString(51444);
            newConnectionGroup.Size = new Size(533, 70);
            newConnectionGroup.TabIndex = 115;
            newConnectionGroup.TabStop = false;
            newConnectionGroup.Text = LookupString(51466);
            // 
            // nameLabel
            // 
            nameLabel.AutoSize = true;
            nameLabel.ForeColor = Color.Black;
            nameLabel.Location = new Point(17, 31);
            nameLabel.Name = LookupString(40608);
            nameLabel.Size = new Size(102, 15);
            nameLabel.TabIndex = 116;
            nameLabel.Text = LookupString(51522);
            // 
            // nameTextBox
            // 
            nameTextBox.BorderStyle = BorderStyle.FixedSingle;
            nameTextBox.Location = new Point(126, 29);
            nameTextBox.Name = LookupString(40012);
            nameTextBox.Size = new Size(248, 21);
            nameTextBox.TabIndex = 115;
            nameTextBox.TextChanged += OnNameChanged;
            // 
            // addButton
            // 
            addButton.Enabled = false;
            addButton.ForeColor = Color.Black;
            addButton.Location = new Point(400, 27);
            addButton.Margin = new Padding(3, 3, 20, 3);
            addButton.Name = LookupString(51556);
            addButton.Size = new Size(110, 23);
            addButton.TabIndex = 2;
            addButton.Tag = LookupString(50330);
            addButton.Text = LookupString(51574);
            addButton.UseVisualStyleBackColor = true;
            addButton.Click += OnButtonClick;
            // 
            // infoLabel
            // 
            infoLabel.BackColor = Color.Transparent;
            infoLabel.Font = new Font(LookupString(366), 12F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            infoLabel.ForeColor = Color.ForestGreen;
            infoLabel.Location = new Point(20, 77);
            infoLabel.Margin = new Padding(20, 10, 20, 0);
            infoLabel.Name = LookupString(51600);
            infoLabel.Size = new Size(536, 34);
            infoLabel.TabIndex = 109;
            infoLabel.Text = LookupString(51626);
            // 
            // headerPanel
            // 
            headerPanel.BackColor = Color.FromArgb(192, 255, 192);
            headerPanel.Controls.Add(headerLabel);
            headerPanel.Controls.Add(titleLabel);
            headerPanel.Dock = DockStyle.Top;
            headerPanel.Font = new Font(LookupString(366), 11F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            headerPanel.Location = new Point(3, 3);
            headerPanel.Margin = new Padding(0);
            headerPanel.Name = LookupString(51946);
            headerPanel.Padding = new Padding(10);
            headerPanel.Size = new Size(570, 55);
            headerPanel.TabIndex = 108;
            // 
            // headerLabel
            // 
            headerLabel.BackColor = Color.Transparent;
            headerLabel.Font = new Font(LookupString(366), 12F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            headerLabel.ForeColor = Color.Black;
            headerLabel.Location = new Point(146, 10);
            headerLabel.Margin = new Padding(0);
            headerLabel.Name = LookupString(51968);
            headerLabel.Size = new Size(414, 34);
            headerLabel.TabIndex = 100;
            headerLabel.Text = LookupString(51988);
            // 
            // titleLabel
            // 
            titleLabel.BackColor = Color.Transparent;
            titleLabel.Font = new Font(LookupString(366), 13F, FontStyle.Bold, GraphicsUnit.Pixel, ((byte)(0)));
            titleLabel.ForeColor = Color.Black;
            titleLabel.Location = new Point(1, 1);
            titleLabel.Margin = new Padding(10);
            titleLabel.Name = LookupString(52226);
            titleLabel.Size = new Size(135, 53);
            titleLabel.TabIndex = 99;
            titleLabel.Text = LookupString(52248);
            titleLabel.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // browserButton
            // 
            browserButton.Font = new Font(LookupString(366), 13F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            browserButton.ForeColor = Color.Black;
            browserButton.Location = new Point(10, 515);
            browserButton.Name = LookupString(52316);
            browserButton.Size = new Size(75, 23);
            browserButton.TabIndex = 107;
            browserButton.Tag = LookupString(37800);
            browserButton.Text = LookupString(37800);
            browserButton.UseVisualStyleBackColor = true;
            browserButton.Click += OnButtonClick;
            // 
            // closeButton
            // 
            closeButton.Font = new Font(LookupString(366), 13F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            closeButton.ForeColor = Color.Black;
            closeButton.Location = new Point(495, 515);
            closeButton.Name = LookupString(45734);
            closeButton.Size = new Size(75, 23);
            closeButton.TabIndex = 105;
            closeButton.Tag = LookupString(37864);
            closeButton.Text = LookupString(49654);
            closeButton.UseVisualStyleBackColor = true;
            closeButton.Click += OnButtonClick;
            // 
            // browserPage
            // 
            browserPage.BackColor = Color.WhiteSmoke;
            browserPage.Controls.Add(browserSplitContainer);
            browserPage.Location = new Point(4, 4);
            browserPage.Name = LookupString(41882);
            browserPage.Padding = new Padding(3);
            browserPage.Size = new Size(576, 553);
            browserPage.TabIndex = 1;
            browserPage.Text = LookupString(41882);
            // 
            // browserSplitContainer
            // 
            browserSplitContainer.Dock = DockStyle.Fill;
            browserSplitContainer.FixedPanel = FixedPanel.Panel1;
            browserSplitContainer.IsSplitterFixed = true;
            browserSplitContainer.Location = new Point(3, 3);
            browserSplitContainer.Name = LookupString(52330);
            browserSplitContainer.Orientation = Orientation.Horizontal;
            // 
            // browserSplitContainer.Panel1
            // 
            browserSplitContainer.Panel1.Controls.Add(authorizationLinkLabel);
            browserSplitContainer.Panel1.Controls.Add(statusLabel);
            browserSplitContainer.Panel1.Controls.Add(browserInfoLabel);
            // 
            // browserSplitContainer.Panel2
            // 
            browserSplitContainer.Panel2.Controls.Add(webBrowser);
            browserSplitContainer.Size = new Size(570, 547);
            browserSplitContainer.SplitterDistance = 25;
            browserSplitContainer.TabIndex = 6;
            // 
            // authorizationLinkLabel
            // 
            authorizationLinkLabel.AutoSize = true;
            authorizationLinkLabel.LinkColor = Color.ForestGreen;
            authorizationLinkLabel.Location = new Point(511, 2);
            authorizationLinkLabel.Name = LookupString(45412);
            authorizationLinkLabel.Size = new Size(49, 15);
            authorizationLinkLabel.TabIndex = 8;
            authorizationLinkLabel.TabStop = true;
            authorizationLinkLabel.Text = LookupString(52364);
            authorizationLinkLabel.LinkClicked += OnAuthorizationLinkClicked;
            // 
            // statusLabel
            // 
            statusLabel.AutoSize = true;
            statusLabel.ForeColor = Color.ForestGreen;
            statusLabel.Location = new Point(369, 2);
            statusLabel.Name = LookupString(43830);
            statusLabel.Size = new Size(136, 15);
            statusLabel.TabIndex = 7;
            statusLabel.Text = LookupString(52380);
            // 
            // browserInfoLabel
            // 
            browserInfoLabel.AutoSize = true;
            browserInfoLabel.Font = new Font(LookupString(366), 13F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            browserInfoLabel.ForeColor = Color.Black;
            browserInfoLabel.Location = new Point(5, 2);
            browserInfoLabel.Name = LookupString(41986);
            browserInfoLabel.Size = new Size(358, 16);
            browserInfoLabel.TabIndex = 6;
            browserInfoLabel.Text = LookupString(52442);
            // 
            // webBrowser
            // 
            webBrowser.Dock = DockStyle.Fill;
            webBrowser.Location = new Point(0, 0);
            webBrowser.MinimumSize = new Size(20, 20);
            webBrowser.Name = LookupString(340);
            webBrowser.Size = new Size(570, 518);
            webBrowser.TabIndex = 0;
            webBrowser.DocumentCompleted += OnDocumentCompleted;
            // 
            // codePage
            // 
            codePage.Controls.Add(cancelButton);
            codePage.Controls.Add(codeHintLabel);
            codePage.Controls.Add(submitCodeButton);
            codePage.Controls.Add(codeLabel);
            codePage.Controls.Add(codeTextBox);
            codePage.Controls.Add(codeInstructionsLabel);
            codePage.Font = new Font(LookupString(366), 13F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            codePage.Location = new Point(4, 4);
            codePage.Name = LookupString(42772);
            codePage.Padding = new Padding(3);
            codePage.Size = new Size(576, 553);
            codePage.TabIndex = 2;
            codePage.Text = LookupString(42772);
            codePage.UseVisualStyleBackColor = true;
            // 
            // cancelButton
            // 
            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.ForeColor = Color.Black;
            cancelButton.Location = new Point(8, 523);
            cancelButton.Name = LookupString(52564);
            cancelButton.Size = new Size(75, 23);
            cancelButton.TabIndex = 5;
            cancelButton.Text = LookupString(37784);
            cancelButton.UseVisualStyleBackColor = true;
            // 
            // codeHintLabel
            // 
            codeHintLabel.Font = new Font(LookupString(366), 13F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            codeHintLabel.ForeColor = Color.ForestGreen;
            codeHintLabel.Location = new Point(22, 461);
            codeHintLabel.Name = LookupString(42756);
            codeHintLabel.Size = new Size(533, 59);
            codeHintLabel.TabIndex = 4;
            codeHintLabel.Text = LookupString(52582);
            // 
            // submitCodeButton
            // 
            submitCodeButton.ForeColor = Color.Black;
            submitCodeButton.Location = new Point(444, 196);
            submitCodeButton.Name = LookupString(52834);
            submitCodeButton.Size = new Size(75, 23);
            submitCodeButton.TabIndex = 3;
            submitCodeButton.Text = LookupString(52852);
            submitCodeButton.UseVisualStyleBackColor = true;
            submitCodeButton.Click += OnCodeSubmit;
            // 
            // codeLabel
            // 
            codeLabel.AutoSize = true;
            codeLabel.Location = new Point(27, 157);
            codeLabel.Name = LookupString(41866);
            codeLabel.Size = new Size(62, 16);
            codeLabel.TabIndex = 2;
            codeLabel.Text = LookupString(52874);
            // 
            // codeTextBox
            // 
            codeTextBox.Location = new Point(90, 154);
            codeTextBox.Name = LookupString(39898);
            codeTextBox.Size = new Size(449, 22);
            codeTextBox.TabIndex = 1;
            // 
            // codeInstructionsLabel
            // 
            codeInstructionsLabel.Font = new Font(LookupString(366), 13F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            codeInstructionsLabel.ForeColor = Color.Black;
            codeInstructionsLabel.Location = new Point(22, 59);
            codeInstructionsLabel.Name = LookupString(40240);
            codeInstructionsLabel.Size = new Size(533, 92);
            codeInstructionsLabel.TabIndex = 0;
            codeInstructionsLabel.Text = resources.GetString(LookupString(52896));
            // 
            // ConnectorSettingsForm
            // 
            AutoScaleMode = AutoScaleMode.None;
            BackColor = Color.WhiteSmoke;
            ClientSize = new Size(584, 562);
            Controls.Add(tabControl);
            Font = new Font(LookupString(366), 12F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            ForeColor = Color.DimGray;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Margin = new Padding(4);
            Name = LookupString(52922);
            Text = LookupString(52954);
            tabControl.ResumeLayout(false);
            settingsPage.ResumeLayout(false);
            connectionGroup.ResumeLayout(false);
            connectionGroup.PerformLayout();
            newConnectionGroup.ResumeLayout(false);
            newConnectionGroup.PerformLayout();
            headerPanel.ResumeLayout(false);
            browserPage.ResumeLayout(false);
            browserSplitContainer.Panel1.ResumeLayout(false);
            browserSplitContainer.Panel1.PerformLayout();
            browserSplitContainer.Panel2.ResumeLayout(false);
            ((ISupportInitialize)browserSplitContainer).EndInit();
            browserSplitContainer.ResumeLayout(false);
            codePage.ResumeLayout(false);
            codePage.PerformLayout();
            ResumeLayout(false);
        }
    }
}
