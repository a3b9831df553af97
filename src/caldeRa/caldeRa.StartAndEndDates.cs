/*
 * Turns period settings held in variables into formatted start and end date strings. Each method
 * reads an explicit date, a keyword and a fallback through GetVariableText and
 * GetFormattedVariableText, then uses the first one that is set. The start method tries explicit,
 * then fallback, then keyword, while the end method tries explicit, then keyword, then fallback.
 * Keywords are matched by ordinal comparison against literals from GetLiteral, and the paired
 * branches share literal indices, so the same keyword gives the start and end of one period.
 * Keyword dates are computed from the local calendar day, and empty or unmatched input gives an
 * empty string.
 */
using System;

namespace caldeRa
{
    public partial class caldeRa
    {
        /// <summary>
        /// Resolves the start date of the requested period, formatted.
        /// </summary>
        private string ResolveStartDate(string format)
        {
            // All three inputs are read up front even though only the first one set is used; the
            // fallback is fetched with the caller's format.
            string startDateText = GetVariableText((string)GetLiteral(660));
            string keyword = GetVariableText((string)GetLiteral(682));
            string fallbackDateText = GetFormattedVariableText((string)GetLiteral(700), format);

            // Explicit start text wins over fallback and keyword. Text that does not parse is not
            // rejected: it becomes DateTime.Now, so the result carries the current date and, if
            // the format shows it, the time of day.
            if (!string.IsNullOrEmpty(startDateText))
            {
                DateTime parsedStart;
                if (!DateTime.TryParse(startDateText, out parsedStart))
                {
                    parsedStart = DateTime.Now;
                }
                // The parsed value stays in local time, like the end date, so a date keeps its day.
                return DateTime.SpecifyKind(parsedStart, DateTimeKind.Local).ToString(format);
            }

            // The fallback is checked before the keyword here, the reverse of ResolveEndDate. It
            // is parsed and reformatted the same way, so text already in the format makes a round
            // trip through TryParse with the current culture.
            if (!string.IsNullOrEmpty(fallbackDateText))
            {
                DateTime parsedFallback;
                if (!DateTime.TryParse(fallbackDateText, out parsedFallback))
                {
                    parsedFallback = DateTime.Now;
                }
                return DateTime.SpecifyKind(parsedFallback, DateTimeKind.Local).ToString(format);
            }

            // With no explicit text, no fallback and no keyword, the result is an empty string
            // rather than a date.
            if (string.IsNullOrEmpty(keyword))
            {
                return string.Empty;
            }

            // Every keyword branch works from today in local time.
            DateTime today = DateTime.SpecifyKind(DateTime.Today, DateTimeKind.Local);
            DateTime result;

            if (string.Equals(keyword, (string)GetLiteral(714), StringComparison.Ordinal))
            {
                result = today;
            }
            else if (string.Equals(keyword, (string)GetLiteral(728), StringComparison.Ordinal))
            {
                // Steps back one day. The 7, 14 and 30 day branches below do the same with larger
                // counts and have no branch in ResolveEndDate, where those keywords reach the
                // empty result.
                result = today.AddDays(-1.0);
            }
            else if (string.Equals(keyword, (string)GetLiteral(998), StringComparison.Ordinal))
            {
                result = today.AddDays(-7.0);
            }
            else if (string.Equals(keyword, (string)GetLiteral(1022), StringComparison.Ordinal))
            {
                result = today.AddDays(-14.0);
            }
            else if (string.Equals(keyword, (string)GetLiteral(1048), StringComparison.Ordinal))
            {
                result = today.AddDays(-30.0);
            }
            else if (string.Equals(keyword, (string)GetLiteral(750), StringComparison.Ordinal))
            {
                // week starting on Sunday
                int sundayOffset = 0 - (int)today.DayOfWeek;
                // DayOfWeek numbers Sunday as 0, so subtracting it lands on the most recent
                // Sunday, or on today when today is Sunday.
                result = today.AddDays((double)sundayOffset);
            }
            else if (string.Equals(keyword, (string)GetLiteral(772), StringComparison.Ordinal))
            {
                // week starting on Monday
                int mondayOffset = 1 - (int)today.DayOfWeek;
                // On Sunday the offset is 1, which would point to tomorrow; taking 7 off gives -6,
                // the Monday before. Wednesday (3) gives -2 and needs no change.
                if (mondayOffset > 0)
                {
                    mondayOffset -= 7;
                }
                result = today.AddDays((double)mondayOffset);
            }
            else if (string.Equals(keyword, (string)GetLiteral(800), StringComparison.Ordinal))
            {
                int monthOffset = 1 - today.Day;
                // Day 1 gives offset 0 and day 17 gives -16, so both land on the first of the
                // current month.
                result = today.AddDays((double)monthOffset);
            }
            else if (string.Equals(keyword, (string)GetLiteral(824), StringComparison.Ordinal))
            {
                int month = today.Month;
                // Quarters start in January, April, July and October. May (5) fails month < 4 and
                // passes month < 7, giving April 1.
                if (month < 4)
                {
                    result = new DateTime(today.Year, 1, 1);
                }
                else if (month < 7)
                {
                    result = new DateTime(today.Year, 4, 1);
                }
                else if (month < 10)
                {
                    result = new DateTime(today.Year, 7, 1);
                }
                else
                {
                    result = new DateTime(today.Year, 10, 1);
                }
            }
            else if (string.Equals(keyword, (string)GetLiteral(852), StringComparison.Ordinal))
            {
                result = new DateTime(today.Year, 1, 1);
            }
            else if (string.Equals(keyword, (string)GetLiteral(874), StringComparison.Ordinal))
            {
                // previous week starting on Sunday
                int sundayOffset = 0 - (int)today.DayOfWeek;
                // Takes the same Sunday as the current-week branch and goes seven more days back,
                // so on a Sunday this is the Sunday one week earlier.
                result = today.AddDays((double)(sundayOffset - 7));
            }
            else if (string.Equals(keyword, (string)GetLiteral(896), StringComparison.Ordinal))
            {
                // previous week starting on Monday
                int mondayOffset = 1 - (int)today.DayOfWeek;
                if (mondayOffset > 0)
                {
                    mondayOffset -= 7;
                }
                // Uses the current-week Monday, then goes a further seven days back.
                result = today.AddDays((double)(mondayOffset - 7));
            }
            else if (string.Equals(keyword, (string)GetLiteral(924), StringComparison.Ordinal))
            {
                int monthOffset = 1 - today.Day;
                // Moving to day 1 before AddMonths keeps the month step exact. From March 31 the
                // first is March 1, then February 1, with no clamping of the day.
                result = today.AddDays((double)monthOffset);
                result = result.AddMonths(-1);
            }
            else if (string.Equals(keyword, (string)GetLiteral(948), StringComparison.Ordinal))
            {
                int month = today.Month;
                // For a January to March date the previous quarter starts October 1 of the prior
                // year; otherwise it starts three months before the current quarter.
                if (month < 4)
                {
                    result = new DateTime(today.Year - 1, 10, 1);
                }
                else if (month < 7)
                {
                    result = new DateTime(today.Year, 1, 1);
                }
                else if (month < 10)
                {
                    result = new DateTime(today.Year, 4, 1);
                }
                else
                {
                    result = new DateTime(today.Year, 7, 1);
                }
            }
            else if (string.Equals(keyword, (string)GetLiteral(976), StringComparison.Ordinal))
            {
                result = new DateTime(today.Year - 1, 1, 1);
            }
            else
            {
                return string.Empty;
            }

            // The start date stays in local time, like the end date: converting local midnight
            // to UTC would put it on the previous day east of UTC.
            return result.ToString(format);
        }

