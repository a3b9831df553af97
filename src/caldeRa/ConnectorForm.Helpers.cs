/*
 * Static helpers each take their targets as object, cast them to a concrete WinForms, drawing,
 * Excel interop or program type, and perform a single member read, write or call. Callers use them
 * for list-box selection, drag-and-drop reordering, owner-drawn list painting, control and tab
 * layout, and loading data through the caldeRa connector. The helpers keep no state of their own,
 * so any state lives in the objects passed in. A wrong argument type fails at the cast with
 * InvalidCastException. A null target passes the cast but fails with NullReferenceException at the
 * member access.
 */
using ExcelDna.Integration;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Security;
using System.Security.Cryptography;
using System.Windows.Forms;
using caldeRa.Properties;

namespace caldeRa
{
    internal partial class ConnectorForm : Form
    {
        /// <summary>
        /// Returns a non-generic IEnumerator over the currently selected objects, boxed as object,
        /// so the caller casts it back before using MoveNext and Current. NoInlining, as on every
        /// helper here, keeps each wrapper a separate call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSelectedItemsEnumerator(object items)
            => ((ListBox.SelectedObjectCollection)items).GetEnumerator();

        /// <summary>
        /// Returns the list box's SelectedIndices collection itself. IsIndexSelected is the
        /// matching query on that value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSelectedIndices(object listBox)
            => ((ListBox)listBox).SelectedIndices;

        /// <summary>
        /// Tests membership by index value in the collection obtained from GetSelectedIndices.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsIndexSelected(object indices, int index)
            => ((ListBox.SelectedIndexCollection)indices).Contains(index);

        /// <summary>
        /// The index must lie in 0..Count-1, or ArgumentOutOfRangeException is thrown. Later items
        /// shift down by one: after RemoveAt(1), the old item 2 sits at 1, so a following
        /// RemoveAt(2) removes the old item 3.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RemoveItemAt(object items, int index)
            => ((ListBox.ObjectCollection)items).RemoveAt(index);

        /// <summary>
        /// Refresh invalidates the control and its children and repaints them before returning.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RefreshControl(object control)
            => ((Control)control).Refresh();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ClearSortedEntries(object entries)
            => ((SortedList<string, string>)entries).Clear();

        /// <summary>
        /// Forwards to the connector's LoadFieldList and returns that result boxed as object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CallLoadSelectedItems(object connector)
            => ((caldeRa)connector).LoadFieldList();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRecordCategory(object hit)
            => ((HitDetails)hit).Category;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRecordGroup(object hit)
            => ((HitDetails)hit).Group;

        /// <summary>
        /// Reads the hit's UserAgent property.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRecordLabel(object hit)
            => ((HitDetails)hit).UserAgent;

        /// <summary>
        /// Sorts in place with the default string comparer, which is culture-sensitive rather than
        /// ordinal.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SortStringList(object list)
            => ((List<string>)list).Sort();

        /// <summary>
        /// values must be a string[] and header a string. Any other type fails at these casts
        /// before ColumnTable.AddColumn runs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddResultColumn(object table, object values, object header)
            => ((ColumnTable)table).AddColumn((string[])values, (string)header);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetResultObjects(object table)
            => ((ColumnTable)table).ToArray();

        /// <summary>
        /// The bool returned is exactly what the connector's LoadAccounts reports.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool CheckHasData(object connector)
            => ((caldeRa)connector).LoadAccounts();

        /// <summary>
        /// key is cast to string, so a null key passes through to GetValue unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ReadValueByKey(object connector, object key)
            => ((caldeRa)connector).GetValue((string)key);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetItemId(object account)
            => ((AccountSummary)account).Id;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetItemValue(object account)
            => ((AccountSummary)account).Name;

        /// <summary>
        /// Uses the caller's comparison mode and returns a zero-based start or -1; searching
        /// "Source" for "ur" gives 2. A null value throws ArgumentNullException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int FindTextIndex(object text, object value, StringComparison comparison)
            => ((string)text).IndexOf((string)value, comparison);

        /// <summary>
        /// This overload takes no StringComparison and compares culture-sensitively; "a.b.c"
        /// searched for "." gives 3, and an absent value gives -1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int FindLastTextIndex(object text, object value)
            => ((string)text).LastIndexOf((string)value);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetNodeId(object property)
            => ((WebProperty)property).Id;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetNodeValue(object property)
            => ((WebProperty)property).Name;

        /// <summary>
        /// Reads WebsiteUrl from the WebProperty.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetNodeParent(object property)
            => ((WebProperty)property).WebsiteUrl;

