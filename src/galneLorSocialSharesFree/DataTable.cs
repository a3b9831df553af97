/*
 * Holds a column-oriented table in which each column index maps to a text, number or date array,
 * or to no array for a blank column, with ColumnKinds (0 blank, 1 text, 2 number, 3 date) naming
 * the dictionary that holds it. Columns are appended at the next free index, either directly or by
 * the constructor that types columns from a two-dimensional cell array; ReadCsv and ParseCsv
 * separately turn delimited text into lists of fields. Getters convert a column to the requested
 * kind on read. The Set methods retype a column by moving it between dictionaries. Merge stacks
 * another table's rows below this one's, matching columns by caption. Several getters and ToArray
 * hand out the stored arrays and dictionaries themselves, so callers that change them change the
 * table.
 */
using System;
using System.Collections.Generic;

namespace galneLorSocialSharesFree
{
    internal partial class DataTable
    {
        /// <summary>
        /// Text arrays by column index; the Add and Set methods keep each index in at most one of
        /// the three array dictionaries, the one its ColumnKinds entry names.
        /// </summary>
        internal Dictionary<int, string[]> TextColumns;
        internal Dictionary<int, double?[]> NumberColumns;
        internal Dictionary<int, DateTime?[]> DateColumns;
        internal Dictionary<int, string> Aliases;
        internal Dictionary<int, string> Captions;
        /// <summary>
        /// Kind of each column: 0 blank (no array), 1 text, 2 number, 3 date; each index from 0 to
        /// columnCount - 1 has an entry.
        /// </summary>
        internal Dictionary<int, int> ColumnKinds;
        private int textColumnCount;
        private int numberColumnCount;
        private int dateColumnCount;
        /// <summary>
        /// Next free column index; the Add methods use it as the key, so indices run from 0 to
        /// columnCount - 1 without gaps, which Merge relies on.
        /// </summary>
        private int columnCount;
        /// <summary>
        /// Length of the longest array added; the Set methods demand exactly this length, and the
        /// all-null arrays the getters return for other kinds have it.
        /// </summary>
        private int rowCount;

        static DataTable()
        {
            DataTable.InitializeStatics();
        }

        internal DataTable()
        {
            // Runs before any field is set, also for the cell-array constructor and for the result
            // Merge builds.
            DataTable.InitializeBootstrapper();
            this.TextColumns = new Dictionary<int, string[]>();
            this.NumberColumns = new Dictionary<int, double?[]>();
            this.DateColumns = new Dictionary<int, DateTime?[]>();
            this.Aliases = new Dictionary<int, string>();
            this.Captions = new Dictionary<int, string>();
            this.ColumnKinds = new Dictionary<int, int>();
            this.textColumnCount = 0;
            this.numberColumnCount = 0;
            this.dateColumnCount = 0;
            this.columnCount = 0;
            this.rowCount = 0;
        }

        /// <summary>
        /// Builds a table from a sheet's 1-based value array. With a header the first row gives the
        /// captions. A column whose cells are all numbers becomes a number column, all dates a date
        /// column, all empty a blank column; any other column is read as text.
        /// </summary>
        internal DataTable(object values, bool hasHeader) : this()
        {
            // The cast throws InvalidCastException unless values is a two-dimensional object
            // array; bounds are read from the array, so 0- and 1-based arrays both work.
            object[,] cells = (object[,])values;
            int firstRow = cells.GetLowerBound(0);
            int dataRow = hasHeader ? firstRow + 1 : firstRow;
            // Number of data rows, e.g. rows 1 to 5 with a header give dataRow 2 and count 4; a
            // header-only array gives 0, which leaves every column blank.
            int count = cells.GetUpperBound(0) - dataRow + 1;
            for (int column = cells.GetLowerBound(1); column <= cells.GetUpperBound(1); column++)
            {
                // A null header cell, or no header at all, gives an empty caption rather than
                // null.
                string caption = hasHeader && cells[firstRow, column] != null ? cells[firstRow, column].ToString() : string.Empty;
                bool numbers = true;
                bool dates = true;
                bool blank = true;
                // Null cells are skipped, so a column of doubles with gaps still counts as
                // numbers; one cell of any other type clears both flags.
                for (int row = dataRow; row < dataRow + count; row++)
                {
                    object cell = cells[row, column];
                    if (cell != null)
                    {
                        blank = false;
                        numbers = numbers && cell is double;
                        dates = dates && cell is DateTime;
                    }
                }

                if (blank)
                {
                    this.AddBlankColumn(caption);
                    continue;
                }

                // All three arrays are filled though only one is stored; a cell of another type
                // becomes null in the number and date arrays.
                string[] text = new string[count];
                double?[] number = new double?[count];
                DateTime?[] date = new DateTime?[count];
                for (int row = 0; row < count; row++)
                {
                    object cell = cells[dataRow + row, column];
                    text[row] = cell == null ? null : cell.ToString();
                    number[row] = cell as double?;
                    date[row] = cell as DateTime?;
                }

                // Numbers are tested before dates, e.g. 7, null, 9 as doubles give a number column
                // {7, null, 9}, while the double 7 beside the string abc gives a text column {"7",
                // "abc"} from each cell's ToString.
                if (numbers)
                {
                    this.AddColumn(number, caption);
                }
                else if (dates)
                {
                    this.AddColumn(date, caption);
                }
                else
                {
                    this.AddColumn(text, caption);
                }
            }
        }

