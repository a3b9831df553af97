using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using ExcelDna.Integration;
using Xunit;
using Excel = Microsoft.Office.Interop.Excel;
using Connector = caldeRa.caldeRa;

/// <summary>
/// Dispose checks that the folder exists, because Directory.Delete throws when it was never
/// created.
/// </summary>
public class EngineTests : IDisposable
{
    const string Marker = "<string654>", Separator = "<string468>";
    readonly string folder = Path.Combine(Path.GetTempPath(), "engine-" + Guid.NewGuid().ToString("N"));
    readonly Excel.Application excel = new Excel.Application();

    // The host's part, as example/Program.cs does it; the add-in's own folder below XllPath
    // is where an installed add-in keeps its settings.
    string SettingsFolder => Path.Combine(folder, "<string34058>");
    string SettingsFile => Path.Combine(SettingsFolder, "<string1394>");
    string ImportFile => Path.Combine(SettingsFolder, "<string1648>");

    /// <summary>
    /// The folder and both ExcelDnaUtil values are set on every call, since a test may build
    /// several connectors against the same folder.
    /// </summary>
    Connector NewConnector()
    {
        Directory.CreateDirectory(SettingsFolder);
        ExcelDnaUtil.Application = excel;
        ExcelDnaUtil.XllPath = Path.Combine(folder, "caldeRa.xll");
        return new Connector { _variables = new Dictionary<string, object>() };
    }

    public void Dispose()
    {
        if (Directory.Exists(folder)) Directory.Delete(folder, true);
    }

