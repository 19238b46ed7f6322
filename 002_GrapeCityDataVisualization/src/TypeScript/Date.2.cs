/*
 * Models a JavaScript-style date by keeping two fields in step. `time` holds whole milliseconds
 * since the Unix epoch in UTC, and `localDateTime` caches the same instant as a DateTime. Every
 * constructor and setter updates both through setDateTime or setTime. Getters read one component
 * from the local-time view. Setters add the difference between the requested and current
 * component, so values that overflow roll into the next unit. Invalid instances return NaN, ignore
 * setters and compare false.
 */
using System;

namespace GrapeCity.DataVisualization.TypeScript {
    public class Date {
        /// <summary>
        /// Builds an instance from the current local time and returns its millisecond count.
        /// </summary>
        public static double now() {
            return new Date(DateTime.Now).time;
        }
        /// <summary>
        /// Tick count of the Unix epoch, set in the static constructor; subtracting it and dividing
        /// by 10,000 ticks per millisecond turns UTC ticks into `time`.
        /// </summary>
        private static readonly long unixEpochTicks;
        /// <summary>
        /// Equality and the ordering operators compare only this field.
        /// </summary>
        private long time;
        private readonly TimeZoneInfo timeZone;
        /// <summary>
        /// Kind is Local after setTime but keeps the caller's Kind after setDateTime, which matters
        /// because ToLocalTime and ToUniversalTime treat each Kind differently.
        /// </summary>
        private DateTime? localDateTime;

        public Date(double year, double month, double day, TimeZoneInfo localTimeZone = null) :
            this(year, month, day, 0, 0, 0, 0, localTimeZone) {
        }

        public Date(double year, double month, double day, double hour, TimeZoneInfo localTimeZone = null) :
            this(year, month, day, hour, 0, 0, 0, localTimeZone) {
        }

        public Date(double year, double month, double day, double hour, double minute, TimeZoneInfo localTimeZone = null) :
            this(year, month, day, hour, minute, 0, 0, localTimeZone) {
        }

        public Date(double year, double month, double day, double hour, double minute, double second, TimeZoneInfo localTimeZone = null) :
             this(year, month, day, hour, minute, second, 0, localTimeZone) {
        }

        /// <summary>
        /// Takes a zero-based month, so month 0 gets 1 added and becomes January. Components are
        /// rounded, not rolled over: a month of 12 becomes 13 and the DateTime constructor throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public Date(
            double year,
            double month,
            double day,
            double hour,
            double minute,
            double second,
            double millisecond,
            TimeZoneInfo localTimeZone = null) {
            timeZone = localTimeZone ?? TimeZoneInfo.Local;
            if (!this.isNotFinite(year) && !this.isNotFinite(month + 1) && !this.isNotFinite(day) && !this.isNotFinite(hour) && !this.isNotFinite(minute) && !this.isNotFinite(second) && !this.isNotFinite(millisecond)) {
                // Convert.ToInt32 rounds ties to even, so a day of 2.5 becomes 2 and 3.5 becomes
                // 4.
                DateTime dateTime = this.createLocalDateTime(Convert.ToInt32(year), Convert.ToInt32(month + 1), Convert.ToInt32(day), Convert.ToInt32(hour), Convert.ToInt32(minute), Convert.ToInt32(second), Convert.ToInt32(millisecond));
                this.setDateTime(dateTime);
            } else {
                // Non-finite input yields the epoch instant, which isValid still accepts.
                this.setTime(0);
            }
        }

        /// <summary>
        /// UTC values are moved to local time before caching; Local and Unspecified values are
        /// cached as given, and setDateTime's ToUniversalTime reads Unspecified as local.
        /// </summary>
        public Date(DateTime dateTime, TimeZoneInfo localTimeZone = null) {
            timeZone = localTimeZone ?? TimeZoneInfo.Local;
            this.setDateTime(dateTime.Kind == DateTimeKind.Utc ? this.toLocal(dateTime) : dateTime);
        }

        /// <summary>
        /// Null, NaN and magnitudes beyond 8.64e15 ms (100,000,000 days) fall back to 0. Values
        /// inside that range but past DateTime's years 1 to 9999 make setTime's DateTime
        /// constructor throw.
        /// </summary>
        public Date(double? jsTime, TimeZoneInfo localTimeZone = null) {
            timeZone = localTimeZone ?? TimeZoneInfo.Local;
            long milliseconds;
            if (jsTime == null) {
                milliseconds = 0;
            } else if (jsTime > 8640000000000000d || double.IsNaN(jsTime.Value)) {
                milliseconds = 0;
            } else if (jsTime < -8640000000000000d) {
                milliseconds = 0;
            } else {
                milliseconds = Convert.ToInt64(jsTime);
            }
            this.setTime(milliseconds);
        }

        public double getFullYear() {
            if (!this.isValid()) {
                return Javascript.NaN;
            }

            DateTime dateTime = this.toLocal(localDateTime.Value);
            return dateTime.Year;
        }

