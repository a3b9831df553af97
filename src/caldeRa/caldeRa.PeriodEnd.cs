/*
 * Builds date strings from stored variables. FormatPeriodEnd picks an end date from one of three
 * sources, tried in order: a fixed value, a named period counted from today, or a fallback text
 * that may be looked up in a sheet cell. ComputeDateRange fills in a start or end date from a
 * count and a unit when exactly one of the two is blank. Both methods read their inputs through
 * GetVariableText with keys from DecodeString and format dates with the format string the caller
 * passes. They share no state, so they can be called in any order.
 */
using System;
using System.Runtime.CompilerServices;

namespace caldeRa
{
    public partial class caldeRa
    {
        //This function translates period into certain date format.
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string FormatPeriodEnd(string format)
        {
            // All three values are read before any test runs. The later checks rank them: a
            // non-empty fixed end always wins, then the period, then the fallback.
            string fixedEnd = GetVariableText(DecodeString(11792));
            string period = GetVariableText(DecodeString(11852));
            string fallback = GetFormattedVariableText(DecodeString(11908), format);

            if (!IsNullOrEmpty(fixedEnd))
            {
                return fixedEnd;
            }

            if (IsNullOrEmpty(period))
            {
                if (IsNullOrEmpty(fallback))
                {
                    return "";
                }

                // A fallback without the decoded marker is returned as it stands. A fallback with
                // the marker is instead passed to ReadSheetCellText as a reference.
                if (!ContainsString(fallback, DecodeString(462)))
                {
                    return fallback;
                }

                // A null cell result becomes an empty string, so callers get "" rather than null
                // on every path except a fixed or unmarked fallback value.
                string cellText = ReadSheetCellText(fallback, DecodeString(542));
                if (cellText != null)
                {
                    return cellText;
                }

                return string.Empty;
            }

            DateTime today = GetToday();
            DateTime result;
            int days;

            // Each period code is matched by exact ordinal comparison. This branch returns today's
            // date directly, with no further date arithmetic.
            if (EqualsWithComparison(period, DecodeString(714), StringComparison.Ordinal))
            {
                return today.ToString(format);
            }

            if (EqualsWithComparison(period, DecodeString(728), StringComparison.Ordinal))
            {
                result = today.AddDays(-1);
            }
            else if (EqualsWithComparison(period, DecodeString(750), StringComparison.Ordinal))
            {
                // This finds the coming Saturday, counting today. With DayOfWeek numbered Sunday=0
                // to Saturday=6, a Wednesday gives 6-3=3 days ahead, and a Saturday gives 0, which
                // is today itself.
                days = 6 - (int)today.DayOfWeek;
                if (days < 0)
                {
                    days = days + 7;
                }

                result = today.AddDays((double)days);
            }
            else if (EqualsWithComparison(period, DecodeString(772), StringComparison.Ordinal))
            {
                // This finds the coming Sunday, counting today. A Wednesday gives -3, which wraps
                // to 4 days ahead, and a Sunday gives 0.
                days = 0 - (int)today.DayOfWeek;
                if (days < 0)
                {
                    days = days + 7;
                }

                result = today.AddDays((double)days);
            }
            else if (EqualsWithComparison(period, DecodeString(800), StringComparison.Ordinal))
            {
                // This gives the last day of the current month. It goes to the first of the month,
                // adds a month, and steps back one day. For example, 10 Feb 2024 becomes 1 Feb,
                // then 1 Mar, then 29 Feb 2024, which handles leap years without a table.
                result = new DateTime(today.Year, today.Month, 1).AddMonths(1).AddDays(-1);
            }
            else if (EqualsWithComparison(period, DecodeString(824), StringComparison.Ordinal))
            {
                // Calendar quarters end in March, June, September and December. The month picks
                // the end of the quarter that contains today.
                int month = today.Month;
                if (month < 4)
                {
                    result = new DateTime(today.Year, 3, 31);
                }
                else if (month < 7)
                {
                    result = new DateTime(today.Year, 6, 30);
                }
                else if (month < 10)
                {
                    result = new DateTime(today.Year, 9, 30);
                }
                else
                {
                    result = new DateTime(today.Year, 12, 31);
                }
            }
            else if (EqualsWithComparison(period, DecodeString(852), StringComparison.Ordinal))
            {
                result = new DateTime(today.Year, 12, 31);
            }
            else if (EqualsWithComparison(period, DecodeString(874), StringComparison.Ordinal))
            {
                // Adding one to DayOfWeek steps back past the most recent Sunday to the Saturday
                // before it. A Sunday gives 1 day back, and a Saturday gives 7 days back, the
                // Saturday of the week before.
                days = (int)today.DayOfWeek - 0;
                days++;
                result = today.AddDays((double)(-days));
            }
            else if (EqualsWithComparison(period, DecodeString(896), StringComparison.Ordinal))
            {
                // This steps back to the most recent Sunday, which is today when today is Sunday.
                days = (int)today.DayOfWeek - 0;
                result = today.AddDays((double)(-days));
            }
            else if (EqualsWithComparison(period, DecodeString(924), StringComparison.Ordinal))
            {
                // The day before the first of the current month is the last day of the previous
                // month, for example 31 Jan when today is in February.
                result = new DateTime(today.Year, today.Month, 1).AddDays(-1);
            }
            else if (EqualsWithComparison(period, DecodeString(948), StringComparison.Ordinal))
            {
                // This gives the end of the previous quarter. January to March wraps to 31 Dec of
                // the prior year.
                int month = today.Month;
                if (month < 4)
                {
                    result = new DateTime(today.Year - 1, 12, 31);
                }
                else if (month < 7)
                {
                    result = new DateTime(today.Year, 3, 31);
                }
                else if (month < 10)
                {
                    result = new DateTime(today.Year, 6, 30);
                }
                else
                {
                    result = new DateTime(today.Year, 9, 30);
                }
            }
            else if (EqualsWithComparison(period, DecodeString(976), StringComparison.Ordinal))
            {
                result = new DateTime(today.Year - 1, 12, 31);
            }
            else
            {
                // An unrecognised period code yields an empty string rather than falling through
                // to the fallback text.
                return "";
            }

            return result.ToString(format);
        }

