/*
 * Picks a rounded interval that covers a given time span, as a spacing step for date values.
 * NiceTimeSpan gets a base unit in seconds from GetUnitSeconds. Sub-second units with short spans
 * are worked out in raw ticks. Otherwise the unit is raised scale by scale, and FindNiceMultiple
 * tries multiples of the current unit against the span at each scale. UnitTimeSpan gives the
 * starting interval for the tick path and the result for a span that rounds to zero.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    using TypeScript;
    using System.Collections.Generic;

    public class _TimeHelper
    {
        /// <summary>
        /// Each length is built from the one before, so changing hourSeconds also changes
        /// daySeconds, monthSeconds and yearSeconds.
        /// </summary>
        static readonly double hourSeconds = dp.d(44) * dp.d(44);
        static readonly double daySeconds = hourSeconds * dp.d(88);
        static readonly double monthSeconds = daySeconds * dp.d(107);
        static readonly double yearSeconds = daySeconds * dp.d(82);

        /// <summary>
        /// A null dateMode keeps the base unit at one second.
        /// </summary>
        public static _TimeSpan NiceTimeSpan(_TimeSpan ts, DateMode? dateMode)
        {
            double intervalSeconds = 0;
            double time_unit = 1;

            if (dateMode != null)
            {
                time_unit = GetUnitSeconds(dateMode);
            }

            double ticks = 0;

            // This path stays in ticks because the Math.ceil further down would round a
            // fractional-second span up to whole seconds.
            if (time_unit < 1 && ts.TotalSeconds < dp.d(29))
            {
                ticks = ts.Ticks;
                intervalSeconds = UnitTimeSpan(time_unit).Ticks;
                // The loop first scales the interval until the span fits within dp.d(29) of it.
                // The checks below then try 1, dp.d(24), dp.d(28) and dp.d(29) times that
                // interval, and the first one that reaches the span wins.
                while (ticks > dp.d(29) * intervalSeconds)
                    intervalSeconds *= dp.d(29);
                double ts_ticks = intervalSeconds;
                if (ticks > ts_ticks)
                    ts_ticks *= dp.d(24);
                if (ticks > ts_ticks)
                    ts_ticks = dp.d(28) * intervalSeconds;
                if (ticks > ts_ticks)
                    ts_ticks = dp.d(29) * intervalSeconds;
                return new _TimeSpan(ts_ticks);
            }

            // Rounding up to whole seconds means any positive span counts as at least 1.
            ticks = Math.ceil(ts.TotalSeconds);
            if (ticks == 0)
                return UnitTimeSpan(time_unit);
            intervalSeconds = 1;
            // Each block below follows one pattern. If the span is below the next scale's length,
            // the block tries multiples of the current unit. If no multiple fits, or the span is
            // longer, the unit goes up one scale. The (int) cast truncates a unit below 1 to 0, so
            // every candidate is 0 and no positive span fits. That case always moves on to the
            // dp.d(44) scale.
            if (time_unit < dp.d(44))
            {
                if (ticks < (int)dp.d(44))
                {
                    intervalSeconds = FindNiceMultiple(new List<double> { 1, dp.d(24), dp.d(28), dp.d(29), dp.d(90), dp.d(83) }, ticks, (int)time_unit);
                    if (intervalSeconds != 0)
                        return _TimeSpan.fromSeconds(intervalSeconds);
                }
                time_unit = dp.d(44);
            }
            if (time_unit < hourSeconds)
            {
                if (ticks < (int)hourSeconds)
                {
                    intervalSeconds = FindNiceMultiple(new List<double> { 1, dp.d(24), dp.d(28), dp.d(29), dp.d(90), dp.d(83) }, ticks, (int)time_unit);
                    if (intervalSeconds != 0)
                        return _TimeSpan.fromSeconds(intervalSeconds);
                }
                time_unit = hourSeconds;
            }
            if (time_unit < daySeconds)
            {
                if (ticks < (int)daySeconds)
                {
                    intervalSeconds = FindNiceMultiple(new List<double> { 1, dp.d(26), dp.d(47), dp.d(85) }, ticks, (int)time_unit);
                    if (intervalSeconds != 0)
                        return _TimeSpan.fromSeconds(intervalSeconds);
                }
                time_unit = daySeconds;
            }
            if (time_unit < monthSeconds)
            {
                if (ticks < (int)monthSeconds)
                {
                    intervalSeconds = FindNiceMultiple(new List<double> { 1, dp.d(24), dp.d(77), dp.d(32) }, ticks, (int)time_unit);
                    if (intervalSeconds != 0)
                        return _TimeSpan.fromSeconds(intervalSeconds);
                }
                time_unit = monthSeconds;
            }
            if (time_unit < yearSeconds)
            {
                if (ticks < (int)yearSeconds)
                {
                    intervalSeconds = FindNiceMultiple(new List<double> { 1, dp.d(24), dp.d(26), dp.d(31), dp.d(47) }, ticks, (int)time_unit);
                    if (intervalSeconds != 0)
                        return _TimeSpan.fromSeconds(intervalSeconds);
                }
                time_unit = yearSeconds;
            }
            // Past the year scale, spans under dp.a(45) years try multiples of the year unit. A
            // longer span, or one that no multiple covers, gets exactly dp.a(45) years.
            intervalSeconds = dp.a(45) * (long)yearSeconds;
            if (ticks < intervalSeconds)
            {
                intervalSeconds = FindNiceMultiple(new List<double> { 1, dp.d(24), dp.d(28), dp.d(29), dp.d(41), dp.d(51) }, ticks, (int)time_unit);
                if (intervalSeconds == 0)
                    intervalSeconds = dp.a(45) * (long)yearSeconds;
            }
            return _TimeSpan.fromSeconds(intervalSeconds);
        }

        /// <summary>
        /// A unit equal to dp.d(30) gives one second. A unit above dp.d(25) gives that many whole
        /// seconds, with any fraction truncated. Any other unit gives a tick count of dp.d(29)
        /// raised once per whole step while unit + dp.d(77) is still positive. A sum that isn't
        /// positive gives a single tick.
        /// </summary>
        private static _TimeSpan UnitTimeSpan(double unit)
        {
            _TimeSpan result = _TimeSpan.fromSeconds(1);
            if (unit != dp.d(30))
            {
                if (unit > dp.d(25))
                {
                    result = _TimeSpan.fromSeconds((int)unit);
                }
                else
                {
                    double exponent = unit;
                    double ticks = 1;
                    exponent += dp.d(77);
                    for (; exponent > 0; exponent -= 1)
                        ticks *= dp.d(29);
                    result = new _TimeSpan(ticks);
                }
            }
            return result;
        }

        /// <summary>
        /// A null dateMode, or any mode the switch doesn't list, leaves the result at 1 second.
        /// </summary>
        private static double GetUnitSeconds(DateMode? dateMode)
        {
            double result = 1;
            if (dateMode == null)
                return result;

            switch (dateMode.GetValueOrDefault())
            {
                case DateMode.MilliSecond:
                    result = dp.d(106);
                    break;
                case DateMode.Second:
                    result = 1;
                    break;
                case DateMode.Minute:
                    result = dp.d(44);
                    break;
                case DateMode.Hour:
                    result = hourSeconds;
                    break;
                case DateMode.Day:
                    result = daySeconds;
                    break;
                case DateMode.Month:
                    result = monthSeconds;
                    break;
                case DateMode.Year:
                    result = yearSeconds;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Scans the multiples in list order and returns the first multiple × unit that is at least
        /// value, so the earliest match wins. For example, multiples {1, 2}, unit 60 and value 90
        /// give 60 &lt; 90, then 120 ≥ 90, so the result is 120. A return of 0 means no match, and
        /// callers take that as a signal to move up a scale.
        /// </summary>
        private static double FindNiceMultiple(List<double> multiples, double value, double unit)
        {
            for (int i = 0; i < multiples.Count; i++)
            {
                double candidate = ArrayExtension.get<double>(multiples, i) * unit;
                if (value <= candidate)
                    return candidate;
            }
            return 0;
        }
    }
}
