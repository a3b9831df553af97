using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using caldeRa;
using ExcelDna.Integration;
using Xunit;
using Connector = caldeRa.caldeRa;

public class ConnectorFormRulesTests
{
    static T Field<T>(object form, string name)
        => (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);

    static Connector NewConnector(params string[] connections)
    {
        string dir = Path.Combine(Path.GetTempPath(), "cfrules-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        ExcelDnaUtil.Application = new Microsoft.Office.Interop.Excel.Application();
        ExcelDnaUtil.XllPath = Path.Combine(dir, "addin.xll");
        var connector = new Connector { _variables = new Dictionary<string, object>() };
        Directory.CreateDirectory(Path.GetDirectoryName((string)typeof(Connector)
            .GetField("FilePath", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(connector)));
        foreach (string name in connections) connector.SetValue(name, null);
        return connector;
    }

    [Fact]
    public void Scratch()
    {
        var connector = NewConnector();
        var log = new List<string>();
        try
        {
            DialogDriver.Run<ConnectorForm>(() => { var f = new ConnectorForm(connector, new List<string>()); f.SetProMode(false); return f.ShowDialog(); }, form =>
            {
                var timer = new System.Windows.Forms.Timer { Interval = 50 };
                timer.Tick += (s, e) =>
                {
                    if (form.UseWaitCursor || Field<bool>(form, "isLoaded")) return;
                    timer.Stop();
                    foreach (Form f in Application.OpenForms) log.Add("open " + f.GetType().Name + " enabled=" + f.Enabled + " visible=" + f.Visible);
                    var hits = new HitDetails[9];
                    for (int i = 0; i < 9; i++) hits[i] = new HitDetails { HostName = "m" + i, PagePath = "Metric", ScreenResolution = "M" + i };
                    form.GetType().GetField("cachedArray", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, hits);
                    var target = Field<ListBox>(form, "resultTarget");
                    foreach (var h in hits) target.Items.Add(new KeyValuePair<string, string>(h.HostName, h.ScreenResolution));
                    for (int i = 0; i < 9; i++) target.SetSelected(i, true);
                    log.Add("selected " + target.SelectedItems.Count);
                    var dismiss = new System.Windows.Forms.Timer { Interval = 100 };
                    dismiss.Tick += (s2, e2) =>
                    {
                        foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                            if (f.GetType().Name == "MessageBoxForm")
                            {
                                log.Add("msg " + f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(f) + " / " + f.Text);
                            }
                    };
                    dismiss.Start();
                    DialogDriver.Click(form, "addFieldsButton");
                    log.Add("include " + Field<ListBox>(form, "includeList").Items.Count);
                    dismiss.Stop();
                };
                timer.Start();
            });
        }
        catch (Exception ex) { log.Add("threw " + ex); }
        File.WriteAllLines("/tmp/c2scratch.log", log);
    }
}