        /// <summary>
        /// Resolves the end date of the requested period, formatted.
        /// </summary>
        private string ResolveEndDate(string format)
        {
            // Same three inputs as ResolveStartDate, read from separate variables.
            string endDateText = GetVariableText((string)GetLiteral(1074));
            string keyword = GetVariableText((string)GetLiteral(1092));
            string fallbackText = GetFormattedVariableText((string)GetLiteral(1106), format);

            // Explicit end text is returned exactly as given, neither parsed nor put into the
            // format, unlike the start date.
            if (!string.IsNullOrEmpty(endDateText))
            {
                return endDateText;
            }

            // The fallback is used only when no keyword is set.
            if (string.IsNullOrEmpty(keyword))
            {
                if (string.IsNullOrEmpty(fallbackText))
                {
                    return "";
                }
                // Fallback text without the literal at 462 is returned as is. Otherwise it goes to
                // ReadSheetCellText with the literal at 542, and the cell text is returned, or
                // empty when that lookup gives null.
                if (!fallbackText.Contains((string)GetLiteral(462)))
                {
                    return fallbackText;
                }
                string cellText = ReadSheetCellText(fallbackText, (string)GetLiteral(542));
                if (cellText != null)
                {
                    return cellText;
                }
                return string.Empty;
            }

            // DateTime.Today already has Local kind, so the end date stays on the same local
            // calendar as the start date without SpecifyKind.
            DateTime today = DateTime.Today;
            DateTime result;

            if (string.Equals(keyword, (string)GetLiteral(714), StringComparison.Ordinal))
            {
                // Today is formatted and returned directly, skipping the shared return at the end.
                return today.ToString(format);
            }
            else if (string.Equals(keyword, (string)GetLiteral(728), StringComparison.Ordinal))
            {
                result = today.AddDays(-1.0);
            }
            else if (string.Equals(keyword, (string)GetLiteral(750), StringComparison.Ordinal))
            {
                // week ending on Saturday
                int daysToSaturday = 6 - (int)today.DayOfWeek;
                // Thursday (4) gives 2, the coming Saturday; on Saturday the offset is 0 and the
                // result is today.
                if (daysToSaturday < 0)
                {
                    daysToSaturday += 7;
                }
                result = today.AddDays((double)daysToSaturday);
            }
            else if (string.Equals(keyword, (string)GetLiteral(772), StringComparison.Ordinal))
            {
                // week ending on Sunday
                int daysToSunday = 0 - (int)today.DayOfWeek;
                // Zero minus DayOfWeek is negative on every day but Sunday, so adding 7 moves
                // forward. Thursday (4) gives -4 + 7 = 3, the coming Sunday, and Sunday stays
                // today.
                if (daysToSunday < 0)
                {
                    daysToSunday += 7;
                }
                result = today.AddDays((double)daysToSunday);
            }
            else if (string.Equals(keyword, (string)GetLiteral(800), StringComparison.Ordinal))
            {
                // The first of this month plus one month minus one day is the month's last day,
                // whatever its length. February 2024 goes to March 1, then back to February 29.
                result = new DateTime(today.Year, today.Month, 1);
                result = result.AddMonths(1);
                result = result.AddDays(-1.0);
            }
            else if (string.Equals(keyword, (string)GetLiteral(824), StringComparison.Ordinal))
            {
                int month = today.Month;
                // Quarters end on the last day of March, June, September or December, matching the
                // quarter starts in ResolveStartDate.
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
            else if (string.Equals(keyword, (string)GetLiteral(852), StringComparison.Ordinal))
            {
                result = new DateTime(today.Year, 12, 31);
            }
            else if (string.Equals(keyword, (string)GetLiteral(874), StringComparison.Ordinal))
            {
                // previous week ending on Saturday
                int daysSinceSaturday = (int)today.DayOfWeek - 0;
                // The day before this week's Sunday is the previous Saturday. Wednesday (3) steps
                // back 4 days, and Saturday (6) steps back 7, so the current Saturday is never
                // returned.
                daysSinceSaturday++;
                result = today.AddDays((double)(-daysSinceSaturday));
            }
            else if (string.Equals(keyword, (string)GetLiteral(896), StringComparison.Ordinal))
            {
                // previous week ending on Sunday
                int daysSinceSunday = (int)today.DayOfWeek - 0;
                // On Sunday a zero step would return today, so it becomes 7, the Sunday a week
                // back; Monday (1) steps back one day.
                if (daysSinceSunday == 0)
                {
                    daysSinceSunday = 7;
                }
                result = today.AddDays((double)(-daysSinceSunday));
            }
            else if (string.Equals(keyword, (string)GetLiteral(924), StringComparison.Ordinal))
            {
                result = new DateTime(today.Year, today.Month, 1);
                // The day before the first of this month is the last day of the previous month,
                // also across a year boundary.
                result = result.AddDays(-1.0);
            }
            else if (string.Equals(keyword, (string)GetLiteral(948), StringComparison.Ordinal))
            {
                int month = today.Month;
                // For January to March the previous quarter ends December 31 of the prior year.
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
            else if (string.Equals(keyword, (string)GetLiteral(976), StringComparison.Ordinal))
            {
                result = new DateTime(today.Year - 1, 12, 31);
            }
            else
            {
                return "";
            }

            // Each computed keyword date is formatted here with the caller's format and the
            // current culture.
            return result.ToString(format);
        }
    }
}
