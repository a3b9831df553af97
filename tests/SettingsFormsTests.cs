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
using Excel = Microsoft.Office.Interop.Excel;

/// <summary>
/// Controls are read through their private field names, so renaming a designer field breaks these
/// tests.
/// </summary>
public class SettingsFormsTests
{
    /// <summary>
    /// Expected texts are read from the same resource table the forms use, by id.
    /// </summary>
    static string S(int id) => LiteralTable.StringResources.GetString(id);

    static Connector NewConnector(Excel.Application excel = null) => DialogDriver.NewConnector(excel);

    /// <summary>Builds and shows the dialog as caldeRa.RunWizardAccounts does.</summary>
    static object Accounts(Connector connector, Action<ConnectorSettingsForm> act)
        => DialogDriver.Run<ConnectorSettingsForm>(() =>
        {
            // Variables are filtered before the form is built, in the same order as the wizard.
            connector.FilterVariables();
            var form = new ConnectorSettingsForm(connector, new List<string>());
            form.SetProMode(connector.ProMode);
            // Any result other than OK gives null, which the tests check as "no function".
            return form.ShowDialog() == DialogResult.OK ? form.GetFunction() : null;
        }, act);

    /// <summary>Builds and shows the dialog as caldeRa.RunWizardConvertEA does.</summary>
    static object Convert(Connector connector, Action<ConfigurationForm> act)
        => DialogDriver.Run<ConfigurationForm>(() =>
        {
            connector.FilterVariables();
            var form = new ConfigurationForm(connector, new List<string>());
            form.SetProMode(connector.ProMode);
            return form.ShowDialog() == DialogResult.OK ? form.GetFunction() : null;
        }, act);

    /// <summary>Runs the steps once ready() holds, polling on the dialog's thread: the dialog's
    /// Shown handler (which lists the connections) only runs after the first steps.</summary>
    static void When(Form form, Func<bool> ready, Action steps)
    {
        // A Windows Forms Timer ticks on the dialog's own thread, so the steps can touch its
        // controls.
        var timer = new Timer { Interval = 50 };
        timer.Tick += (s, e) =>
        {
            if (!ready()) return;
            // The timer is disposed before the steps run, so a slow or failing step is never
            // started twice.
            timer.Dispose();
            // Any exception closes the form, which ends the modal loop; the assertions then fail
            // instead of the test hanging.
            try { steps(); }
            catch { form.Close(); }
        };
        timer.Start();
    }

    /// <summary>
    /// Only private instance fields are found, and a missing name gives null.
    /// </summary>
    static T Field<T>(object form, string name)
        => (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);

    /// <summary>Writes connections the way the dialogs do; the stored values stay empty because the
    /// encryption key is a hidden placeholder.</summary>
    static void AddConnections(Connector connector, params string[] keys)
    {
        foreach (string key in keys) connector.SetValue(key, null);
    }

    [Fact]
    public void ConnectionListLeavesOutSuffixKeysAndMarksTheSelectedConnection()
    {
        var connector = NewConnector();
        // The keys with suffixes belong to their connection and must not appear as entries of
        // their own.
        AddConnections(connector, "beta", "beta" + S(1834), "alpha", "alpha" + S(1726), "alpha" + S(1746), "alpha" + S(1776), "alpha" + S(1814));
        connector.SelectEntry("beta");
        string[] listed = null;
        bool deleteEnabled = false, saveEnabled = true;
        int accounts = -1;
        Accounts(connector, form =>
        {
            var list = Field<ListBox>(form, "connectionListBox");
            listed = list.Items.Cast<string>().ToArray();
            // Choosing an entry in the list makes it the active account, as checked after the
            // dialog closes.
            list.SelectedItem = "alpha";
            deleteEnabled = Field<Button>(form, "deleteButton").Enabled;
            saveEnabled = Field<Button>(form, "saveButton").Enabled;
            accounts = Field<ComboBox>(form, "accountComboBox").Items.Count;
            form.Close();
        });
        // The selected connection is listed with the marker in front, and the list is sorted.
        Assert.Equal(new[] { S(654) + "beta", "alpha" }.OrderBy(n => n).ToArray(), listed);
        Assert.Equal("alpha", connector.AccountId);
        Assert.True(deleteEnabled);
        // No token can be stored or fetched (hidden service address), so the account list stays empty.
        Assert.Equal(0, accounts);
        Assert.False(saveEnabled);
    }

