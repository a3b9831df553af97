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

public class ConnectorFormTests
{
    static string S(int id) => LiteralTable.StringResources.GetString(id);

    static T Field<T>(object form, string name)
        => (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);

    static Connector NewConnector(params string[] connections) => DialogDriver.NewConnector(null, connections);

    /// <summary>Runs RunWizardCoreReports, answers message boxes (their text|caption go to
    /// messages) and acts once the Shown and selection handlers are done (they pump messages under
    /// the wait cursor); the dialog is closed afterwards if still open.</summary>
    static object Reports(Connector connector, List<string> lines, List<string> messages, Action<ConnectorForm> act)
    {
        Exception failure = null;
        // One timer both answers message boxes and runs act once. act must wait until the form is
        // shown and no longer loading or under the wait cursor.
        var result = DialogDriver.Run<ConnectorForm>(() => connector.RunWizardCoreReports(lines), form =>
        {
            var timer = new Timer { Interval = 50 };
            bool acted = false;
            timer.Tick += (s, e) =>
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                {
                    messages.Add(box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box) + "|" + box.Text);
                    box.Close();
                }
                // acted keeps act to a single run while the timer keeps answering boxes until the
                // dialog closes.
                if (acted || !form.Visible || form.UseWaitCursor || Field<bool>(form, "isLoading")) return;
                acted = true;
                try { act(form); }
                catch (Exception ex) { failure = ex; }
                // act may already have closed the dialog, for example by clicking a button.
                if (form.Visible) form.Close();
            };
            timer.Start();
        });
        if (failure != null) throw new Exception("dialog step failed", failure);
        return result;
    }

    [Fact]
    public void ReportsListsTheConnectionsAndCloseGivesNoFunction()
    {
        // The connections are given out of order; the combo box lists the S(53198) entry first,
        // then the connections sorted.
        var connector = NewConnector("beta", "alpha");
        string[] listed = null;
        // A saved function skips the default selection, whose profile lookup needs the service.
        var result = Reports(connector, new List<string> { S(53496) }, new List<string>(), form =>
        {
            listed = Field<ComboBox>(form, "comboBox").Items.Cast<string>().ToArray();
            DialogDriver.Click(form, S(37784));
        });
        Assert.Equal(new[] { S(53198), "alpha", "beta" }, listed);
        Assert.Null(result);
    }

    [Fact]
    public void ReportsWithoutConnectionsSaysSoAndCloses()
    {
        var messages = new List<string>();
        // No connections: exactly one message, and the dialog returns no function.
        var result = Reports(NewConnector(), new List<string>(), messages, form => { });
        Assert.Equal(new[] { S(46226) + "|" + S(46362) }, messages);
        Assert.Null(result);
    }

    [Fact]
    public void TheServicePathEndsInTheLaunchersErrorAndGivesNoFunction()
    {
        // Choosing a connection loads its profiles and segments from the service; the request's
        // method is a placeholder, so no reply comes and the launcher reports the failure.
        var messages = new List<string>();
        var result = Reports(NewConnector("alpha"), new List<string>(), messages, form => { });
        Assert.Single(messages);
        Assert.StartsWith("Launcher error: ", messages[0]);
        Assert.Null(result);
    }

    [Fact]
    public void AccountsAndConvertOpenThroughTheirLaunchers()
    {
        var connector = NewConnector("alpha");
        string[] listed = null;
        bool runEnabled = true;
        // Each launcher returns null when its form is closed without a choice.
        var accounts = DialogDriver.Run<ConnectorSettingsForm>(() => connector.RunWizardAccounts(new List<string>()), form =>
        {
            listed = Field<ListBox>(form, "connectionListBox").Items.Cast<string>().ToArray();
            form.Close();
        });
        var convert = DialogDriver.Run<ConfigurationForm>(() => connector.RunWizardConvertEA(new List<string>()), form =>
        {
            // The active cell has no session text above it, so there is nothing to run.
            runEnabled = Field<Button>(form, "runButton").Enabled;
            form.Close();
        });
        Assert.Equal(new[] { "alpha" }, listed);
        Assert.Null(accounts);
        Assert.False(runEnabled);
        Assert.Null(convert);
    }

    /// <summary>A choice in the option groups and on the limits page.</summary>
    static void Choose(ConnectorForm form)
    {
        Field<CheckBox>(form, "eventCheckBox").Checked = true;
        Field<RadioButton>(form, "eventFlagRadio").Checked = true;
        Field<TextBox>(form, "flagValueOne").Text = "7";
        Field<CheckBox>(form, "profileCheckBox").Checked = true;
        Field<CheckBox>(form, "logCheckBox").Checked = true;
        Field<TextBox>(form, "trackTextBox").Text = "t";
        Field<CheckBox>(form, "rangeStartOne").Checked = true;
        Field<TextBox>(form, "rangeEndOne").Text = "r1";
        Field<TextBox>(form, "textValueOne").Text = "x";
    }

    /// <summary>
    /// The lines BuildFunction writes for Choose, in this order.
    /// ASavedFunctionIsRestoredIntoTheControls feeds them back, so both tests change together with
    /// the format.
    /// </summary>
    static readonly string[] ChoiceLines =
    {
        "A" + S(682) + "B7", "\"" + S(1144) + "\":true", "A" + S(1176) + "Bt", "A" + S(3082) + "Br1", "A" + S(3208) + "Bx", S(49432)
    };

    [Fact]
    public void BuildFunctionWritesTheChosenOptionsAndTheClosingLine()
    {
        var connector = NewConnector("alpha");
        var result = (List<string>)Reports(connector, new List<string> { S(53496) }, new List<string>(), form =>
        {
            Choose(form);
            // BuildFunction is private, so it is called by reflection, as the dialog's own build
            // step would.
            typeof(ConnectorForm).GetMethod("BuildFunction", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { S(37864) });
        });
        // The saved function line leads the result unchanged.
        Assert.Equal(S(53496), result[0]);
        // No metric or dimension was chosen: the dimension line stays empty, then come the Save* lines.
        int tail = result.IndexOf(S(47032));
        Assert.Equal(ChoiceLines, result.Skip(tail + 1));
    }

    [Fact]
    public void ASavedFunctionIsRestoredIntoTheControls()
    {
        var connector = NewConnector("alpha");
        var saved = new List<string> { S(53496) };
        saved.AddRange(ChoiceLines);
        string flag = null, track = null, range = null, text = null;
        bool log = false, rangeChecked = false, eventGroup = false;
        Reports(connector, saved, new List<string>(), form =>
        {
            flag = Field<TextBox>(form, "flagValueOne").Text;
            eventGroup = Field<CheckBox>(form, "eventCheckBox").Checked;
            log = Field<CheckBox>(form, "logCheckBox").Checked;
            track = Field<TextBox>(form, "trackTextBox").Text;
            rangeChecked = Field<CheckBox>(form, "rangeStartOne").Checked;
            range = Field<TextBox>(form, "rangeEndOne").Text;
            text = Field<TextBox>(form, "textValueOne").Text;
        });
        Assert.Equal("7", flag);
        Assert.True(eventGroup);
        Assert.True(log);
        Assert.Equal("t", track);
        Assert.True(rangeChecked);
        Assert.Equal("r1", range);
        Assert.Equal("x", text);
    }
}