        /// <summary>
        /// The captions by column index; the live dictionary, not a copy.
        /// </summary>
        internal Dictionary<int, string> GetHeaders()
        {
            return this.Captions;
        }

        /// <summary>
        /// Reads a separated text file into its lines, each a list of fields. A field that starts
        /// with the quote may hold the separator and line breaks, a doubled quote standing for one.
        /// An empty line gives an empty list. With skipHeader the first line is left out; with
        /// trim each field loses its surrounding white space.
        /// </summary>
        internal static List<List<string>> ReadCsv(string path, string separator, string quote, bool skipHeader, bool trim)
        {
            // File.ReadAllText reads the whole file at once, taking the encoding from a byte order
            // mark and otherwise reading UTF-8.
            List<List<string>> lines = ParseCsv(System.IO.File.ReadAllText(path), separator, quote);
            if (skipHeader && lines.Count > 0)
            {
                // The first line is dropped whatever it holds, even when it is empty.
                lines.RemoveAt(0);
            }

            if (trim)
            {
                foreach (List<string> line in lines)
                {
                    for (int i = 0; i < line.Count; i++)
                    {
                        // Fields are never null here, since ParseCsv builds each one from a
                        // StringBuilder.
                        line[i] = line[i].Trim();
                    }
                }
            }

            return lines;
        }

        /// <summary>
        /// Splits text into lines and fields as ReadCsv describes; an empty quote turns quoting off.
        /// </summary>
        internal static List<List<string>> ParseCsv(string text, string separator, string quote)
        {
            // Example with separator , and quote ": a,"b,""c""" followed by CR LF gives one line
            // {a, b,"c"}; a is stored at the comma, the quote opens quoting, the comma and doubled
            // quotes are kept as text, the last quote closes it and the break ends the line.
            List<List<string>> lines = new List<List<string>>();
            List<string> line = new List<string>();
            System.Text.StringBuilder field = new System.Text.StringBuilder();
            // True between an opening quote and its closing quote; inside, separators and line
            // breaks are plain characters.
            bool quoted = false;
            int i = 0;
            while (i < text.Length)
            {
                if (quoted)
                {
                    // The doubled quote is checked before the single one, so "" adds one quote and
                    // stays quoted, while a lone quote ends the quoted part.
                    if (string.CompareOrdinal(text, i, quote + quote, 0, quote.Length * 2) == 0)
                    {
                        field.Append(quote);
                        i += quote.Length * 2;
                    }
                    else if (string.CompareOrdinal(text, i, quote, 0, quote.Length) == 0)
                    {
                        quoted = false;
                        i += quote.Length;
                    }
                    else
                    {
                        // An unclosed quote runs to the end of the text, line breaks included.
                        field.Append(text[i]);
                        i++;
                    }
                }
                else if (quote.Length > 0 && field.Length == 0 && string.CompareOrdinal(text, i, quote, 0, quote.Length) == 0)
                {
                    // A quote opens quoting only at the start of a field; elsewhere, and after a
                    // closing quote, text is kept as it is, so ab"c stays ab"c while "ab"c reads
                    // as abc.
                    quoted = true;
                    i += quote.Length;
                }
                else if (string.CompareOrdinal(text, i, separator, 0, separator.Length) == 0)
                {
                    // The separator is tested before line breaks, so it splits fields even when it
                    // contains break characters.
                    line.Add(field.ToString());
                    field.Length = 0;
                    i += separator.Length;
                }
                else if (text[i] == '\r' || text[i] == '\n')
                {
                    // A line with fields gets its last field even when empty, so a, then a break
                    // gives {a, ""}; a line with no characters gives an empty list, and so does
                    // one holding only "" since that leaves the field empty.
                    if (line.Count > 0 || field.Length > 0)
                    {
                        line.Add(field.ToString());
                    }

                    lines.Add(line);
                    line = new List<string>();
                    field.Length = 0;
                    // CR LF counts as one break; a lone CR or LF also ends a line.
                    i += text[i] == '\r' && i + 1 < text.Length && text[i + 1] == '\n' ? 2 : 1;
                }
                else
                {
                    field.Append(text[i]);
                    i++;
                }
            }

            // Text after the last break becomes a final line; text ending in a break adds no extra
            // empty line.
            if (line.Count > 0 || field.Length > 0)
            {
                line.Add(field.ToString());
                lines.Add(line);
            }

            return lines;
        }