    [Fact]
    public void TheActiveConnectionCanBeChosenAgainInANewDialog()
    {
        var connector = NewConnector();
        AddConnections(connector, "alpha", "beta");
        bool deleteEnabled = false;
        Accounts(connector, form =>
        {
            // The first dialog makes "alpha" active. The second checks that choosing the already
            // active entry still enables Delete.
            Field<ListBox>(form, "connectionListBox").SelectedItem = "alpha";
            form.Close();
        });
        Accounts(connector, form =>
        {
            Field<ListBox>(form, "connectionListBox").SelectedItem = "alpha";
            deleteEnabled = Field<Button>(form, "deleteButton").Enabled;
            form.Close();
        });
        Assert.True(deleteEnabled);
    }

    [Fact]
    public void OkReturnsTheFiveFunctionLinesOfSetResult()
    {
        var connector = NewConnector();
        AddConnections(connector, "alpha");
        var result = Accounts(connector, form => typeof(ConnectorSettingsForm)
            .GetMethod("SetResult", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { "alpha", "1.2.3" }));
        // The five lines are built in order around the connection name and the version passed to
        // SetResult.
        Assert.Equal(new[] { S(50474) + "alpha", S(50520), S(46570) + "alpha", S(50560) + "1.2.3", S(50588) }, result);
    }

    [Fact]
    public void DeleteRemovesTheConnectionAndItsKeys()
    {
        var connector = NewConnector();
        AddConnections(connector, "alpha", "alpha" + S(1726), "alpha" + S(1834), "beta");
        string[] listed = null;
        Accounts(connector, form =>
        {
            Field<ListBox>(form, "connectionListBox").SelectedItem = "alpha";
            // Deleting also removes the connection's suffix keys and clears the active account.
            Field<Button>(form, "deleteButton").PerformClick();
            listed = Field<ListBox>(form, "connectionListBox").Items.Cast<string>().ToArray();
            form.Close();
        });
        Assert.Equal(new[] { "beta" }, listed);
        Assert.Equal(new List<string> { "beta" }, connector.ListKeys());
        Assert.Equal("", connector.AccountId);
    }

    [Fact]
    public void CloseTakesTheFirstConnectionWhenNoneIsSelectedAndClosesWhenOneIs()
    {
        var connector = NewConnector();
        AddConnections(connector, "beta", "alpha");
        bool stillOpen = false;
        var result = Accounts(connector, form =>
        {
            Field<Button>(form, "closeButton").PerformClick();
            // DoEvents lets the close handling run before Visible is read.
            Application.DoEvents();
            // The account lookup for a default selection comes back empty; the dialog still closes.
            stillOpen = form.Visible;
            if (stillOpen) form.Close();
        });
        // With no selection Close takes "alpha", the first in sorted order, although "beta" was
        // added first.
        Assert.Equal("alpha", connector.AccountId);
        Assert.False(stillOpen);
        // Closing this way is not OK, so no function lines come back.
        Assert.Null(result);

        connector.SelectEntry("beta");
        bool closed = false;
        Accounts(connector, form =>
        {
            Field<Button>(form, "closeButton").PerformClick();
            Application.DoEvents();
            closed = !form.Visible;
            if (!closed) form.Close();
        });
        Assert.True(closed);
    }

