/*
 * Shows a fixed-size dialog filled by a single WebBrowser control and points it at an address
 * built in the constructor from a string-table entry, an optional lower-cased topic and a second
 * table entry. The constructor stores that address in the url field, and navigation waits for the
 * form's Load event, which InitializeComponent wires up. Most static members are thin wrappers
 * that cast their object arguments to a WinForms type and then set one property or make one call.
 */
using System;
using ExcelDna.Integration;
using System.Windows.Forms;


namespace caldeRa
{
    internal partial class BrowserForm : Form
    {
        private object url;
        private object components;
        private object browser;

        internal BrowserForm(string topic, string caption)
        {
            // The resource loader must be ready before the first string-table read on the next
            // line.
            PrepareRuntime();
            url = GetResourceString(0);
            // This must run before the form is shown so that the browser exists and the Load
            // handler is attached; it does not read url.
            InitializeComponent();
            // Null and empty topics add nothing, leaving just the two table entries joined; for
            // example, prefix P with topic "Sales" gives P + "sales" + the entry at 96.
            if (!IsEmptyString(topic))
            {
                url = ConcatStrings(url, ToLowerText(topic));
            }
            url = ConcatStrings(url, GetResourceString(96));
        }

        private void OnFormLoad(object sender, EventArgs e)
        {
            // WebBrowser.Navigate starts loading and returns without waiting for the page, so the
            // title is reset to entry 298 (the one InitializeComponent sets) right away, not when
            // the page arrives.
            SetControlText(this, GetResourceString(254));
            NavigateBrowser(browser, url);
            SetControlText(this, GetResourceString(298));
        }

