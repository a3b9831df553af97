/*
 * Turns text references into values. A bracketed name is looked up in the shared _variables
 * dictionary, and a "sheet.cell" form is then read from a worksheet of the active Excel workbook.
 * ReadSheetCellText calls ResolveVariable first, so a variable may itself hold a sheet reference.
 * Text that matches neither form passes through unchanged. ReplaceDelimiters separately turns
 * brace-wrapped text into double-quoted text.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using ExcelDna.Integration;
using Microsoft.Office.Interop.Excel;
using caldeRa;

namespace caldeRa
{
    public partial class caldeRa 
    {



        #region PRIVATE


        /// <summary>
        /// Returns the cell's text when the resolved reference names an existing sheet, and
        /// otherwise returns the resolved text itself. For example, "=[Data].B2!x" reads cell B2 of
        /// the sheet named Data.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal string ReadSheetCellText(string reference, string dateFormat)
        {
            if (string.IsNullOrEmpty(reference)) { return string.Empty; }

            // A variable holding an empty list resolves to null, which reads as empty text.
            var resolved = ResolveVariable(reference) ?? string.Empty;
            // Only the first dot splits the reference, so a sheet name containing a dot cannot be
            // addressed.
            int separatorIndex = resolved.IndexOf(".");

            if (separatorIndex < 0) { return resolved; }
            try
            {

                //check if sheet exist
                string sheetName = resolved.Substring(0, separatorIndex);

                // The "=" is stripped before the brackets, so "=[Data]" and "[Data]" both become
                // "Data".
                if (sheetName.StartsWith("=")) { sheetName = sheetName.Substring(1); }
                if (sheetName.StartsWith("[") && sheetName.EndsWith("]")) { sheetName = sheetName.Substring(1, sheetName.Length - 2); }

                //get cell details
                string cellDetails = resolved.Substring(separatorIndex + 1);
                // Anything after "!" in the cell part is dropped.
                if (cellDetails.Contains("!")) { cellDetails = cellDetails.Substring(0, cellDetails.IndexOf("!")); }


                // Sheet names are matched with case-sensitive equality. If no sheet matches,
                // control falls through to return the resolved text.
                foreach (Worksheet s in ExcelApp.ActiveWorkbook.Worksheets)

                    if (s.Name == sheetName)
                    {

                        Range r = null;
                        object rawValue = null;
                        string cellValue = string.Empty;


                        // Passing the same address twice selects just that address. An invalid
                        // address throws, and the empty catch then turns the failure into
                        // returning the resolved text.
                        r = s.Range[cellDetails, cellDetails];
                        if (r == null) { return string.Empty; }
                        rawValue = r.Value;


                        // Dates are formatted with the caller's dateFormat. Every other value uses
                        // its own string form.
                        if (rawValue is DateTime dt)
                        {
                            cellValue = dt.ToString(dateFormat);
                        }
                        else
                        {
                            if (rawValue == null)
                            {

                                cellValue = string.Empty;

                            }
                            else if (rawValue.GetType().IsArray)
                            {
                                // A multi-cell address yields an array of values, which reads as
                                // empty text.
                                cellValue = string.Empty;
                            }
                            else if (rawValue is string)
                            {
                                cellValue = (string)rawValue;
                            }
                            else
                            {
                                cellValue = rawValue.ToString();
                            }
                        }

                        return cellValue;

                    }




            }
            catch { }



            return resolved;
        }



     

        /// <summary>
        /// Looks up a bracketed name among variables whose key starts with CommentPrefix. For such
        /// a key, the first character is dropped and the rest is wrapped in brackets before
        /// comparing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal string ResolveVariable(string p)
        {
            string _output = null;

            if (p.StartsWith("[") && p.EndsWith("]"))
            {
                var _values = _variables.Keys;

                foreach (var v in _values)
                {
                    if (v.StartsWith(CommentPrefix))
                    {
                        if (p == "[" + v.Substring(1) + "]")
                        {
                            var tmpValue = _variables[v];

                            if (tmpValue.GetType() == typeof(string))
                            {
                                _output = (string)tmpValue;
                                return _output;
                            }
                            else if (tmpValue.GetType() == typeof(List<string>))
                            {
                                var list = (List<string>)tmpValue;

                                // An empty list leaves _output null, so null is returned.
                                if (list.Count > 0)
                                {
                                   _output = list[0];
                                }
                        
                                
                                return _output;
                            }
                            else
                            {
                                // Values of any other type are returned as their ToString text.
                                _output = (tmpValue.ToString());
                                return _output;
                            }
                        }
                    }

                }


            }

            // Unbracketed input, or a bracketed name that matches no key, is returned unchanged.
            return p;
        }




        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal string ReplaceDelimiters(string p)
        {
         
            if (p.StartsWith("{") && p.EndsWith("}"))
            {

                // "{abc}" becomes "\"abc\"", and "{}" becomes two quote characters.
                return "\"" + p.Substring(1, p.Length - 2) + "\"";
            }
            else
            {
                return p;
            }

        }

        #endregion

    }
}