        /// <summary>
        /// Moves by whole years, then restores the original day. For Feb 29 of a leap year set to a
        /// non-leap year, AddYears gives Feb 28, day 28 differs from 29, and AddDays(1) yields Mar
        /// 1. A non-finite year resets to the epoch.
        /// </summary>
        public void setFullYear(double year) {
            if (!this.isValid()) {
                return;
            }

            DateTime dateTime = new DateTime(localDateTime.Value.Ticks, localDateTime.Value.Kind);
            int day = dateTime.Day;
            double yearDelta = year - dateTime.Year;

            if (this.isNotFinite(yearDelta)) {
                this.setTime(0);
                return;
            }
            dateTime = dateTime.AddYears(Convert.ToInt32(yearDelta));

            // In Javascript setting to Feb 29 of a non-leap year causes the date to be set to Mar 1, but .NET clamps it to Feb 28
            int bisectedDay = dateTime.Day;
            if (bisectedDay != day) {
                dateTime = dateTime.AddDays(day - bisectedDay);
            }

            this.setDateTime(dateTime);
        }

        /// <summary>
        /// Zero-based, e.g. 9 for October.
        /// </summary>
        public double getMonth() {
            if (!this.isValid()) {
                return Javascript.NaN;
            }

            DateTime dateTime = this.toLocal(localDateTime.Value);
            return dateTime.Month - 1;
        }

        /// <summary>
        /// Same delta-and-restore scheme as setFullYear. From Jan 31 in a non-leap year,
        /// setMonth(1) gives delta 1, AddMonths clamps to Feb 28, and AddDays(3) lands on Mar 3.
        /// From January, 12 moves to January of the next year.
        /// </summary>
        public void setMonth(double month) {
            if (!this.isValid()) {
                return;
            }

            DateTime dateTime = new DateTime(localDateTime.Value.Ticks, localDateTime.Value.Kind);
            int day = dateTime.Day;

            double monthDelta = month - (dateTime.Month - 1);
            if (this.isNotFinite(monthDelta)) {
                this.setTime(0);
                return;
            }
            dateTime = dateTime.AddMonths(Convert.ToInt32(monthDelta));

            int newDay = dateTime.Day;
            if (newDay != day) {
                dateTime = dateTime.AddDays(day - newDay);
            }

            this.setDateTime(dateTime);
        }

        public double getDate() {
            if (!this.isValid()) {
                return Javascript.NaN;
            }

            DateTime dateTime = this.toLocal(localDateTime.Value);
            return dateTime.Day;
        }

        /// <summary>
        /// Adds the gap between the requested and current day, so setDate(0) on the 15th subtracts
        /// 15 days and lands on the previous month's last day.
        /// </summary>
        public void setDate(double date) {
            if (!this.isValid()) {
                return;
            }

            DateTime date2 = new DateTime(localDateTime.Value.Ticks, localDateTime.Value.Kind);
            this.setDateTime(date2.AddDays(date - getDate()));
        }

        public double getHours() {
            if (!this.isValid()) {
                return Javascript.NaN;
            }

            DateTime dateTime = this.toLocal(localDateTime.Value);
            return dateTime.Hour;
        }

        /// <summary>
        /// setHours(25) at 10:00 adds 15 hours and gives 01:00 the next day; negative hours move
        /// into the previous day.
        /// </summary>
        public void setHours(double hour) {
            if (!this.isValid()) {
                return;
            }

            DateTime date = new DateTime(localDateTime.Value.Ticks, localDateTime.Value.Kind);
            this.setDateTime(date.AddHours(hour - getHours()));
        }

        public double getMinutes() {
            if (!this.isValid()) {
                return Javascript.NaN;
            }

            DateTime dateTime = this.toLocal(localDateTime.Value);
            return dateTime.Minute;
        }

        /// <summary>
        /// setMinutes(60) at 12:30 adds 30 minutes and lands on 13:00.
        /// </summary>
        public void setMinutes(double minute) {
            if (!this.isValid()) {
                return;
            }

            DateTime date = new DateTime(localDateTime.Value.Ticks, localDateTime.Value.Kind);
            this.setDateTime(date.AddMinutes(minute - getMinutes()));
        }

        public double getSeconds() {
            if (!this.isValid()) {
                return Javascript.NaN;
            }

            DateTime dateTime = this.toLocal(localDateTime.Value);
            return dateTime.Second;
        }

        /// <summary>
        /// setSeconds(61) at second 20 adds 41 seconds, one second into the next minute.
        /// </summary>
        public void setSeconds(double second) {
            if (!this.isValid()) {
                return;
            }

            DateTime date = new DateTime(localDateTime.Value.Ticks, localDateTime.Value.Kind);
            this.setDateTime(date.AddSeconds(second - getSeconds()));
        }