        /// <summary>
        /// Joins with no separator, and null elements count as empty, so {"a", null, "b"} gives
        /// "ab". A null array throws ArgumentNullException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object JoinStrings(object parts)
            => string.Concat((string[])parts);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetProfileId(object profile)
            => ((ProfileSummary)profile).Id;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetElementValue(object profile)
            => ((ProfileSummary)profile).Name;

        /// <summary>
        /// Forwards to the connector's ExportFieldList and returns its result as object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ReadColumnNames(object connector)
            => ((caldeRa)connector).ExportFieldList();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDialogMessage(object dialog, object message)
            => ((MessageDialog)dialog).SetMessage((string)message);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDialogTitle(object dialog, object title)
            => ((MessageDialog)dialog).SetTitle((string)title);

        /// <summary>
        /// Forwards to the connector's LoadCampaigns and returns its result as object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CallBuildParameters(object connector)
            => ((caldeRa)connector).LoadCampaigns();

        /// <summary>
        /// On a form shown with Show, Close also disposes it; on one shown with ShowDialog, it only
        /// hides it and the form object stays usable.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CloseWindow(object form)
            => ((Form)form).Close();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCampaignContent(object campaign)
            => ((CampaignInfo)campaign).Content;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCampaignMedium(object campaign)
            => ((CampaignInfo)campaign).Medium;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCampaignSource(object campaign)
            => ((CampaignInfo)campaign).Source;

        /// <summary>
        /// ToUpper uses the current culture, so results can differ between cultures; under Turkish,
        /// "i" becomes a dotted capital I.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ToUpperText(object text)
            => ((string)text).ToUpper();

        /// <summary>
        /// Blocks until the form closes, then returns its DialogResult. A form shown this way is
        /// not disposed by closing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DialogResult ShowSelectionDialog(object form)
            => ((Form)form).ShowDialog();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCampaignTerm(object campaign)
            => ((CampaignInfo)campaign).Term;

        /// <summary>
        /// AllowDrop must be true for the control to raise DragEnter, DragOver and DragDrop at all.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlAllowDrop(object control, bool value)
            => ((Control)control).AllowDrop = value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetControlName(object control)
            => ((Control)control).Name;

        /// <summary>
        /// Location is in client coordinates of the control that raised the mouse event, so it can
        /// go straight into GetItemIndexAtPoint for the same list box.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Point GetMouseLocation(object args)
            => ((MouseEventArgs)args).Location;

        /// <summary>
        /// Returns ListBox.NoMatches (-1) when the point lies past the last item.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetItemIndexAtPoint(object listBox, Point location)
            => ((ListBox)listBox).IndexFromPoint(location);

        /// <summary>
        /// DoDragDrop blocks until the drop completes or is cancelled, and returns the effect
        /// performed, DragDropEffects.None on cancel.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DragDropEffects StartDragDrop(object control, object data, DragDropEffects allowedEffects)
            => ((Control)control).DoDragDrop(data, allowedEffects);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDragData(object args)
            => ((DragEventArgs)args).Data;

        /// <summary>
        /// Checks for the named format without extracting data; GetDragDataByFormat then returns
        /// null if the format is absent.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool HasDragDataFormat(object data, object format)
            => ((IDataObject)data).GetDataPresent((string)format);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDragDataByFormat(object data, object format)
            => ((IDataObject)data).GetData((string)format);

        /// <summary>
        /// Convert.ToInt32 maps null to 0 and rounds halves to even: 2.5 gives 2 and 3.5 gives 4. A
        /// non-numeric string throws FormatException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int ToInt32Value(object value)
            => Convert.ToInt32(value);

        /// <summary>
        /// X and Y are screen coordinates, unlike MouseEventArgs.Location, so they go through
        /// ToClientPoint before GetItemIndexAtPoint.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetDragX(object args)
            => ((DragEventArgs)args).X;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetDragY(object args)
            => ((DragEventArgs)args).Y;

        /// <summary>
        /// Subtracts the control's client origin on screen: with that origin at (400,300), a drag
        /// point (450,340) becomes (50,40).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Point ToClientPoint(object control, Point point)
            => ((Control)control).PointToClient(point);

        /// <summary>
        /// Removes the first item equal to item; the items after it shift down by one.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RemoveListItem(object items, object item)
            => ((ListBox.ObjectCollection)items).Remove(item);

        /// <summary>
        /// index may range from 0 to Count, where Count appends at the end. Anything outside that
        /// range throws ArgumentOutOfRangeException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InsertListItem(object items, int index, object item)
            => ((ListBox.ObjectCollection)items).Insert(index, item);

        /// <summary>
        /// The effect set during DragEnter or DragOver drives the cursor. DragDrop is not raised
        /// while it is None.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDragEffect(object args, DragDropEffects effect)
            => ((DragEventArgs)args).Effect = effect;

