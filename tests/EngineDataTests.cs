using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ExcelDna.Integration;
using Xunit;
using Excel = Microsoft.Office.Interop.Excel;
using Connector = caldeRa.caldeRa;

/// <summary>
/// Every instance gets its own temporary folder. XllPath points into it, so the settings files the
/// connector reads land below it and are removed with it.
/// </summary>
public class EngineDataTests : IDisposable
{
    /// <summary>
    /// The "N" format gives 32 hex digits without dashes, so two test classes running at once never
    /// share a folder.
    /// </summary>
    readonly string folder = Path.Combine(Path.GetTempPath(), "engine-data-" + Guid.NewGuid().ToString("N"));
    readonly Excel.Worksheet sheet;
    // The field list sits beside the program, named by hidden strings (LoadFieldList).
    readonly string fieldList = AppDomain.CurrentDomain.BaseDirectory + "<string34058><string12742>";

    public EngineDataTests()
    {
        Directory.CreateDirectory(folder);
        var excel = new Excel.Application();
        sheet = excel.ActiveWorkbook.Worksheets.Add("Data");
        ExcelDnaUtil.Application = excel;
        // The settings folder is derived from the folder of XllPath, so this must point into the
        // temporary folder before ListKeys reads anything.
        ExcelDnaUtil.XllPath = Path.Combine(folder, "caldeRa.xll");
    }

    public void Dispose()
    {
        Directory.Delete(folder, true);
        // The field list lives in the base directory outside the temporary folder, so it is
        // removed on its own. File.Delete does nothing when the file was never written.
        File.Delete(fieldList);
    }

    /// <summary>
    /// Tests write variables straight into _variables, so it must exist before any lookup.
    /// </summary>
    static Connector NewConnector() => new Connector { _variables = new Dictionary<string, object>() };

    [Fact]
    public void NewConnectorBuildsTheRibbonWithTheVersionAndKeepsItsSettingsBelowTheXllFolder()
    {
        var connector = NewConnector();
        // Only the prefix is compared, and the version is read from the assembly, so changing the
        // build version needs no test change.
        Assert.StartsWith("<string36116>" + Environment.NewLine + "<string35468>" + typeof(Connector).Assembly.GetName().Version + "<string35778>", Connector.ribbonXml);
        Directory.CreateDirectory(Path.Combine(folder, "<string34058>"));
        // Each line is key, separator, value. ListKeys returns only the keys, in file order.
        File.WriteAllLines(Path.Combine(folder, "<string34058>", "<string1394>"), new[] { "first<string468>x", "second<string468>y" });
        Assert.Equal(new[] { "first", "second" }, connector.ListKeys());
    }

    [Fact]
    public void SheetColumnsGoIntoTheTableOfTheirSheet()
    {
        var connector = NewConnector();
        connector.AddSheetTextColumn("S", "name", new[] { "a", "b" });
        connector.AddSheetNumericColumn("S", "count", new double?[] { 1, null });
        connector.AddSheetDateColumn("T", "day", new DateTime?[] { new DateTime(2024, 5, 1) });
        var columns = connector.Columns;
        Assert.Equal(new[] { "name", "count" }, columns["S"].GetHeaders().Values);
        // The kind follows the Add call: the text column "name" gives 1 and the numeric column
        // "count" gives 2.
        Assert.Equal(new[] { 1, 2 }, columns["S"].ColumnKinds.Values);
        // Columns are grouped by sheet name, so "T" gets its own table holding only the date
        // column.
        Assert.Equal(new DateTime?[] { new DateTime(2024, 5, 1) }, columns["T"].DateColumns[0]);
    }

    [Fact]
    public void SheetValuesAreTheHeaderRowOfTheUsedRange()
    {
        sheet.SetCell(1, 1, "Name");
        sheet.SetCell(1, 2, "Amount");
        sheet.SetCell(2, 1, "x");
        sheet.SetCell(2, 2, 3.5);
        sheet.SetCell(3, 2, 4.0);
        var connector = NewConnector();
        Assert.Equal(new[] { "Name", "Amount" }, connector.GetSheetValues("Data"));
        // With true the first used row is taken as the header, so three used rows give two data
        // rows.
        var table = new galneLorSocialSharesFree.DataTable(sheet.UsedRange.get_Value(), true);
        Assert.Equal(2, table.GetRowCount());
        Assert.Equal(new double?[] { 3.5, 4.0 }, table.NumberColumns[1]);
        // Row 3 has no value in column A, which gives null in the text column rather than an empty
        // string.
        Assert.Equal(new[] { "x", null }, table.TextColumns[0]);
    }

    [Fact]
    public void ReadSheetCellTextReadsACellDirectlyOrThroughAVariable()
    {
        sheet.SetCell(2, 2, new DateTime(2024, 1, 31));
        sheet.SetCell(3, 1, "text");
        var connector = NewConnector();
        // The variable key's first character is taken as its one-character prefix (ResolveVariable).
        connector._variables["<string33136>day"] = "Data.B2";
        // "'/'" forces a literal slash, because a bare "/" is the culture's date separator.
        Assert.Equal("2024/01/31", connector.ReadSheetCellText("[string33136>day]", "yyyy'/'MM'/'dd"));
        Assert.Equal("text", connector.ReadSheetCellText("Data.A3", ""));
        // A sheet that doesn't exist returns the reference text unchanged instead of failing.
        Assert.Equal("Other.A3", connector.ReadSheetCellText("Other.A3", ""));
    }