        public double getMilliseconds() {
            if (!this.isValid()) {
                return Javascript.NaN;
            }

            DateTime dateTime = this.toLocal(localDateTime.Value);
            return dateTime.Millisecond;
        }

        public void setMilliseconds(double millisecond) {
            if (!this.isValid()) {
                return;
            }

            DateTime date = new DateTime(localDateTime.Value.Ticks, localDateTime.Value.Kind);
            this.setDateTime(date.AddMilliseconds(millisecond - getMilliseconds()));
        }

        /// <summary>
        /// DayOfWeek numbers Sunday as 0 through Saturday as 6.
        /// </summary>
        public double getDay() {
            if (!this.isValid()) {
                return Javascript.NaN;
            }

            DateTime dateTime = this.toLocal(localDateTime.Value);
            return (int)dateTime.DayOfWeek;
        }

        public double getTime() {
            if (!this.isValid()) {
                return Javascript.NaN;
            }

            return this.time;
        }

        public double valueOf() {
            if (!this.isValid()) {
                return Javascript.NaN;
            }
            return this.time;
        }

        private bool isNotFinite(double value) {
            return double.IsNaN(value) || double.IsPositiveInfinity(value) || double.IsNegativeInfinity(value);
        }

        /// <summary>
        /// Dates in different zones at the same instant are equal. This instance's validity is
        /// checked, the other's is not.
        /// </summary>
        public override bool Equals(object obj) {
            if (obj == null || !this.isValid()) {
                return false;
            }
            Date date = obj as Date;
            return date != null && this.time == date.time;
        }

        /// <summary>
        /// Bounds are strict, so exactly ±8.64e15 ms is invalid.
        /// </summary>
        private bool isValid() {
            return time < 8640000000000000L
                   && time > -8640000000000000L
                   && localDateTime != null;
        }

        public override int GetHashCode() {
            return base.GetHashCode();
        }

        /// <summary>
        /// Integer division truncates toward zero and drops sub-millisecond ticks. One second after
        /// the epoch is 10,000,000 ticks past it and gives 1000.
        /// </summary>
        private void setDateTime(DateTime dateTime) {
            localDateTime = dateTime;
            time = (dateTime.ToUniversalTime().Ticks - unixEpochTicks) / 10000;
        }

        /// <summary>
        /// Milliseconds times 10,000 plus the epoch ticks give a UTC DateTime, which is cached in
        /// local time.
        /// </summary>
        private void setTime(long milliseconds) {
            time = milliseconds;
            localDateTime = new DateTime(time * 10000 + unixEpochTicks, DateTimeKind.Utc).ToLocalTime();
        }

        /// <summary>
        /// Marks the components as local wall-clock time, so setDateTime converts them to UTC
        /// through the system zone.
        /// </summary>
        private DateTime createLocalDateTime(int year, int month, int day, int hour, int minute, int second, int millisecond) {
            return new DateTime(year, month, day, hour, minute, second, millisecond, DateTimeKind.Local);
        }

        public override string ToString() {
            if (!this.isValid()) {
                return "Invalid Date";
            }
            return localDateTime.Value.ToLocalTime().toString();
        }

        /// <summary>
        /// The u and U patterns print universal time, so the value is moved to UTC first; other
        /// formats use the local view.
        /// </summary>
        public string ToString(string format) {
            if (!this.isValid()) {
                return "Invalid Date";
            }
            if (format == "u" || format == "U") {
                var d = localDateTime.Value.ToUniversalTime();
                return d.ToString(format);
            }
            DateTime dateTime = this.toLocal(localDateTime.Value);
            return dateTime.ToString(format);
        }

        /// <summary>
        /// Returns a Local value unchanged, converts a Utc one and treats an Unspecified one as
        /// UTC.
        /// </summary>
        private DateTime toLocal(DateTime dateTime) {
            return dateTime.ToLocalTime();
        }

        public DateTime? getLocalDateTime() {
            if (!this.isValid()) {
                return null;
            }
            return localDateTime;
        }

        static Date() {
            DateTime epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            unixEpochTicks = epoch.Ticks;
        }

        /// <summary>
        /// An invalid operand makes every ordering operator return false, so a &lt; b and a &gt;= b
        /// can both be false. Both operands must be non-null.
        /// </summary>
        public static bool operator <(Date date1, Date date2) {
            if (!date1.isValid() || !date2.isValid()) {
                return false;
            }
            return date1.time < date2.time;
        }

        public static bool operator >(Date date1, Date date2) {
            if (!date1.isValid() || !date2.isValid()) {
                return false;
            }
            return date1.time > date2.time;
        }

        public static bool operator <=(Date date1, Date date2) {
            if (!date1.isValid() || !date2.isValid()) {
                return false;
            }
            return date1.time <= date2.time;
        }

        public static bool operator >=(Date date1, Date date2) {
            if (!date1.isValid() || !date2.isValid()) {
                return false;
            }
            return date1.time >= date2.time;
        }
    }
}
