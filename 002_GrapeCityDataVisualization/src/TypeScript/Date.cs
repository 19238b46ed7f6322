/*
 * Models a JavaScript-style date on top of DateTime by keeping two views of one instant:
 * timeValue, whole milliseconds since the Unix epoch, and dateValue, the DateTime behind it. Every
 * constructor and every successful change goes through setDateTime or setTimeValue, which update
 * both fields together so they stay in step. Getters convert to local time and follow JavaScript
 * conventions: zero-based months, Sunday as day 0, and NaN for an invalid date. A date is invalid
 * when timeValue sits at long.MaxValue or long.MinValue, and comparisons, getters and setters
 * check isValid first.
 */
using GrapeCity.DataVisualization.Options;
using System;

namespace GrapeCity.DataVisualization.TypeScript
{
    public class Date
    {
        /// <summary>
        /// Wraps DateTime.Now in a Date, so the current instant goes through the same millisecond
        /// conversion as any other date.
        /// </summary>
        public static double now()
        {
            return new Date(DateTime.Now).timeValue;
        }
        /// <summary>
        /// All four comparison operators return false when either side is invalid, so with an
        /// invalid operand neither a &lt; b nor a &gt;= b holds; valid dates compare by timeValue.
        /// </summary>
        public static bool operator <(Date date1, Date date2)
        {
            if (!date1.isValid() || !date2.isValid())
            {
                return false;
            }
            return date1.timeValue < date2.timeValue;
        }
        public static bool operator >(Date date1, Date date2)
        {
            if (!date1.isValid() || !date2.isValid())
            {
                return false;
            }
            return date1.timeValue > date2.timeValue;
        }
        public static bool operator <=(Date date1, Date date2)
        {
            if (!date1.isValid() || !date2.isValid())
            {
                return false;
            }
            return date1.timeValue <= date2.timeValue;
        }
        public static bool operator >=(Date date1, Date date2)
        {
            if (!date1.isValid() || !date2.isValid())
            {
                return false;
            }
            return date1.timeValue >= date2.timeValue;
        }

        /// <summary>
        /// Ticks of the Unix epoch in UTC, set once by the static constructor; every conversion
        /// between DateTime ticks and milliseconds subtracts or adds it.
        /// </summary>
        private static readonly long epochTicks;
        /// <summary>
        /// Milliseconds since the epoch, the value used by comparisons, Equals, getTime and
        /// valueOf; long.MaxValue or long.MinValue marks the date invalid.
        /// </summary>
        private long timeValue;
        private readonly TimeZoneInfo timeZone;
        /// <summary>
        /// Its Kind depends on how it was set: Local from components or setTimeValue, and as given
        /// from a non-UTC DateTime. That is why getters convert with toLocal before reading parts.
        /// </summary>
        private DateTime? dateValue;

        public Date(double year, double month, double day, TimeZoneInfo localTimeZone = null) :
            this(year, month, day, 0, 0, 0, 0, localTimeZone)
        {
        }
        public Date(double year, double month, double day, double hour, TimeZoneInfo localTimeZone = null) :
            this(year, month, day, hour, 0, 0, 0, localTimeZone)
        {
        }
        public Date(double year, double month, double day, double hour, double minute, TimeZoneInfo localTimeZone = null) :
            this(year, month, day, hour, minute, 0, 0, localTimeZone)
        {
        }
        public Date(double year, double month, double day, double hour, double minute, double second, TimeZoneInfo localTimeZone = null) :
            this(year, month, day, hour, minute, second, 0, localTimeZone)
        {
        }
        /// <summary>
        /// Month is zero-based as in JavaScript, so it is shifted by one before validation and
        /// construction: (2020, 0, 15) builds 15 January 2020 in local time.
        /// </summary>
        public Date(double year, double month, double day, double hour, double minute, double second, double millisecond, TimeZoneInfo localTimeZone = null)
        {
#pragma warning disable IDE0059
            DateTime date;
#pragma warning restore IDE0059

            timeZone = localTimeZone ?? TimeZoneInfo.Local;

            // A NaN component, or one outside int range, leaves the date invalid. Values inside
            // int range but outside DateTime's own limits, such as month 12, make the DateTime
            // constructor throw.
            if (!isInvalidNumber(year) && !isInvalidNumber(month + 1) && !isInvalidNumber(day) && !isInvalidNumber(hour) && !isInvalidNumber(minute) && !isInvalidNumber(second) && !isInvalidNumber(millisecond))
            {
                // Convert.ToInt32 rounds fractional components to the nearest integer, with ties
                // to even, so a day of 2.5 becomes 2.
                date = createLocalDateTime(Convert.ToInt32(year), Convert.ToInt32(month + 1), Convert.ToInt32(day), Convert.ToInt32(hour), Convert.ToInt32(minute), Convert.ToInt32(second), Convert.ToInt32(millisecond));
                setDateTime(date);
                return;
            }

            setTimeValue(long.MaxValue);
        }
        public Date(DateTime dateTime, TimeZoneInfo localTimeZone = null)
        {
            timeZone = localTimeZone ?? TimeZoneInfo.Local;
            setDateTime(dateTime.Kind == DateTimeKind.Utc ? toLocal(dateTime) : dateTime);
        }
        public Date(double? jsTime, TimeZoneInfo localTimeZone = null)
        {
            timeZone = localTimeZone ?? TimeZoneInfo.Local;

            long _jsTime;

            // A missing value maps to 0, the epoch itself, which is a valid date.
            if (!jsTime.HasValue)
            {
                _jsTime = 0;
            }
            else if (jsTime.Value == double.PositiveInfinity || double.IsNaN(jsTime.Value))
            {
                _jsTime = long.MaxValue;
            }
            else if (jsTime.Value >= long.MaxValue)
            {
                _jsTime = long.MaxValue;
            }
            else if (jsTime.Value < long.MinValue)
            {
                _jsTime = long.MinValue;
            }
            else
            {
                // Fractional milliseconds are rounded to the nearest whole value.
                _jsTime = Convert.ToInt64(jsTime);
            }

            setTimeValue(_jsTime);
        }

