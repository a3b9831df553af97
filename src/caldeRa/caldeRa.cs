/*
 * Keeps per-sheet column tables and a variable store for an Excel add-in, and answers sheet-name
 * and header lookups from them or from the active workbook. The AddSheet*Column methods build
 * ColumnTable entries in Columns, keyed by sheet name, and GetDefaultSheetValues reads headers
 * back from them. GetSheetValues reads headers from a worksheet's used range instead. Sheet-name
 * lookups rely on _variables, where keys starting with CommentPrefix mark hidden sheets and
 * SheetListKey can hold an explicit sheet list.
 */
using System;
using System.Collections.Generic;
using ExcelDna.Integration;
using Microsoft.Office.Interop.Excel;
using System.Windows.Forms;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace caldeRa
{
    public partial class caldeRa
    {
		/// <summary>
		/// Maps a sheet name to the table of columns added for it; entries are created on the first
		/// column added for that sheet.
		/// </summary>
		internal Dictionary<string, ColumnTable> Columns;
		internal bool ProMode;
		internal List<string> FunctionLines;
		/// <summary>
		/// Used as a prefix on both variable keys and worksheet names; names carrying it are left
		/// out of visible sheet lists.
		/// </summary>
		internal static string CommentPrefix;
		internal static string DefaultSheet;
		/// <summary>
		/// Variable key whose value, a string or List&lt;string&gt;, overrides the workbook's
		/// worksheet list in GetSheetNames.
		/// </summary>
		internal static string SheetListKey;
		internal Microsoft.Office.Interop.Excel.Application ExcelApp;
		private string accountId;
		internal bool IsInitialized;
		internal bool IsAuthorized;
		internal bool IsEnabled;
		private static AssemblyName ExecutingAssemblyName;
		private Dictionary<string, object> variables;
		private Dictionary<string, string> options;
		private string clientIdValue;
		internal static string ProVersionKey;
		internal static string CampaignMediumValue;
		internal static string ApiKeyName;
		internal static string CampaignNameValue;
		internal static string CampaignTermValue;
		internal static string ScopeName;
		internal static string TokenFileName;
		internal static string EndpointFormat;
		internal static string BaseUrl;
		private string clientId;
		private string clientSecret;
		private string accessToken;
		private string refreshToken;
		private string tokenType;
		private string region;
		private string apiVersion;
		internal bool IsLoggedIn;
		internal bool FoundMatch;
		internal bool IsRunning;
		private DateTime LastRefresh;
		private ConnectorOptions ResponseDecoder;
		private List<string> ExcludedKeys;
		internal List<AccountSummary> Reports;
		internal List<ReportRequest> Charts;
		internal Dictionary<string, string> Parameters;
		internal Dictionary<string, string> Aliases;
		private static string StorageName;
		private string FilePath;
		private string CipherKey;
		private string CipherIv;
		private static string ScriptVersion;
		public static string ribbonXmlLarge;
		public static string ribbonXmlMedium;
		public static string ribbonXml;
		public static string ribbonXmlSetup;
		private string buffer;
		private List<List<string>> Rows;
		private Dictionary<string, List<int>> ColumnIndexes;
		private List<int> RowIndexes;
		internal string AccountId
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.accountId;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.accountId = value;
			}
		}
		public Dictionary<string, object> _variables
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.variables;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.variables = value;
			}
		}
		public Dictionary<string, string> Options
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.options;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.options = value;
			}
		}
		public string ClientId
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.clientIdValue;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.clientIdValue = value;
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetProMode(bool proMode)
		{
			this.ProMode = proMode;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void AddSheetTextColumn(string sheetName, string columnName, string[] values)
		{
			// Creating the table only when it is missing lets repeated calls for one sheet add
			// columns to the same table; for example, two calls for "Data" give one table holding
			// two columns.
			if (!this.Columns.ContainsKey(sheetName))
			{
				ColumnTable table = new ColumnTable();
				this.Columns.Add(sheetName, table);
			}
			AddStringColumn(this.Columns[sheetName], values, columnName);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void AddSheetNumericColumn(string sheetName, string columnName, double?[] values)
		{
			if (!this.Columns.ContainsKey(sheetName))
			{
				ColumnTable table = new ColumnTable();
				this.Columns.Add(sheetName, table);
			}
			AddDoubleColumn(this.Columns[sheetName], values, columnName);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void AddSheetDateColumn(string sheetName, string columnName, DateTime?[] values)
		{
			if (!this.Columns.ContainsKey(sheetName))
			{
				ColumnTable table = new ColumnTable();
				this.Columns.Add(sheetName, table);
			}
			AddDateColumn(this.Columns[sheetName], values, columnName);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal List<string> GetDefaultSheetValues()
		{
			List<string> list = new List<string>();
			// No columns were added for the default sheet, so the caller gets an empty list, not
			// an exception.
			if (!this.Columns.ContainsKey(caldeRa.DefaultSheet))
			{
				return list;
			}
			foreach (string current in this.Columns[caldeRa.DefaultSheet].GetHeaders().Values)
			{
				list.Add(current);
			}
			return list;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal List<string> GetHiddenSheetNames()
		{
			List<string> list = new List<string>();
			foreach (string current in this._variables.Keys)
			{
				// SheetListKey also starts with the prefix, so it is excluded here to keep it out
				// of the hidden names.
				if (current.StartsWith(caldeRa.CommentPrefix) && current != caldeRa.SheetListKey)
				{
					// Substring(1) drops the first character, so a key "#Sales" with a
					// one-character prefix "#" yields "Sales".
					list.Add(current.Substring(1));
				}
			}
			return list;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal List<string> GetSheetNames()
		{
			List<string> list = new List<string>();
			// An explicit list in the variables takes precedence; the live workbook is read only
			// when no such entry exists.
			if (this._variables.ContainsKey(caldeRa.SheetListKey))
			{
				list = this.GetVariableAsList(caldeRa.SheetListKey);
			}
			else
			{
				// Walks the active workbook's sheets in workbook order, keeping those whose names
				// lack the prefix.
				foreach (Microsoft.Office.Interop.Excel.Worksheet worksheet in this.ExcelApp.ActiveWorkbook.Worksheets)
				{
					if (!worksheet.Name.StartsWith(caldeRa.CommentPrefix))
					{
						list.Add(worksheet.Name);
					}
				}
			}
			return list;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private ColumnTable FindSheetColumns(string sheetName)
		{
			foreach (Microsoft.Office.Interop.Excel.Worksheet worksheet in this.ExcelApp.ActiveWorkbook.Worksheets)
			{
				// Names are compared with ==, an exact case-sensitive match, and the first
				// matching sheet is used.
				if (worksheet.Name == sheetName)
				{
					// UsedRange.Value gives a 2-D array for a multi-cell range, a single value for
					// one cell and null for an empty sheet.
					dynamic value = worksheet.UsedRange.get_Value(System.Type.Missing);
					// Only the array case can be turned into a table, so an empty or single-cell
					// sheet returns null.
					if (value == null || !value.GetType().IsArray)
					{
						return null;
					}
					return new ColumnTable(value, true);
				}
			}
			return null;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal List<string> GetSheetValues(string sheetName)
		{
			List<string> list = new List<string>();
			ColumnTable table = null;
			// A null or empty name skips the workbook scan, so the method returns an empty list.
			if (!string.IsNullOrEmpty(sheetName))
			{
				table = this.FindSheetColumns(sheetName);
			}
			// A missing sheet and a sheet with no usable range both end here with an empty list.
			if (table != null)
			{
				foreach (string current in table.GetHeaders().Values)
				{
					list.Add(current);
				}
			}
			return list;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private List<string> GetVariableAsList(string key)
		{
			if (this._variables.ContainsKey(key))
			{
				object value = this._variables[key];
				// The type check is exact, so a stored value of any other type, including
				// string[], falls through to an empty list.
				if (value.GetType() == typeof(string))
				{
					// A single string is wrapped in a one-item list so callers always receive a
					// list.
					return new List<string>
					{
						(string)value
					};
				}
				if (value.GetType() == typeof(List<string>))
				{
					// The stored list is returned as is, so a caller that changes it also changes
					// the value held in _variables.
					return (List<string>)value;
				}
				return new List<string>();
			}
			return new List<string>();
		}
	}
}
