using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

/// <summary>
/// Runs a launcher on an STA thread and, once its dialog of type T is shown, hands the dialog to
/// the test's actions, the way a person would click through it.
/// </summary>
static class DialogDriver
{
    internal static object Run<T>(Func<object> launch, Action<T> act) where T : Form
    {
        object result = null;
        Exception failure = null;
        var thread = new Thread(() =>
        {
            bool done = false;
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                var form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (form == null || done) return;
                done = true;
                timer.Stop();
                try { act(form); }
                catch (Exception ex) { failure = ex; form.Close(); }
            };
            timer.Start();
            try { result = launch(); }
            catch (Exception ex) { failure = ex; }
            timer.Dispose();
            foreach (var open in Application.OpenForms.Cast<Form>().ToList()) open.Close();
        });
        thread.SetApartmentState(ApartmentState.STA);
        thread.Start();
        if (!thread.Join(TimeSpan.FromSeconds(60))) throw new TimeoutException("the dialog did not close");
        if (failure != null) throw new Exception("dialog step failed", failure);
        return result;
    }

    internal static T Find<T>(Control form, string name) where T : Control
        => (T)form.Controls.Find(name, true).Single();

    internal static void Click(Control form, string name) => Find<Button>(form, name).PerformClick();

    /// <summary>
    /// The host's part, as example/Program.cs does it: a stand-in Excel, the add-in file in a fresh
    /// folder (with the settings folder an install makes), an empty _variables, and the given
    /// connections written to the settings file.
    /// </summary>
    internal static caldeRa.caldeRa NewConnector(Microsoft.Office.Interop.Excel.Application excel, params string[] connections)
    {
        string dir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "caldeRa-" + Guid.NewGuid().ToString("N"));
        System.IO.Directory.CreateDirectory(dir);
        ExcelDna.Integration.ExcelDnaUtil.Application = excel ?? new Microsoft.Office.Interop.Excel.Application();
        ExcelDna.Integration.ExcelDnaUtil.XllPath = System.IO.Path.Combine(dir, "addin.xll");
        var connector = new caldeRa.caldeRa { _variables = new System.Collections.Generic.Dictionary<string, object>() };
        System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName((string)typeof(caldeRa.caldeRa)
            .GetField("FilePath", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(connector)));
        foreach (string name in connections) connector.SetValue(name, null);
        return connector;
    }
}