        internal string[] GetColumnText(int columnIndex)
        {
            // Throws KeyNotFoundException for an index with no column.
            int kind = this.ColumnKinds[columnIndex];
            // A text column hands back its stored array, so changing the result changes the table;
            // the other kinds build a new array.
            if (kind == 1)
            {
                string[] strArray;
                if (!this.TextColumns.TryGetValue(columnIndex, out strArray))
                {
                    return new string[this.rowCount];
                }

                return strArray;
            }

            if (kind == 2)
            {
                // Numbers and dates are formatted in the current culture with nulls as empty text,
                // while a blank column gives nulls.
                return Array.ConvertAll<double?, string>(this.NumberColumns[columnIndex], FormatNumber);
            }

            if (kind == 3)
            {
                return Array.ConvertAll<DateTime?, string>(this.DateColumns[columnIndex], FormatDate);
            }

            return new string[this.rowCount];
        }

        internal object[] ToArray()
        {
            // The five dictionaries themselves, in the order kinds, captions, text, numbers,
            // dates; nothing is copied.
            object[] objArray = new object[5];
            objArray[0] = this.ColumnKinds;
            objArray[1] = this.Captions;
            objArray[2] = this.TextColumns;
            objArray[3] = this.NumberColumns;
            objArray[4] = this.DateColumns;
            return objArray;
        }

        internal int GetRowCount()
        {
            return this.rowCount;
        }

        /// <summary>
        /// The numbers of a number column; any other column gives all-null rows.
        /// </summary>
        internal double?[] GetNumbers(int columnIndex)
        {
            double?[] values;
            // A number column returns its stored array itself; any other kind gets a fresh array
            // of rowCount nulls.
            if (this.ColumnKinds[columnIndex] != 2 || !this.NumberColumns.TryGetValue(columnIndex, out values))
            {
                return new double?[this.rowCount];
            }

            return values;
        }

        /// <summary>
        /// The numbers of a column rounded to the given number of decimals, in a new array.
        /// </summary>
        internal double?[] GetScaledNumbers(int columnIndex, int decimals)
        {
            // Math.Round rounds midpoints to even, e.g. 2.5 with 0 decimals gives 2, and throws
            // ArgumentOutOfRangeException for decimals outside 0 to 15; nulls stay null.
            return Array.ConvertAll<double?, double?>(this.GetNumbers(columnIndex), o => o.HasValue ? Math.Round(o.Value, decimals) : o);
        }

        /// <summary>
        /// The dates of a date column as text in the given format, null cells as empty text; any
        /// other column reads as GetColumnText gives it.
        /// </summary>
        internal string[] GetDatesWithFormat(int columnIndex, string format)
        {
            if (this.ColumnKinds[columnIndex] != 3)
            {
                return this.GetColumnText(columnIndex);
            }

            // Formatting follows the current culture; an invalid format string makes ToString
            // throw FormatException.
            return Array.ConvertAll<DateTime?, string>(this.DateColumns[columnIndex], o => o.HasValue ? o.Value.ToString(format) : string.Empty);
        }

        /// <summary>
        /// Retypes a text column to numbers; text that is not a number in the current culture
        /// becomes null. Other kinds are left as they are.
        /// </summary>
        internal void ParseNumbers(int columnIndex)
        {
            if (this.ColumnKinds[columnIndex] != 1)
            {
                return;
            }

            // GetColumnText gives the stored text array, and TryParse fails on null or unreadable
            // text, so {"12", "x", null} becomes {12, null, null}.
            double?[] values = Array.ConvertAll<string, double?>(this.GetColumnText(columnIndex), o =>
            {
                double number;
                return double.TryParse(o, out number) ? number : (double?)null;
            });
            // The null caption keeps the existing one; SetNumberColumn takes the array only when
            // its length equals rowCount, so a text column shorter than the table stays text.
            this.SetNumberColumn(columnIndex, values, null);
        }