    [Fact]
    public void HelpOpensTheBrowserFormFromBothDialogs()
    {
        var connector = NewConnector();
        AddConnections(connector, "alpha");
        bool fromAccounts = false, fromConvert = false;
        Accounts(connector, form =>
        {
            Field<Button>(form, "browserButton").PerformClick();
            fromAccounts = Application.OpenForms.OfType<BrowserForm>().Any();
            form.Close();
        });
        Convert(connector, form =>
        {
            Field<Button>(form, "browserButton").PerformClick();
            fromConvert = Application.OpenForms.OfType<BrowserForm>().Any();
            form.Close();
        });
        Assert.True(fromAccounts);
        Assert.True(fromConvert);
    }

    /// <summary>A workbook whose active cell is A2, with the given text in A1 above it.</summary>
    static Excel.Application WorkbookWithTextAboveActiveCell(string text)
    {
        var excel = new Excel.Application();
        var sheet = excel.ActiveWorkbook.Worksheets.Add("Sheet1");
        sheet.SetCell(1, 1, text);
        // The active cell is A2, so the session text is read from A1 above it.
        excel.ActiveCell = sheet.Range["A2"];
        return excel;
    }

    [Fact]
    public void RunTurnsTheSessionTextAboveTheActiveCellIntoTheFunctionLines()
    {
        // The parameter names are hidden strings: a session text naming one in its placeholder form
        // takes the matching branch of ApplySession.
        var connector = NewConnector(WorkbookWithTextAboveActiveCell(
            "Report galneLor for Google Analytics " + S(46598) + "&" + S(2850) + "=ga:sessions&unknown=1"));
        AddConnections(connector, "alpha");
        bool runEnabled = false;
        // The steps wait until the Shown handler has filled the configuration list and cleared the
        // wait cursor.
        var result = Convert(connector, form => When(form, () => Field<ComboBox>(form, "configComboBox").SelectedIndex >= 0 && !form.UseWaitCursor, () =>
        {
            var run = Field<Button>(form, "runButton");
            runEnabled = run.Enabled;
            run.PerformClick();
            Field<Button>(form, "okButton").PerformClick();
        }));
        Assert.True(runEnabled);
        // The unknown parameter adds no line; only the matching one contributes "ga:sessions".
        Assert.Equal(new[] { S(46524), S(46570) + "alpha", S(46942) + "ga:sessions", S(49282), S(49334), S(49380), S(49432) }, result);
    }

    [Fact]
    public void ASessionTextWithNoKnownParameterGivesNoNewFunction()
    {
        var connector = NewConnector(WorkbookWithTextAboveActiveCell("Report galneLor for Google Analytics ?a=1&b=2"));
        AddConnections(connector, "alpha");
        // With no known parameter, the lines already present are returned untouched.
        connector.FunctionLines = new List<string> { "earlier" };
        var result = Convert(connector, form => When(form, () => Field<ComboBox>(form, "configComboBox").SelectedIndex >= 0 && !form.UseWaitCursor, () =>
        {
            Field<Button>(form, "runButton").PerformClick();
            Field<Button>(form, "okButton").PerformClick();
        }));
        Assert.Equal(new[] { "earlier" }, result);
    }

    [Fact]
    public void TextThatIsNotASessionLeavesRunDisabled()
    {
        // Text without the report heading is not taken as a session, so Run stays disabled.
        var connector = NewConnector(WorkbookWithTextAboveActiveCell("just a heading"));
        AddConnections(connector, "alpha");
        bool runEnabled = true;
        Convert(connector, form =>
        {
            runEnabled = Field<Button>(form, "runButton").Enabled;
            form.Close();
        });
        Assert.False(runEnabled);
    }

    [Fact]
    public void WithoutConnectionsTheConversionSaysSoAndCloses()
    {
        var connector = NewConnector(WorkbookWithTextAboveActiveCell("Report galneLor for Google Analytics ?a=1"));
        string caption = null;
        Form box = null;
        // The message box is modal inside the dialog's Shown handler: close it once it shows.
        var result = Convert(connector, form => When(form,
            () => (box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != form && f.Visible)) != null, () =>
            {
                caption = box.Text;
                box.Close();
            }));
        Assert.Equal(S(46362), caption);
        Assert.Null(result);
    }
}
