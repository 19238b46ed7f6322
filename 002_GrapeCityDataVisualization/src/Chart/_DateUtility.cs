/*
 * Provides calendar arithmetic and truncation on Date values for chart code. Each add helper
 * copies its input's time value into a new Date and shifts one field on the copy, leaving the
 * argument unchanged. _isMonthLastDay uses the same copy-and-shift step to detect a month
 * boundary, and _groupByDateMode rebuilds a Date from only the fields at or above a chosen unit to
 * form a grouping key.
 */
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _DateUtility
    {
        public static Date _addDays(Date value, int days)
        {
            // Copy first so the setter below changes only the returned Date, not the caller's
            // instance.
            Date date = new Date(value.getTime());
            // With a large or negative days, the day field goes outside the month, and the result
            // depends on the setter carrying that into neighbouring months.
            date.setDate(date.getDate() + days);
            return date;
        }

        public static Date _addMonths(Date value, int months)
        {
            Date date = new Date(value.getTime());
            date.setMonth(date.getMonth() + months);

            return date;
        }

        public static Date _addYears(Date value, int years)
        {
            Date date = new Date(value.getTime());
            date.setFullYear(date.getFullYear() + years);
            return date;
        }

        public static Date _addHours(Date value, int hours)
        {
            Date date = new Date(value.getTime());
            date.setHours(date.getHours() + hours);
            return date;
        }

        public static Date _addMinutes(Date value, int minutes)
        {
            Date date = new Date(value.getTime());
            date.setMinutes(date.getMinutes() + minutes);
            return date;
        }

        public static Date _addSeconds(Date value, int seconds)
        {
            Date date = new Date(value.getTime());
            date.setSeconds(date.getSeconds() + seconds);
            return date;
        }

        public static bool _isMonthLastDay(Date date)
        {
            // A date is its month's last day exactly when one day later falls in another month,
            // e.g. 30 April gives 1 May, while 29 April gives 30 April.
            Date nextDay = new Date(date.getTime());
            nextDay.setDate(nextDay.getDate() + 1);
            return nextDay.getMonth() != date.getMonth();
        }

        public static Date _groupByDateMode(Date date, DateMode dateMode)
        {
            // Lower fields are dropped by leaving them out of the constructor, e.g. 14:37:52 in
            // Hour mode yields 14:00:00 on the same day.
            if (dateMode == DateMode.Year)
            {
                return new Date(date.getFullYear(), 0, 1);
            }
            else if (dateMode == DateMode.Quarter)
            {
                return new Date(date.getFullYear(), date.getMonth(), 1);
            }
            else if (dateMode == DateMode.Month)
            {
                return new Date(date.getFullYear(), date.getMonth(), 1);
            }
            else if (dateMode == DateMode.Week)
            {
                // Week grouping drops only the time of day, so each date is its own group.
                return new Date(date.getFullYear(), date.getMonth(), date.getDate());
            }
            else if (dateMode == DateMode.Hour)
            {
                return new Date(date.getFullYear(), date.getMonth(), date.getDate(), date.getHours());
            }
            else if (dateMode == DateMode.Minute)
            {
                return new Date(date.getFullYear(), date.getMonth(), date.getDate(), date.getHours(), date.getMinutes());
            }
            else if (dateMode == DateMode.Second)
            {
                return new Date(date.getFullYear(), date.getMonth(), date.getDate(), date.getHours(), date.getMinutes(), date.getSeconds());
            }
            else if (dateMode == DateMode.MilliSecond)
            {
                return new Date(date.getFullYear(), date.getMonth(), date.getDate(), date.getHours(), date.getMinutes(), date.getSeconds(), date.getMilliseconds());
            }
            else
            {
                // Any DateMode not matched above ends in an assertion error rather than a default
                // grouping.
                throw new RuntimeError(ErrorCode.AssertionFailed);
            }
        }
    }
}