        /// <summary>
        /// Puts a text array at an existing column, retyping it if needed; an index outside 0 to
        /// columnCount - 1 or an array whose length is not rowCount returns false and changes
        /// nothing.
        /// </summary>
        internal bool SetTextColumn(int columnIndex, string[] values, string caption)
        {
            if (columnIndex < 0 || columnIndex >= this.columnCount)
            {
                return false;
            }

            if (values.Length != this.rowCount)
            {
                return false;
            }

            int kind = this.ColumnKinds[columnIndex];
            // Same kind: the array replaces the old one and the caption stays as it was.
            if (kind == 1)
            {
                this.TextColumns[columnIndex] = values;
                return true;
            }

            // A blank column has no old array to remove, so only the kind changes.
            this.TextColumns.Add(columnIndex, values);
            if (kind == 2)
            {
                this.NumberColumns.Remove(columnIndex);
            }
            else if (kind == 3)
            {
                this.DateColumns.Remove(columnIndex);
            }

            this.ColumnKinds[columnIndex] = 1;
            // A null caption keeps the current one.
            if (caption != null)
            {
                this.Captions[columnIndex] = caption;
            }

            return true;
        }

        /// <summary>
        /// Same rules as SetTextColumn, storing dates.
        /// </summary>
        internal bool SetDateColumn(int columnIndex, DateTime?[] values, string caption)
        {
            if (columnIndex < 0 || columnIndex >= this.columnCount)
            {
                return false;
            }

            if (values.Length != this.rowCount)
            {
                return false;
            }

            int kind = this.ColumnKinds[columnIndex];
            if (kind == 3)
            {
                this.DateColumns[columnIndex] = values;
                return true;
            }

            this.DateColumns.Add(columnIndex, values);
            if (kind == 2)
            {
                this.NumberColumns.Remove(columnIndex);
            }
            else if (kind == 1)
            {
                this.TextColumns.Remove(columnIndex);
            }

            this.ColumnKinds[columnIndex] = 3;
            if (caption != null)
            {
                this.Captions[columnIndex] = caption;
            }

            return true;
        }

        /// <summary>
        /// Same rules as SetTextColumn, storing numbers.
        /// </summary>
        internal bool SetNumberColumn(int columnIndex, double?[] values, string caption)
        {
            if (columnIndex < 0 || columnIndex >= this.columnCount)
            {
                return false;
            }

            if (values.Length != this.rowCount)
            {
                return false;
            }

            int kind = this.ColumnKinds[columnIndex];
            if (kind == 2)
            {
                this.NumberColumns[columnIndex] = values;
                return true;
            }

            this.NumberColumns.Add(columnIndex, values);
            if (kind == 1)
            {
                this.TextColumns.Remove(columnIndex);
            }
            else if (kind == 3)
            {
                this.DateColumns.Remove(columnIndex);
            }

            this.ColumnKinds[columnIndex] = 2;
            if (caption != null)
            {
                this.Captions[columnIndex] = caption;
            }

            return true;
        }

