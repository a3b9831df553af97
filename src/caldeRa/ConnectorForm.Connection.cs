/*
 * Loads reporting data from the connector and fills the form's combos and lists from it.
 * BuildTrackingParameters reads the field list into sorted group names and an Id-keyed map.
 * PopulateProfileCombo lists connector keys. OnSelectionChanged switches the account for the
 * chosen entry, reads a three-part id from a stored value, then calls LoadInitialState, which
 * reloads data only when the account changed and then rebuilds the account tree in
 * RefreshPropertyList. The shared isLoading flag makes OnSelectionChanged return early while code
 * elsewhere changes selections. OnRefreshClicked exports the field list and rebuilds the
 * parameters when the export reports no error.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

namespace caldeRa
{
	partial class ConnectorForm : Form
	{
		/// <summary>
		/// Keeps only details whose Category equals one of two resource strings; both collections
		/// are cleared first so repeated calls do not accumulate entries.
		/// </summary>
		private void BuildTrackingParameters()
		{
			keys.Clear();
			sortedParameters.Clear();
			cachedArray = connector.LoadFieldList();

			// The cast throws InvalidCastException unless LoadFieldList returned a HitDetails
			// array.
			HitDetails[] details = (HitDetails[]) cachedArray;
			for (int index = 0; index < details.Length; index++) {
				HitDetails detail = details[index];
				if (detail.Category == LiteralTable.StringResources.GetString(13346) || detail.Category == LiteralTable.StringResources.GetString(13074)) {
					if (!keys.Contains(detail.Group)) {
						keys.Add(detail.Group);
					}
					// Empty values are not stored. The combos list groups, while the sorted list
					// is keyed by Id.
					if (!string.IsNullOrEmpty(detail.UserAgent)) {
						// SortedList.Add throws if the same Id appears twice in the hit details.
						sortedParameters.Add(detail.Id, detail.UserAgent);
					}
				}
			}

			// Sorting before filling means both combos list groups alphabetically after their
			// fixed first entry.
			keys.Sort();

			firstCounter.Items.Clear();
			firstCounter.Items.Add(LiteralTable.StringResources.GetString(55164));
			errorLog.Items.Clear();
			errorLog.Items.Add(LiteralTable.StringResources.GetString(55164));
			foreach (string key in keys) {
				firstCounter.Items.Add(key);
				errorLog.Items.Add(key);
			}

			// Index 0 is that fixed entry, so both combos start on it rather than on a group.
			firstCounter.SelectedIndex = 0;
			errorLog.SelectedIndex = 0;
		}

		/// <summary>
		/// Skips .dxp2 files and the four report pages, strips a leading slash, and sorts what
		/// remains.
		/// </summary>
		private void PopulateProfileCombo (List <string> items)
		{
			// isLoading suppresses OnSelectionChanged while the combo is rebuilt. Setting
			// SelectedIndex would otherwise re-enter it.
			isLoading = true;
			comboBox.Items.Clear();
			// The previous selectedItem goes in at index 0, so each matching name is selected at
			// index + 1.
			comboBox.Items.Add (selectedItem);

			List <string> names = new List <string> ();
			foreach (string name in connector.ListKeys()) {

				if (!name.EndsWith(".dxp2") &&
					!name.EndsWith("/_WebServiceReport.html") &&
					!name.EndsWith("/_WebServiceReport_DataFetch.html") &&
					!name.EndsWith("/_WebServiceReport_HeartBeat.html") &&
					!name.EndsWith("/_WebServiceReport_UserCount.html")) {
					if (name.StartsWith ("/")) {
						names.Add(name.Substring(1));
						// Each slash-prefixed key replaces selectedItem, so the last one wins:
						// keys "/a" then "/b" leave "b".
						selectedItem = name.Substring(1);
					} else {
						names.Add(name);
					}
				}
			}
			names.Sort();
			for (int index = 0; index < names.Count; index++) {
				comboBox.Items.Add(names[index]);
				if (names[index] == selectedItem) {
					comboBox.SelectedIndex = index + 1;
					// Keeps the connector's account in step with the entry the combo shows.
					connector.AccountId = selectedItem;
				}
			}
			isLoading = false;
		}

		/// <summary>
		/// Wraps the message in a one-column table so it can be returned where table rows are
		/// expected.
		/// </summary>
		private object[] CreateErrorResult (string err)
		{
			ColumnTable table = new ColumnTable();
			table.AddColumn(new string[] {err}, "");
			return table.ToArray();
		}

		private void OnNoOpEvent (object sender, System.EventArgs e)
		{
			
		}
		
		private void OnSelectionChanged (object sender, System.EventArgs e)
		{
			string profile;
			string setting;
			string[] parts;

			if (isLoading == true) {
				return;
			}

			UseWaitCursor = true;
			// DoEvents lets the wait cursor paint before the blocking connector calls.
			Application.DoEvents();

			if (comboBox.SelectedItem != null) {
				profile = comboBox.SelectedItem.ToString();
				if (profile.StartsWith ("/")) {
					profile = connector.ReadEntry();
				}

				connector.AccountId = profile;
				connector.LoadAccounts();

				// Cleared first, so a stored value that fails the marker check or does not split
				// into exactly three parts leaves all three empty.
				selectedAccountId = string.Empty;
				selectedPropertyId = string.Empty;
				selectedProfileId = string.Empty;

				setting = connector.GetValue(profile + "/_WebServiceReport_UserCount.html");
				if (setting.Contains(LiteralTable.StringResources.GetString(2656))) {
					parts = setting.Split('.');
					if (parts.Length == 3) {
						// A value that passes the check and reads "12.34.56" gives account 12,
						// property 34 and profile 56.
						selectedAccountId = parts[0];
						selectedPropertyId = parts[1];
						selectedProfileId = parts[2];
					}
				}

				LoadInitialState();
			}

			// Runs even when nothing is selected.
			BuildReport();
			UseWaitCursor = false;
		}

		/// <summary>
		/// Builds an indented account, property and profile listing in counter, filtered
		/// case-insensitively by configuration.Text.
		/// </summary>
		private void RefreshPropertyList()
		{
			string filter = configuration.Text;
			string lastAccount = string.Empty;
			string lastProperty = string.Empty;

			counter.Items.Clear();

			Dictionary <string, List <WebProperty>> accounts = new Dictionary <string, List <WebProperty>> ();
			Dictionary <string, List <ProfileSummary>> properties = new Dictionary <string, List <ProfileSummary>>();

			List <string> accountNames = new List <string> ();

			foreach (AccountSummary account in connector.Reports) {
				string accountName = account.Name;
				if (accountName == "/") {
					accountName = LiteralTable.StringResources.GetString(12636);
				}
				// Equal names get "/" appended until unique, so two accounts named "Main" become
				// "Main" and "Main/" and Add does not throw.
				while (accounts.ContainsKey(accountName)) {
					accountName = accountName + "/";
				}
				accounts.Add(accountName, account.WebProperties);
				accountNames.Add(account.Id + LiteralTable.StringResources.GetString(3382) + accountName);
			}
			accountNames.Sort();

			foreach (string accountEntry in accountNames) {
				bool accountMatches = false;
				if (string.IsNullOrEmpty(filter) || accountEntry.IndexOf(filter, StringComparison.CurrentCultureIgnoreCase) >= 0) {
					accountMatches = true;
				}

				// The dictionary lookup needs the text after this separator to equal the name
				// stored above; otherwise the indexer throws KeyNotFoundException.
				string accountKey = accountEntry.Substring(accountEntry.IndexOf(LiteralTable.StringResources.GetString(608)) + 1);
				List <string> propertyNames = new List <string>();
				foreach (WebProperty property in accounts[accountKey]) {
					string propertyName = property.Name;
					if (propertyName == "/") {
						propertyName = LiteralTable.StringResources.GetString(12636);
					}
					while (properties.ContainsKey(propertyName)) {
						propertyName = propertyName + "/";
					}
					properties.Add(propertyName, property.Profiles);
					propertyNames.Add(property.Id + LiteralTable.StringResources.GetString(55202) + property.WebsiteUrl + LiteralTable.StringResources.GetString(55210) + propertyName);
				}
				propertyNames.Sort();

				foreach (string propertyEntry in propertyNames) {
					bool propertyMatches = false;
					if (string.IsNullOrEmpty(filter) || propertyEntry.IndexOf(filter, StringComparison.CurrentCultureIgnoreCase) >= 0) {
						propertyMatches = true;
					}

					string propertyKey = propertyEntry.Substring(propertyEntry.IndexOf(LiteralTable.StringResources.GetString(608)) + 1);
					List <string> profileNames = new List <string>();
					foreach (ProfileSummary profile in properties[propertyKey]) {
						string profileName = profile.Name;
						if (profileName == "/") {
							profileName = LiteralTable.StringResources.GetString(12636);
						}
						// This checks the properties dictionary, so a profile name gets "/"
						// appended when it equals an existing property key.
						while (properties.ContainsKey(profileName)) {
							profileName = profileName + "/";
						}
						// profileNames holds "id + separator + name" entries, so a profile listed
						// twice is skipped by its whole entry.
						if (profileNames.Contains(profile.Id + LiteralTable.StringResources.GetString(3382) + profileName)) {
							continue;
						}
						profileNames.Add(profile.Id + LiteralTable.StringResources.GetString(3382) + profileName);
					}
					profileNames.Sort();

					foreach (string profileEntry in profileNames) {
						// When the filter is empty or the account or property matched, every
						// profile is shown; otherwise the profile entry itself must contain the
						// filter.
						if (!(string.IsNullOrEmpty(filter) || accountMatches || propertyMatches)) {
							if (profileEntry.IndexOf(filter, StringComparison.CurrentCultureIgnoreCase) < 0) {
								continue;
							}
						}

						// Headers are added only when their first profile passes the filter, so
						// branches with no visible profile do not appear.
						if (lastAccount != accountEntry) {
							counter.Items.Add(accountEntry);
							lastAccount = accountEntry;
						}
						if (lastProperty != propertyEntry) {
							counter.Items.Add(LiteralTable.StringResources.GetString(55218) + propertyEntry);
							lastProperty = propertyEntry;
						}
						counter.Items.Add(LiteralTable.StringResources.GetString(55228) + profileEntry);
					}
				}
			}

			// These three entries follow the tree whatever the filter.
			counter.Items.Add(LiteralTable.StringResources.GetString(55244));
			counter.Items.Add(LiteralTable.StringResources.GetString(55284));
			counter.Items.Add(LiteralTable.StringResources.GetString(55332));
		}

		private void OnRefreshClicked (object sender, System.EventArgs e)
		{
			string result = string.Empty;

			UseWaitCursor = true;
			Application.DoEvents();
			result = connector.ExportFieldList();
			UseWaitCursor = false;

			// An empty result is treated as success; any other text is shown as the error.
			if (string.IsNullOrEmpty(result)) {
				BuildTrackingParameters();
				MessageBox.Show(LiteralTable.StringResources.GetString(55422), LiteralTable.StringResources.GetString(2310));
			} else {
				MessageBox.Show(result, LiteralTable.StringResources.GetString(55378));
			}
		}

		/// <summary>
		/// Reloads accounts and campaigns only when connector.AccountId differs from lastSelection.
		/// </summary>
		private void LoadInitialState()
		{
			if (lastSelection != connector.AccountId) {
				isLoading = true;

				MessageDialog dialog = new MessageDialog();
				dialog.Text = "";
				dialog.SetMessage("Reading preferences from Excel...");
				dialog.Show();
				// Refresh and DoEvents let the dialog and its text paint before the blocking call.
				Refresh();
				Application.DoEvents();

				connector.LoadAccounts();

				dialog.SetMessage("Processing user input... ");
				Refresh();
				Application.DoEvents();

				currentSession = connector.LoadCampaigns();
				dialog.Close();

				// isLoading is cleared here and again at the end. This holds whichever branch runs.
				isLoading = false;
				UseWaitCursor = false;
				Application.DoEvents();
			}

			// Recorded so a later call for the same account skips the reload but still rebuilds
			// the lists.
			lastSelection = connector.AccountId;
			RefreshPropertyList();
			FillPendingQueue();

			isLoading = false;
		}

	}
}
