/*
 * Resolves a reference through ResolveVariable; when the result has a "sheet!cell" form, reads
 * that cell from the active Excel workbook, otherwise returns the resolved text.
 */
using System;
using System.Linq;
using System.Reflection;
namespace caldeRa {
	public partial class caldeRa {
		internal string GetCellText(string reference) {
			if ((String.IsNullOrEmpty(reference)))
				return "";
			var resolved = ResolveVariable(reference) ?? "";
			int colon = resolved.IndexOf("!");
			if ((colon < 0))
				return resolved;
			try {
				// A leading "[" and enclosing single quotes are dropped, so "'Data'!B2" looks up
				// sheet Data.
				dynamic sheet = resolved.Substring(0, colon);
				if ((sheet.StartsWith("[")))
					sheet = sheet.Substring(1);
				if ((sheet.StartsWith("'") && sheet.EndsWith("'")))
					sheet = sheet.Substring(1, (sheet.Length - 2));
				var cell1 = resolved.Substring((colon + 1));
				// For a range such as "A1:C3", only its first cell A1 is read.
				if ((cell1.Contains(":")))
					cell1 = cell1.Substring(0, cell1.IndexOf(":"));
				foreach (Microsoft.Office.Interop.Excel.Worksheet sht in ExcelApp.ActiveWorkbook.Worksheets) {
					if ((sht.Name != sheet))
						continue;
					var rng = sht.get_Range(cell1, cell1);
					if ((rng == null))
						return "";
					dynamic val = rng.get_Value(Type.Missing);
					if ((val == null))
						return "";
					// An array value yields "".
					if ((val.GetType().IsArray))
						return "";
					if ((val.GetType() == typeof(string)))
						return val as string;
					return val.ToString();
				}
			} catch(Exception ex) {
			}
			// Falls back to the resolved text when no sheet matches or the lookup throws.
			return resolved;
		}
	}
}