        internal DataTable Merge(DataTable other)
        {
            // result first gets this table's columns at the same indices, then the other table's
            // columns are matched to them or appended.
            DataTable result = new DataTable();
            int otherRowCount = other.rowCount;
            if (otherRowCount == 0)
            {
                // With no rows to add, this table itself is returned, not a copy; a table with no
                // rows of its own still merges.
                return this;
            }

            // E.g. 2 rows here and 3 in other give 5: this table's values fill rows 0 to 1 and the
            // other's rows 2 to 4.
            int totalRowCount = this.rowCount + otherRowCount;
            // Set here as well, since blank columns alone leave the result's row count at 0 and
            // the retyping below checks every array against it.
            result.rowCount = totalRowCount;
            // Each array is copied into a longer one whose tail starts as null.
            for (int column = 0; column < this.columnCount; column++)
            {
                int kind = this.ColumnKinds[column];
                if (kind == 1)
                {
                    string[] source = this.TextColumns[column];
                    string[] values = new string[totalRowCount];
                    for (int row = 0; row < this.rowCount; row++)
                    {
                        values[row] = source[row];
                    }

                    InvokeAddTextColumn(result, values, this.Captions[column]);
                }
                else if (kind == 2)
                {
                    double?[] source = this.NumberColumns[column];
                    double?[] values = new double?[totalRowCount];
                    for (int row = 0; row < this.rowCount; row++)
                    {
                        values[row] = source[row];
                    }

                    InvokeAddNumberColumn(result, values, this.Captions[column]);
                }
                else if (kind == 3)
                {
                    DateTime?[] source = this.DateColumns[column];
                    DateTime?[] values = new DateTime?[totalRowCount];
                    for (int row = 0; row < this.rowCount; row++)
                    {
                        values[row] = source[row];
                    }

                    InvokeAddDateColumn(result, values, this.Captions[column]);
                }
                else
                {
                    InvokeAddBlankColumn(result, this.Captions[column]);
                }
            }

            for (int otherColumn = 0; otherColumn < other.columnCount; otherColumn++)
            {
                // Each other column goes to the first column here with an equal caption, so two
                // columns with one caption in the other table land on the same target.
                string caption = other.Captions[otherColumn];
                int kind = other.ColumnKinds[otherColumn];
                int target = -1;
                // This table's indices are used on result, which holds its columns at the same
                // positions.
                for (int column = 0; column < this.columnCount; column++)
                {
                    if (!TextEquals(caption, this.Captions[column]))
                    {
                        continue;
                    }

                    // A blank column of the other table has no rows to copy, so it joins the
                    // matched column whatever its type.
                    if (kind == this.ColumnKinds[column] || kind == 0)
                    {
                        target = column;
                        break;
                    }

                    // Both sides typed but different kinds: both become text. result's column is
                    // reformatted through GetColumnText and the other table's column is retyped in
                    // place, so Merge changes the table passed in. E.g. numbers {1, 2} here and
                    // text {x, y} there give {"1", "2", "x", "y"}, the tail cells first reading as
                    // empty text.
                    if (this.ColumnKinds[column] > 0)
                    {
                        kind = 1;
                        string[] resultText = (string[])InvokeGetColumnText(result, column);
                        InvokeSetTextColumn(result, column, resultText, caption);
                        string[] otherText = (string[])InvokeGetColumnText(other, otherColumn);
                        InvokeSetTextColumn(other, otherColumn, otherText, caption);
                        target = column;
                        break;
                    }

                    // Blank column here, typed column there: result's column takes the other kind
                    // with an all-null array, filled below.
                    if (kind == 1)
                    {
                        InvokeSetTextColumn(result, column, new string[totalRowCount], caption);
                        target = column;
                        break;
                    }

                    if (kind == 2)
                    {
                        InvokeSetNumberColumn(result, column, new double?[totalRowCount], caption);
                        target = column;
                        break;
                    }

                    if (kind == 3)
                    {
                        InvokeSetDateColumn(result, column, new DateTime?[totalRowCount], caption);
                        target = column;
                        break;
                    }
                }

                // No caption match: a new column is appended with the other's rows at the tail and
                // nulls above them.
                if (target == -1)
                {
                    if (kind == 1)
                    {
                        string[] source = other.TextColumns[otherColumn];
                        string[] values = new string[totalRowCount];
                        for (int row = 0; row < otherRowCount; row++)
                        {
                            values[row + this.rowCount] = source[row];
                        }

                        InvokeAddTextColumn(result, values, caption);
                    }
                    else if (kind == 2)
                    {
                        double?[] source = other.NumberColumns[otherColumn];
                        double?[] values = new double?[totalRowCount];
                        for (int row = 0; row < otherRowCount; row++)
                        {
                            values[row + this.rowCount] = source[row];
                        }

                        InvokeAddNumberColumn(result, values, caption);
                    }
                    else if (kind == 3)
                    {
                        DateTime?[] source = other.DateColumns[otherColumn];
                        DateTime?[] values = new DateTime?[totalRowCount];
                        for (int row = 0; row < otherRowCount; row++)
                        {
                            values[row + this.rowCount] = source[row];
                        }

                        InvokeAddDateColumn(result, values, caption);
                    }
                    else
                    {
                        InvokeAddBlankColumn(result, caption);
                    }
                }
                else if (kind == 1)
                {
                    // Matched: the other's rows are written from row this.rowCount on; a blank
                    // other column copies nothing.
                    string[] values = result.TextColumns[target];
                    string[] source = other.TextColumns[otherColumn];
                    for (int row = 0; row < otherRowCount; row++)
                    {
                        values[row + this.rowCount] = source[row];
                    }
                }
                else if (kind == 2)
                {
                    double?[] values = result.NumberColumns[target];
                    double?[] source = other.NumberColumns[otherColumn];
                    for (int row = 0; row < otherRowCount; row++)
                    {
                        values[row + this.rowCount] = source[row];
                    }
                }
                else if (kind == 3)
                {
                    DateTime?[] values = result.DateColumns[target];
                    DateTime?[] source = other.DateColumns[otherColumn];
                    for (int row = 0; row < otherRowCount; row++)
                    {
                        values[row + this.rowCount] = source[row];
                    }
                }
            }

            return result;
        }

