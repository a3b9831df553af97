using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using caldeRa;
using ExcelDna.Integration;
using Xunit;
using Connector = caldeRa.caldeRa;

/// <summary>The rules of the Core Reports dialog's field pages (ConnectorForm.Selections, .Connection, .FieldLists, .Drawing and .Report).</summary>
public class ConnectorFormRulesTests
{
    static string S(int id) => LiteralTable.StringResources.GetString(id);

    static FieldInfo Member(string name) => typeof(ConnectorForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance);

    static T Field<T>(object form, string name) => (T)Member(name).GetValue(form);

    /// <summary>
    /// Name is the id in upper case, so ids that differ only in case get the same label.
    /// </summary>
    static HitDetails Hit(string id, string type, string group = "G1", string category = null)
        => new HitDetails { Id = id, Type = type, Group = group, Category = category ?? S(13346), Name = id.ToUpper() };

    /// <summary>
    /// Builds the form as RunWizardCoreReports does, for one connection and a saved function (so
    /// no connection is chosen at load), gives it the field list and acts once loading is done.
    /// Message boxes are answered; their texts and captions are returned.
    /// </summary>
    static List<string> Open(HitDetails[] fields, Action<ConnectorForm> act)
    {
        var connector = DialogDriver.NewConnector(null, "alpha");

        var messages = new List<string>();
        Exception failure = null;
        DialogDriver.Run<ConnectorForm>(() =>
        {
            var form = new ConnectorForm(connector, new List<string> { S(53496) });
            form.SetProMode(false);
            // As if the fallback selection had been loaded already: LoadInitialState then skips
            // the service (LoadAccounts, LoadCampaigns), whose address is hidden.
            Member("lastSelection").SetValue(form, S(654));
            return form.ShowDialog();
        }, form =>
        {
            // The dialog is modal, so message boxes are answered from a UI-thread timer. Otherwise
            // a box raised during loading or by act would block the test.
            var answer = new Timer { Interval = 50 };
            answer.Tick += (s, e) =>
            {
                // Copied with ToList because closing a box changes OpenForms during the loop.
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => !(f is ConnectorForm)).ToList())
                {
                    // A box without msgbox_text is recorded as "|caption".
                    messages.Add(box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(box) + "|" + box.Text);
                    box.Close();
                }
            };
            answer.Start();
            var wait = new Timer { Interval = 50 };
            wait.Tick += (s, e) =>
            {
                if (form.UseWaitCursor || Field<bool>(form, "isLoading")) return;
                wait.Stop();
                // Set only after loading has finished, so act works on these fields whatever
                // loading left there.
                Member("cachedArray").SetValue(form, fields);
                try { act(form); }
                catch (Exception ex) { failure = ex; }
                // Stopped before closing, so boxes raised while the dialog closes are not
                // recorded.
                answer.Stop();
                form.Close();
            };
            wait.Start();
        });
        // Failures inside the dialog loop are caught there and rethrown here so the test fails.
        if (failure != null) throw new Exception("dialog step failed", failure);
        return messages;
    }

    /// <summary>Offers the fields in the field list as RefreshFieldList does and selects them all.</summary>
    static void Offer(ConnectorForm form, IEnumerable<HitDetails> fields)
    {
        Field<TabControl>(form, "tabControl").SelectedTab = Field<TabPage>(form, "tabPage1");
        var list = Field<ListBox>(form, "resultTarget");
        list.Items.Clear();
        foreach (var hit in fields) list.Items.Add(new KeyValuePair<string, string>(hit.Id, hit.Name));
        for (int i = 0; i < list.Items.Count; i++) list.SetSelected(i, true);
    }

    static string[] Keys(ListBox list) => list.Items.Cast<KeyValuePair<string, string>>().Select(p => p.Key).ToArray();

    [Fact]
    public void AddingStopsAtSevenMetricsAndTenDimensions()
    {
        // One over each limit (7 metrics, 10 groups), so each limit message is expected exactly
        // once, metrics first.
        var metrics = Enumerable.Range(1, 8).Select(i => Hit("m" + i, "Metric")).ToArray();
        var dimensions = Enumerable.Range(1, 11).Select(i => Hit("d" + i, S(13280))).ToArray();
        string[] included = null, grouped = null;
        var messages = Open(metrics.Concat(dimensions).ToArray(), form =>
        {
            Offer(form, metrics.Concat(dimensions));
            DialogDriver.Click(form, "addFieldsButton");
            included = Keys(Field<ListBox>(form, "includeList"));
            grouped = Keys(Field<ListBox>(form, "accountList"));
        });
        Assert.Equal(metrics.Take(7).Select(h => h.Id), included);
        Assert.Equal(dimensions.Take(10).Select(h => h.Id), grouped);
        Assert.Equal(new[] { "Maximum number of metrics reached.|Limit reached", "Maximum number of groups reached.|Limit reached" }, messages);
    }

    [Fact]
    public void RemoveDropsTheSelectedMetricsAndClearEmptiesBothLists()
    {
        var fields = new[] { Hit("m1", "Metric"), Hit("m2", "Metric"), Hit("m3", "Metric"), Hit("d1", S(13280)) };
        string[] left = null;
        int afterClear = -1;
        Open(fields, form =>
        {
            Offer(form, fields);
            DialogDriver.Click(form, "addFieldsButton");
            var include = Field<ListBox>(form, "includeList");
            // Rows 0 and 2 are m1 and m3, so only m2 stays. d1 went to accountList, which is why
            // afterClear counts both lists.
            include.SetSelected(0, true);
            include.SetSelected(2, true);
            DialogDriver.Click(form, "removeFieldsButton");
            left = Keys(include);
            DialogDriver.Click(form, "clearFieldsButton");
            afterClear = include.Items.Count + Field<ListBox>(form, "accountList").Items.Count;
        });
        Assert.Equal(new[] { "m2" }, left);
        Assert.Equal(0, afterClear);
    }

    [Fact]
    public void ClearGivesTheRemovedFieldsCandidatesBack()
    {
        // Two field sets that can be combined: adding m1 rules out d2 until m1 is gone again.
        string rows = AppDomain.CurrentDomain.BaseDirectory + S(34058) + "-rows" + S(12742);
        File.WriteAllText(rows, "m1" + S(1332) + "d1\nd2" + S(1332) + "m2\n");
        var fields = new[] { Hit("m1", "Metric"), Hit("d2", S(13280)) };
        int whileAdded = 0, afterClear = 0;
        try
        {
            Open(fields, form =>
            {
                Offer(form, fields.Take(1));
                DialogDriver.Click(form, "addFieldsButton");
                var connector = Field<Connector>(form, "connector");
                // -1 means no candidate row; after Clear, 1 is the second row of the file, the one
                // starting with d2.
                whileAdded = connector.FindCandidateIndex("d2");
                DialogDriver.Click(form, "clearFieldsButton");
                afterClear = connector.FindCandidateIndex("d2");
            });
        }
        finally { File.Delete(rows); }
        Assert.Equal(-1, whileAdded);
        Assert.Equal(1, afterClear);
    }

    [Fact]
    public void TheFieldListShowsTheChosenGroupNarrowedByTextAndKind()
    {
        var fields = new[]
        {
            Hit("ga:users", S(54874)), Hit("ga:country", S(13280)), Hit("ga:city", S(13280)),
            Hit("ga:other", S(13280), "G2"), Hit("ga:old", S(13280), category: S(13074)), Hit("ga:calc", "x"),
        };
        string[] group = null, text = null, kind = null;
        Open(fields, form =>
        {
            var groups = Field<ComboBox>(form, "firstCounter");
            groups.Items.Add("G1");
            groups.SelectedIndex = groups.Items.Count - 1;
            var list = Field<ListBox>(form, "resultTarget");
            group = Keys(list);
            Field<TextBox>(form, "firstText").Text = "CIT";
            text = Keys(list);
            Field<CheckBox>(form, "firstInput").Checked = true;
            Field<TextBox>(form, "firstText").Text = "";
            kind = Keys(list);
        });
        // Sorted by label; the second category and other groups or kinds stay out.
        Assert.Equal(new[] { "ga:city", "ga:country", "ga:users" }, group);
        Assert.Equal(new[] { "ga:city" }, text);
        Assert.Equal(new[] { "ga:users" }, kind);
    }

    [Fact]
    public void TwoFieldsWithTheSameLabelShareOneLine()
    {
        // Both ids are labelled "GA:X"; the list keeps one line, with the second id.
        var fields = new[] { Hit("ga:x", S(13280)), Hit("GA:X", S(13280)) };
        string[] listed = null;
        Open(fields, form =>
        {
            var groups = Field<ComboBox>(form, "firstCounter");
            groups.Items.Add("G1");
            groups.SelectedIndex = groups.Items.Count - 1;
            listed = Keys(Field<ListBox>(form, "resultTarget"));
        });
        Assert.Equal(new[] { "GA:X" }, listed);
    }

    [Fact]
    public void ChoosingTheNoteLinesAtTheEndOfTheAccountListKeepsTheAccount()
    {
        string profileId = null;
        int selected = -1, last = 0;
        Open(new HitDetails[0], form =>
        {
            // Filtering refreshes the account list: no accounts here, only its three closing lines.
            Field<TextBox>(form, "configuration").Text = "x";
            var list = Field<ListBox>(form, "counter");
            last = list.Items.Count - 1;
            // Picks the first of the three closing lines; the form moves the selection to the last
            // one and clears the profile.
            list.SelectedIndex = last - 2;
            selected = list.SelectedIndex;
            profileId = Field<string>(form, "selectedProfileId");
        });
        Assert.Equal(last, selected);
        Assert.Equal("", profileId);
    }

    [Fact]
    public void RefreshWithoutAStoredTokenShowsTheExportErrorAndKeepsTheFieldList()
    {
        var fields = new[] { Hit("ga:users", S(54874)) };
        HitDetails[] after = null;
        var messages = Open(fields, form =>
        {
            DialogDriver.Click(form, "refreshButton");
            after = Field<HitDetails[]>(form, "cachedArray");
        });
        Assert.Equal(new[] { "Error: The server doesn't know the TrackingID!|" + S(55378) }, messages);
        // Assert.Same: the failed refresh must leave the very same array in place, not a reloaded
        // copy.
        Assert.Same(fields, after);
    }
}
