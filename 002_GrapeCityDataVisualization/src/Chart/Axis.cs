/*
 * Computes value ranges and tick positions for time axes, and builds linear axis scales from axis
 * options. The time policy turns nullable bounds into a domain, lets custom bounds override it,
 * and widens it to include an origin. It lists tick values by stepping a calendar date from min to
 * max at the chosen granularity. The linear builder reads the numeric min and max from the options
 * and passes them, with the actual-bound flags and the policy, to a new linear scale.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;
namespace GrapeCity.DataVisualization.Chart
{
    public class _BaseTimeAxisScalePolicy : ITimeAxisScalePolicy
    {
        /// <summary>
        /// A missing bound becomes 0, so calling with both null yields a 0..0 domain.
        /// </summary>
        public IDataDomain calculateMinMax(double? min, double? max)
        {
            var newMin = min ?? 0;
            var newMax = max ?? 0;
            return new _DataDomain(newMin, newMax);
        }

        /// <summary>
        /// Starts from calculateMinMax and replaces each end only when its custom value is given,
        /// so passing only customMin keeps the data max.
        /// </summary>
        public IDataDomain calculateCustomMinMax(double? min, double? max, double? customMin, double? customMax)
        {
            var domain = this.calculateMinMax(min, max);
            if (customMin != null)
            {
                domain._min = customMin;
            }
            if (customMax != null)
            {
                domain._max = customMax;
            }
            return domain;
        }

        /// <summary>
        /// A NaN origin leaves the range unchanged; otherwise the range grows to include the
        /// origin, e.g. min 5, max 10, origin 0 gives 0..10.
        /// </summary>
        public IDataDomain adjustMinMaxByOrigin(double min, double max, double origin)
        {
            if (!Functions.isNaN(origin))
            {
                if (origin < min)
                    min = origin;
                if (origin > max)
                    max = origin;
            }
            return new _DataDomain(min, max);
        }

        public List<double> calculateTicks(double min, double max, double unit, DateMode? dateMode, double? avaiableMaxTickCount = null)
        {
            var dateMin = new Date(min);
            var dateMax = new Date(max);
            // The span holds 0.5*unit scaled by 10000 ticks, and each count below is this span
            // rounded in one calendar unit; e.g. unit 4 gives 20000 ticks and a millisecondCount
            // of 2.
            var diff = new _TimeSpan(0.5 * unit * 10000);
            var dayCount = Math.round(diff.TotalDays);
            var weekCount = Math.round(diff.TotalDays / 7);
            var monthCount = Math.round(diff.TotalDays / 30);
            var yearCount = Math.round(diff.TotalDays / 365);
            var hourCount = Math.round(diff.TotalSeconds / 3600);
            var minuteCount = Math.round(diff.TotalSeconds / 60);
            var secondCount = Math.round(diff.TotalSeconds);
            var millisecondCount = Math.round(diff.Ticks / 10000.0);

            var ticks = new List<double>();
            // Walks from dateMin while the date is not past dateMax, recording each date before
            // advancing it in place through next. It stops early once the list holds more than
            // avaiableMaxTickCount values.
            void forEachDate(System.Action<Date> next)
            {
                var date = dateMin;
                while (date <= dateMax)
                {
                    ticks.Add(date.valueOf());
                    if (avaiableMaxTickCount != null && ticks.Count > avaiableMaxTickCount)
                    {
                        break;
                    }
                    next(date);
                }
            }

            //如果明确指定了当前的时间粒度
            if (dateMode != null)
            {
                // Each case falls back to a step of 1 when its rounded count is zero or negative,
                // so the walk always moves forward.
                switch (dateMode)
                {
                    case DateMode.Year:
                        forEachDate(date =>
                        {
                            date.setFullYear(date.getFullYear() + (yearCount <= 0 ? 1 : yearCount));
                        });
                        break;
                    case DateMode.Month:
                        forEachDate(date =>
                        {
                            // The step is tried on a copy first. If the expected month number
                            // comes out (modulo 12, to cover the wrap past December) and date is
                            // not already the last day of its month, the plain month step is used.
                            var dbDate = new Date(date.valueOf());
                            dbDate.setMonth(date.getMonth() + (monthCount <= 0 ? 1 : monthCount));
                            if (dbDate.getMonth() == (date.getMonth() + (monthCount <= 0 ? 1 : monthCount)) % 12)
                            {
                                if (!_DateUtility._isMonthLastDay(date))
                                {
                                    date.setMonth(date.getMonth() + (monthCount <= 0 ? 1 : monthCount));
                                    return;
                                }
                            }

                            // Otherwise the date goes to day 1, moves one month past the target,
                            // then to day 0, which lands on the target month's last day. For
                            // example, Jan 31 stepping one month ends on February's last day
                            // instead of spilling into March, and a month-end date keeps landing
                            // on month ends.
                            date.setDate(1);
                            date.setMonth(date.getMonth() + (monthCount <= 0 ? 1 : monthCount) + 1);
                            date.setDate(0);
                        });
                        break;
                    case DateMode.Week:
                        forEachDate(date =>
                        {
                            date.setDate(date.getDate() + ((weekCount <= 0 ? 1 : weekCount) * 7));
                        });
                        break;
                    case DateMode.Day:
                        forEachDate(date => date.setDate(date.getDate() + (dayCount <= 0 ? 1 : dayCount)));
                        break;
                    case DateMode.Hour:
                        forEachDate(date => date.setHours(date.getHours() + (hourCount <= 0 ? 1 : hourCount)));
                        break;
                    case DateMode.Minute:
                        forEachDate(date => date.setMinutes(date.getMinutes() + (minuteCount <= 0 ? 1 : minuteCount)));
                        break;
                    case DateMode.Second:
                        forEachDate(date => date.setSeconds(date.getSeconds() + (secondCount <= 0 ? 1 : secondCount)));
                        break;
                    case DateMode.MilliSecond:
                        forEachDate(date => date.setMilliseconds(date.getMilliseconds() + (millisecondCount <= 0 ? 1 : millisecondCount)));
                        break;
                    // An unlisted mode adds no ticks, and neither does a null dateMode, which
                    // skips the switch.
                    default:
                        break;
                }
            }

            // A list that went over the limit is rejected as a whole; e.g. with a limit of 5, a
            // sixth tick makes the result null rather than a truncated list.
            if (avaiableMaxTickCount == null || ticks.Count <= avaiableMaxTickCount)
            {
                return ticks;
            }

            return null;
        }

        public IDataDomain calculateValueRange(double min, double max)
        {
            return new _DataDomain(min, max);
        }

        /// <summary>
        /// Only the name ITimeAxisScalePolicy resolves to this object, and any other name gives
        /// null; subclasses can override this to answer more names.
        /// </summary>
        public virtual IQueryInterface queryInterface(string name)
        {
            if (name == "ITimeAxisScalePolicy")
                return this;
            return null;
        }
    }

    public class _LinearAxisScaleBuilder : IAxisScaleBuilder
    {
        public static readonly _LinearAxisScaleBuilder defaultLinearAxisScaleBuilder = new _LinearAxisScaleBuilder();

        public IAxisScale build(IAxisOption option, ITickValueModelBuilder majorTickValueModelBuilder, IAxisScalePolicy axisScalePolicy = null, AxisScaleChangeCallback dataTicksChangeCallBack = null)
        {
            // The useActual flags count only when they are explicitly true. A policy that is not
            // an ILinearAxisScalePolicy arrives at the scale as null.
            return new _LinearAxisScale(minValue(option), maxValue(option), option.useActualMin == true, option.useActualMax == true, axisScalePolicy as ILinearAxisScalePolicy, majorTickValueModelBuilder);
        }

        /// <summary>
        /// A bound is taken only when its type is Number or unset; any other type, or a missing
        /// option, leaves it null.
        /// </summary>
        double? minValue(IAxisOption option)
        {
            double? v = null;
            if (option.min != null && (option.min.type == ValueOptionType.Number || option.min.type == null))
            {
                v = option.min.value;
            }
            return v;
        }
        /// <summary>
        /// Applies the same rule as minValue to the upper bound.
        /// </summary>
        double? maxValue(IAxisOption option)
        {
            double? v = null;
            if (option.max != null && (option.max.type == ValueOptionType.Number || option.max.type == null))
            {
                v = option.max.value;
            }
            return v;
        }
    }
}