        internal void AddColumn(string[] values, string caption)
        {
            // The next column index is the key; rowCount rises to the longest array, but shorter
            // arrays are stored as they are, not padded.
            this.TextColumns.Add(this.columnCount, values);
            this.Captions.Add(this.columnCount, caption);
            this.ColumnKinds.Add(this.columnCount, 1);
            this.textColumnCount++;
            this.columnCount++;
            if (values.Length > this.rowCount)
            {
                this.rowCount = values.Length;
            }
        }

        internal void AddColumn(double?[] values, string caption)
        {
            this.NumberColumns.Add(this.columnCount, values);
            this.Captions.Add(this.columnCount, caption);
            this.ColumnKinds.Add(this.columnCount, 2);
            this.numberColumnCount++;
            this.columnCount++;
            if (values.Length > this.rowCount)
            {
                this.rowCount = values.Length;
            }
        }

        internal void AddColumn(DateTime?[] values, string caption)
        {
            this.DateColumns.Add(this.columnCount, values);
            this.Captions.Add(this.columnCount, caption);
            this.ColumnKinds.Add(this.columnCount, 3);
            this.dateColumnCount++;
            this.columnCount++;
            if (values.Length > this.rowCount)
            {
                this.rowCount = values.Length;
            }
        }

        internal void AddBlankColumn(string caption)
        {
            // A blank column holds no array and leaves rowCount unchanged.
            this.Captions.Add(this.columnCount, caption);
            this.ColumnKinds.Add(this.columnCount, 0);
            this.columnCount++;
        }

        /// <summary>
        /// ToString on the value uses the current culture; null becomes empty text rather than
        /// null.
        /// </summary>
        private static string FormatNumber(double? o)
        {
            if (!o.HasValue)
                return string.Empty;
            return o.ToString();
        }

        private static string FormatDate(DateTime? o)
        {
            if (!o.HasValue)
                return string.Empty;
            return o.ToString();
        }

        internal static void InitializeBootstrapper()
        {
            App.Startup.Bootstrapper.EnsureInitialized();
        }

        /// <summary>
        /// The Invoke wrappers take object arguments and cast them, so an argument of another type
        /// throws InvalidCastException.
        /// </summary>
        internal static void InvokeAddTextColumn(object table, object values, object caption)
        {
            ((DataTable)table).AddColumn((string[])values, (string)caption);
        }

        internal static void InvokeAddNumberColumn(object table, object values, object caption)
        {
            ((DataTable)table).AddColumn((double?[])values, (string)caption);
        }

        internal static void InvokeAddDateColumn(object table, object values, object caption)
        {
            ((DataTable)table).AddColumn((DateTime?[])values, (string)caption);
        }

        internal static void InvokeAddBlankColumn(object table, object caption)
        {
            ((DataTable)table).AddBlankColumn((string)caption);
        }

        internal static bool TextEquals(object left, object right)
        {
            // String == compares contents ordinally and treats two nulls as equal; a non-string
            // argument makes the cast throw InvalidCastException.
            return (string)left == (string)right;
        }

        internal static object InvokeGetColumnText(object table, int columnIndex)
        {
            return ((DataTable)table).GetColumnText(columnIndex);
        }

        internal static bool InvokeSetTextColumn(object table, int columnIndex, object values, object caption)
        {
            return ((DataTable)table).SetTextColumn(columnIndex, (string[])values, (string)caption);
        }

        internal static bool InvokeSetNumberColumn(object table, int columnIndex, object values, object caption)
        {
            return ((DataTable)table).SetNumberColumn(columnIndex, (double?[])values, (string)caption);
        }

        internal static bool InvokeSetDateColumn(object table, int columnIndex, object values, object caption)
        {
            return ((DataTable)table).SetDateColumn(columnIndex, (DateTime?[])values, (string)caption);
        }

        internal static void InitializeStatics()
        {
            ResourceAssemblyLoading.EmbeddedResourceLoader.EnsureInitialized();
        }
    }
}