    [Fact]
    public void ReadCsvKeepsQuotedSeparatorsQuotesAndLineBreaks()
    {
        string path = Path.Combine(folder, "list.csv");
        // A doubled quote inside a quoted field becomes one quote, the empty line becomes an empty
        // record, and a quoted "\n" stays inside its field.
        File.WriteAllText(path, "a;\"b;c\";\"say \"\"hi\"\"\"\r\n\r\n\"two\nlines\";x");
        var lines = galneLorSocialSharesFree.DataTable.ReadCsv(path, ";", "\"", false, false);
        Assert.Equal(3, lines.Count);
        Assert.Equal(new[] { "a", "b;c", "say \"hi\"" }, lines[0]);
        Assert.Empty(lines[1]);
        Assert.Equal(new[] { "two\nlines", "x" }, lines[2]);
    }

    [Fact]
    public void JsonValuesAreFoundByTheirFlattenedNameAndAMissingKeyGivesNull()
    {
        string json = "{\"token\":\"abc\",\"life\":3600,\"inner\":{\"deep\":\"yes\"},\"list\":[{\"id\":\"1\"},{\"id\":\"2\"}]}";
        Assert.Equal("abc", caldeRa.GoogleAnalyticsClient.FindValueByKey("token", json));
        Assert.Equal("3600", caldeRa.GoogleAnalyticsClient.FindValueByKey("life", json));
        Assert.Equal("yes", caldeRa.GoogleAnalyticsClient.FindValueByKey("inner<string10912>deep", json));
        // An array element is named by its index in the flattened path, so "1" picks the second
        // item, whose id is "2".
        Assert.Equal("2", caldeRa.GoogleAnalyticsClient.FindValueByKey("list<string3312>1<string10912>id", json));
        Assert.Null(caldeRa.GoogleAnalyticsClient.FindValueByKey("missing", json));
        // Text that is not JSON gives null rather than an exception.
        Assert.Null(caldeRa.GoogleAnalyticsClient.FindValueByKey("token", "not json"));
    }

    [Fact]
    public void LoadFieldListMapsEachKeyLineOntoTheFieldsOfHitDetails()
    {
        // s separates the columns of a line. The first column is the key; each later column
        // belongs to one entry.
        string s = "<string1332>";
        File.WriteAllLines(fieldList, new[]
        {
            "<string12482>" + s + "p1" + s + "p2" + s + "p3",
            "x<string12624>" + s + "t" + s + "t" + s + "t",
            "x<string10796>" + s + "d" + s + "d" + s + "",
            "x<string12830>" + s + "g" + s + "g" + s + "g",
            "x<string12844>" + s + "c" + s + "c" + s + "c",
            "x<string12860>" + s + "Name one" + s + "" + s + "n",
            "x<string12876>" + s + "desc" + s + "" + s + "",
            "x<string12902>" + s + "calc" + s + "" + s + "",
            "x<string12940>" + s + "ok" + s + "" + s + "",
            "x<string12978>" + s + "" + s + "" + s + "",
        });
        var hits = NewConnector().LoadFieldList();
        // The third entry has no data type, so it is dropped; the second takes its Id as name.
        Assert.Equal(2, hits.Length);
        var first = hits[0];
        // Lines map in order onto Id, Type, DataType, Group, Category, Name, Description,
        // UserAgent and Status.
        Assert.Equal(new[] { "p1", "t", "d", "g", "c", "Name one", "desc", "calc", "ok" },
            new[] { first.Id, first.Type, first.DataType, first.Group, first.Category, first.Name, first.Description, first.UserAgent, first.Status });
        Assert.Equal("p2", hits[1].Name);
    }

    [Fact]
    public void LoadFieldListPassesOverABlankLineInTheFieldList()
    {
        string s = "<string1332>";
        File.WriteAllLines(fieldList, new[]
        {
            "<string12482>" + s + "p1", "", "x<string12624>" + s + "t", "x<string10796>" + s + "d",
            "x<string12830>" + s + "g", "x<string12844>" + s + "c", "x<string12860>" + s + "Name",
            "x<string12876>" + s, "x<string12902>" + s, "x<string12940>" + s,
        });
        // The blank line is skipped without shifting the later lines onto the wrong fields.
        Assert.Equal("Name", Assert.Single(NewConnector().LoadFieldList()).Name);
    }

    [Fact]
    public void LoadFieldListDropsTheCopiesOfATemplateWithAnExcludedStatus()
    {
        string s = "<string1332>";
        File.WriteAllLines(fieldList, new[]
        {
            "<string12482>" + s + "p1" + s + "p2<string13140>", "x<string12624>" + s + "t" + s + "t",
            "x<string10796>" + s + "d" + s + "d", "x<string12830>" + s + "g" + s + "g",
            "x<string12844>" + s + "c" + s + "c", "x<string12860>" + s + s, "x<string12876>" + s + s,
            "x<string12902>" + s + s, "x<string12940>" + s + s + "<string13188>", "x<string12978>" + s + s + "2",
        });
        Assert.Equal(new[] { "p1" }, NewConnector().LoadFieldList().Select(h => h.Id));
    }
}
