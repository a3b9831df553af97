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
}