        /// <summary>
        /// Returns the started Process, or null when the start did not create a new process.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object StartProcess(object fileName)
            => System.Diagnostics.Process.Start((string)fileName);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRecordDescription(object hit)
            => ((HitDetails)hit).Description;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Color GetTransparentColor()
            => Color.Transparent;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Color GetLightYellowColor()
            => Color.LightYellow;

        /// <summary>
        /// For a top-level form, Location is in screen coordinates, so SetFormLocation with a value
        /// read from another form lines the two up.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Point GetFormLocation(object form)
            => ((Form)form).Location;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFormLocation(object form, Point location)
            => ((Form)form).Location = location;

        /// <summary>
        /// Returns the control's Controls collection; FindControlsByName searches within it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetChildControls(object control)
            => ((Control)control).Controls;

        /// <summary>
        /// With searchAllChildren true, nested containers are searched as well. The result is an
        /// array, empty when nothing matches.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FindControlsByName(object controls, object name, bool searchAllChildren)
            => ((Control.ControlCollection)controls).Find((string)name, searchAllChildren);

        /// <summary>
        /// The cast to _Workbook selects the Activate method. On the Workbook type, Activate is
        /// ambiguous between that method and the Activate event.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ActivateWorkbook(object workbook)
            => ((Microsoft.Office.Interop.Excel._Workbook)workbook).Activate();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetDrawItemIndex(object args)
            => ((DrawItemEventArgs)args).Index;

        /// <summary>
        /// State is a flags value, so callers test bits such as DrawItemState.Selected with a
        /// bitwise AND rather than equality.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DrawItemState GetDrawItemState(object args)
            => ((DrawItemEventArgs)args).State;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDrawGraphics(object args)
            => ((DrawItemEventArgs)args).Graphics;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDrawFont(object args)
            => ((DrawItemEventArgs)args).Font;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Rectangle GetDrawBounds(object args)
            => ((DrawItemEventArgs)args).Bounds;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Color GetDrawForeColor(object args)
            => ((DrawItemEventArgs)args).ForeColor;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Color GetYellowColor()
            => Color.Yellow;

        /// <summary>
        /// Fills the item bounds with the background color, or with the highlight color when the
        /// item is selected.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DrawItemBackground(object args)
            => ((DrawItemEventArgs)args).DrawBackground();

        /// <summary>
        /// Forwards to the connector's FindCandidateIndex and returns its int unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int FindNameIndexOf(object connector, object name)
            => ((caldeRa)connector).FindCandidateIndex((string)name);

        /// <summary>
        /// The Brushes properties return shared static instances, so callers of the brush helpers
        /// take no ownership and do not dispose them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDarkGreenBrush()
            => Brushes.DarkGreen;

        /// <summary>
        /// Relies on the implicit Rectangle-to-RectangleF conversion: (2,3,100,16) becomes
        /// (2f,3f,100f,16f).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static RectangleF ToRectangleF(Rectangle rectangle)
            => rectangle;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDefaultStringFormat()
            => StringFormat.GenericDefault;

        /// <summary>
        /// Draws within the bounds rectangle using the given format, which wraps and clips the text
        /// to that area.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DrawTextLine(object graphics, object text, object font, object brush, RectangleF bounds, object format)
            => ((Graphics)graphics).DrawString((string)text, (Font)font, (Brush)brush, bounds, (StringFormat)format);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRoyalBlueBrush()
            => Brushes.RoyalBlue;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSilverBrush()
            => Brushes.Silver;

        /// <summary>
        /// Draws the focus outline only when the item's state marks it as focused.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DrawItemFocusRectangle(object args)
            => ((DrawItemEventArgs)args).DrawFocusRectangle();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetBlackBrush()
            => Brushes.Black;

        /// <summary>
        /// Reads the Level property of the WebProperty.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetNodeChildren(object property)
            => ((WebProperty)property).Level;

        /// <summary>
        /// Reads the Type property of the ProfileSummary.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetElementOwner(object profile)
            => ((ProfileSummary)profile).Type;

        /// <summary>
        /// Forwards the name, cast to string, to the connector's ResolveVariable.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CallGetItemByName(object connector, object name)
            => ((caldeRa)connector).ResolveVariable((string)name);

        /// <summary>
        /// Reaches the protected Dispose(bool) because this static member belongs to ConnectorForm.
        /// Passing true also releases managed components.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DisposeForm(object form, bool disposing)
            => ((ConnectorForm)form).Dispose(disposing);

        /// <summary>
        /// Each SuspendLayout call increments a counter, so layout resumes only after a matching
        /// ResumeLayout for every call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SuspendControlLayout(object control)
            => ((Control)control).SuspendLayout();