        protected override void Dispose(bool disposing)
        {
            // Managed objects are released only on a Dispose() call, not from a finalizer; the
            // browser sits in Controls, so base.Dispose releases it with the other child controls.
            if (disposing && components != null)
            {
                DisposeObject(components);
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// SuspendLayout and ResumeLayout(false) stop a layout pass after each property; false
        /// defers the pending layout instead of forcing it. The browser fills the client area, so
        /// its 772 by 550 size matches ClientSize. AutoScaleMode.None with a 12-pixel font keeps
        /// these pixel sizes unscaled, and FixedDialog stops the user resizing the window.
        /// </summary>
        private void InitializeComponent()
        {
            browser = new System.Windows.Forms.WebBrowser();
            SuspendControlLayout(this);
            SetDock(browser, System.Windows.Forms.DockStyle.Fill);
            SetLocation(browser, new System.Drawing.Point(0, 0));
            SetMargin(browser, new System.Windows.Forms.Padding(0));
            SetMinimumSize(browser, new System.Drawing.Size(20, 20));
            SetControlName(browser, GetResourceString(340));
            SetSize(browser, new System.Drawing.Size(772, 550));
            SetTabIndex(browser, 2);
            SetAutoScaleMode(this, System.Windows.Forms.AutoScaleMode.None);
            SetClientSize(this, new System.Drawing.Size(772, 550));
            AddControl(GetControls(this), browser);
            SetFont(this, new System.Drawing.Font((string)GetResourceString(366), 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, 0));
            SetForeColor(this, GetDimGray());
            SetBorderStyle(this, System.Windows.Forms.FormBorderStyle.FixedDialog);
            SetFormMargin(this, new System.Windows.Forms.Padding(4));
            SetFormName(this, GetResourceString(410));
            SetControlText(this, GetResourceString(298));
            AddLoadHandler(this, new EventHandler(OnFormLoad));
            ResumeControlLayout(this, false);
        }

        /// <summary>
        /// Runs once before the type is first used, so the loader is also ready for direct calls to
        /// the static helpers.
        /// </summary>
        static BrowserForm()
        {
            InitializeStatics();
        }

        internal static void PrepareRuntime()
        {
            ResourceAssemblyLoading.EmbeddedResourceLoader.EnsureInitialized();
        }

        /// <summary>
        /// Returns the table entry at index b as object, and callers cast it where a string is
        /// needed, as the font family name is.
        /// </summary>
        internal static object GetResourceString(int b)
        {
            return LiteralTable.StringResources.GetString(b);
        }

        internal static bool IsEmptyString(object b)
        {
            // Null and "" both count as empty; a non-string argument throws InvalidCastException.
            return System.String.IsNullOrEmpty((string)b);
        }

        internal static object ToLowerText(object b)
        {
            // The invariant culture is used for lower-casing, so the URL is the same on every
            // machine.
            return ((string)b).ToLowerInvariant();
        }

        internal static object ConcatStrings(object b, object c)
        {
            // String.Concat treats a null argument as empty, so a missing part adds nothing
            // instead of throwing.
            return System.String.Concat((string)b, (string)c);
        }

        /// <summary>
        /// Like the setters below, this casts its first argument to the type that owns the
        /// property, and any other type throws InvalidCastException.
        /// </summary>
        internal static void SetControlText(object b, object c)
        {
            ((Control)b).Text = (string)c;
        }

        internal static void NavigateBrowser(object b, object c)
        {
            ((WebBrowser)b).Navigate((string)c);
        }

        /// <summary>
        /// Throws InvalidCastException if b does not implement IDisposable.
        /// </summary>
        internal static void DisposeObject(object b)
        {
            ((IDisposable)b).Dispose();
        }

        internal static void SuspendControlLayout(object b)
        {
            ((Control)b).SuspendLayout();
        }

        internal static void SetDock(object b, System.Windows.Forms.DockStyle c)
        {
            ((Control)b).Dock = c;
        }

        internal static void SetLocation(object b, System.Drawing.Point c)
        {
            ((Control)b).Location = c;
        }

        internal static void SetMargin(object b, System.Windows.Forms.Padding c)
        {
            ((Control)b).Margin = c;
        }

        internal static void SetMinimumSize(object b, System.Drawing.Size c)
        {
            ((Control)b).MinimumSize = c;
        }

        internal static void SetControlName(object b, object c)
        {
            ((Control)b).Name = (string)c;
        }

        internal static void SetSize(object b, System.Drawing.Size c)
        {
            ((Control)b).Size = c;
        }

        internal static void SetTabIndex(object b, int c)
        {
            ((Control)b).TabIndex = c;
        }

        internal static void SetAutoScaleMode(object b, System.Windows.Forms.AutoScaleMode c)
        {
            ((ContainerControl)b).AutoScaleMode = c;
        }

        internal static void SetClientSize(object b, System.Drawing.Size c)
        {
            ((Form)b).ClientSize = c;
        }

        internal static object GetControls(object b)
        {
            // Returns the ControlCollection typed as object, which AddControl casts back.
            return ((Control)b).Controls;
        }

        internal static void AddControl(object b, object c)
        {
            ((Control.ControlCollection)b).Add((Control)c);
        }

        internal static void SetFont(object b, object c)
        {
            ((Control)b).Font = (System.Drawing.Font)c;
        }

        internal static System.Drawing.Color GetDimGray()
        {
            return System.Drawing.Color.DimGray;
        }

        internal static void SetForeColor(object b, System.Drawing.Color c)
        {
            ((Control)b).ForeColor = c;
        }

        internal static void SetBorderStyle(object b, System.Windows.Forms.FormBorderStyle c)
        {
            ((Form)b).FormBorderStyle = c;
        }

        internal static void SetFormMargin(object b, System.Windows.Forms.Padding c)
        {
            ((Form)b).Margin = c;
        }

        internal static void SetFormName(object b, object c)
        {
            ((Control)b).Name = (string)c;
        }

        internal static void AddLoadHandler(object b, object c)
        {
            ((Form)b).Load += (EventHandler)c;
        }

        internal static void ResumeControlLayout(object b, bool c)
        {
            ((Control)b).ResumeLayout(c);
        }

        /// <summary>
        /// This is the same call as PrepareRuntime, made once per type here and again in each
        /// constructor.
        /// </summary>
        internal static void InitializeStatics()
        {
            ResourceAssemblyLoading.EmbeddedResourceLoader.EnsureInitialized();
        }
    }
}
