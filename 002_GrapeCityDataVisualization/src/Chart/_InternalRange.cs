/*
 * Picks a readable axis tick interval for a time span. NiceTimeSpan first turns the optional date
 * mode into a base tick size in seconds. Very short spans are then rounded on the _TimeSpan tick
 * scale. Other spans go up a ladder of unit levels, and each level tries multipliers of the
 * current tick size through GetNiceTicks. When a level finds nothing, the tick size is raised to
 * that level's unit before the next is tried. Above the year level a fixed cap applies.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using ds = dp;
using dt = dq;

namespace GrapeCity.DataVisualization.Chart
{
    public class _TimeHelper
    {
        /// <summary>
        /// These are int products evaluated in declaration order; Day, Month and Year read the
        /// fields above them, so reordering them would read zero.
        /// </summary>
        private static readonly int Hour = ds.a(129) * ds.a(129);
        private static readonly int Day = Hour * ds.a(52);
        private static readonly int Month = Day * ds.a(131);
        private static readonly int Year = Day * ds.a(132);

        #region NiceTimeSpan
        public static _TimeSpan NiceTimeSpan(_TimeSpan ts, DateMode? dateMode)
        {
            double minTickSpan = 0;

            // Without a date mode the base tick size stays at ds.d(1).
            double tickSize = ds.d(1);
            if (dateMode != null)
            {
                tickSize = GetIntervalTickTime(dateMode);
            }

            double ticks = ds.d(0);
            // Sub-unit branch: works on ts.Ticks rather than seconds and multiplies the base span
            // by ds.d(29) until ticks fits within ds.d(29) spans.
            if ((ts.TotalSeconds < ds.d(29)) && (tickSize < ds.d(1)))
            {
                minTickSpan = GetNiceTimeSpan(tickSize).Ticks;
                ticks = ts.Ticks;
                while (ticks > ds.d(29) * minTickSpan)
                {
                    minTickSpan *= ds.d(29);
                }
                // Tries min, then min·ds.d(24), ds.d(28)·min and ds.d(29)·min, moving on while
                // ticks still exceeds the candidate; the last candidate is returned even if ticks
                // exceeds it.
                double niceTickSpan = minTickSpan;
                if (ticks > niceTickSpan)
                {
                    niceTickSpan *= ds.d(24);
                }
                if (ticks > niceTickSpan)
                {
                    niceTickSpan = ds.d(28) * minTickSpan;
                }
                if (ticks > niceTickSpan)
                {
                    niceTickSpan = ds.d(29) * minTickSpan;
                }
                return new _TimeSpan(niceTickSpan);
            }

            // From here ticks holds whole seconds, rounded up, so any fraction counts as a full
            // second.
            ticks = GrapeCity.DataVisualization.TypeScript.Math.ceil(ts.TotalSeconds);

            // A zero span cannot pick a multiplier, so the base tick span for the mode is returned
            // directly.
            if ((ticks == ds.d(0)))
            {
                return GetNiceTimeSpan(tickSize);
            }

            minTickSpan = ds.d(1);
            // Each level runs only while tickSize is below that level's unit. A level that finds
            // no candidate raises tickSize to its unit, so later levels multiply larger units.
            if ((tickSize < ds.a(129)))
            {
                if ((ticks < ds.a(129)))
                {
                    minTickSpan = GetNiceTicks(new List<double>
                    {
                        ds.d(1),
                        ds.d(24),
                        ds.d(28),
                        ds.d(29),
                        ds.d(89),
                        ds.d(82),
                    }, ticks, (int)tickSize);
                    if ((minTickSpan != ds.d(0)))
                    {
                        return _TimeSpan.fromSeconds(minTickSpan);
                    }
                }
                tickSize = ds.a(129);
            }

            // Example: with tickSize t and multipliers m1…mk, the result is the first mi·t not
            // less than ticks; if every mi·t is smaller, GetNiceTicks gives ds.d(0) and the next
            // level is tried.
            if ((tickSize < Hour))
            {
                if ((ticks < Hour))
                {
                    var niceTicks = new List<double> {
                        ds.d(1),
                        ds.d(24),
                        ds.d(28),
                        ds.d(29),
                        ds.d(89),
                        ds.d(82)
                    };
                    minTickSpan = GetNiceTicks(niceTicks, ticks, (int)tickSize);
                    if ((minTickSpan != ds.d(0)))
                    {
                        return _TimeSpan.fromSeconds(minTickSpan);
                    }
                }
                tickSize = Hour;
            }

            if ((tickSize < Day))
            {
                if ((ticks < Day))
                {
                    minTickSpan = GetNiceTicks(new List<double> {
                        ds.d(1),
                        ds.d(26),
                        ds.d(49),
                        ds.d(84),
                    }, ticks, (int)tickSize);
                    if ((minTickSpan != ds.d(0)))
                    {
                        return _TimeSpan.fromSeconds(minTickSpan);
                    }
                }
                tickSize = Day;
            }

            if ((tickSize < Month))
            {
                if ((ticks < Month))
                {
                    minTickSpan = GetNiceTicks(new List<double> {
                        ds.d(1),
                        ds.d(24),
                        ds.d(76),
                        ds.d(33),
                    }, ticks, (int)tickSize);
                    if ((minTickSpan != ds.d(0)))
                    {
                        return _TimeSpan.fromSeconds(minTickSpan);
                    }
                }
                tickSize = Month;
            }

            if ((tickSize < Year))
            {
                if ((ticks < Year))
                {
                    minTickSpan = GetNiceTicks(new List<double>
                    {
                        ds.d(1),
                        ds.d(24),
                        ds.d(26),
                        ds.d(32),
                        ds.d(49),
                    }, ticks, (int)tickSize);
                    if ((minTickSpan != ds.d(0)))
                    {
                        return _TimeSpan.fromSeconds(minTickSpan);
                    }
                }
                tickSize = Year;
            }
            // The cap is computed in long so the product with Year does not overflow int.
            minTickSpan = (long)ds.a(45) * (long)Year;
            if ((ticks < minTickSpan))
            {
                minTickSpan = GetNiceTicks(new List<double>
                {
                    ds.d(1),
                    ds.d(24),
                    ds.d(28),
                    ds.d(29),
                    ds.d(46),
                    ds.d(47),
                }, ticks, (int)tickSize);
                // When no multiplier covers ticks, the result falls back to the cap; a span at or
                // above the cap skips the search and also returns the cap.
                if ((minTickSpan == ds.d(0)))
                {
                    minTickSpan = (long)ds.a(45) * (long)Year;
                }
            }
            return _TimeSpan.fromSeconds(minTickSpan);
        }

        /// <summary>
        /// Returns one second when tickSpan equals ds.d(31). Above ds.d(25) it returns seconds
        /// truncated by the int cast. Otherwise it builds a _TimeSpan from a power of ds.d(29).
        /// </summary>
        private static _TimeSpan GetNiceTimeSpan(double tickSpan)
        {
            double timeSpan = ds.d(0);
            var returnTimeSpan = _TimeSpan.fromSeconds(ds.d(1));
            if ((tickSpan != ds.d(31)))
            {
                if ((tickSpan > ds.d(25)))
                {
                    returnTimeSpan = _TimeSpan.fromSeconds((int)tickSpan);
                }
                else
                {
                    // The loop multiplies by ds.d(29) once for each ds.d(1) step while exponent is
                    // above ds.d(0); if exponent starts at or below ds.d(0), the result stays
                    // ds.d(1).
                    double exponent = tickSpan;
                    timeSpan = ds.d(1);
                    exponent += ds.d(76);
                    while (exponent > ds.d(0))
                    {
                        timeSpan *= ds.d(29);
                        exponent -= ds.d(1);
                    }
                    returnTimeSpan = new _TimeSpan(timeSpan);
                }
            }
            return returnTimeSpan;
        }

        /// <summary>
        /// Modes not listed in the switch keep the default ds.d(1), the same as a null mode.
        /// </summary>
        private static double GetIntervalTickTime(DateMode? dateMode)
        {
            double intervalTickTime = ds.d(1);

            if (dateMode == null)
            {
                return intervalTickTime;
            }
            switch (dateMode)
            {
                case DateMode.MilliSecond:
                    intervalTickTime = ds.a(130);
                    break;
                case DateMode.Second:
                    intervalTickTime = ds.d(1);
                    break;
                case DateMode.Minute:
                    intervalTickTime = ds.a(129);
                    break;
                case DateMode.Hour:
                    intervalTickTime = Hour;
                    break;
                case DateMode.Day:
                    intervalTickTime = Day;
                    break;
                case DateMode.Month:
                    intervalTickTime = Month;
                    break;
                case DateMode.Year:
                    intervalTickTime = Year;
                    break;
            }
            return intervalTickTime;
        }
        #endregion

        /// <summary>
        /// Scans in list order and returns the first niceTicks[i]·tickSpan not less than ticks, so
        /// the list order decides which candidate wins. Callers pass tickSpan through an int cast,
        /// which drops any fraction.
        /// </summary>
        private static double GetNiceTicks(List<double> niceTicks, double ticks, double tickSpan)
        {
            for (int i = ds.a(0); i < niceTicks.Count; i += ds.a(1))
            {
                double niceTick = GrapeCity.DataVisualization.TypeScript.ArrayExtension.@get(niceTicks, i) * tickSpan;
                if ((ticks <= niceTick))
                {
                    return niceTick;
                }
            }
            // ds.d(0) means no candidate fit, including for an empty list; callers test for this
            // value before using the result.
            return ds.d(0);
        }
    }
}
