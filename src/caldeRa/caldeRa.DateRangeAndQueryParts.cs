/*
 * Builds text fragments for a query and fills in missing dates for a date range, all reading from
 * the shared _variables store and from strings looked up by number through GetString.
 * BuildDateRange works out one end of a range from the other, using a period count and a period
 * kind taken from variables. The Append helpers each add to a StringBuilder and return it, so
 * calls can be chained. The separator-choosing helpers pick between two separators based on text
 * already in the builder, so the order of appends decides which separator each part gets.
 * BuildErrorResponse wraps one message in a one-column table.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text;

namespace caldeRa
{
    public partial class caldeRa
    {
        //////// Functions ////////
        // Get start & end_date
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void BuildDateRange(ref string startDate, ref string endDate, string format)
        {
            // The empty catch swallows any failure, such as a substring past the end, a
            // non-numeric field or an invalid date. Each branch assigns its ref value only as its
            // last step, so a failure leaves both dates as they were passed in.
            try
            {
                // The format must contain all three looked-up markers, or neither date is touched.
                if (!format.Contains(GetString(1116)) || !format.Contains(GetString(1128)) || !format.Contains(GetString(1136)))
                    return;
                // A non-empty date must be exactly as long as the format, so positions found in
                // the format can be used directly as offsets into the date.
                if (startDate.Length != 0 && format.Length != startDate.Length)
                    return;
                if (endDate.Length != 0 && format.Length != endDate.Length)
                    return;

                string periodsText = GetVariableText(GetString(1144));
                string periodType = GetVariableText(GetString(1176));
                int periods = 0;
                int year = 0;
                int month = 0;
                int day = 0;
                // These offsets locate the fields: four characters at yearIndex and two at each of
                // the others.
                int yearIndex = format.IndexOf(GetString(1208));
                int monthIndex = format.IndexOf(GetString(1214));
                int dayIndex = format.IndexOf(GetString(1220));
                // A period count that does not parse stops here with both dates unchanged.
                if (!int.TryParse(periodsText, out periods))
                    return;

                // If both dates are given, the start date wins and the end date is recomputed from
                // it.
                if (!string.IsNullOrEmpty(startDate))
                {
                    int.TryParse(startDate.Substring(yearIndex, 4), out year);
                    int.TryParse(startDate.Substring(monthIndex, 2), out month);
                    int.TryParse(startDate.Substring(dayIndex, 2), out day);
                    DateTime start = new DateTime(year, month, day);

                    if (periodType == GetString(1226))
                    {
                        // The range includes the start day, so 3 days from Jan 10 ends on Jan 12.
                        endDate = start.AddDays(periods - 1).ToString(format);
                    }
                    else if (periodType == GetString(1238))
                    {
                        // For example, 2 weeks from Jan 10 adds 13 days, ending Jan 23.
                        endDate = start.AddDays(periods * 7 - 1).ToString(format);
                    }
                    else if (periodType == GetString(1252))
                    {
                        // For example, 1 month from Jan 15 ends on Feb 14, the day before the next
                        // month's same date.
                        endDate = start.AddMonths(periods).AddDays(-1).ToString(format);
                    }
                    else if (periodType == GetString(1268))
                    {
                        int endYear = start.Year;
                        int startMonth = start.Month;
                        // quarter starts as the number of full quarters before the start month: 0
                        // for Jan-Mar, 1 for Apr-Jun, 2 for Jul-Sep, 3 for Oct-Dec.
                        int quarter = 0;
                        if (startMonth >= 4)
                        {
                            if (startMonth < 7)
                                quarter = 1;
                            else if (startMonth >= 10)
                                quarter = 3;
                            else
                                quarter = 2;
                        }
                        quarter += periods;
                        // Each wrap past 4 moves into the next year. For example, a start in
                        // November gives 3, and with 2 periods that is 5, so it wraps to 1 and the
                        // range ends on Mar 31 of the next year.
                        while (quarter > 4)
                        {
                            quarter -= 4;
                            endYear++;
                        }

                        if (quarter == 1)
                            endDate = new DateTime(endYear, 3, 31).ToString(format);
                        else if (quarter == 2)
                            endDate = new DateTime(endYear, 6, 30).ToString(format);
                        else if (quarter == 3)
                            endDate = new DateTime(endYear, 9, 30).ToString(format);
                        else
                            endDate = new DateTime(endYear, 12, 31).ToString(format);
                    }
                    else if (periodType == GetString(1288))
                    {
                        // Same as months: 1 year from Mar 5 ends on Mar 4 of the next year.
                        endDate = start.AddYears(periods).AddDays(-1).ToString(format);
                    }
                }
                else if (!string.IsNullOrEmpty(endDate))
                {
                    int.TryParse(endDate.Substring(yearIndex, 4), out year);
                    int.TryParse(endDate.Substring(monthIndex, 2), out month);
                    int.TryParse(endDate.Substring(dayIndex, 2), out day);
                    DateTime end = new DateTime(year, month, day);

                    if (periodType == GetString(1226))
                    {
                        // This mirrors the forward case, so 3 days ending Jan 12 start on Jan 10.
                        startDate = end.AddDays(-(periods - 1)).ToString(format);
                    }
                    else if (periodType == GetString(1238))
                    {
                        startDate = end.AddDays(-(periods * 7) + 1).ToString(format);
                    }
                    else if (periodType == GetString(1252))
                    {
                        // Adding a day before stepping back keeps this the inverse of the forward
                        // month rule: an end of Feb 14 with 1 period gives Jan 15.
                        startDate = end.AddDays(1).AddMonths(-periods).ToString(format);
                    }
                    else if (periodType == GetString(1268))
                    {
                        int startYear = end.Year;
                        int endMonth = end.Month;
                        int quarter;
                        // quarter is one more than the end month's quarter number, so subtracting
                        // the period count gives the quarter the range starts in.
                        if (endMonth < 4)
                            quarter = 2;
                        else if (endMonth < 7)
                            quarter = 3;
                        else if (endMonth < 10)
                            quarter = 4;
                        else
                            quarter = 5;
                        quarter -= periods;
                        // For example, an end in February gives 2. With 2 periods that is 0, which
                        // wraps to 4 in the year before, so the range starts on Oct 1 of that
                        // year.
                        while (quarter < 1)
                        {
                            quarter += 4;
                            startYear--;
                        }

                        if (quarter == 1)
                            startDate = new DateTime(startYear, 1, 1).ToString(format);
                        else if (quarter == 2)
                            startDate = new DateTime(startYear, 4, 1).ToString(format);
                        else if (quarter == 3)
                            startDate = new DateTime(startYear, 7, 1).ToString(format);
                        else
                            startDate = new DateTime(startYear, 10, 1).ToString(format);
                    }
                    else if (periodType == GetString(1288))
                    {
                        startDate = end.AddDays(1).AddYears(-periods).ToString(format);
                    }
                }
            }
            catch
            {
            }
        }

        // Make the error result
        [MethodImpl(MethodImplOptions.NoInlining)]
        private object[] BuildErrorResponse(string err)
        {
            // The result is a single column with one row that holds the message, under a column
            // name looked up by number.
            ColumnTable table = new ColumnTable();
            string[] values = new string[1];
            values[0] = err;
            table.AddColumn(values, GetString(1302));
            return table.ToArray();
        }

        // Append the value of a variable to the query
        [MethodImpl(MethodImplOptions.NoInlining)]
        private StringBuilder AppendVariable(StringBuilder q, string key)
        {
            // A missing key leaves the builder unchanged.
            if (!_variables.ContainsKey(key))
                return q;
            // The exact type is compared, so only plain string and List<string> values are
            // written, and a value of any other type is skipped.
            if (_variables[key].GetType() == typeof(string))
            {
                q.Append((string)_variables[key]);
            }
            else if (_variables[key].GetType() == typeof(List<string>))
            {
                // Only the first item of a list is used, and an empty list adds nothing.
                if (((List<string>)_variables[key]).Count > 0)
                    q.Append(((List<string>)_variables[key])[0]);
            }
            return q;
        }

        // Append a parameter to the query
        [MethodImpl(MethodImplOptions.NoInlining)]
        private StringBuilder AppendParameter(StringBuilder q, string p)
        {
            // The first separator is used until the builder already contains it, then the second
            // one is used. This applies to the whole text, including anything written before the
            // first parameter.
            string separator = GetString(1320);
            if (q.ToString().Contains(separator))
                separator = GetString(1326);
            q.Append(separator).Append(p);
            return q;
        }

        // Append a named variable to the query
        [MethodImpl(MethodImplOptions.NoInlining)]
        private StringBuilder AppendWithSeparator(StringBuilder q, string name, string key)
        {
            // The separator is chosen before the key is checked, but it is written only when a
            // value is actually appended.
            string separator = GetString(1320);
            if (q.ToString().Contains(separator))
                separator = GetString(1326);
            if (!_variables.ContainsKey(key))
                return q;
            if (_variables[key].GetType() == typeof(string))
            {
                // The parts are written in this order: separator, the given name, the connector
                // from GetString(468), then the value. Here the name can differ from the variable
                // key.
                q.Append(separator).Append(name);
                q.Append(GetString(468)).Append((string)_variables[key]);
            }
            else if (_variables[key].GetType() == typeof(List<string>))
            {
                // An empty list adds nothing at all, not even the separator.
                if (((List<string>)_variables[key]).Count <= 0)
                    return q;
                q.Append(separator).Append(name);
                q.Append(GetString(468)).Append(((List<string>)_variables[key])[0]);
            }
            return q;
        }

        // Append a variable to the query
        [MethodImpl(MethodImplOptions.NoInlining)]
        private StringBuilder AppendValue(StringBuilder q, string key)
        {
            string separator = GetString(1320);
            if (q.ToString().Contains(separator))
                separator = GetString(1326);
            if (!_variables.ContainsKey(key))
                return q;
            if (_variables[key].GetType() == typeof(string))
            {
                // Unlike AppendWithSeparator, the variable key itself is used as the name.
                q.Append(separator).Append(key);
                q.Append(GetString(468)).Append((string)_variables[key]);
            }
            else if (_variables[key].GetType() == typeof(List<string>))
            {
                if (((List<string>)_variables[key]).Count <= 0)
                    return q;
                q.Append(separator).Append(key);
                // Only the first list item is written. AppendListValues writes every item instead.
                q.Append(GetString(468)).Append(((List<string>)_variables[key])[0]);
            }
            return q;
        }

        // Append the list parameters of each variable to the query
        [MethodImpl(MethodImplOptions.NoInlining)]
        private StringBuilder AppendListValues(StringBuilder q, string key)
        {
            string separator = GetString(1320);
            if (q.ToString().Contains(separator))
                separator = GetString(1326);
            if (!_variables.ContainsKey(key))
                return q;
            if (_variables[key].GetType() == typeof(string))
            {
                q.Append(separator).Append(key);
                q.Append(GetString(468)).Append((string)_variables[key]);
            }
            else if (_variables[key].GetType() == typeof(List<string>))
            {
                if (((List<string>)_variables[key]).Count <= 0)
                    return q;
                // All items are joined with the separator from GetString(1332), with none before
                // the first or after the last. For example, items a, b and c give a, b and c with
                // that separator between each pair.
                q.Append(separator).Append(key).Append(GetString(468));
                StringBuilder p = new StringBuilder();
                foreach (string item in (List<string>)_variables[key])
                {
                    if (p.Length > 0)
                        p.Append(GetString(1332));
                    p.Append(item);
                }
                q.Append(p);
            }
            return q;
        }
    }
}
