/*
 * Turns named variable text into output strings and computes period start dates relative to the
 * current local time. Two gates read a variable and return empty unless it contains the separator
 * string DecodeString(608). Text before the first separator picks a branch, and text after it
 * becomes the value. FormatRangeSegments URL-encodes that value, while FormatDateToken appends it
 * unchanged. FormatPeriodDate picks the first usable source among three variables, falling back to
 * a sheet cell read through ReadSheetCellText.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Drawing.Imaging;
using ExcelDna.Integration;


namespace caldeRa
{
    public partial class caldeRa
    {
        /// <summary>
        /// Returns empty when the variable is empty or lacks the separator; otherwise
        /// FormatRangeSegments builds the result.
        /// </summary>
        private string NormalizeDateExpression(string p)
        {
            var b = GetVariableText(p);
            if (string.IsNullOrEmpty(b)) return string.Empty;
            if (b.Contains(DecodeString(608)))
            {
                return FormatRangeSegments(b);
            }
            return string.Empty;
        }

        private string FormatRangeSegments(string val)
        {
            // Both callers check Contains first, so b is a real index. The value starts one
            // character past it.
            var b = val.IndexOf(DecodeString(608));
            var c = val.Substring(0, b);
            var e = val.Substring(b + 1);

            // Keys are compared exactly and in order, and the first match wins. Most branches
            // return a fixed prefix plus the encoded value.
            if (c == DecodeString(11034))
            {
                return DecodeString(11068) + UrlEncodeValue(e);
            }
            if (c == DecodeString(11076))
            {
                return DecodeString(11096) + UrlEncodeValue(e);
            }
            if (c == DecodeString(11104))
            {
                return DecodeString(11130) + UrlEncodeValue(e) + DecodeString(11144);
            }
            if (c == DecodeString(11152))
            {
                return DecodeString(11174) + UrlEncodeValue(e) + DecodeString(11186);
            }
            if (c == DecodeString(11196))
            {
                return DecodeString(11226) + UrlEncodeValue(e);
            }
            if (c == DecodeString(11234))
            {
                // Multi-value branch: occurrences of DecodeString(11256) become
                // DecodeString(11266), and the text is split on '|'. Each piece is encoded
                // separately and rejoined with DecodeString(11266), so for "a|b" the result is the
                // prefix, encode(a), the joiner, then encode(b).
                var parts = e.Replace(DecodeString(11256), DecodeString(11266)).Split('|');
                var o = new StringBuilder();
                for (var q = 0; q < parts.Length; q++)
                {
                    // The joiner is added only once the builder holds text, so a leading piece
                    // that encodes to empty adds no joiner before the next piece.
                    if (o.Length > 0)
                    {
                        o.Append(DecodeString(11266));
                    }
                    o.Append(UrlEncodeValue(parts[q]));
                }
                return DecodeString(11272) + o.ToString();
            }
            if (c == DecodeString(11280))
            {
                return DecodeString(11328) + UrlEncodeValue(e);
            }
            if (c == DecodeString(11336))
            {
                return DecodeString(11372) + UrlEncodeValue(e);
            }
            if (c == DecodeString(11380))
            {
                return DecodeString(11422) + UrlEncodeValue(e) + DecodeString(11144);
            }
            if (c == DecodeString(11436))
            {
                return DecodeString(11474) + UrlEncodeValue(e) + DecodeString(11186);
            }
            if (c == DecodeString(11486))
            {
                return DecodeString(11530) + UrlEncodeValue(e);
            }
            if (c == DecodeString(11538))
            {
                var parts = e.Replace(DecodeString(11256), DecodeString(11266)).Split('|');
                var s = new StringBuilder();
                for (var q = 0; q < parts.Length; q++)
                {
                    if (s.Length > 0)
                    {
                        s.Append(DecodeString(11266));
                    }
                    s.Append(UrlEncodeValue(parts[q]));
                }
                return DecodeString(11568) + s.ToString();
            }
            // An unrecognised key yields empty rather than the raw value.
            return string.Empty;
        }

        /// <summary>
        /// Same gate as NormalizeDateExpression, but the value is passed on unencoded.
        /// </summary>
        private string ResolveDateToken(string p)
        {
            var b = GetVariableText(p);
            if (string.IsNullOrEmpty(b)) return string.Empty;
            if (b.Contains(DecodeString(608)))
            {
                return FormatDateToken(b);
            }
            return string.Empty;
        }

        private string FormatDateToken(string val)
        {
            var b = val.IndexOf(DecodeString(608));
            var c = val.Substring(0, b);
            var e = val.Substring(b + 1);

            // The first key maps to prefix DecodeString(11068), which FormatRangeSegments also
            // uses. Every later branch echoes its own key, then the value, with no separator
            // between them.
            if (c == DecodeString(468))
            {
                return DecodeString(11068) + e;
            }
            if (c == DecodeString(11328))
            {
                return DecodeString(11328) + e;
            }
            if (c == DecodeString(11578))
            {
                return DecodeString(11578) + e;
            }
            if (c == DecodeString(11584))
            {
                return DecodeString(11584) + e;
            }
            if (c == DecodeString(11592))
            {
                return DecodeString(11592) + e;
            }
            if (c == DecodeString(11598))
            {
                return DecodeString(11598) + e;
            }
            if (c == DecodeString(11606))
            {
                return DecodeString(11606) + e;
            }
            return string.Empty;
        }

        /// <summary>
        /// All three variables are read before any test. A non-empty b wins and is returned without
        /// applying format.
        /// </summary>
        private string FormatPeriodDate(string format)
        {
            var b = GetVariableText(DecodeString(11614));
            var c = GetVariableText(DecodeString(11678));
            var e = GetFormattedVariableText(DecodeString(11738), format);

            if (!string.IsNullOrEmpty(b)) return b;

            // With no keyword in c, e is used. If e lacks DecodeString(462), it is returned as is;
            // otherwise it is read as a sheet cell, and a null result becomes empty.
            if (string.IsNullOrEmpty(c))
            {
                if (string.IsNullOrEmpty(e)) return "";
                if (!e.Contains(DecodeString(462))) return e;
                var cell = ReadSheetCellText(e, format);
                if (cell != null) return cell;
                return string.Empty;
            }

            // DateTime.Now carries the time of day. Branches built with AddDays keep it, while
            // those built with new DateTime are midnight.
            var o = DateTime.Now;
            DateTime p;

            // Keyword matches are ordinal, so they are exact and case-sensitive.
            if (string.Equals(c, DecodeString(714), StringComparison.Ordinal))
            {
                return o.ToString(format);
            }
            if (string.Equals(c, DecodeString(728), StringComparison.Ordinal))
            {
                p = o.AddDays(-1d);
                return p.ToString(format);
            }
            if (string.Equals(c, DecodeString(750), StringComparison.Ordinal))
            {
                // DayOfWeek counts Sunday as 0, so this steps back to the latest Sunday, or today
                // if today is Sunday; on Wednesday, q is -3.
                var q = 0 - (int)o.DayOfWeek;
                p = o.AddDays(q);
                return p.ToString(format);
            }
            if (string.Equals(c, DecodeString(772), StringComparison.Ordinal))
            {
                // Week starting Monday: on Wednesday, r is -2. On Sunday, r is 1, which becomes
                // -6, the previous Monday.
                var r = 1 - (int)o.DayOfWeek;
                if (r > 0) r -= 7;
                p = o.AddDays(r);
                return p.ToString(format);
            }
            if (c.Equals(DecodeString(800), StringComparison.Ordinal))
            {
                // Day 15 gives -14, landing on the 1st.
                var s = 1 - o.Day;
                p = o.AddDays(s);
                return p.ToString(format);
            }
            if (c.Equals(DecodeString(824), StringComparison.Ordinal))
            {
                var month = o.Month;
                // Quarter start: May (month 5) falls under month < 7, giving April 1.
                if (month < 4) p = new DateTime(o.Year, 1, 1);
                else if (month < 7) p = new DateTime(o.Year, 4, 1);
                else if (month < 10) p = new DateTime(o.Year, 7, 1);
                else p = new DateTime(o.Year, 10, 1);
                return p.ToString(format);
            }
            if (c.Equals(DecodeString(852), StringComparison.Ordinal))
            {
                p = new DateTime(o.Year, 1, 1);
                return p.ToString(format);
            }
            if (string.Equals(c, DecodeString(874), StringComparison.Ordinal))
            {
                var by = 0 - (int)o.DayOfWeek;
                // One week before the Sunday start: on Wednesday, -3 - 7 = -10.
                p = o.AddDays(by - 7);
                return p.ToString(format);
            }
            if (string.Equals(c, DecodeString(896), StringComparison.Ordinal))
            {
                var cb = 1 - (int)o.DayOfWeek;
                if (cb > 0) cb -= 7;
                // One week before the Monday start: on Sunday, -6 - 7 = -13.
                p = o.AddDays(cb - 7);
                return p.ToString(format);
            }
            if (string.Equals(c, DecodeString(924), StringComparison.Ordinal))
            {
                // Moving to the 1st before AddMonths(-1) avoids month-end clamping. March 31 goes
                // to March 1, then February 1.
                var ch = 1 - o.Day;
                p = o.AddDays(ch);
                p = p.AddMonths(-1);
                return p.ToString(format);
            }
            if (c.Equals(DecodeString(948), StringComparison.Ordinal))
            {
                var month = o.Month;
                // Previous quarter start: January through March wrap to October 1 of the prior
                // year.
                if (month < 4) p = new DateTime(o.Year - 1, 10, 1);
                else if (month < 7) p = new DateTime(o.Year, 1, 1);
                else if (month < 10) p = new DateTime(o.Year, 4, 1);
                else p = new DateTime(o.Year, 7, 1);
                return p.ToString(format);
            }
            if (c.Equals(DecodeString(976), StringComparison.Ordinal))
            {
                p = new DateTime(o.Year - 1, 1, 1);
                return p.ToString(format);
            }
            // Unrecognised keywords return empty.
            return "";
        }
    }
}
