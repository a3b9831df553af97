/*
 * Static helpers that form setup code uses to configure WinForms controls. Each helper takes the
 * control, and often the value, as object and casts it to the needed type. It then sets one
 * property, attaches one event handler, or runs one layout call; a few instead return a stock
 * Color, an image resource or a resource string. The helpers hold no state, so any ordering, such
 * as resuming layout after controls are set up, is left to the callers. A wrong runtime type
 * throws InvalidCastException at the cast, and a null control passes the cast but throws
 * NullReferenceException at the member access.
 */
using System;
using System.Drawing;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace caldeRa
{
	internal partial class AnalyticsSettingsForm : Form
	{
		/// <summary>
		/// NoInlining keeps each helper a separate call instead of being folded into its caller. A
		/// TabIndex below zero makes the setter throw ArgumentOutOfRangeException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetTabIndex(object b, int c)
		{
			((TabPage)b).TabIndex = c;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetTabPageVisualStyleBackColor(object b, bool c)
		{
			((TabPage)b).UseVisualStyleBackColor = c;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetControlAutoSize(object b, bool c)
		{
			((Control)b).AutoSize = c;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetControlFont(object b, object c)
		{
			((Control)b).Font = (Font)c;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Color GetForestGreen()
		{
			return Color.ForestGreen;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetControlForeColor(object b, Color c)
		{
			((Control)b).ForeColor = c;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetComboBoxDropDownStyle(object b, ComboBoxStyle c)
		{
			((ComboBox)b).DropDownStyle = c;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetListControlFormattingEnabled(object b, bool c)
		{
			((ListControl)b).FormattingEnabled = c;
		}

		/// <summary>
		/// Returns the live item collection typed as object, for handing to AddComboBoxItems, which
		/// casts it back to ComboBox.ObjectCollection.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetComboBoxItems(object b)
		{
			return ((ComboBox)b).Items;
		}

		/// <summary>
		/// The (object[]) cast works through array covariance: a string[] passes, while an int[]
		/// throws InvalidCastException. New items are appended after any already in the list.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddComboBoxItems(object b, object c)
		{
			((ComboBox.ObjectCollection)b).AddRange((object[])c);
		}

		/// <summary>
		/// MaxDropDownItems accepts 1 to 100; any other value makes the setter throw
		/// ArgumentOutOfRangeException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetComboBoxMaxDropDownItems(object b, int c)
		{
			((ComboBox)b).MaxDropDownItems = c;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetButtonBaseUseVisualStyleBackColor(object b, bool c)
		{
			((ButtonBase)b).UseVisualStyleBackColor = c;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Color GetDimGray()
		{
			return Color.DimGray;
		}

		/// <summary>
		/// Like every Add helper here, this uses +=, so adding the same delegate twice makes it run
		/// twice per event, and a null delegate adds nothing.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddCheckBoxCheckedChanged(object b, object c)
		{
			((CheckBox)b).CheckedChanged += (EventHandler)c;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetGroupBoxTabStop(object b, bool c)
		{
			((GroupBox)b).TabStop = c;
		}

		/// <summary>
		/// Hands the image out as object, so SetControlBackgroundImage can cast it to Image when
		/// applying it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetTopLeftExpandIcon()
		{
			return Properties.Resources.top_left_expand_icon_16;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetControlBackgroundImage(object b, object c)
		{
			((Control)b).BackgroundImage = (Image)c;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetControlBackgroundImageLayout(object b, ImageLayout c)
		{
			((Control)b).BackgroundImageLayout = c;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetControlMargin(object b, Padding c)
		{
			((Control)b).Margin = c;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetControlTag(object b, object c)
		{
			((Control)b).Tag = c;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddControlClick(object b, object c)
		{
			((Control)b).Click += (EventHandler)c;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddRadioButtonCheckedChanged(object b, object c)
		{
			((RadioButton)b).CheckedChanged += (EventHandler)c;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetRadioButtonTabStop(object b, bool c)
		{
			((RadioButton)b).TabStop = c;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddComboBoxSelectedIndexChanged(object b, object c)
		{
			((ComboBox)b).SelectedIndexChanged += (EventHandler)c;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddControlTextChanged(object b, object c)
		{
			((Control)b).TextChanged += (EventHandler)c;
		}

		/// <summary>
		/// CustomFormat only takes effect while Format is DateTimePickerFormat.Custom, which is set
		/// through SetDateTimePickerFormat.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetDateTimePickerCustomFormat(object b, object c)
		{
			((DateTimePicker)b).CustomFormat = (string)c;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetDateTimePickerFormat(object b, DateTimePickerFormat c)
		{
			((DateTimePicker)b).Format = c;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddDateTimePickerValueChanged(object b, object c)
		{
			((DateTimePicker)b).ValueChanged += (EventHandler)c;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetResourceString(object b, object c)
		{
			// GetString returns null when the key is absent from the resource set, so callers can
			// receive null here. A null key throws ArgumentNullException.
			return ((ResourceManager)b).GetString((string)c);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Color GetWhite()
		{
			return Color.White;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetControlBackColor(object b, Color c)
		{
			((Control)b).BackColor = c;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetTextBoxBaseMultiline(object b, bool c)
		{
			((TextBoxBase)b).Multiline = c;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Color GetOrangeRed()
		{
			return Color.OrangeRed;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetLinkLabelActiveLinkColor(object b, Color c)
		{
			((LinkLabel)b).ActiveLinkColor = c;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetLinkLabelLinkColor(object b, Color c)
		{
			((LinkLabel)b).LinkColor = c;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetLinkLabelTabStop(object b, bool c)
		{
			((LinkLabel)b).TabStop = c;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetLinkLabelVisitedLinkColor(object b, Color c)
		{
			((LinkLabel)b).VisitedLinkColor = c;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddLinkLabelLinkClicked(object b, object c)
		{
			((LinkLabel)b).LinkClicked += (LinkLabelLinkClickedEventHandler)c;
		}

		/// <summary>
		/// Clicking a button whose DialogResult is not None sets the form's DialogResult to that
		/// value, which closes a form shown modally.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetButtonDialogResult(object b, DialogResult c)
		{
			((Button)b).DialogResult = c;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Color GetTransparent()
		{
			return Color.Transparent;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetLabelTextAlign(object b, ContentAlignment c)
		{
			((Label)b).TextAlign = c;
		}

		/// <summary>
		/// The three-argument FromArgb builds an opaque color with alpha 255. For example, (0, 120,
		/// 215) gives red 0, green 120 and blue 215. Any component outside 0 to 255 throws
		/// ArgumentException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Color CreateArgbColor(int b, int c, int e)
		{
			return Color.FromArgb(b, c, e);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetControlDock(object b, DockStyle c)
		{
			((Control)b).Dock = c;
		}

		/// <summary>
		/// The form clicks its AcceptButton when Enter is pressed. The object passed must implement
		/// IButtonControl, or the cast throws.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetFormAcceptButton(object b, object c)
		{
			((Form)b).AcceptButton = (IButtonControl)c;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetContainerControlAutoScaleMode(object b, AutoScaleMode c)
		{
			((ContainerControl)b).AutoScaleMode = c;
		}

		/// <summary>
		/// The form clicks its CancelButton when Escape is pressed. As with AcceptButton, the
		/// object must implement IButtonControl.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetFormCancelButton(object b, object c)
		{
			((Form)b).CancelButton = (IButtonControl)c;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetFormClientSize(object b, Size c)
		{
			((Form)b).ClientSize = c;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetFormBorderStyle(object b, FormBorderStyle c)
		{
			((Form)b).FormBorderStyle = c;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetFormMargin(object b, Padding c)
		{
			((Form)b).Margin = c;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetControlName(object b, object c)
		{
			((Control)b).Name = (string)c;
		}

		/// <summary>
		/// Balances an earlier SuspendLayout on the same control. Passing true also runs any
		/// pending layout, while false leaves it for a later PerformLayout call.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ResumeControlLayout(object b, bool c)
		{
			((Control)b).ResumeLayout(c);
		}

		/// <summary>
		/// Forces layout of the control and its children now, which is the step that
		/// ResumeLayout(false) leaves undone.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void PerformControlLayout(object b)
		{
			((Control)b).PerformLayout();
		}

		/// <summary>
		/// Makes the same ResumeLayout call as ResumeControlLayout, with the same meaning for true
		/// and false.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ResumeControlLayoutOnce(object b, bool c)
		{
			((Control)b).ResumeLayout(c);
		}
	}
}
