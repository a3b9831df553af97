/*
 * Shows a fixed dialog that reads a session string from the cell above Excel's active cell, lets
 * the user pick a stored name, and turns the session's parameters into column lines on the shared
 * connector. The constructor enables the pick list and run button only when that cell holds the
 * expected text. OnShown then fills the list from the connector's keys, and each selection change
 * updates selectedName. The run button calls ApplySession, which parses the saved text, maps each
 * parameter, writes account values onto the connector and, on success, replaces its FunctionLines.
 * Progress is appended to statusLabel throughout, and OK closes the form with DialogResult.OK.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace caldeRa
{

	internal class ConfigurationForm : Form
	{

		#region Form Controls
		/// <summary>
		/// Shared with the caller: ApplySession writes AccountId, ClientId2, CookieTimestamp,
		/// ClientSecret, AccessToken and FunctionLines onto it, so those changes outlive the form.
		/// </summary>
		private caldeRa connector;
		private SortedList<string, string> firstLookup = new SortedList<string, string>();
		private SortedList<string, string> secondLookup = new SortedList<string, string>();
		private SortedList<string, string> thirdLookup = new SortedList<string, string>();

		private Button browserButton;
		private Button okButton;
		private Label headerLabel;
		private Label titleLabel;
		private Panel headerPanel;
		private Button runButton;
		private Label selectLabel;
		private ComboBox configComboBox;
		private Label statusLabel;
		private Label warningLabel;
		private PictureBox logoPictureBox;
		#endregion

		/// <summary>
		/// Starts as the marker string, so if the selection never changes, ApplySession sees the
		/// marker prefix and substitutes connector.ReadEntry().
		/// </summary>
		private string selectedName = LookupString(654);
		/// <summary>
		/// Set only in the constructor when the cell text matches; ApplySession reads it, and it
		/// can only run once the run button was enabled by that same match.
		/// </summary>
		private string sessionText;
		private object rows;
		private System.ComponentModel.IContainer components;

		#region Form Initialization
		
		internal ConfigurationForm(caldeRa connector, List<string> names)
		{
			this.connector = connector;
			this.InitializeComponent();
			this.rows = this.connector.LoadFieldList();
			// The run button and the list stay disabled unless the cell check below succeeds.
			this.runButton.Enabled = false;
			this.configComboBox.Enabled = false;
			this.statusLabel.Text = "";
		
			// a session name in the cell above the current one enables the form
			try
			{
				// Offset(-1, 0) moves one row up from the active cell. Any failure in this block,
				// such as there being no row above, is swallowed by the empty catch and leaves the
				// form disabled.
				Microsoft.Office.Interop.Excel.Range cell = this.connector.ExcelApp.ActiveCell.get_Offset(-1, 0);
				// With mnemonics off, an '&' in the cell text is shown literally instead of
				// underlining the next character; the session text is later split on '&'.
				this.statusLabel.UseMnemonic = false;

				// Only a single cell with a value is read; a multi-cell range or an empty cell
				// leaves the form disabled.
				if (cell != null && cell.Cells.Count == 1 && cell.get_Value() != null)
				{
					string cellText = cell.get_Value().ToString();

					if (cellText.Contains(" galneLor for Google Analytics"))
					{
						this.runButton.Enabled = true;
						this.configComboBox.Enabled = true;
						this.logoPictureBox.Visible = false;
						this.AcceptButton = this.runButton;

						this.sessionText = cellText;

						this.warningLabel.Visible = false;
						this.statusLabel.Text = "galneLor detected a session name in cell to the left of the current location." 
							+ System.Environment.NewLine + System.Environment.NewLine + cellText + System.Environment.NewLine;
					}
				}
			}
			catch { } 
		
		}
		#endregion
		
		#region Event Handling
		private void OnShown(object sender, EventArgs e)
		{
			// Setting the wait cursor and then pumping messages lets the cursor change appear
			// before the connector calls below block the UI thread.
			this.UseWaitCursor = true;
			Application.DoEvents();

			List<string> keys = this.connector.ListKeys();
			if (keys.Count == 0)
			{
				// With no keys there is nothing to pick, so the form closes right after the
				// message.
				MessageBox.Show("Cannot retrieve list of profiles", LookupString(46362));
				this.Close();
				this.UseWaitCursor = false;
				return;
			}

			List<string> filtered = new List<string>();
			foreach (string key in keys)	{
				// Keys ending in any of these five suffixes are skipped. ApplySession reads three
				// of them as companion values stored under a name plus that suffix, so they are
				// not offered as names of their own.
				if (key.EndsWith(LookupString(1726)) == true) {continue;}
				if (key.EndsWith(LookupString(1746)) == true) {continue;}
				if (key.EndsWith(LookupString(1776)) == true) {continue;}
				if (key.EndsWith(LookupString(1814)) == true) {continue;}
				if (key.EndsWith(LookupString(1834)) == true) {continue;}
				filtered.Add(key);
			}

			this.LoadConfigurations(filtered);

			// Falls back to the first item when LoadConfigurations found no marked key to
			// preselect; setting SelectedIndex raises OnConfigurationChanged.
			if (this.configComboBox.SelectedIndex == -1 && this.configComboBox.Items.Count > 0)
			{
				this.configComboBox.SelectedIndex = 0;
			}
			this.UseWaitCursor = false;
		}

		private void OnConfigurationChanged(object sender, EventArgs e)
		{
			this.UseWaitCursor = true;
			Application.DoEvents();

			if (this.configComboBox.SelectedItem != null)
			{
				this.selectedName = this.configComboBox.SelectedItem.ToString();
				// A name with the marker prefix is replaced by the entry the connector reads back,
				// so selectedName holds the stored value and not the list label.
				if (this.selectedName.StartsWith(LookupString(654)))
				{
					this.selectedName = this.connector.ReadEntry();
				}
			}

			this.UseWaitCursor = false;
		}

		private void OnButtonClick(object sender, EventArgs e)
		{
			// Every button click disables the run button, and this form's code enables it only in
			// the constructor, so a session is applied at most once per form.
			this.runButton.Enabled = false;
			// Dispatch goes by the Tag string set in InitializeComponent, not by which control
			// raised the event.
			string tag = ((Control)sender).Tag.ToString();

			if (tag.Equals(LookupString(37784)))
			{
				this.Close();
				return;
			}

			if (tag.Equals(LookupString(37800)))
			{
				// Shown modeless, so this dialog stays open and usable beside it.
				BrowserForm browser = new BrowserForm(LookupString(46406), this.connector.ClientId);
				browser.Show();
				return;
			}

			if (tag == LookupString(46464))
			{
				this.ApplySession();
				return;
			}
			
			if (tag == LookupString(37864))
			{
				this.DialogResult = System.Windows.Forms.DialogResult.OK;
				this.Close();
			}
		}
		#endregion

		#region Support Methods

		/// <summary>
		/// Returns a copy, so callers can change the list without touching the connector's
		/// FunctionLines.
		/// </summary>
		internal List<string> GetFunction()
		{
			List<string> result = new List<string>();
			foreach (string column in this.connector.FunctionLines)
			{
				result.Add(column);
			}
			return result;
		}
		
		internal void SetProMode(bool enabled)
		{
		}

		private void ShowOnlyPage(TabControl tc, TabPage tp)
		{
			// Removing from the last index down keeps the remaining indices valid while the
			// collection shrinks.
			for (int index = tc.TabPages.Count - 1; index >= 0; index--)
			{
				tc.TabPages.RemoveAt(index);
			}
			tc.Controls.Add(tp);
			tp.Text = "Set options";
		}

		private void ApplySession()
		{
			this.statusLabel.Text = System.Environment.NewLine + LookupString(46482) + System.Environment.NewLine;

			List<string> columns = new List<string>();
			columns.Add(LookupString(46524));
			// This column is built from selectedName before the marker substitution below, so it
			// keeps the name as it was picked.
			columns.Add(LookupString(46570) + this.selectedName);

			if (this.selectedName.StartsWith(LookupString(654)))
			{
				this.selectedName = this.connector.ReadEntry();
			}
			this.connector.AccountId = this.selectedName;
			this.connector.ClientId2 = this.connector.GetValue(this.selectedName);
			// The companion values are read from keys formed by appending a suffix to the selected
			// name, the same suffixes that OnShown and LoadConfigurations hide from the list.
			this.connector.CookieTimestamp = this.connector.GetValue(this.selectedName + LookupString(1726));
			this.connector.ClientSecret = this.connector.GetValue(this.selectedName + LookupString(1746));
			this.connector.AccessToken = this.connector.GetValue(this.selectedName + LookupString(1776));

			// split the session text into its query part and its options part
			this.sessionText = this.sessionText.Substring(this.sessionText.IndexOf(LookupString(46598)) + 1);
			string options = string.Empty;
			int optionsStart = this.sessionText.IndexOf(LookupString(46612));
			// Options are split off only when the separator sits past index 20. For example, at
			// index 15 or when it is absent (-1), the whole remaining text is treated as query
			// parameters and options stays empty.
			if (optionsStart > 20)
			{
				options = this.sessionText.Substring(optionsStart + 1);
				this.sessionText = this.sessionText.Substring(0, optionsStart);
			}
			string[] parameters = this.sessionText.Split(new char[] { '&' });

			string columnSet = null;
			foreach (string option in options.Split(new char[] { ';' }))
			{
				string[] optionPair = option.Split(new char[] { '=' });
				if (optionPair[0] == LookupString(46626))
				{
					columnSet = optionPair[1];
					// When the value ends with that string, the last character is dropped; only
					// the first option with the matching key is used.
					if (columnSet.EndsWith(LookupString(512)))
					{
						columnSet = columnSet.Substring(0, columnSet.Length - 1);
					}
					break;
				}
			}

			string firstSetting = null;
			string secondSetting = null;
			bool success = false;
			HitDetails[] hitRows = (HitDetails[])this.connector.LoadFieldList();

			foreach (string parameter in parameters)
			{
				// Parameters without '=' are skipped, as are those with several, since "a=b=c"
				// splits into three parts and fails the length check.
				if (!parameter.Contains('=')) {continue;}
				string[] pair = parameter.Split(new char[] { '=' });
				if (pair.Length != 2) {continue;}

				if (pair[0] == LookupString(46650))
				{
					// The first three characters of the value are dropped before it is compared
					// with each profile value.
					string profileId = pair[1].Substring(3);
					success = false;
					// Searches every account, then each of its web properties, then each profile,
					// and stops all three loops at the first profile equal to profileId, adding
					// the three matching ids as columns.
					foreach (string hitKey in this.connector.ListAccounts().Values)
					{
						foreach (string itemKey in this.connector.ListWebProperties(hitKey).Values)
						{
							foreach (string value in this.connector.ListProfiles(hitKey, itemKey).Values)
							{
								if (value != profileId) {continue;}
								columns.Add(LookupString(46660) + hitKey);
								columns.Add(LookupString(46700) + itemKey);
								columns.Add(LookupString(46742) + value);
								this.statusLabel.Text = this.statusLabel.Text + LookupString(46776) + System.Environment.NewLine;
								success = true;
								break;
							}
							if (success) {break;}
						}
						if (success) {break;}
					}
					// If no triple matches, the remaining parameters are not processed and success
					// stays false, so FunctionLines is left unchanged.
					if (!success)
					{
						this.statusLabel.Text = this.statusLabel.Text + LookupString(46840) + System.Environment.NewLine;
						break;
					}
				}
				else if (pair[0] == LookupString(2850))
				{
					columns.Add(LookupString(46942) + pair[1]);
					this.statusLabel.Text = this.statusLabel.Text + LookupString(46976) + System.Environment.NewLine;
					success = true;
				}
				else if (pair[0] == LookupString(2832))
				{
					columns.Add(LookupString(47032) + pair[1]);
					this.statusLabel.Text = this.statusLabel.Text + LookupString(47060) + System.Environment.NewLine;
					success = true;
				}
				else if (pair[0] == LookupString(47110))
				{
					// The first six characters of the value are dropped before it is added.
					columns.Add(LookupString(47128) + pair[1].Substring(6));
					this.statusLabel.Text = this.statusLabel.Text + LookupString(47168) + System.Environment.NewLine;
					success = true;
				}
				else if (pair[0] == LookupString(47218))
				{
					try
					{
						string escape = LookupString(33136);
						string remaining = pair[1];
						// The chained Replace calls rewrite fixed substrings in order, so a later
						// pair can act on text produced by an earlier one.
						remaining = remaining.Replace(LookupString(47236), LookupString(47252))
							.Replace(LookupString(47264), LookupString(47276))
							.Replace(LookupString(47288), LookupString(47298))
							.Replace(LookupString(47308), LookupString(47318))
							.Replace(LookupString(47328), LookupString(47344))
							.Replace(LookupString(47358), LookupString(47374))
							.Replace(LookupString(47386), LookupString(47398))
							.Replace(LookupString(47410), LookupString(47422))
							.Replace(LookupString(11372), LookupString(47434))
							.Replace(LookupString(11530), LookupString(47446));
						// Three substrings are replaced by escape-prefixed forms before splitting.
						// After the split, each entry turns the escaped forms back into the
						// strings at 4860, 1332 and 34058, so those can appear inside an entry's
						// value.
						remaining = remaining.Replace(LookupString(4876), escape + LookupString(13156))
							.Replace(LookupString(4884), escape + LookupString(47458))
							.Replace(LookupString(47464), escape + LookupString(47472));

						string joiner = string.Empty;
						while (!string.IsNullOrEmpty(remaining))
						{
							string entry;
							// Each entry ends at whichever of the two break strings comes first. A
							// missing break counts as the text length, and when both are missing
							// the rest of the text is the last entry.
							int firstBreak = remaining.IndexOf(LookupString(4860));
							int secondBreak = remaining.IndexOf(LookupString(1332));
							if (firstBreak == -1) {firstBreak = remaining.Length;}
							if (secondBreak == -1) {secondBreak = remaining.Length;}

							if (firstBreak < secondBreak)
							{
								entry = remaining.Substring(0, firstBreak);
								remaining = remaining.Substring(firstBreak + 1);
							}
							else if (secondBreak < firstBreak)
							{
								entry = remaining.Substring(0, secondBreak);
								remaining = remaining.Substring(secondBreak + 1);
							}
							else
							{
								entry = remaining;
								remaining = string.Empty;
							}

							// Each entry must contain the separator twice, splitting it into
							// firstPart, secondPart and the value. Without it, IndexOf gives -1,
							// Substring throws, and the catch below marks this parameter failed.
							string firstPart = entry.Substring(0, entry.IndexOf(LookupString(608)));
							entry = entry.Substring(entry.IndexOf(LookupString(608)) + 1);
							string secondPart = entry.Substring(0, entry.IndexOf(LookupString(608)));
							entry = entry.Substring(entry.IndexOf(LookupString(608)) + 1);
							entry = entry.Replace(escape + LookupString(13156), LookupString(4860))
								.Replace(escape + LookupString(47458), LookupString(1332))
								.Replace(escape + LookupString(47472), LookupString(34058));
							entry = GoogleAnalyticsClient.UrlDecode(entry);

							// The joiner is empty for the first entry; each later entry is
							// prefixed with a joiner chosen by which break string ended the
							// previous entry.
							columns.Add(string.Concat(new string[] { LookupString(47478), joiner, firstPart, LookupString(608), secondPart, LookupString(608), entry }));
							success = true;

							if (firstBreak < secondBreak)
							{
								joiner = LookupString(4848);
							}
							else
							{
								joiner = LookupString(4866);
							}
						}
					}
					catch
					{
						success = false;
					}

					if (success)
					{
						this.statusLabel.Text = this.statusLabel.Text + LookupString(47504) + System.Environment.NewLine;
					}
					else
					{
						this.statusLabel.Text = this.statusLabel.Text + LookupString(47542) + System.Environment.NewLine;
					}
				}
				else if (pair[0] == LookupString(47598))
				{
					// Field ids are comma separated. An id with the marked first character is
					// compared without that character and adds a different column prefix than a
					// plain id.
					foreach (string fieldId in pair[1].Split(new char[] { ',' }))
					{
						// Success is reset for each id, so after the loop it reflects only the
						// last id processed. Later parameters can still set it back to true.
						success = false;
						if (fieldId.StartsWith(LookupString(3312)))
						{
							foreach (HitDetails row in hitRows)
							{
								if (fieldId.Substring(1) == row.Id)
								{
									columns.Add(LookupString(47610) + row.Name);
									success = true;
									break;
								}
							}
						}
						else
						{
							foreach (HitDetails row in hitRows)
							{
								if (fieldId == row.Id)
								{
									columns.Add(LookupString(47646) + row.Name);
									success = true;
									break;
								}
							}
						}

						// The first id with no matching hit row stops the id loop with success
						// false. Ids before it have already added their columns.
						if (!success)
						{
							this.statusLabel.Text = this.statusLabel.Text + LookupString(47714) + System.Environment.NewLine;
							break;
						}
						this.statusLabel.Text = this.statusLabel.Text + LookupString(47680) + System.Environment.NewLine;
					}
				}
				else if (pair[0] == LookupString(47766))
				{
					firstSetting = pair[1];
					this.statusLabel.Text = this.statusLabel.Text + LookupString(47790) + System.Environment.NewLine;
					success = true;
				}
				else if (pair[0] == LookupString(47834))
				{
					secondSetting = pair[1];
					this.statusLabel.Text = this.statusLabel.Text + LookupString(47854) + System.Environment.NewLine;
					success = true;
				}
				else if (pair[0] == LookupString(47894))
				{
					// Any other value for this parameter stops all parsing with success false, so
					// FunctionLines keeps its previous value.
					if (pair[1] != LookupString(13134))
					{
						this.statusLabel.Text = this.statusLabel.Text + LookupString(47920) + System.Environment.NewLine;
						success = false;
						break;
					}
					this.statusLabel.Text = this.statusLabel.Text + LookupString(48140) + System.Environment.NewLine;
				}
				else if (pair[0] == LookupString(48190))
				{
					columns.Add(LookupString(48216) + pair[1]);
					this.statusLabel.Text = this.statusLabel.Text + LookupString(48250) + System.Environment.NewLine;
					success = true;
				}
			}

			// Column-set lines are added only when parsing succeeded and an option named a set; a
			// set name that matches none of the cases below turns success false.
			if (success && !string.IsNullOrEmpty(columnSet))
			{
				success = true;
				if (columnSet == LookupString(48364))
				{
					columns.Add(LookupString(48550));
					columns.Add(LookupString(48834));
					columns.Add(LookupString(48892));
				}
				else if (columnSet == LookupString(48308))
				{
					columns.Add(LookupString(48550));
					columns.Add(LookupString(48594));
					columns.Add(LookupString(48646));
				}
				else if (columnSet == LookupString(48342))
				{
					columns.Add(LookupString(48550));
					columns.Add(LookupString(48736));
					columns.Add(LookupString(48790));
				}
				else if (columnSet == LookupString(728))
				{
					columns.Add(LookupString(48506));
				}
				else if (columnSet == LookupString(48410))
				{
					columns.Add(LookupString(48550));
					columns.Add(LookupString(48940));
					columns.Add(LookupString(49034));
				}
				else if (columnSet == LookupString(48430))
				{
					// If the matching parameters were absent, firstSetting or secondSetting is
					// null, and concatenation then yields the prefix alone.
					columns.Add(LookupString(49076) + firstSetting);
					columns.Add(LookupString(49108) + secondSetting);
				}
				else if (columnSet == LookupString(48320))
				{
					columns.Add(LookupString(48550));
					columns.Add(LookupString(48594));
					columns.Add(LookupString(48694));
				}
				else if (columnSet == LookupString(48390))
				{
					columns.Add(LookupString(48550));
					columns.Add(LookupString(48940));
					columns.Add(LookupString(48992));
				}
				else if (columnSet == LookupString(714))
				{
					columns.Add(LookupString(48470));
				}
				else
				{
					success = false;
				}

				if (success)
				{
					this.statusLabel.Text = this.statusLabel.Text + LookupString(49136) + System.Environment.NewLine;
				}
				else
				{
					this.statusLabel.Text = this.statusLabel.Text + LookupString(49182) + System.Environment.NewLine;
				}
			}

			// FunctionLines is replaced only on success, and always with the trailing columns appended.
			// A failed apply keeps the previous list.
			if (success)
			{
				columns.Add(LookupString(49282));
				columns.Add(LookupString(49334));
				columns.Add(LookupString(49380));
				columns.Add(LookupString(49432));
				this.connector.FunctionLines = columns;
				this.statusLabel.Text = this.statusLabel.Text + System.Environment.NewLine + LookupString(49508);
			}
			else
			{
				this.statusLabel.Text = this.statusLabel.Text + System.Environment.NewLine + LookupString(49242);
			}

			// After an apply, Enter goes to OK again rather than to the now-disabled run button.
			this.AcceptButton = this.okButton;
		}

		private void LoadConfigurations(List<string> keys)
		{
			this.configComboBox.Items.Clear();
			List<string> names = new List<string>();
			// Defaults to the marker string, which matches no item once names are stored without
			// their first character, so without a marked key nothing is preselected here.
			string selected = LookupString(654);

			// The key list is read again from the connector here rather than taken from the keys
			// parameter.
			foreach (string key in this.connector.ListKeys())
			{
				if (key.EndsWith(LookupString(1726)) || key.EndsWith(LookupString(1746)) || key.EndsWith(LookupString(1776)) || key.EndsWith(LookupString(1814)) || key.EndsWith(LookupString(1834)))
				{
					continue;
				}
				else if (key.StartsWith(LookupString(654)))
				{
					// A marked key is listed without its first character and becomes the one to
					// preselect; if several keys are marked, the last one wins.
					selected = key.Substring(1);
					names.Add(key.Substring(1));
				}
				else
				{
					names.Add(key);
				}
			}
			names.Sort();
			foreach (string name in names)
			{
				this.configComboBox.Items.Add(name);
			}
			for (int index = 0; index < this.configComboBox.Items.Count; index++)
			{
				if (this.configComboBox.Items[index].ToString() == selected)
				{
					// Setting SelectedIndex raises OnConfigurationChanged, which updates
					// selectedName from the selected item.
					this.configComboBox.SelectedIndex = index;
					return;
				}
			}
		}

		private object[] CreateErrorTable(string err)
		{
			ColumnTable table = new ColumnTable();
			// Builds a one-column table whose only cell is the error text, with the given
			// attribute string attached to that column.
			table.AddColumn(new string[1] { err }, "border=\"1\" cellpadding=\"2\" success=\"0\" cellspacing=\"0\"");
			return table.ToArray();
		}

		private static string LookupString(int id)
		{
			// Every string this form looks up comes from the shared resource table by integer id.
			return LiteralTable.StringResources.GetString(id);
		}
		#endregion

		#region Disposal

		protected override void Dispose(bool disposing)
		{
			// Only managed components are disposed, and only on an explicit Dispose; base.Dispose
			// runs in every case.
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Code For Form

		/// <summary>
		/// The three buttons share OnButtonClick and are told apart by their Tag, and the browser
		/// and run buttons use the same string for Tag and Text. Shown triggers OnShown to fill the
		/// list, and SelectedIndexChanged triggers OnConfigurationChanged.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
			this.selectLabel = new Label();
			this.configComboBox = new ComboBox();
			this.browserButton = new Button();
			this.okButton = new Button();
			this.headerLabel = new Label();
			this.titleLabel = new Label();
			this.headerPanel = new Panel();
			this.runButton = new Button();
			this.statusLabel = new Label();
			this.warningLabel = new Label();
			this.logoPictureBox = new PictureBox();
			this.headerPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.logoPictureBox)).BeginInit();
			this.SuspendLayout();
			//
			//selectLabel
			//
			this.selectLabel.AutoSize = true;
			this.selectLabel.Font = new Font(LookupString(366), 12.0f, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
			this.selectLabel.ForeColor = Color.Black;
			this.selectLabel.Location = new Point(37, 133);
			this.selectLabel.Name = "Label3";
			this.selectLabel.Size = new Size(131, 15);
			this.selectLabel.TabIndex = 270;
			this.selectLabel.Text = "Select an item to query";
			//
			//configComboBox
			//
			this.configComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			this.configComboBox.FormattingEnabled = true;
			this.configComboBox.Location = new Point(174, 130);
			this.configComboBox.Name = "Combo_Configs";
			this.configComboBox.Size = new Size(238, 23);
			this.configComboBox.TabIndex = 269;
			this.configComboBox.SelectedIndexChanged += new EventHandler(this.OnConfigurationChanged);
			//
			//browserButton
			//
			this.browserButton.Font = new Font(LookupString(366), 13.0f, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
			this.browserButton.ForeColor = Color.Black;
			this.browserButton.Location = new Point(12, 523);
			this.browserButton.Name = "Button_Cancel";
			this.browserButton.Size = new Size(75, 23);
			this.browserButton.TabIndex = 264;
			this.browserButton.Tag = LookupString(37800);
			this.browserButton.Text = LookupString(37800);
			this.browserButton.UseVisualStyleBackColor = true;
			this.browserButton.Click += new EventHandler(this.OnButtonClick);
			//
			//okButton
			//
			this.okButton.Font = new Font(LookupString(366), 13.0f, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
			this.okButton.ForeColor = Color.Black;
			this.okButton.Location = new Point(697, 523);
			this.okButton.Name = "Button_Ok";
			this.okButton.Size = new Size(75, 23);
			this.okButton.TabIndex = 262;
			this.okButton.Tag = LookupString(37864);
			this.okButton.Text = "OK";
			this.okButton.UseVisualStyleBackColor = true;
			this.okButton.Click += new EventHandler(this.OnButtonClick);
			//
			//headerLabel
			//
			this.headerLabel.BackColor = Color.Transparent;
			this.headerLabel.Font = new Font(LookupString(366), 12.0f, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
			this.headerLabel.ForeColor = Color.Black;
			this.headerLabel.Location = new Point(171, 10);
			this.headerLabel.Margin = new Padding(0);
			this.headerLabel.Name = "Label5";
			this.headerLabel.Size = new Size(577, 34);
			this.headerLabel.TabIndex = 101;
			this.headerLabel.Text = "Create or run functions using the galneLor menu in Excel";
			//
			//titleLabel
			//
			this.titleLabel.BackColor = Color.Transparent;
			this.titleLabel.Font = new Font(LookupString(366), 13.0f, FontStyle.Bold, GraphicsUnit.Pixel, ((byte)(0)));
			this.titleLabel.ForeColor = Color.Black;
			this.titleLabel.Location = new Point(1, 1);
			this.titleLabel.Margin = new Padding(10);
			this.titleLabel.Name = "Label4";
			this.titleLabel.Size = new Size(160, 53);
			this.titleLabel.TabIndex = 99;
			this.titleLabel.Text = "Query Results for this sheet";
			this.titleLabel.TextAlign = ContentAlignment.MiddleCenter;
			//
			//headerPanel
			//
			this.headerPanel.BackColor = Color.FromArgb(192, 255, 192);
			this.headerPanel.Controls.Add(this.headerLabel);
			this.headerPanel.Controls.Add(this.titleLabel);
			this.headerPanel.Dock = DockStyle.Top;
			this.headerPanel.Font = new Font(LookupString(366), 11.0f, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
			this.headerPanel.Location = new Point(0, 0);
			this.headerPanel.Margin = new Padding(0);
			this.headerPanel.Name = "Panel2";
			this.headerPanel.Padding = new Padding(10);
			this.headerPanel.Size = new Size(784, 55);
			this.headerPanel.TabIndex = 265;
			//
			//runButton
			//
			this.runButton.Font = new Font(LookupString(366), 13.0f, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
			this.runButton.ForeColor = Color.Black;
			this.runButton.Location = new Point(418, 130);
			this.runButton.Name = "Button_AddProfileManual";
			this.runButton.Size = new Size(75, 23);
			this.runButton.TabIndex = 0;
			this.runButton.Tag = LookupString(46464);
			this.runButton.Text = LookupString(46464);
			this.runButton.UseVisualStyleBackColor = true;
			this.runButton.Click += new EventHandler(this.OnButtonClick);
			//
			//statusLabel
			//
			this.statusLabel.BackColor = Color.Transparent;
			this.statusLabel.Font = new Font(LookupString(366), 13.0f, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
			this.statusLabel.ForeColor = Color.DarkGreen;
			this.statusLabel.Location = new Point(9, 161);
			this.statusLabel.Margin = new Padding(0);
			this.statusLabel.Name = "Label1";
			this.statusLabel.Size = new Size(763, 359);
			this.statusLabel.TabIndex = 276;
			this.statusLabel.Text = LookupString(49972);
			//
			//warningLabel
			//
			this.warningLabel.BackColor = Color.White;
			this.warningLabel.Font = new Font(LookupString(366), 13.0f, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
			this.warningLabel.ForeColor = Color.OrangeRed;
			this.warningLabel.Location = new Point(171, 73);
			this.warningLabel.Margin = new Padding(0);
			this.warningLabel.Name = "Label2";
			this.warningLabel.Size = new Size(395, 43);
			this.warningLabel.TabIndex = 277;
			this.warningLabel.Text = "galneLor detected a session name in cell to the left of the current location:  (No items found)";
			this.warningLabel.TextAlign = ContentAlignment.MiddleCenter;
			//
			//logoPictureBox
			//
			this.logoPictureBox.Image = global::caldeRa.Properties.Resources.ea_query;
			this.logoPictureBox.Location = new Point(584, 58);
			this.logoPictureBox.Name = "PictureBox0";
			this.logoPictureBox.Size = new Size(200, 100);
			this.logoPictureBox.TabIndex = 278;
			this.logoPictureBox.TabStop = false;
			//
			//ConfigurationForm
			//
			this.AcceptButton = this.okButton;
			this.AutoScaleMode = AutoScaleMode.None;
			this.ClientSize = new Size(784, 558);
			this.Controls.Add(this.logoPictureBox);
			this.Controls.Add(this.warningLabel);
			this.Controls.Add(this.statusLabel);
			this.Controls.Add(this.runButton);
			this.Controls.Add(this.selectLabel);
			this.Controls.Add(this.configComboBox);
			this.Controls.Add(this.browserButton);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.headerPanel);
			this.Font = new Font(LookupString(366), 12.0f, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
			this.ForeColor = Color.DimGray;
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.Margin = new System.Windows.Forms.Padding(4);
			this.Name = LookupString(50202);
			this.Text = LookupString(46030);
			this.Shown += new EventHandler(this.OnShown);
			this.headerPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.logoPictureBox)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

	}
	
}
