// Stand-in for Excel's object model (Microsoft.Office.Interop.Excel): Excel itself can't run here.
// Only the members the add-in calls. Cells live in memory and come out the way Excel hands them
// out: a scalar for one cell, a 1-based object[,] for several, null for an empty cell.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Microsoft.Office.Interop.Excel
{
    public partial class Application
    {
        public Workbook ActiveWorkbook { get; set; } = new Workbook();
        public Range ActiveCell { get; set; }
    }

    public interface _Workbook
    {
        void Activate();
    }

    public partial class Workbook : _Workbook
    {
        public Sheets Worksheets { get; } = new Sheets();
        /// <summary>
        /// Does nothing in this stub, unlike Excel, where Activate makes the workbook the active
        /// one.
        /// </summary>
        public void Activate() { }
    }

    public class Sheets : IEnumerable
    {
        private readonly List<Worksheet> sheets = new List<Worksheet>();
        public int Count => sheets.Count;
        public Worksheet Add(string name)
        {
            var sheet = new Worksheet { Name = name };
            sheets.Add(sheet);
            return sheet;
        }
        public IEnumerator GetEnumerator() => sheets.GetEnumerator();
    }

    public partial class Worksheet
    {
        internal readonly Dictionary<(int Row, int Column), object> Cells = new Dictionary<(int, int), object>();
        public string Name { get; set; }
        public RangeIndexer Range => new RangeIndexer(this);

        public Range get_Range(object cell1, object cell2) => Range[cell1, cell2];

        public Range UsedRange
        {
            get
            {
                int rows = 1, columns = 1;
                foreach (var key in Cells.Keys)
                {
                    rows = Math.Max(rows, key.Row);
                    columns = Math.Max(columns, key.Column);
                }
                // Always starts at A1 in this stub, unlike Excel, whose UsedRange starts at the
                // first used cell, so Row and Column differ when the top rows or left columns are
                // empty.
                return new Range(this, 1, 1, rows, columns);
            }
        }

        /// <summary>Sets a cell by its 1-based row and column.</summary>
        public void SetCell(int row, int column, object value)
        {
            if (value == null) Cells.Remove((row, column));
            else Cells[(row, column)] = value;
        }
    }

    public class RangeIndexer
    {
        private readonly Worksheet sheet;
        internal RangeIndexer(Worksheet sheet) { this.sheet = sheet; }

        public Range this[object cell1, object cell2 = null]
        {
            get
            {
                var from = Parse(Convert.ToString(cell1).Split(':')[0]);
                var toText = Convert.ToString(cell2 ?? cell1);
                var to = Parse(toText.Contains(":") ? toText.Split(':')[1] : toText);
                if (Convert.ToString(cell1).Contains(":") && cell2 != null && Convert.ToString(cell2) == Convert.ToString(cell1))
                    to = Parse(Convert.ToString(cell1).Split(':')[1]);
                return new Range(sheet, Math.Min(from.Row, to.Row), Math.Min(from.Column, to.Column),
                    Math.Max(from.Row, to.Row), Math.Max(from.Column, to.Column));
            }
        }

        /// <summary>Reads an A1-style address ("B2", "$B$2") into a 1-based row and column.</summary>
        internal static (int Row, int Column) Parse(string address)
        {
            int column = 0, i = 0;
            address = address.Replace("$", "").Trim().ToUpperInvariant();
            for (; i < address.Length && char.IsLetter(address[i]); i++)
                column = column * 26 + (address[i] - 'A' + 1);
            if (column == 0 || i == address.Length || !int.TryParse(address.Substring(i), out int row) || row < 1)
                throw new ArgumentException("Not a cell address: " + address);
            return (row, column);
        }
    }

    public partial class Range
    {
        private readonly Worksheet sheet;
        private readonly int top, left, bottom, right;

        internal Range(Worksheet sheet, int top, int left, int bottom, int right)
        {
            this.sheet = sheet;
            this.top = top; this.left = left; this.bottom = bottom; this.right = right;
        }

        public Worksheet Worksheet => sheet;
        public int Row => top;
        public int Column => left;
        public int Count => (bottom - top + 1) * (right - left + 1);
        public Range Cells => this;

        public Range get_Offset(object rowOffset, object columnOffset)
        {
            int r = Convert.ToInt32(rowOffset), c = Convert.ToInt32(columnOffset);
            if (top + r < 1 || left + c < 1) throw new ArgumentException("The offset leaves the sheet.");
            return new Range(sheet, top + r, left + c, bottom + r, right + c);
        }

        public object get_Value(object rangeValueDataType = null)
        {
            if (top == bottom && left == right)
                return sheet.Cells.TryGetValue((top, left), out var one) ? one : null;
            var values = (object[,])Array.CreateInstance(typeof(object), new[] { bottom - top + 1, right - left + 1 }, new[] { 1, 1 });
            for (int r = top; r <= bottom; r++)
                for (int c = left; c <= right; c++)
                    values[r - top + 1, c - left + 1] = sheet.Cells.TryGetValue((r, c), out var v) ? v : null;
            return values;
        }

        public object Value => get_Value();
    }
}
