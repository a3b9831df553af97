/*
 * Thin static forwarders that take their operands as object, cast them to a concrete type
 * (strings, StringBuilder, lists, Hashtable, grid tables, record classes, forms, files,
 * assemblies) and hand each call on to a single member or framework API. They share no state and
 * need no call order, so each result depends only on the arguments and on the object or system
 * call behind them. An argument of the wrong runtime type makes its cast throw
 * InvalidCastException. A null target passes the cast and then throws NullReferenceException at
 * the member access, while a null value cast to string is simply passed on or stored. NoInlining
 * keeps every forwarder as its own stack frame.
 */
using System;
using System.Text;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using ExcelDna.Integration;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Threading;
using System.Collections;
using System.Collections.Specialized;

namespace caldeRa {
    public partial class caldeRa {
        /// <summary>
        /// The two casts throw InvalidCastException if text or caption is not a string. With no
        /// buttons argument the box shows only OK, so the returned DialogResult is OK when the user
        /// dismisses it that way.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DialogResult ShowMessage(object text, object caption) {
            return MessageBox.Show((string)text, (string)caption);
        }
        /// <summary>
        /// Control.ModifierKeys reads Shift, Ctrl and Alt as they are at the moment of the call,
        /// not as they were when some earlier input event was raised.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Keys GetModifierKeys() {
            return Control.ModifierKeys;
        }
        /// <summary>
        /// RemoveAt shifts every later item down by one, so a caller that removes while walking
        /// forward must not advance its index after a removal; an index outside 0..Count-1 throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RemoveListItemAt(object list, int index) {
            ((List<string>)list).RemoveAt(index);
        }
        /// <summary>
        /// A null value passes the string cast and is stored as null. Any other non-string value
        /// throws before the record changes, and the same holds for every string setter below.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetHitId(object record, object value) {
            ((HitDetails)record).Id = (string)value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetHitName(object record, object value) {
            ((HitDetails)record).Name = (string)value;
        }
        /// <summary>
        /// ToArray copies the list's current entries into a new array, so a later Add or
        /// RemoveRecordAt on the list does not change the array's length.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ToRecordArray(object list) {
            return ((List<HitDetails>)list).ToArray();
        }
        /// <summary>
        /// DateTime subtraction and the comparisons below use the tick count alone and ignore Kind,
        /// so a Utc and a Local value are compared as raw clock readings. Example: 10:30 minus
        /// 10:00 gives 00:30:00, and swapping the arguments gives -00:30:00.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static TimeSpan SubtractDateTimes(DateTime left, DateTime right) {
            return left - right;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsDateAfter(DateTime left, DateTime right) {
            return left > right;
        }
        /// <summary>
        /// This is the exact complement of IsDateAfter, so for any pair of values one of the two
        /// returns true and the other false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsDateNotAfter(DateTime left, DateTime right) {
            return left <= right;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsDateBefore(DateTime left, DateTime right) {
            return left < right;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetHitName(object record) {
            return ((HitDetails)record).Name;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetHitId(object record) {
            return ((HitDetails)record).Id;
        }
        /// <summary>
        /// Valid indexes run from 0 to Length-1; any other index throws instead of returning a
        /// character.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static char GetBuilderCharAt(object builder, int index) {
            return ((StringBuilder)builder)[index];
        }
        /// <summary>
        /// Copies length characters starting at start without changing the builder; for a builder
        /// holding "abcdef", start 2 and length 3 give "cde". A range that ends past Length throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetBuilderSubstring(object builder, int start, int length) {
            return ((StringBuilder)builder).ToString(start, length);
        }
        /// <summary>
        /// Clear sets Length to 0 and returns the same builder instance rather than a new one, so
        /// the result can be used for further calls.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ClearBuilder(object builder) {
            return ((StringBuilder)builder).Clear();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetProfileId(object item) {
            return ((ProfileSummary)item).Id;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetProfileName(object item) {
            return ((ProfileSummary)item).Name;
        }
        /// <summary>
        /// Replaces every occurrence in place and returns the same builder. A null oldValue throws
        /// ArgumentNullException and an empty one throws ArgumentException, while a null newValue
        /// removes the matches.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ReplaceInBuilder(object builder, object oldValue, object newValue) {
            return ((StringBuilder)builder).Replace((string)oldValue, (string)newValue);
        }
        /// <summary>
        /// No casts happen here; all four arguments reach GoogleAnalyticsClient unchanged, so any
        /// type checking is left to that method.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object SendWebRequestWithBody(object first, object second, object third, object fourth) {
            return GoogleAnalyticsClient.SendWebRequestWithBody(first, second, third, fourth);
        }
        /// <summary>
        /// Blocks the calling thread. On the UI thread nothing repaints and no input is handled
        /// until it returns. 0 only gives up the rest of the time slice, -1 waits forever, and any
        /// other negative value throws ArgumentOutOfRangeException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SleepThread(int milliseconds) {
            Thread.Sleep(milliseconds);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CloseForm(object form) {
            ((Form)form).Close();
        }
        /// <summary>
        /// A new ConnectorOptions is built on every call, so settings held by any existing instance
        /// play no part here. DecodeJsonFromParts is the variant that uses a caller-supplied
        /// instance and lets the caller choose all three strings.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object DecodeJson(object json) {
            return new ConnectorOptions().JsonDecode((string)json, string.Empty, string.Empty);
        }
        /// <summary>
        /// The Hashtable indexer returns null for a key that is not present instead of throwing, so
        /// a null result does not tell a missing key apart from a stored null. A null key throws
        /// ArgumentNullException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetHashtableValue(object table, object key) {
            return ((Hashtable)table)[key];
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetArrayListCount(object list) {
            return ((ArrayList)list).Count;
        }
        /// <summary>
        /// Items come back as object, so the caller must cast them; an index outside 0..Count-1
        /// throws ArgumentOutOfRangeException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetArrayListItem(object list, int index) {
            return ((ArrayList)list)[index];
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetGridScaledNumbers(object table, int column, int scale) {
            return ((ColumnTable)table).GetScaledNumbers(column, scale);
        }
        /// <summary>
        /// The values must really be a Nullable&lt;double&gt;[]; a plain double[] fails the cast,
        /// because arrays of different element types do not convert. The third argument is always
        /// passed as null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetGridDoubles(object table, int column, object values) {
            ((ColumnTable)table).SetNumberColumn(column, (Nullable<double>[])values, null);
        }
        /// <summary>
        /// String != compares characters ordinally, not references. Two nulls give false, while
        /// null against "" gives true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsStringNotEqual(object left, object right) {
            return (string)left != (string)right;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetGridNumbers(object table, int column) {
            return ((ColumnTable)table).GetNumbers(column);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetGridDatesWithFormat(object table, int column, object format) {
            return ((ColumnTable)table).GetDatesWithFormat(column, (string)format);
        }
        /// <summary>
        /// As with SetGridDoubles, only a Nullable&lt;DateTime&gt;[] passes the cast and the third
        /// argument is always null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetGridDates(object table, int column, object values) {
            ((ColumnTable)table).SetDateColumn(column, (Nullable<DateTime>[])values, null);
        }
        /// <summary>
        /// Convert.ToInt32 rounds to the nearest integer with ties going to the even neighbour, so
        /// 2.5 gives 2, 3.5 gives 4 and -1.5 gives -2. NaN or a value outside the int range throws
        /// OverflowException rather than wrapping.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int ConvertToInt(double value) {
            return Convert.ToInt32(value);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetBuilderListCount(object list) {
            return ((List<StringBuilder>)list).Count;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDialogTitle(object dialog, object text) {
            ((MessageDialog)dialog).SetTitle((string)text);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetGridRowCount(object table) {
            return ((ColumnTable)table).GetRowCount();
        }
        /// <summary>
        /// With true, the runtime tries to collect garbage and waits briefly for it to settle
        /// before taking the figure; with false it returns its current estimate at once. Either way
        /// the number is approximate.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static long GetTotalMemory(bool forceFullCollection) {
            return GC.GetTotalMemory(forceFullCollection);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDialogMessage(object dialog, object text) {
            ((MessageDialog)dialog).SetMessage((string)text);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ShowControl(object control) {
            ((Control)control).Show();
        }
        /// <summary>
        /// Application.DoEvents runs every window message already queued, so event handlers,
        /// including ones that call back into this code, can run before it returns. Callers must be
        /// ready for that re-entrancy.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ProcessPendingEvents() {
            Application.DoEvents();
        }
        /// <summary>
        /// The value reflects whatever the form's DialogResult property holds at the time of the
        /// call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DialogResult GetFormDialogResult(object form) {
            return ((Form)form).DialogResult;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetExceptionMessage(object exception) {
            return ((Exception)exception).Message;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object MergeGrid(object table, object other) {
            return ((ColumnTable)table).Merge((ColumnTable)other);
        }
        /// <summary>
        /// Finalizers run only for objects a collection has already found unreachable. Freeing such
        /// objects needs CollectGarbage, then this call, then CollectGarbage again, and these
        /// separate forwarders leave that order to the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void WaitForFinalizers() {
            GC.WaitForPendingFinalizers();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CollectGarbage() {
            GC.Collect();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetIntListCount(object list) {
            return ((List<int>)list).Count;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ParseGridNumbers(object table, int column) {
            ((ColumnTable)table).ParseNumbers(column);
        }
        /// <summary>
        /// The text must match the format exactly or FormatException is thrown, and a null provider
        /// falls back to the current culture. A time-only format such as "HH:mm" with "07:45" gives
        /// 07:45 on the current date.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DateTime ParseExactDate(object text, object format, object provider) {
            return DateTime.ParseExact((string)text, (string)format, (IFormatProvider)provider);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FindValueByKey(object first, object second) {
            return GoogleAnalyticsClient.FindValueByKey(first, second);
        }
        /// <summary>
        /// Assembly.GetCallingAssembly reports the assembly of the method that called this
        /// forwarder. NoInlining keeps this method as its own frame, so inlining cannot move the
        /// answer one frame up or down the stack.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCallingAssembly() {
            return Assembly.GetCallingAssembly();
        }
        /// <summary>
        /// FullName is the display name, made up of the simple name, version, culture and public
        /// key token.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetAssemblyFullName(object assembly) {
            return ((Assembly)assembly).FullName;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object SendHttpRequest(object first, object second, object third, object fourth) {
            return GoogleAnalyticsClient.SendHttpRequest(first, second, third, fourth);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ClearNameValues(object collection) {
            ((NameValueCollection)collection).Clear();
        }
        /// <summary>
        /// Unlike DecodeJson, this one uses the caller's ConnectorOptions instance, so any state on
        /// that object takes part in the decode.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object DecodeJsonFromParts(object options, object first, object second, object third) {
            return ((ConnectorOptions)options).JsonDecode((string)first, (string)second, (string)third);
        }
        /// <summary>
        /// Dimensions are zero-based. For an array declared [3, 5], dimension 0 gives 3 and
        /// dimension 1 gives 5, while a dimension equal to or above Rank throws
        /// IndexOutOfRangeException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetArrayLength(object array, int dimension) {
            return ((Array)array).GetLength(dimension);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetAccountId(object account, object value) {
            ((AccountSummary)account).Id = (string)value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetAccountId(object account) {
            return ((AccountSummary)account).Id;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetAccountName(object account, object value) {
            ((AccountSummary)account).Name = (string)value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetWebPropertyId(object property, object value) {
            ((WebProperty)property).Id = (string)value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetWebPropertyId(object property) {
            return ((WebProperty)property).Id;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetWebPropertyName(object property, object value) {
            ((WebProperty)property).Name = (string)value;
        }
        /// <summary>
        /// Sets InternalWebPropertyId, which is a separate property from the Id set by
        /// SetWebPropertyId.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetInternalWebPropertyId(object property, object value) {
            ((WebProperty)property).InternalWebPropertyId = (string)value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetWebPropertyLevel(object property, object value) {
            ((WebProperty)property).Level = (string)value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetWebsiteUrl(object property, object value) {
            ((WebProperty)property).WebsiteUrl = (string)value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetProfileId(object item, object value) {
            ((ProfileSummary)item).Id = (string)value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetProfileName(object item, object value) {
            ((ProfileSummary)item).Name = (string)value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetProfileType(object item, object value) {
            ((ProfileSummary)item).Type = (string)value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCampaignSource(object campaign, object value) {
            ((CampaignInfo)campaign).Source = (string)value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCampaignMedium(object campaign, object value) {
            ((CampaignInfo)campaign).Medium = (string)value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCampaignTerm(object campaign, object value) {
            ((CampaignInfo)campaign).Term = (string)value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCampaignContent(object campaign, object value) {
            ((CampaignInfo)campaign).Content = (string)value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetHitType(object record, object value) {
            ((HitDetails)record).Type = (string)value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetHitDataType(object record, object value) {
            ((HitDetails)record).DataType = (string)value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetHitGroup(object record, object value) {
            ((HitDetails)record).Group = (string)value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetHitCategory(object record, object value) {
            ((HitDetails)record).Category = (string)value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetHitDescription(object record, object value) {
            ((HitDetails)record).Description = (string)value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetHitUserAgent(object record, object value) {
            ((HitDetails)record).UserAgent = (string)value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetHitStatus(object record, object value) {
            ((HitDetails)record).Status = (string)value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetHitCopyCount(object record, object value) {
            ((HitDetails)record).CopyCount = (string)value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetHitPremiumCopyCount(object record, object value) {
            ((HitDetails)record).PremiumCopyCount = (string)value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetHitCategory(object record) {
            return ((HitDetails)record).Category;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetHitType(object record) {
            return ((HitDetails)record).Type;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetHitCopyCount(object record) {
            return ((HitDetails)record).CopyCount;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetHitPremiumCopyCount(object record) {
            return ((HitDetails)record).PremiumCopyCount;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetHitDataType(object record) {
            return ((HitDetails)record).DataType;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetHitGroup(object record) {
            return ((HitDetails)record).Group;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetHitDescription(object record) {
            return ((HitDetails)record).Description;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetHitUserAgent(object record) {
            return ((HitDetails)record).UserAgent;
        }
        /// <summary>
        /// Same shifting and range rules as RemoveListItemAt, applied to the record list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RemoveRecordAt(object list, int index) {
            ((List<HitDetails>)list).RemoveAt(index);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetHitStatus(object record) {
            return ((HitDetails)record).Status;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void WriteText(object writer, object text) {
            ((TextWriter)writer).Write((string)text);
        }
        /// <summary>
        /// Writes the writer's own NewLine string, which by default is Environment.NewLine, not a
        /// fixed "\n".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void WriteLine(object writer) {
            ((TextWriter)writer).WriteLine();
        }
        /// <summary>
        /// File.Replace moves the source's contents over the destination, deletes the source and
        /// saves the old destination under backupPath. A null backupPath skips the backup, and a
        /// destination that does not exist makes it throw.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ReplaceFile(object sourcePath, object destinationPath, object backupPath) {
            File.Replace((string)sourcePath, (string)destinationPath, (string)backupPath);
        }
        /// <summary>
        /// This overload throws IOException if the destination already exists, so it never
        /// overwrites anything.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void MoveFile(object sourcePath, object destinationPath) {
            File.Move((string)sourcePath, (string)destinationPath);
        }
        /// <summary>
        /// This is the inverse of DateTime.ToBinary and keeps Kind. A value stored as Local is
        /// adjusted to the machine's current local offset, so it can shift by an hour if the offset
        /// has changed since it was stored.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DateTime DateFromBinary(long data) {
            return DateTime.FromBinary(data);
        }
        /// <summary>
        /// Directory.Exists returns false for a null, empty or malformed path, and also when access
        /// is denied, instead of throwing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool DirectoryExists(object path) {
            return Directory.Exists((string)path);
        }
        /// <summary>
        /// CreateDirectory also creates any missing parent directories and does nothing if the
        /// directory already exists. Either way it returns a DirectoryInfo for the path.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CreateDirectory(object path) {
            return Directory.CreateDirectory((string)path);
        }
        /// <summary>
        /// Only the outer dictionary is emptied; the List&lt;int&gt; values it held are left as
        /// they were, so other holders of those lists still see their contents.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ClearDictionary(object dictionary) {
            ((Dictionary<string, List<int>>)dictionary).Clear();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ClearIntList(object list) {
            ((List<int>)list).Clear();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetNestedListCount(object list) {
            return ((List<List<string>>)list).Count;
        }
        /// <summary>
        /// Clearing drops the inner lists from this list without emptying them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ClearNestedList(object list) {
            ((List<List<string>>)list).Clear();
        }
        /// <summary>
        /// Always returns the assembly that contains this class, whoever the caller is, unlike
        /// GetCallingAssembly.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetExecutingAssembly() {
            return Assembly.GetExecutingAssembly();
        }
        /// <summary>
        /// The argument must be an AssemblyName, not an Assembly, so the value from
        /// GetExecutingAssembly fails this cast if passed directly. Version is null when the name
        /// carries no version.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetAssemblyVersion(object assemblyName) {
            return ((AssemblyName)assemblyName).Version;
        }
    }
}
