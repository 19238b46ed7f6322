// Copies kept out of the build, moved unchanged from _Utility.2.cs: the built copies stand in other files.
using System;
using System.Collections.Generic;
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// Each add helper builds a new Date from the input's getTime value and changes only that new
    /// object, so the Date passed in keeps its value.
    /// </summary>
    public class _DateUtility {
        public static Date _addDays(Date value, int days) {
            var ret = new Date(value.getTime());
            // Day arithmetic is left to setDate: the new day number is the old one plus days, and
            // no range check is made here.
            ret.setDate(ret.getDate() + days);
            return ret;
        }

        //
        //value : Date
        //months : number
        public static Date _addMonths(Date value, int months) {
            var ret = new Date(value.getTime());
            ret.setMonth(ret.getMonth() + months);
            return ret;
        }

        //
        //value : Date
        //years : number
        public static Date _addYears(Date value, int years) {
            var ret = new Date(value.getTime());
            ret.setFullYear(ret.getFullYear() + years);
            return ret;
        }

        //
        //value: Date
        //hours: number
        public static Date _addHours(Date value, int hours) {
            var ret = new Date(value.getTime());
            ret.setHours(ret.getHours() + hours);
            return ret;
        }

        //
        //value: Date
        //minutes: number
        public static Date _addMinutes(Date value, int minutes) {
            var ret = new Date(value.getTime());
            ret.setMinutes(ret.getMinutes() + minutes);
            return ret;
        }

        //
        //value: Date
        //seconds: number
        public static Date _addSeconds(Date value, int seconds) {
            var ret = new Date(value.getTime());
            ret.setSeconds(ret.getSeconds() + seconds);
            return ret;
        }

        //
        //date : Date
        public static bool _isMonthLastDay(Date date) {
            // This relies on setDate carrying day last+1 into the following month. On the 31st of
            // a 31-day month the copy moves into the next month, getMonth differs and the result
            // is true. On the 30th of that month it stays in the same month and the result is
            // false.
            var nextDate = new Date(date.getTime());
            nextDate.setDate(nextDate.getDate() + 1);
            return nextDate.getMonth() != date.getMonth();
        }
        //
        //date: Date
        //dateMode: DateMode
        public static Date _groupByDateMode(Date date, DateMode dateMode) {
            // Truncates the date to the start of its bucket by rebuilding it from only the fields
            // to keep. DecadeYear keeps just the year, with month index 0 and day 1. Year keeps
            // the year and month, with day 1.
            if (dateMode == DateMode.DecadeYear) return new Date(date.getFullYear(), 0, 1);
            if (dateMode == DateMode.Year) return new Date(date.getFullYear(), date.getMonth(), 1);
            // Day and DayOfWeek share one bucket per calendar day, and the time of day is not
            // passed on.
            if (dateMode == DateMode.Day || dateMode == DateMode.DayOfWeek) return new Date(date.getFullYear(), date.getMonth(), date.getDate());
            // Example: for a value at 10:37:12 on the 15th, Hour passes year, month, 15 and 10
            // only. Minute also passes 37, and Second also passes 12.
            if (dateMode == DateMode.Hour) return new Date(date.getFullYear(), date.getMonth(), date.getDate(), date.getHours());
            if (dateMode == DateMode.Minute) return new Date(date.getFullYear(), date.getMonth(), date.getDate(), date.getHours(), date.getMinutes());
            if (dateMode == DateMode.Second) return new Date(date.getFullYear(), date.getMonth(), date.getDate(), date.getHours(), date.getMinutes(), date.getSeconds());
            if (dateMode == DateMode.Millisecond) return new Date(date.getFullYear(), date.getMonth(), date.getDate(), date.getHours(), date.getMinutes(), date.getSeconds(), date.getMilliseconds());
            // Any other DateMode value reaches this throw with ErrorCode.com_internal, so a new
            // mode needs its own branch above.
            throw new RuntimeError(ErrorCode.com_internal);
        }
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// Thin wrappers over _EnumExtension. Each one passes the value or JSON element together with
    /// the enum's Type, so the mapping between enum values and strings lives in _EnumExtension.
    /// </summary>
    public class _EnumUtility {

        /// <summary>
        /// Returns a nullable FontWeight, which is what _toEnumValueOrNullFromJsonElement hands
        /// back, unchanged.
        /// </summary>
        public static FontWeight? _toFontWeightFromJsonElement(JsonElement json) {
            return _EnumExtension._toEnumValueOrNullFromJsonElement<FontWeight>(json, typeof(FontWeight));
        }

        public static string _toStringFromAggregate(Aggregate value) {
            return _EnumExtension._toEnumStringFromEnumValue(value, typeof(Aggregate));
        }

        public static string _toStringFromValueOptionType(ValueOptionType value) {
            return _EnumExtension._toEnumStringFromEnumValue(value, typeof(ValueOptionType));
        }

        public static string _toStringFromGradientPositionKeyword(GradientPositionKeyword value) {
            return _EnumExtension._toEnumStringFromEnumValue(value, typeof(GradientPositionKeyword));
        }

        public static string _toStringFromDetailLevel(DetailLevel value) {
            return _EnumExtension._toEnumStringFromEnumValue(value, typeof(DetailLevel));
        }
        /// <summary>
        /// Turns a FontWeight back into its string form through the same _EnumExtension mapping
        /// used for the other enums here.
        /// </summary>
        public static string _toStringFromFontWeight(FontWeight value) {
            return _EnumExtension._toEnumStringFromEnumValue(value, typeof(FontWeight));
        }
    }
}
