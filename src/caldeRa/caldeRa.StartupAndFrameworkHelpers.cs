/*
 * Static half of the add-in class: a static constructor that fills the class's text fields, and
 * thin static wrappers around framework calls. The constructor first runs the embedded resource
 * loader, then looks up each field's text in LiteralTable.StringResources by numeric id through
 * LoadString, and assembles the version and ribbon strings from those pieces plus the executing
 * assembly's version. Every wrapper takes its arguments as object, casts them to the framework
 * type and makes one call. A wrong runtime type therefore throws InvalidCastException inside the
 * wrapper, and a null target throws NullReferenceException there. The wrappers cover strings,
 * WinForms controls, files, symmetric encryption, StringBuilder and dynamic binding.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Security.Cryptography;
using System.Windows.Forms;
using ExcelDna.Integration;
using System.Reflection;
using System.Globalization;
using System.IO;

using System.Runtime.CompilerServices;

namespace caldeRa
{
    public partial class caldeRa
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void LogInfo(string source, string message)
        {

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void LogWarning(string source, string message)
        {

        }

        /// <summary>
        /// The CLR runs this constructor once per AppDomain, before the first use of any static
        /// member of the class. Everything after the loader call depends on LoadString and
        /// GetAssemblyFullName, so a failing lookup surfaces as a TypeInitializationException on
        /// that first use.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static caldeRa()
        {
            // The embedded resource loader is set up before any string lookup or assembly read
            // below. RunStartup then makes the same EnsureInitialized call a second time.
            ResourceAssemblyLoading.EmbeddedResourceLoader.EnsureInitialized();
            RunStartup();
            // Each field gets the text stored under its id, cast to string. An id that resolves to
            // a non-string object throws InvalidCastException here.
            CommentPrefix = (string)LoadString(33136);
            DefaultSheet = (string)LoadString(33142);
            SheetListKey = (string)LoadString(33176);
            // Parsing the full display name into an AssemblyName lets the ribbon strings below
            // embed its version through GetAssemblyVersion.
            ExecutingAssemblyName = new AssemblyName((string)GetAssemblyFullName(GetExecutingAssembly()));
            ProVersionKey = (string)LoadString(33212);
            CampaignMediumValue = (string)LoadString(33300);
            ApiKeyName = (string)LoadString(33448);
            CampaignNameValue = (string)LoadString(33500);
            CampaignTermValue = (string)LoadString(33646);
            ScopeName = (string)LoadString(33698);
            TokenFileName = (string)LoadString(33784);
            EndpointFormat = (string)LoadString(33888);
            BaseUrl = (string)LoadString(33976);
            StorageName = (string)LoadString(34058);
            // Five table strings, each followed by Environment.NewLine, so ScriptVersion always
            // ends in a line break. On Windows a result built from five 10-character pieces is 60
            // characters long.
            ScriptVersion = (string)ConcatStrings(new string[] { (string)LoadString(34064), (string)GetNewLine(), (string)LoadString(34314), (string)GetNewLine(), (string)LoadString(34554), (string)GetNewLine(), (string)LoadString(34844), (string)GetNewLine(), (string)LoadString(35150), (string)GetNewLine() });
            // ConcatObjects calls string.Concat(object[]), which turns each element into text with
            // ToString and a null element into nothing. That is how the version object can sit
            // among the strings. The layout is prefix, version, 35778, newline, ScriptVersion,
            // 35786, newline.
            ribbonXmlLarge = (string)ConcatObjects(new object[] { LoadString(35468), GetAssemblyVersion(ExecutingAssemblyName), LoadString(35778), GetNewLine(), ScriptVersion, LoadString(35786), GetNewLine() });
            // Same layout as the large variant; only the leading id differs, so the two share the
            // text around the version and ScriptVersion.
            ribbonXmlMedium = (string)ConcatObjects(new object[] { LoadString(35804), GetAssemblyVersion(ExecutingAssemblyName), LoadString(35778), GetNewLine(), ScriptVersion, LoadString(35786), GetNewLine() });
            // Wraps the large variant, not the medium one, between two more table strings, each
            // followed by a newline. ScriptVersion has to be assigned before this point or it
            // would be concatenated as null, that is as nothing.
            ribbonXml = (string)ConcatStrings(new string[] { (string)LoadString(36116), (string)GetNewLine(), ribbonXmlLarge, (string)LoadString(36212), (string)GetNewLine() });
            // Both fields refer to the same string instance, which is immutable, so the setup text
            // equals the main ribbon text.
            ribbonXmlSetup = ribbonXml;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static  bool IsEnabled2() { return true; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static  bool IsDisabled() { return false; }
        /// <summary>
        /// The cast of values to string[] selects ColumnTable's string overload of AddColumn. The
        /// sibling wrappers pick the double?[] and DateTime?[] overloads the same way, so the
        /// array's runtime type must match exactly.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static  void AddStringColumn(object table, object values, object name)
        {
            ((ColumnTable)table).AddColumn((string[])values, (string)name);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static  void AddDoubleColumn(object table, object values, object name)
        {
            ((ColumnTable)table).AddColumn((double? [])values, (string)name);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static  void AddDateColumn(object table, object values, object name)
        {
            ((ColumnTable)table).AddColumn((DateTime? [])values, (string)name);
        }
        /// <summary>
        /// With the non-generic IEnumerator, Current is only meaningful after MoveNext has returned
        /// true. Callers pair this with MoveNext and finish with DisposeObject.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static  object GetEnumeratorCurrent(object enumerator)
        {
            return ((System.Collections.IEnumerator)enumerator).Current;
        }
        /// <summary>
        /// The string == operator compares values ordinally, and two nulls compare equal. Because
        /// both arguments are cast first, a non-string argument throws rather than returning false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static  bool StringEquals(object left, object right)
        {
            return (string)left == (string)right;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static  Type GetTypeFromHandle(RuntimeTypeHandle handle)
        {
            return Type.GetTypeFromHandle(handle);
        }
        /// <summary>
        /// Builds argument metadata for a C# runtime binder call site. ConvertValue below builds
        /// the conversion binder for the same dynamic machinery.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static  object CreateArgumentInfo(Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfoFlags flags, object name)
        {
            return Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfo.Create(flags, (string)name);
        }
        /// <summary>
        /// Returns object, so callers cast the result. The static constructor casts each lookup to
        /// string.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static  object LoadString(int id)
        {
            return LiteralTable.StringResources.GetString(id);
        }
        // GetString, DecodeString and GetLiteral are the partials' other names for LoadString.
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static  string GetString(int id) => (string)LoadString(id);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static  string DecodeString(int id) => (string)LoadString(id);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static  object GetLiteral(int id) => LoadString(id);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static  bool MoveNext(object enumerator)
        {
            return ((System.Collections.IEnumerator)enumerator).MoveNext();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static  void DisposeObject(object disposable)
        {
            ((IDisposable)disposable).Dispose();
        }
        /// <summary>
        /// A null argument casts to a null string, so this returns true for both null and "", never
        /// throwing for a null value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static  bool IsNullOrEmpty(object text)
        {
            return string.IsNullOrEmpty((string) text);
        }
        /// <summary>
        /// The single-string IndexOf overload uses the current culture and returns -1 when value is
        /// absent. An empty value returns 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static  int IndexOfString(object text, object value)
        {
            return ((string)text).IndexOf((string)value);
        }
        /// <summary>
        /// Throws ArgumentOutOfRangeException when start or start + length falls outside the
        /// string. For example, "abcdef" with start 2 and length 3 gives "cde".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static  object SubstringLength(object text, int start, int length)
        {
            return ((string)text).Substring(start, length);
        }
        /// <summary>
        /// StartsWith and EndsWith without a comparison argument use the current culture.
        /// StartsWithComparison further down lets the caller choose, for example Ordinal.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static  bool StartsWithString(object text, object value)
        {
            return ((string)text).StartsWith((string)value);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static  object SubstringFrom(object text, int start)
        {
            return ((string)text).Substring(start);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static  bool EndsWithString(object text, object value)
        {
            return ((string)text).EndsWith((string)value);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static  int GetStringLength(object text)
        {
            return ((string)text).Length;
        }
        /// <summary>
        /// String.Contains compares ordinally, unlike the culture-sensitive IndexOf and StartsWith
        /// wrappers above. The two can disagree on the same input.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static  bool ContainsString(object text, object value)
        {
            return ((string)text).Contains((string)value);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static  object ConvertValue(Microsoft.CSharp.RuntimeBinder.CSharpBinderFlags flags, Type type, Type context)
        {
            return Microsoft.CSharp.RuntimeBinder.Binder.Convert(flags, type, context);
        }
        /// <summary>
        /// string.Concat treats a null string argument as empty, so ConcatThree("a", null, "c")
        /// yields "ac". ConcatTwo and ConcatFour behave the same way.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static  object ConcatThree(object first, object second, object third)
        {
            return string.Concat((string)first, (string)second, (string)third);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static  bool TypesEqual(Type left, Type right)
        {
            return left == right;
        }
        /// <summary>
        /// Only a List&lt;string&gt; is accepted. Any other list type throws InvalidCastException,
        /// even one holding strings.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static  int GetListCount(object list)
        {
            return ((List<string>)list).Count;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static  bool IsCheckBoxChecked(object checkBox)
        {
            return ((CheckBox)checkBox).Checked;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static  bool IsRadioChecked(object radioButton)
        {
            return ((RadioButton)radioButton).Checked;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static  object GetControlText(object control)
        {
            return ((Control)control).Text;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static  object ConcatFour(object first, object second, object third, object fourth)
        {
            return string.Concat((string)first, (string)second, (string)third, (string)fourth);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static  DateTime GetPickerValue(object picker)
        {
            return ((DateTimePicker)picker).Value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static  object GetListBoxItems(object listBox)
        {
            return ((ListBox)listBox).Items;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static  int GetObjectCount(object items)
        {
            return ((ListBox.ObjectCollection)items).Count;
        }
        /// <summary>
        /// These are the currently selected items of the list box. GetSelectedCount and
        /// GetSelectedItem index into this collection, where index 0 is the first selected item,
        /// not the first item of the list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static  object GetSelectedItems(object listBox)
        {
            return ((ListBox)listBox).SelectedItems;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static  int GetSelectedCount(object items)
        {
            return ((ListBox.SelectedObjectCollection)items).Count;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static  object GetSelectedItem(object items, int index)
        {
            return ((ListBox.SelectedObjectCollection)items)[index];
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static  void SetCheckBoxChecked(object checkBox, bool value)
        {
            ((CheckBox)checkBox).Checked = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static  void SetControlText(object control, object text)
        {
            ((Control)control).Text = (string)text;
        }
        /// <summary>
        /// DateTime.Now has Kind Local. GetToday returns the same day at midnight, also Local.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static  DateTime GetNow()
        {
            return DateTime.Now;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static  object GetInvariantCulture()
        {
            return CultureInfo.InvariantCulture;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static  void SetPickerValue(object picker, DateTime value)
        {
            ((DateTimePicker)picker).Value = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static  void SetRadioChecked(object radioButton, bool value)
        {
            ((RadioButton)radioButton).Checked = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static  object GetComboItems(object comboBox)
        {
            return ((ComboBox)comboBox).Items;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static  object GetComboItem(object items, int index)
        {
            return ((ComboBox.ObjectCollection)items)[index];
        }
        /// <summary>
        /// Setting SelectedIndex to -1 clears the selection. An index of -2 or less, or one past
        /// the last item, throws ArgumentOutOfRangeException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static  void SetSelectedIndex(object listControl, int index)
        {
            ((ListControl)listControl).SelectedIndex = index;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static  int GetComboCount(object items)
        {
            return ((ComboBox.ObjectCollection)items).Count;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static  object GetListItem(object items, int index)
        {
            return ((ListBox.ObjectCollection)items)[index];
        }
        /// <summary>
        /// ListBox.SetSelected throws ArgumentException when the list box's SelectionMode is None.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static  void SetSelected(object listBox, int index, bool value)
        {
            ((ListBox)listBox).SetSelected(index, value);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static  object GetSelectedValue(object listControl)
        {
            return ((ListControl)listControl).SelectedValue;
        }
        /// <summary>
        /// The single argument must already be an object[] or string[] respectively. The static
        /// constructor builds such arrays inline and passes them here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static  object ConcatObjects(object values)
        {
            return string.Concat((object[])values);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static  object ConcatStrings(object values)
        {
            return string.Concat((string[])values);
        }
        /// <summary>
        /// An empty oldValue makes String.Replace throw ArgumentException. A null newValue removes
        /// every match.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static  object ReplaceString(object text, object oldValue, object newValue)
        {
            return ((string)text).Replace((string)oldValue, (string)newValue);
        }
        /// <summary>
        /// Empty entries between adjacent separators are kept, so "a,,b" split on ',' gives three
        /// parts, the middle one "".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static  object SplitString(object text, object separators)
        {
            return ((string)text).Split((char[])separators);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static  int GetBuilderLength(object builder)
        {
            return ((System.Text.StringBuilder)builder).Length;
        }
        /// <summary>
        /// StringBuilder.Append returns the same builder, so the result of these Append wrappers
        /// can be chained or ignored.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static  object AppendChar(object builder, char value)
        {
            return ((System.Text.StringBuilder)builder).Append(value);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static  object AppendString(object builder, object value)
        {
            return ((System.Text.StringBuilder)builder).Append((string)value);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static  void ClearItems(object items)
        {
            ((ListBox.ObjectCollection)items).Clear();
        }
        /// <summary>
        /// Returns the zero-based index where the item landed. In a sorted list box that can differ
        /// from the previous Count.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static  int AddItem(object items, object item)
        {
            return ((ListBox.ObjectCollection)items).Add(item);
        }
        /// <summary>
        /// File.Exists returns false instead of throwing for a null path, a malformed path or one
        /// the process cannot access.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static  bool FileExists(object path)
        {
            return File.Exists((string)path);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static  object GetUtf8Encoding()
        {
            return Encoding.UTF8;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static  object ReadAllLines(object path, object encoding)
        {
            return File.ReadAllLines((string)path, (Encoding)encoding);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static  object ConcatTwo(object first, object second)
        {
            return string.Concat((string)first, (string)second);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static  object GetNewLine()
        {
            return Environment.NewLine;
        }
        /// <summary>
        /// File.AppendAllText creates the file if it does not exist. It throws
        /// DirectoryNotFoundException when the folder is missing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static  void AppendAllText(object path, object contents, object encoding)
        {
            File.AppendAllText((string)path, (string)contents, (Encoding)encoding);
        }
        /// <summary>
        /// Setting KeySize discards any key already set, and setting BlockSize discards the IV. The
        /// sizes must therefore be set before SetKey and SetIV, or the key and IV are lost. A size
        /// the algorithm does not support throws CryptographicException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static  void SetKeySize(object algorithm, int size)
        {
            ((SymmetricAlgorithm)algorithm).KeySize = size;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static  void SetBlockSize(object algorithm, int size)
        {
            ((SymmetricAlgorithm)algorithm).BlockSize = size;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static  void SetCipherMode(object algorithm, CipherMode mode)
        {
            ((SymmetricAlgorithm)algorithm).Mode = mode;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static  void SetPaddingMode(object algorithm, PaddingMode padding)
        {
            ((SymmetricAlgorithm)algorithm).Padding = padding;
        }
        /// <summary>
        /// Throws FormatException for text that is not valid base64, such as text with a length
        /// that is not a multiple of 4 after whitespace is removed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static  object FromBase64(object text)
        {
            return Convert.FromBase64String((string)text);
        }
        /// <summary>
        /// The key length must be one the algorithm accepts, and the IV length must equal BlockSize
        /// / 8, otherwise CryptographicException is thrown. A 128-bit block, for example, needs a
        /// 16-byte IV.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static  void SetKey(object algorithm, object key)
        {
            ((SymmetricAlgorithm)algorithm).Key = (byte[])key;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static  void SetIV(object algorithm, object iv)
        {
            ((SymmetricAlgorithm)algorithm).IV = (byte[])iv;
        }
        /// <summary>
        /// Uses the Key and IV currently set on the algorithm, whereas CreateEncryptor below takes
        /// them as explicit arguments.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static  object CreateDecryptor(object algorithm)
        {
            return ((SymmetricAlgorithm)algorithm).CreateDecryptor();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static  void WriteBytes(object stream, object buffer, int offset, int count)
        {
            ((Stream)stream).Write((byte[])buffer, offset, count);
        }
        /// <summary>
        /// MemoryStream.ToArray copies the whole buffer regardless of Position. A CryptoStream
        /// writing into it must be flushed or closed first, so the final padded block is present.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static  object ToByteArray(object stream)
        {
            return ((MemoryStream)stream).ToArray();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static  object GetStringFromBytes(object encoding, object bytes)
        {
            return ((Encoding)encoding).GetString((byte[])bytes);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static  object GetKey(object algorithm)
        {
            return ((SymmetricAlgorithm)algorithm).Key;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static  object GetIV(object algorithm)
        {
            return ((SymmetricAlgorithm)algorithm).IV;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static  object CreateEncryptor(object algorithm, object key, object iv)
        {
            return ((SymmetricAlgorithm)algorithm).CreateEncryptor((byte[])key, (byte[])iv);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static  object GetBytes(object encoding, object text)
        {
            return ((Encoding)encoding).GetBytes((string)text);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static  object ToBase64(object bytes)
        {
            return Convert.ToBase64String((byte[])bytes);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static  DateTime GetToday()
        {
            return DateTime.Today;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static  bool EqualsWithComparison(object text, object value, StringComparison comparison)
        {
            return ((string)text).Equals((string)value, comparison);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static  bool StartsWithComparison(object text, object value, StringComparison comparison)
        {
            return ((string)text).StartsWith((string)value, comparison);
        }
        /// <summary>
        /// Only the Kind flag changes; the ticks stay the same, so no time-zone conversion happens.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static  DateTime SpecifyKind(DateTime value, DateTimeKind kind)
        {
            return DateTime.SpecifyKind(value, kind);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static  object GetObjects(object table)
        {
            return ((ColumnTable)table).ToArray();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static  object AppendObject(object builder, object value)
        {
            return ((StringBuilder)builder).Append(value);
        }
        /// <summary>
        /// NameValueCollection.Add keeps earlier values for a name and appends the new one, so
        /// adding a name twice gives a comma-joined value on read.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static  void AddHeader(object collection, object name, object value)
        {
            ((System.Collections.Specialized.NameValueCollection)collection).Add((string)name, (string)value);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static  object AppendInt(object builder, int value)
        {
            return ((System.Text.StringBuilder)builder).Append(value);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static  object UrlEncodeValue(object value)
        {
            return GoogleAnalyticsClient.UrlEncode(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static  void RunStartup()
        {
            ResourceAssemblyLoading.EmbeddedResourceLoader.EnsureInitialized();
        }
        /// <summary>
        /// Excel-DNA's ExcelDnaUtil.Application returns the host Excel Application COM object,
        /// returned here as object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static  object GetExcelApplication()
        {
            return ExcelDna.Integration.ExcelDnaUtil.Application;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static  object GetCurrentDomain()
        {
            return AppDomain.CurrentDomain;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static  object GetBaseDirectory(object domain)
        {
            return ((AppDomain)domain).BaseDirectory;
        }
        /// <summary>
        /// File.Delete does nothing when the file is absent. It throws DirectoryNotFoundException
        /// when a directory in the path is missing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static  void DeleteFile(object path)
        {
            File.Delete((string)path);
        }


    }
}