        /// <summary>
        /// Performs the same SuspendLayout call as SuspendControlLayout, with the same pairing
        /// rule.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SuspendLayoutOfControl(object control)
            => ((Control)control).SuspendLayout();

        /// <summary>
        /// Sets the tab header size on the TabControl.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTabItemSize(object tabControl, Size size)
            => ((TabControl)tabControl).ItemSize = size;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlLocation(object control, Point point)
            => ((Control)control).Location = point;

        /// <summary>
        /// With Multiline true, tab headers wrap onto extra rows instead of scrolling.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTabMultiline(object tabControl, bool value)
            => ((TabControl)tabControl).Multiline = value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlName(object control, object value)
            => ((Control)control).Name = (string)value;

        /// <summary>
        /// TabControl.Padding is a Point giving the space around each tab header's text, not a
        /// Padding value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTabPadding(object tabControl, Point point)
            => ((TabControl)tabControl).Padding = point;

        /// <summary>
        /// Setting this index switches the visible tab page and raises the tab control's selection
        /// events.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSelectedTabIndex(object tabControl, int index)
            => ((TabControl)tabControl).SelectedIndex = index;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlSize(object control, Size size)
            => ((Control)control).Size = size;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlTabIndex(object control, int index)
            => ((Control)control).TabIndex = index;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTabPageLocation(object tabPage, Point point)
            => ((TabPage)tabPage).Location = point;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlPadding(object control, Padding padding)
            => ((Control)control).Padding = padding;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTabPageIndex(object tabPage, int index)
            => ((TabPage)tabPage).TabIndex = index;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTabPageVisualStyle(object tabPage, bool value)
            => ((TabPage)tabPage).UseVisualStyleBackColor = value;

        /// <summary>
        /// Each call adds the handler once more, so attaching it twice runs it twice. Nothing here
        /// detaches handlers, and the same applies to every Attach helper below.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AttachEnterHandler(object control, object handler)
            => ((Control)control).Enter += (EventHandler)handler;

        /// <summary>
        /// Returns the delete_icon_16 image from the project resources, typed as object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDeleteIconImage()
            => Properties.Resources.delete_icon_16;

        /// <summary>
        /// The image is cast to Image before assignment; SetControlBackgroundImageLayout sets how
        /// it is placed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlBackgroundImage(object control, object image)
            => ((Control)control).BackgroundImage = (Image)image;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlBackgroundImageLayout(object control, ImageLayout layout)
            => ((Control)control).BackgroundImageLayout = layout;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlMargin(object control, Padding margin)
            => ((Control)control).Margin = margin;

        /// <summary>
        /// Tag accepts any object, so the value is stored without a cast.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlTag(object control, object value)
            => ((Control)control).Tag = value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetButtonVisualStyle(object button, bool value)
            => ((ButtonBase)button).UseVisualStyleBackColor = value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AttachClickHandler(object control, object handler)
            => ((Control)control).Click += (EventHandler)handler;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlAutoSize(object control, bool value)
            => ((Control)control).AutoSize = value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlFont(object control, object font)
            => ((Control)control).Font = (Font)font;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Color GetBlackColor()
            => Color.Black;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AttachTextChangedHandler(object control, object handler)
            => ((Control)control).TextChanged += (EventHandler)handler;

        /// <summary>
        /// DrawItem is raised only when DrawMode is OwnerDrawFixed or OwnerDrawVariable, so this
        /// setting and AttachDrawItemHandler work together.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetListBoxDrawMode(object listBox, DrawMode mode)
            => ((ListBox)listBox).DrawMode = mode;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetListFormattingEnabled(object listControl, bool value)
            => ((ListControl)listControl).FormattingEnabled = value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetListHorizontalScrollbar(object listBox, bool value)
            => ((ListBox)listBox).HorizontalScrollbar = value;

        /// <summary>
        /// ItemHeight accepts values from 1 to 255; anything else throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetListItemHeight(object listBox, int value)
            => ((ListBox)listBox).ItemHeight = value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AttachDrawItemHandler(object listBox, object handler)
            => ((ListBox)listBox).DrawItem += (DrawItemEventHandler)handler;

        /// <summary>
        /// SelectedIndexChanged is also raised when the selection changes from code, not only from
        /// the user.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AttachSelectedIndexChangedHandler(object listBox, object handler)
            => ((ListBox)listBox).SelectedIndexChanged += (EventHandler)handler;

        /// <summary>
        /// Looks the id up in LiteralTable.StringResources and returns the string found there.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetString(int id)
            => LiteralTable.StringResources.GetString(id);

        /// <summary>
        /// Makes the same LiteralTable.StringResources lookup as GetString for the given id.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string LookupString(int id)
            => LiteralTable.StringResources.GetString(id);
    }
}
