/*
 * A small fixed-size status dialog with a bold title line, a message line and a Cancel button;
 * callers update the two lines through SetTitle and SetMessage. The static and instance
 * constructors each run a start-up routine before any layout is built. All control setup goes
 * through static helpers that take plain object arguments and cast them to the WinForms type each
 * property needs. The form records, in a public flag, that it has been shown.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace galneLorSocialSharesFree
{
    public partial class StatusForm : Form
    {
        /// <summary>
        /// Starts false and becomes true only in the Shown handler; nothing shown here sets it back
        /// to false.
        /// </summary>
        public bool IsReady;

        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Label titleLabel;

        private System.Windows.Forms.Label messageLabel;

        private System.Windows.Forms.Button cancelButton;

        /// <summary>
        /// Runs InitializeBootstrapper before InitializeComponent, so that setup is done before any
        /// control is created or any string is read from Resources.StringTable.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public StatusForm()
        {
            InitializeBootstrapper();
            InitializeComponent();
        }

        /// <summary>
        /// The runtime runs this once per type, before the first instance is built or any static
        /// member is used, so InitializeStatics always comes before the instance bootstrapper.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static StatusForm()
        {
            InitializeStatics();
        }

        /// <summary>
        /// Both setters write straight to the label's Text, so they must be called on the thread
        /// that owns the form's handle once it exists.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetTitle(string msg)
        {
            SetControlText(titleLabel, msg);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetMessage(string msg)
        {
            SetControlText(messageLabel, msg);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnFormShown(object sender, System.EventArgs e)
        {
            this.IsReady = true;
        }

        /// <summary>
        /// Only disables the button so it can't be pressed again. Closing comes from the button's
        /// DialogResult.Cancel when the form is shown modally, and Esc raises the same click
        /// because the button is also the form's CancelButton.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnCancelClick(object sender, System.EventArgs e)
        {
            SetControlEnabled(cancelButton, false);
        }

        /// <summary>
        /// The component container is disposed only when disposing is true, i.e. on an explicit
        /// Dispose and not from the finalizer.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                DisposeObject(this.components);
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sizes are in pixels with AutoScaleMode.None and pixel fonts, so the dialog keeps the
        /// same size at any DPI. Positions are centred in the 233-wide client area: the title runs
        /// 9 to 224, the message 21 to 211, and the button starts at 79 because (233 - 75) / 2 =
        /// 79. Vertically the title ends at 49, where the message begins; the message ends at 89,
        /// and the button spans 92 to 115. ResumeLayout(false) leaves the pending layout to run
        /// later rather than at once.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            titleLabel = new System.Windows.Forms.Label();
            messageLabel = new System.Windows.Forms.Label();
            cancelButton = new System.Windows.Forms.Button();
            SuspendControlLayout(this);
            SetControlFont(titleLabel, new System.Drawing.Font(Resources.StringTable.Get(1954), 13f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, (byte)0));
            SetControlLocation(titleLabel, new System.Drawing.Point(9, 9));
            SetControlMargin(titleLabel, new System.Windows.Forms.Padding(0));
            SetControlName(titleLabel, Resources.StringTable.Get(1998));
            SetControlSize(titleLabel, new System.Drawing.Size(215, 40));
            SetTabIndex(titleLabel, 0);
            SetControlText(titleLabel, Resources.StringTable.Get(2014));
            SetLabelTextAlign(titleLabel, ContentAlignment.TopCenter);
            SetControlFont(messageLabel, new System.Drawing.Font(Resources.StringTable.Get(2046), 13f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, (byte)0));
            SetControlLocation(messageLabel, new System.Drawing.Point(21, 49));
            SetControlName(messageLabel, Resources.StringTable.Get(2090));
            SetControlSize(messageLabel, new System.Drawing.Size(190, 40));
            SetTabIndex(messageLabel, 1);
            SetControlText(messageLabel, Resources.StringTable.Get(2106));
            SetLabelTextAlign(messageLabel, ContentAlignment.TopCenter);
            SetButtonDialogResult(cancelButton, DialogResult.Cancel);
            SetControlLocation(cancelButton, new System.Drawing.Point(79, 92));
            SetControlName(cancelButton, Resources.StringTable.Get(2160));
            SetControlSize(cancelButton, new System.Drawing.Size(75, 23));
            SetTabIndex(cancelButton, 2);
            SetControlText(cancelButton, Resources.StringTable.Get(2178));
            SetUseVisualStyleBackColor(cancelButton, true);
            AddClickHandler(cancelButton, new System.EventHandler(OnCancelClick));
            SetAutoScaleDimensions(this, new System.Drawing.SizeF(6f, 13f));
            SetAutoScaleMode(this, AutoScaleMode.None);
            SetCancelButton(this, cancelButton);
            SetClientSize(this, new System.Drawing.Size(233, 127));
            AddControl(GetControls(this), cancelButton);
            AddControl(GetControls(this), messageLabel);
            AddControl(GetControls(this), titleLabel);
            SetMaximizeBox(this, false);
            SetMinimizeBox(this, false);
            SetFormName(this, Resources.StringTable.Get(2194));
            SetControlText(this, Resources.StringTable.Get(2220));
            AddShownHandler(this, new System.EventHandler(OnFormShown));
            ResumeControlLayout(this, false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InitializeBootstrapper()
        {
            global::App.Startup.Bootstrapper.EnsureInitialized();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsConditionTrue()
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsConditionFalse()
        {
            return false;
        }

        /// <summary>
        /// Every helper below casts its object argument to the needed type, so passing the wrong
        /// kind of object throws InvalidCastException at the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlText(object control, object value)
        {
            ((Control)control).Text = (string)value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlEnabled(object control, bool value)
        {
            ((Control)control).Enabled = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DisposeObject(object value)
        {
            ((IDisposable)value).Dispose();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SuspendControlLayout(object control)
        {
            ((Control)control).SuspendLayout();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlFont(object control, object value)
        {
            ((Control)control).Font = (Font)value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlLocation(object control, Point value)
        {
            ((Control)control).Location = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlMargin(object control, Padding value)
        {
            ((Control)control).Margin = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlName(object control, object value)
        {
            ((Control)control).Name = (string)value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlSize(object control, Size value)
        {
            ((Control)control).Size = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTabIndex(object control, int value)
        {
            ((Control)control).TabIndex = value;
        }

        /// <summary>
        /// Needs a Label, not just any Control, since TextAlign is declared on Label.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetLabelTextAlign(object control, ContentAlignment value)
        {
            ((Label)control).TextAlign = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetButtonDialogResult(object control, DialogResult value)
        {
            ((Button)control).DialogResult = value;
        }

        /// <summary>
        /// Casts to ButtonBase, where UseVisualStyleBackColor is declared.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetUseVisualStyleBackColor(object control, bool value)
        {
            ((ButtonBase)control).UseVisualStyleBackColor = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddClickHandler(object control, object handler)
        {
            ((Control)control).Click += (EventHandler)handler;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetAutoScaleDimensions(object control, SizeF value)
        {
            ((ContainerControl)control).AutoScaleDimensions = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetAutoScaleMode(object control, AutoScaleMode value)
        {
            ((ContainerControl)control).AutoScaleMode = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCancelButton(object form, object button)
        {
            ((Form)form).CancelButton = (IButtonControl)button;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetClientSize(object form, Size value)
        {
            ((Form)form).ClientSize = value;
        }

        /// <summary>
        /// Returns the live collection, so adding to the result changes the control's children
        /// directly.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetControls(object control)
        {
            return ((Control)control).Controls;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddControl(object controls, object control)
        {
            ((Control.ControlCollection)controls).Add((Control)control);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetMaximizeBox(object form, bool value)
        {
            ((Form)form).MaximizeBox = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetMinimizeBox(object form, bool value)
        {
            ((Form)form).MinimizeBox = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFormName(object control, object value)
        {
            ((Control)control).Name = (string)value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddShownHandler(object form, object handler)
        {
            ((Form)form).Shown += (EventHandler)handler;
        }

        /// <summary>
        /// With performLayout false, the layout suspended earlier is not applied right away.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ResumeControlLayout(object control, bool performLayout)
        {
            ((Control)control).ResumeLayout(performLayout);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InitializeStatics()
        {
            global::ResourceAssemblyLoading.EmbeddedResourceLoader.EnsureInitialized();
        }
    }
}
