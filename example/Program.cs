// The host's part: what Excel and the add-in's shell do before a wizard runs.
// example WIZARD [--sheet FILE.csv]... [--cell A2] [LINE]...
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using ExcelDna.Integration;
using Excel = Microsoft.Office.Interop.Excel;

static class Program
{
    [STAThread]
    static int Main(string[] args)
    {
        if (args.Length == 0)
        {
            Console.Error.WriteLine("usage: example shares|accounts|reports|convert [--sheet FILE.csv]... [--cell A2] [LINE]...");
            Console.Error.WriteLine("       example status TITLE MESSAGE");
            return 2;
        }
        if (args[0] == "status")
        {
            var status = new galneLorSocialSharesFree.StatusForm();
            status.SetTitle(args.Length > 1 ? args[1] : "");
            status.SetMessage(args.Length > 2 ? args[2] : "");
            Console.WriteLine(status.ShowDialog());
            return 0;
        }

        var excel = new Excel.Application();
        string cell = null;
        var lines = new List<string>();
        for (int i = 1; i < args.Length; i++)
        {
            if (args[i] == "--sheet") LoadSheet(excel, args[++i]);
            else if (args[i] == "--cell") cell = args[++i];
            else lines.Add(args[i]);
        }
        if (excel.ActiveWorkbook.Worksheets.Count == 0) excel.ActiveWorkbook.Worksheets.Add("Sheet1");
        foreach (Excel.Worksheet first in excel.ActiveWorkbook.Worksheets)
        {
            excel.ActiveCell = first.Range[cell ?? "A1"];
            break;
        }
        ExcelDnaUtil.Application = excel;
        ExcelDnaUtil.XllPath = Path.Combine(Directory.GetCurrentDirectory(), "caldeRa.xll");

        object result;
        switch (args[0])
        {
            case "shares":
                var shares = new galneLorSocialSharesFree.galneLorSocialSharesFree();
                shares._variables = new Dictionary<string, object>();
                result = shares.RunWizardUrlShares(lines);
                break;
            case "accounts":
            case "reports":
            case "convert":
                var connector = new caldeRa.caldeRa();
                connector._variables = new Dictionary<string, object>();
                if (args[0] == "accounts") result = connector.RunWizardAccounts(lines);
                else if (args[0] == "reports") result = connector.RunWizardCoreReports(lines);
                else result = connector.RunWizardConvertEA(lines);
                break;
            default:
                Console.Error.WriteLine("unknown wizard: " + args[0]);
                return 2;
        }
        if (result == null) Console.WriteLine("(no function)");
        else foreach (var line in (IEnumerable<string>)result) Console.WriteLine(line);
        return 0;
    }

    /// <summary>One worksheet per CSV file, named after the file; numbers and dates come out typed, as Excel gives them.</summary>
    static void LoadSheet(Excel.Application excel, string path)
    {
        var sheet = excel.ActiveWorkbook.Worksheets.Add(Path.GetFileNameWithoutExtension(path));
        string[] rows = File.ReadAllLines(path);
        for (int r = 0; r < rows.Length; r++)
        {
            string[] cells = rows[r].Split(',');
            for (int c = 0; c < cells.Length; c++)
            {
                string text = cells[c];
                object value = text;
                if (text.Length == 0) value = null;
                else if (double.TryParse(text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out double number)) value = number;
                else if (DateTime.TryParseExact(text, "yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out DateTime date)) value = date;
                sheet.SetCell(r + 1, c + 1, value);
            }
        }
    }
}