    /// <summary>
    /// GetMethod returns null for a renamed method, which ends in a NullReferenceException. An
    /// overloaded name throws AmbiguousMatchException, so overloads need the typed lookup.
    /// </summary>
    static object Call(Connector c, string method, params object[] args)
        => typeof(Connector).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, args);

    [Fact]
    public void ConstructorUsesTheStandInsAndKeepsItsSettingsBelowTheXllFolder()
    {
        var c = NewConnector();
        Assert.Same(excel, c.ExcelApp);
        c.SetValue("acc", "");
        // An empty value is written as the key and separator with nothing after them.
        Assert.Equal(new[] { "acc" + Separator }, File.ReadAllLines(SettingsFile));
    }

    [Fact]
    public void SettingsFileListsKeysMovesTheSelectionAndDeletes()
    {
        var c = NewConnector();
        c.SetValue("acc", "");
        // A null value still stores the key, so it is listed.
        c.SetValue("other", null);
        c.SetValue("gone", "");
        c.DeleteValue("gone");
        Assert.Equal(new[] { "acc", "other" }, c.ListKeys());
        c.SelectEntry("other");
        // The selection is kept as a marker in front of the key, and only one key carries it at a
        // time.
        Assert.Equal(new[] { "acc", Marker + "other" }, c.ListKeys());
        c.SelectEntry("acc");
        Assert.Contains(Marker + "acc", c.ListKeys());
        Assert.DoesNotContain(Marker + "other", c.ListKeys());
        // Selecting an unknown key leaves the current selection in place.
        c.SelectEntry("missing");
        Assert.Contains(Marker + "acc", c.ListKeys());
        // A missing key reads as an empty string, not null.
        Assert.Equal("", c.GetValue("missing"));
    }

    [Fact]
    public void SettingsFileRefusesValuesUnderTheHiddenKey()
    {
        // The AES key and IV are hidden strings; "<string1464>" is no Base64 text.
        var c = NewConnector();
        Assert.Throws<FormatException>(() => c.SetValue("acc", "secret"));
        // The exception comes before anything is written, so no settings file is left behind.
        Assert.False(File.Exists(SettingsFile));
    }

    [Fact]
    public void ImportFileIsMergedIntoTheSettingsAndDeleted()
    {
        Directory.CreateDirectory(SettingsFolder);
        // Each imported key expands to itself plus Medium, Content and UserId, so 3 lines give 8
        // keys. "accMedium" already ends in a suffix and adds no keys of its own.
        File.WriteAllLines(ImportFile, new[] { "acc:1", "accMedium:2", "new:3" });
        // The import runs while the connector is built and opens a form; the driver closes it so
        // the test doesn't block.
        DialogDriver.Run<Form>(() => NewConnector(), box => box.Close());
        Assert.False(File.Exists(ImportFile));
        Assert.Equal(new[] { "acc", "accMedium", "accContent", "accUserId", "new", "newMedium", "newContent", "newUserId" },
            NewConnector().ListKeys());
    }

    [Fact]
    public void CellReferencesAndVariablesReadTheWorkbook()
    {
        var sheet = excel.ActiveWorkbook.Worksheets.Add("Data");
        sheet.SetCell(2, 2, "text");
        sheet.SetCell(3, 2, new DateTime(2024, 5, 6));
        sheet.SetCell(4, 2, 12.5);
        var c = NewConnector();
        // A variable "[x]" is the key with its first character (the prefix) swapped for brackets.
        string reference = Connector.CommentPrefix + "ref", list = Connector.CommentPrefix + "list", empty = Connector.CommentPrefix + "empty";
        c._variables[reference] = "Data.B3";
        c._variables[list] = new List<string> { "first", "second" };
        c._variables[empty] = new List<string>();
        Assert.Equal("text", c.ReadSheetCellText("Data.B2", "yyyy"));
        Assert.Equal("2024-05", c.ReadSheetCellText("[" + reference.Substring(1) + "]", "yyyy-MM"));
        // The bracketed sheet with a leading "=" and a trailing "!x" still reaches B4. The number
        // comes back in the current culture's ToString form.
        Assert.Equal(12.5.ToString(), c.ReadSheetCellText("=[Data].B4!x", ""));
        Assert.Equal("", c.ReadSheetCellText("Data.B9", ""));
        // An empty cell and a range both give an empty string.
        Assert.Equal("", c.ReadSheetCellText("Data.A1:B4", ""));
        Assert.Equal("Other.B2", c.ReadSheetCellText("Other.B2", ""));
        // Text naming no known sheet is returned as it is.
        Assert.Equal("plain", c.ReadSheetCellText("plain", ""));
        Assert.Equal("", c.ReadSheetCellText("[" + empty.Substring(1) + "]", ""));
        Assert.Equal("", c.GetCellText("[" + empty.Substring(1) + "]"));
        // A list variable resolves to its first item; an empty list gives an empty string.
        Assert.Equal("first", c.ResolveVariable("[" + list.Substring(1) + "]"));
        // An unknown variable is returned unchanged, brackets included.
        Assert.Equal("[unknown]", c.ResolveVariable("[unknown]"));
    }

    public static IEnumerable<object[]> Periods()
    {
        DateTime today = DateTime.Today;
        var month = new DateTime(today.Year, today.Month, 1);
        // Start and end of each set of wizard variables: FormatStartDate with ResolveEndDate, FormatPeriodDate with FormatPeriodEnd.
        foreach (var set in new[] { new object[] { "FormatStartDate", 660, 682, 700, "ResolveEndDate", 1074, 1092, 1106 },
                                    new object[] { "FormatPeriodDate", 11614, 11678, 11738, "FormatPeriodEnd", 11792, 11852, 11908 } })
        {
            // Each case pairs a keyword with its expected first and last day. For May 2024 the
            // month case gives 2024-05-01 and, through AddMonths(1).AddDays(-1), 2024-05-31.
            yield return Case(set, 728, today.AddDays(-1), today.AddDays(-1));
            yield return Case(set, 800, month, month.AddMonths(1).AddDays(-1));
            yield return Case(set, 924, month.AddMonths(-1), month.AddDays(-1));
            yield return Case(set, 976, new DateTime(today.Year - 1, 1, 1), new DateTime(today.Year - 1, 12, 31));
        }
    }

    static object[] Case(object[] set, int keyword, DateTime start, DateTime end)
        => new object[] { set, "<string" + keyword + ">", start.ToString("yyyy-MM-dd"), end.ToString("yyyy-MM-dd") };

    [Theory, MemberData(nameof(Periods))]
    public void NamedPeriodsGiveTheirFirstAndLastDay(object[] set, string keyword, string start, string end)
    {
        var c = NewConnector();
        // Only the keyword keys are set, one read by the start method and one by the end method of
        // the same set.
        c._variables["<string" + set[2] + ">"] = keyword;
        c._variables["<string" + set[6] + ">"] = keyword;
        Assert.Equal(start, Call(c, (string)set[0], "yyyy-MM-dd"));
        Assert.Equal(end, Call(c, (string)set[4], "yyyy-MM-dd"));
    }

    [Fact]
    public void StartDatesKeepTheirDayEastOfUtc()
    {
        // At UTC+9 local midnight falls on the previous day in UTC; "<string852>" is this year.
        string zone = Environment.GetEnvironmentVariable("TZ");
        Environment.SetEnvironmentVariable("TZ", "Asia/Tokyo");
        // ClearCachedData makes TimeZoneInfo.Local re-read the zone. The finally block restores
        // both, so later tests run in the original zone.
        TimeZoneInfo.ClearCachedData();
        try
        {
            var c = NewConnector();
            c._variables["<string682>"] = "<string852>";
            Assert.Equal(DateTime.Today.Year + "-01-01", Call(c, "ResolveStartDate", "yyyy-MM-dd"));
            c._variables["<string660>"] = "2024-05-06";
            Assert.Equal("2024-05-06", Call(c, "ResolveStartDate", "yyyy-MM-dd"));
        }
        finally
        {
            Environment.SetEnvironmentVariable("TZ", zone);
            TimeZoneInfo.ClearCachedData();
        }
    }

    [Theory]
    [InlineData("FormatStartDate", 660, 682, 700)]
    [InlineData("FormatPeriodDate", 11614, 11678, 11738)]
    [InlineData("FormatPeriodEnd", 11792, 11852, 11908)]
    [InlineData("ResolveEndDate", 1074, 1092, 1106)]
    public void AFixedDateWinsThenTheKeywordThenTheFallback(string method, int fixedKey, int keywordKey, int fallbackKey)
    {
        var c = NewConnector();
        // With no variable set the result is empty.
        Assert.Equal("", Call(c, method, "yyyy"));
        c._variables["<string" + fallbackKey + ">"] = new DateTime(2001, 2, 3);
        Assert.Equal("2001", Call(c, method, "yyyy"));
        c._variables["<string" + keywordKey + ">"] = "<string714>";
        Assert.Equal(DateTime.Today.ToString("yyyy"), Call(c, method, "yyyy"));
        // An unknown keyword gives an empty result even though a fallback date is set.
        c._variables["<string" + keywordKey + ">"] = "no such period";
        Assert.Equal("", Call(c, method, "yyyy"));
        c._variables["<string" + fixedKey + ">"] = "2010-10-10";
        // A fixed date is returned as stored, so the "yyyy" format is not applied to it.
        Assert.Equal("2010-10-10", Call(c, method, "yyyy"));
    }

    [Fact]
    public void SavedDatePickersKeepYearMonthAndDay()
    {
        var c = NewConnector();
        var date = new DateTime(2024, 5, 6);
        c.AddDateValue("d", new DateTimePicker { Value = date });
        c.AddDateValueIfChecked("e", new CheckBox { Checked = true }, new DateTimePicker { Value = date });
        // Each picker adds "$name=\"" plus the date as yyyy-MM-dd. The checked variant adds the
        // same line when its box is ticked.
        Assert.Equal(new[] { "$d=\"2024-05-06", "$e=\"2024-05-06" }, c.FunctionLines);
    }

    [Fact]
    public void QueryPartsSkipMissingAndEmptyValues()
    {
        var c = NewConnector();
        c._variables["none"] = new List<string>();
        c._variables["names"] = new List<string> { "a", "b" };
        c._variables["values"] = new List<string> { "1" };
        c._variables["list"] = new List<string> { "x", "", "y" };
        // An empty list adds no entry.
        Assert.Empty((NameValueCollection)Call(c, "AddToNameValues", new NameValueCollection(), "none"));
        var items = (List<StringBuilder>)Call(c, "AppendPairValues", new List<StringBuilder>(), "names", "values");
        // Names and values are paired by index. "b" has no value and is dropped, leaving only
        // a==1.
        Assert.Equal("filters02=a==1;", Assert.Single(items).ToString());
        // AppendVariable has overloads, so the exact parameter types pick this one.
        var json = typeof(Connector).GetMethod("AppendVariable", BindingFlags.NonPublic | BindingFlags.Instance, null,
            new[] { typeof(StringBuilder), typeof(string), typeof(string) }, null).Invoke(c, new object[] { new StringBuilder(), "list", "" });
        // The empty item is skipped, leaving two of the three.
        Assert.Equal("[\"x\",\"y\"]", json.ToString());
    }

    [Fact]
    public void TheIntegrityCheckAltersTheTokenOfThisBuild()
    {
        // The marker of this assembly can't equal the hidden one, so the stored token is changed
        // before the request that would carry it.
        var c = NewConnector();
        c.AccountId = "";
        c.ClientId2 = "token";
        Assert.ThrowsAny<Exception>(() => c.LoadCampaigns());
        Assert.NotEqual("token", c.ClientId2);
        // The token is changed but keeps its length.
        Assert.Equal("token".Length, c.ClientId2.Length);
    }
}