        public double getFullYear()
        {
            if (!isValid())
            {
                return double.NaN;
            }
            return toLocal(dateValue.Value).Year;
        }
        public void setFullYear(double year)
        {
            if (!isValid())
            {
                return;
            }

            DateTime date;
            double amount;
            int day;

            // Works on a copy of the stored value and moves it by the year difference; that
            // difference is taken against the stored value's Year, not the local one.
            date = new DateTime(dateValue.Value.Ticks, dateValue.Value.Kind);
            day = date.Day;
            amount = year - date.Year;

            // A NaN or out-of-int-range difference makes the date invalid instead of throwing.
            if (!isInvalidNumber(amount))
            {
                date = date.AddYears(Convert.ToInt32(amount));
                var newDay = date.Day;
                // Restores a day that AddYears clamped: 29 February 2020 with year 2021 becomes 28
                // February 2021, then gains 1 day to reach 1 March.
                if (newDay != day)
                {
                    date = date.AddDays(day - newDay);
                }
                setDateTime(date);
                return;
            }

            setTimeValue(long.MaxValue);
        }
        public double getMonth()
        {
            if (!isValid())
            {
                return double.NaN;
            }
            return toLocal(dateValue.Value).Month - 1;
        }
        public void setMonth(double month)
        {
            if (!isValid())
            {
                return;
            }

            DateTime date;
            double amount;
            int day;

            date = new DateTime(dateValue.Value.Ticks, dateValue.Value.Kind);
            // The shift is the requested month minus the current zero-based month, so values past
            // 11 or below 0 roll into other years: from January, 13 moves 13 months ahead to
            // February of the next year.
            amount = month - (date.Month - 1);
            day = date.Day;

            if (!isInvalidNumber(amount))
            {
                date = date.AddMonths(Convert.ToInt32(amount));
                var newDay = date.Day;
                // Restores a day that AddMonths clamped: 31 January 2020 with month 1 gives 29
                // February, then gains 2 days to reach 2 March.
                if (newDay != day)
                {
                    date = date.AddDays(day - newDay);
                }
                setDateTime(date);
                return;
            }

            setTimeValue(long.MaxValue);
        }
        public double getDate()
        {
            if (!isValid())
            {
                return double.NaN;
            }
            return toLocal(dateValue.Value).Day;
        }
        public void setDate(double date)
        {
            if (!isValid())
            {
                return;
            }

            var localDate = new DateTime(dateValue.Value.Ticks, dateValue.Value.Kind);
            // Moves by the difference from the current local day, so values past the month's end
            // roll forward: day 32 in a 31-day month lands on the 1st of the next month.
            setDateTime(localDate.AddDays(date - getDate()));
        }
        public double getHours()
        {
            if (!isValid())
            {
                return double.NaN;
            }
            return toLocal(dateValue.Value).Hour;
        }
        public void setHours(double hour)
        {
            if (!isValid())
            {
                return;
            }

            var localDate = new DateTime(dateValue.Value.Ticks, dateValue.Value.Kind);
            // Uses the same difference approach: at 10:00, setHours(25) adds 15 hours and lands at
            // 01:00 the next day.
            setDateTime(localDate.AddHours(hour - getHours()));
        }
        public double getMinutes()
        {
            if (!isValid())
            {
                return double.NaN;
            }
            return toLocal(dateValue.Value).Minute;
        }
        public void setMinutes(double minute)
        {
            if (!isValid())
            {
                return;
            }

            var localDate = new DateTime(dateValue.Value.Ticks, dateValue.Value.Kind);
            // Minutes of 60 or more, or below 0, carry into the hours through the added
            // difference.
            setDateTime(localDate.AddMinutes(minute - getMinutes()));
        }
        public double getSeconds()
        {
            if (!isValid())
            {
                return double.NaN;
            }
            return toLocal(dateValue.Value).Second;
        }
        public void setSeconds(double second)
        {
            if (!isValid())
            {
                return;
            }

            var localDate = new DateTime(dateValue.Value.Ticks, dateValue.Value.Kind);
            setDateTime(localDate.AddSeconds(second - getSeconds()));
        }
        public double getMilliseconds()
        {
            if (!isValid())
            {
                return double.NaN;
            }
            return toLocal(dateValue.Value).Millisecond;
        }
        public void setMilliseconds(double millisecond)
        {
            if (!isValid())
            {
                return;
            }

            var localDate = new DateTime(dateValue.Value.Ticks, dateValue.Value.Kind);
            setDateTime(localDate.AddMilliseconds(millisecond - getMilliseconds()));
        }
        public double getDay()
        {
            if (!isValid())
            {
                return double.NaN;
            }
            // DayOfWeek numbering already matches JavaScript, with Sunday as 0 and Saturday as 6.
            return (int)toLocal(dateValue.Value).DayOfWeek;
        }
        public double getTime()
        {
            if (!isValid())
            {
                return double.NaN;
            }
            return timeValue;
        }
        public double valueOf()
        {
            if (!isValid())
            {
                return double.NaN;
            }
            return timeValue;
        }
        /// <summary>
        /// Only valid dates can be equal. An invalid receiver returns false, and an invalid
        /// argument holds a long limit that no valid timeValue can match.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || !this.isValid())
            {
                return false;
            }
            Date objDate = obj as Date;
            if (objDate == null)
            {
                return false;
            }
            return this.timeValue == objDate.timeValue;
        }
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        public override string ToString()
        {
            if (!isValid())
            {
                return "Invalid Date";
            }
            // Converts to local time and formats with DateTime's default ToString through the
            // toString extension.
            return dateValue.Value.ToLocalTime().toString();
        }
        public string ToString(string format)
        {
            DateTime localDate;
            if (!isValid())
            {
                return "Invalid Date";
            }
            else if (format == "U" || format == "u")
            {
                localDate = dateValue.Value.ToUniversalTime();
            }
            else
            {
                var _date = toLocal(dateValue.Value);
                return _date.ToString(format);
            }
            return localDate.ToString(format);
        }
        public DateTime? getLocalDateTime()
        {
            if (!this.isValid())
            {
                return null;
            }
            // Returns the stored DateTime without conversion, so its Kind follows how it was last
            // set.
            return dateValue;
        }
        /// <summary>
        /// True for NaN or anything at or beyond the int limits, including both infinities, so
        /// callers reach Convert.ToInt32 only with values it can convert.
        /// </summary>
        private bool isInvalidNumber(double value)
        {
            if (double.IsNaN(value) ||
                value >= int.MaxValue ||
                value <= int.MinValue
            )
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Valid only when timeValue lies strictly between the long limits and dateValue is set.
        /// </summary>
        private bool isValid()
        {
            if (timeValue > long.MinValue && timeValue < long.MaxValue && dateValue != null)
            {
                return true;
            }
            return false;
        }
        private void setDateTime(DateTime value)
        {
            dateValue = value;
            // Takes UTC ticks minus the epoch ticks and divides into milliseconds; integer
            // division truncates toward zero, dropping sub-millisecond ticks. ToUniversalTime
            // treats Unspecified values as local.
            timeValue = (value.ToUniversalTime().Ticks - epochTicks) / TimeSpan.TicksPerMillisecond;
        }
        private void setTimeValue(long value)
        {
            timeValue = value;
            // Inverse of setDateTime: rebuilds a UTC DateTime from the milliseconds and stores it
            // converted to local time.
            dateValue = new DateTime(timeValue * TimeSpan.TicksPerMillisecond + epochTicks, DateTimeKind.Utc).ToLocalTime();
        }
        private DateTime createLocalDateTime(int year, int month, int day, int hour, int minute, int second, int millisecond)
        {
            return new DateTime(year, month, day, hour, minute, second, millisecond, DateTimeKind.Local);
        }
        private DateTime toLocal(DateTime value)
        {
            return value.ToLocalTime();
        }
        static Date()
        {
            DateTime dt = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            epochTicks = dt.Ticks;
        }
    }

}