        /// <summary>
        /// ComputeDateRange writes only the missing side of a start/end pair through the ref
        /// parameters. When both dates or neither are set, it changes nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ComputeDateRange(ref string startDate, ref string endDate, string format)
        {
            try
            {
                // The format must contain all three decoded tokens. Otherwise the year, month and
                // day positions found below could not all be located.
                if (!ContainsString(format, DecodeString(1116)) ||
                    !ContainsString(format, DecodeString(1128)) ||
                    !ContainsString(format, DecodeString(1136)))
                {
                    return;
                }

                // A non-empty date must be exactly as long as the format. This keeps the offsets
                // found in the format lined up with the date text, as fixed-width fields.
                if (GetStringLength(startDate) != 0 && GetStringLength(format) != GetStringLength(startDate))
                {
                    return;
                }

                if (GetStringLength(endDate) != 0 && GetStringLength(format) != GetStringLength(endDate))
                {
                    return;
                }

                string countText = GetVariableText(DecodeString(11958));
                string unit = GetVariableText(DecodeString(12032));
                int count = 0;
                int year = 0;
                int month = 0;
                int day = 0;
                int yearIndex = IndexOfString(format, DecodeString(1208));
                int monthIndex = IndexOfString(format, DecodeString(1214));
                int dayIndex = IndexOfString(format, DecodeString(1220));
                // A count that is not a whole number stops the method with both dates unchanged.
                if (!int.TryParse(countText, out count))
                {
                    return;
                }

                if (IsNullOrEmpty(endDate) && !IsNullOrEmpty(startDate))
                {
                    // Fields that fail to parse stay 0. A zero year, month or day then makes the
                    // DateTime constructor throw, which the empty catch absorbs, leaving both
                    // dates untouched.
                    int.TryParse((string)SubstringLength(startDate, yearIndex, 4), out year);
                    int.TryParse((string)SubstringLength(startDate, monthIndex, 2), out month);
                    int.TryParse((string)SubstringLength(startDate, dayIndex, 2), out day);
                    DateTime start = new DateTime(year, month, day);

                    if (StringEquals(unit, DecodeString(1226)))
                    {
                        // The range includes both ends. A start of 1 Jan with count 10 gives 10
                        // Jan, and the week unit with count 2 adds 13 days, giving 14 Jan.
                        endDate = start.AddDays((double)(count - 1)).ToString(format);
                    }
                    else if (StringEquals(unit, DecodeString(1238)))
                    {
                        endDate = start.AddDays((double)(count * 7 - 1)).ToString(format);
                    }
                    else if (StringEquals(unit, DecodeString(1252)))
                    {
                        // This adds the months and steps back one day. For example, 15 Jan with
                        // count 1 gives 15 Feb, then 14 Feb.
                        endDate = start.AddMonths(count).AddDays(-1).ToString(format);
                    }
                    else if (StringEquals(unit, DecodeString(1268)))
                    {
                        int endYear = start.Year;
                        int startMonth = start.Month;
                        int quarter;
                        // The start quarter is numbered 0 to 3, so adding count lands on the
                        // 1-based quarter that ends the range. For example, a start in October (3)
                        // with count 2 gives 5, which wraps to 1 of the next year, so the range
                        // ends on 31 Mar of that year.
                        if (startMonth < 4)
                        {
                            quarter = 0;
                        }
                        else if (startMonth < 7)
                        {
                            quarter = 1;
                        }
                        else if (startMonth < 10)
                        {
                            quarter = 2;
                        }
                        else
                        {
                            quarter = 3;
                        }

                        quarter += count;
                        while (quarter > 4)
                        {
                            quarter -= 4;
                            endYear++;
                        }

                        if (quarter == 1)
                        {
                            endDate = new DateTime(endYear, 3, 31).ToString(format);
                        }
                        else if (quarter == 2)
                        {
                            endDate = new DateTime(endYear, 6, 30).ToString(format);
                        }
                        else if (quarter == 3)
                        {
                            endDate = new DateTime(endYear, 9, 30).ToString(format);
                        }
                        else
                        {
                            endDate = new DateTime(endYear, 12, 31).ToString(format);
                        }
                    }
                    else if (StringEquals(unit, DecodeString(1288)))
                    {
                        endDate = start.AddYears(count).AddDays(-1).ToString(format);
                    }
                }
                else if (IsNullOrEmpty(startDate) && !IsNullOrEmpty(endDate))
                {
                    int.TryParse((string)SubstringLength(endDate, yearIndex, 4), out year);
                    int.TryParse((string)SubstringLength(endDate, monthIndex, 2), out month);
                    int.TryParse((string)SubstringLength(endDate, dayIndex, 2), out day);
                    DateTime end = new DateTime(year, month, day);

                    if (StringEquals(unit, DecodeString(1226)))
                    {
                        // This mirrors the forward case. An end of 10 Jan with count 10 gives a
                        // start of 1 Jan.
                        startDate = end.AddDays((double)(-(count - 1))).ToString(format);
                    }
                    else if (StringEquals(unit, DecodeString(1238)))
                    {
                        startDate = end.AddDays((double)(-(count * 7) + 1)).ToString(format);
                    }
                    else if (StringEquals(unit, DecodeString(1252)))
                    {
                        // This moves one day past the end and then back by the months. For
                        // example, 14 Feb gives 15 Feb, then 15 Jan, matching the forward month
                        // rule.
                        startDate = end.AddDays(1).AddMonths(-count).ToString(format);
                    }
                    else if (StringEquals(unit, DecodeString(1268)))
                    {
                        int startYear = end.Year;
                        int endMonth = end.Month;
                        int quarter;
                        // The end quarter is numbered 2 to 5, one past its 1-based number, so
                        // subtracting count leaves the quarter where the range starts. For
                        // example, an end in March (2) with count 1 gives 1, so the start is 1 Jan
                        // of the same year.
                        if (endMonth < 4)
                        {
                            quarter = 2;
                        }
                        else if (endMonth < 7)
                        {
                            quarter = 3;
                        }
                        else if (endMonth < 10)
                        {
                            quarter = 4;
                        }
                        else
                        {
                            quarter = 5;
                        }

                        quarter -= count;
                        // Each wrap below quarter 1 moves back one year. An end in March with
                        // count 2 gives 0, which wraps to quarter 4 of the prior year, so the
                        // start is 1 Oct.
                        while (quarter < 1)
                        {
                            quarter += 4;
                            startYear--;
                        }

                        if (quarter == 1)
                        {
                            startDate = new DateTime(startYear, 1, 1).ToString(format);
                        }
                        else if (quarter == 2)
                        {
                            startDate = new DateTime(startYear, 4, 1).ToString(format);
                        }
                        else if (quarter == 3)
                        {
                            startDate = new DateTime(startYear, 7, 1).ToString(format);
                        }
                        else
                        {
                            startDate = new DateTime(startYear, 10, 1).ToString(format);
                        }
                    }
                    else if (StringEquals(unit, DecodeString(1288)))
                    {
                        // This moves one day past the end and then back by the years. For example,
                        // 28 Feb 2025 gives 1 Mar 2025, then 1 Mar 2024.
                        startDate = end.AddDays(1).AddYears(-count).ToString(format);
                    }
                }
            }
            catch
            {
            }
        }
    }
}
