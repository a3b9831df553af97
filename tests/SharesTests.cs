using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using caldeRa;
using galneLorSocialSharesFree;
using Xunit;
using Shares = galneLorSocialSharesFree.galneLorSocialSharesFree;

public class SharesTests
{
    static Shares NewConnector()
    {
        // The Excel application is set before each connector is built.
        ExcelDna.Integration.ExcelDnaUtil.Application = new Microsoft.Office.Interop.Excel.Application();
        return new Shares { _variables = new Dictionary<string, object>() };
    }

    [Fact]
    public void OkReturnsTheAddressAndTheTickedBoxesBetweenBeginAndEnd()
    {
        var connector = NewConnector();
        var result = (List<string>)DialogDriver.Run<ShareOptionsForm>(() => connector.RunWizardUrlShares(new List<string>()), form =>
        {
            DialogDriver.Find<TextBox>(form, "ListString1").Text = "http://site.test/page";
            // An unticked box is left out of the result, so the address line and four boxes sit
            // between BEGIN and END.
            DialogDriver.Find<CheckBox>(form, "serviceCheckBox2").Checked = false;
            DialogDriver.Click(form, "OKButton");
        });
        Assert.Equal(new[]
        {
            "BEGIN", "<string5110>ListStri1<string5122>http://site.test/page",
            "<string5084>defaultResults<string5096>", "<string5084>getFill2<string5096>",
            "<string5084>getFillDebug<string5096>", "<string5084>getFill<string5096>", "END"
        }, result);
    }

    [Fact]
    public void OkWithAnEmptyAddressKeepsTheDialogOpenAndCancelGivesNoFunction()
    {
        var connector = NewConnector();
        bool stillOpen = false;
        var result = DialogDriver.Run<ShareOptionsForm>(() => connector.RunWizardUrlShares(new List<string>()), form =>
        {
            // With an empty address OK keeps the dialog open, and Cancel then gives null.
            DialogDriver.Click(form, "OKButton");
            Application.DoEvents();
            stillOpen = form.Visible;
            DialogDriver.Click(form, "cancelButton");
        });
        Assert.True(stillOpen);
        Assert.Null(result);
    }

    [Fact]
    public void SavedEntriesAreRestoredWhenTheDialogIsShown()
    {
        var connector = NewConnector();
        string address = null;
        bool function = false, markup = true;
        // Saved entries have the form "VAR-name=value". "drun=1" ticks Function and clears Markup.
        DialogDriver.Run<ShareOptionsForm>(() => connector.RunWizardUrlShares(new List<string> { "VAR-ListStri1=http://a.test", "VAR-drun=1" }), form =>
        {
            address = DialogDriver.Find<TextBox>(form, "ListString1").Text;
            function = DialogDriver.Find<CheckBox>(form, "Function").Checked;
            markup = DialogDriver.Find<CheckBox>(form, "Markup").Checked;
            DialogDriver.Click(form, "cancelButton");
        });
        Assert.Equal("http://a.test", address);
        Assert.True(function);
        Assert.False(markup);
    }

    [Fact]
    public void HelpOpensTheBrowserForm()
    {
        var connector = NewConnector();
        bool opened = false;
        DialogDriver.Run<ShareOptionsForm>(() => connector.RunWizardUrlShares(new List<string>()), form =>
        {
            DialogDriver.Click(form, "helpButton");
            opened = Application.OpenForms.OfType<BrowserForm>().Any();
            DialogDriver.Click(form, "cancelButton");
        });
        Assert.True(opened);
    }

    [Fact]
    public void StatusFormShowsItsTitleAndMessageAndCancelCloses()
    {
        string title = null, message = null;
        var result = DialogDriver.Run<StatusForm>(() =>
        {
            var status = new StatusForm();
            status.SetTitle("Working");
            status.SetMessage("Step 1 of 2");
            return status.ShowDialog();
        }, form =>
        {
            var texts = form.Controls.OfType<Label>().Select(l => l.Text).ToList();
            title = texts.FirstOrDefault(t => t == "Working");
            message = texts.FirstOrDefault(t => t == "Step 1 of 2");
            // The form has a single button, and clicking it closes with Cancel.
            form.Controls.OfType<Button>().Single().PerformClick();
        });
        Assert.Equal("Working", title);
        Assert.Equal("Step 1 of 2", message);
        Assert.Equal(DialogResult.Cancel, result);
    }

    [Fact]
    public void SheetColumnsGoIntoTheTableOfTheirHeader()
    {
        var connector = NewConnector();
        connector.AddSheetTextColumn("Sheet1", "Name", new[] { "a", "b" });
        connector.AddSheetNumericColumn("Sheet1", "Count", new double?[] { 1, null, 3 });
        // Items 1 and 3 of the table hold the header captions and the numeric columns, keyed by
        // column index.
        var objects = connector.sheetColumns["Sheet1"].ToArray();
        var captions = (Dictionary<int, string>)objects[1];
        Assert.Equal(new[] { "Name", "Count" }, captions.Values);
        // The row count follows the longest column, here the three values of Count.
        Assert.Equal(3, connector.sheetColumns["Sheet1"].GetRowCount());
        Assert.Equal(new double?[] { 1, null, 3 }, ((Dictionary<int, double?[]>)objects[3])[1]);
    }

    [Fact]
    public void MergingKeepsANumberColumnTypedWhenTheOtherTableHasItBlank()
    {
        var connector = NewConnector();
        connector.AddSheetNumericColumn("Sheet1", "Count", new double?[] { 1, 2 });
        // The header row is taken from the grid. The blank Count cell leaves that column of kind
        // 0.
        var other = new DataTable(new object[,] { { "Count", "Name" }, { null, "a" } }, true);
        var merged = (DataTable)caldeRa.caldeRa.MergeGrid(connector.sheetColumns["Sheet1"], other);
        // The other table's rows follow, so its blank Count cell becomes null after 1 and 2.
        Assert.Equal(new double?[] { 1, 2, null }, merged.GetNumbers(0));
        // The other table is left unchanged, and its blank column keeps kind 0.
        Assert.Equal(0, other.ColumnKinds[0]);
    }

    [Fact]
    public void MergingIntoATableOfBlankColumnsTakesTheOtherTablesRows()
    {
        var connector = NewConnector();
        connector.AddSheetNumericColumn("Sheet1", "Count", new double?[] { 5, 6 });
        var blank = new DataTable(new object[,] { { "Count" }, { null } }, true);
        var merged = (DataTable)caldeRa.caldeRa.MergeGrid(blank, connector.sheetColumns["Sheet1"]);
        // When the first table holds only blank columns, its row is not kept and only 5 and 6
        // remain.
        Assert.Equal(new double?[] { 5, 6 }, merged.GetNumbers(0));
    }
}
