/*
 * A date axis scale whose values are millisecond timestamps. It also records the units that ticks
 * and truncation use. Changing the base, major or minor date mode or the tick number marks the
 * scale dirty, and _getActualValue and _getBaseValue call _refresh before reading results. During
 * calculation the actual date mode is resolved from the base mode, with Day as the default. The
 * domain bounds are then fixed up, passed through the policy and truncated to that mode. Major and
 * minor units come from user units or from automatic rules, and the injected policy turns them
 * into tick lists, with automatic units as a fallback whenever the policy returns null.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using System.Collections.Generic;
    using GrapeCity.DataVisualization.Options;
    using GrapeCity.DataVisualization.TypeScript;

    public partial class _TimeAxisScale : _PaddingAxisScale, ITimeAxisScale
    {
        private const double MillisecondsPerSecond = 1000;

        private const double SecondsPerMinute = 60;

        private const double SecondsPerHour = 3600;

        private const double HoursPerDay = 24;

        private const double DaysPerWeek = 7;

        /// <summary>
        /// Every date mode has a fixed length in toMilliseconds: a month is always 30 days and a
        /// year 365, so unit sizes ignore real calendar month and year lengths.
        /// </summary>
        private const double DaysPerMonth = 30;

        private const double DaysPerYear = 365;

        /// <summary>
        /// Scales milliseconds to and from _TimeSpan ticks in calculateMajorUnit.
        /// </summary>
        private const double TicksPerMillisecond = 10000;

        /// <summary>
        /// Also serves as the upper limit on the tick count that calculateMajorUnit works with.
        /// </summary>
        private const double DefaultTickNumber = 5;

        /// <summary>
        /// Divisor that derives the automatic minor unit from the major unit.
        /// </summary>
        private const double MinorUnitsPerMajorUnit = 24;

        /// <summary>
        /// Caps passed to the policy's calculateTicks on the first attempt; a null result triggers
        /// the automatic-unit retry in _calculate.
        /// </summary>
        private const double MaxMajorTickCount = 1000;

        private const double MaxMinorTickCount = 10000;

        /// <summary>
        /// Given by the constructor and handed unchanged to the policy's calculateCustomMinMax on
        /// every domain calculation.
        /// </summary>
        private readonly double? _userMin;

        private readonly double? _userMax;

        private DateMode? _baseDateMode = default(DateMode?);

        private DateMode? _majorDateMode = default(DateMode?);

        private DateMode? _minorDateMode = default(DateMode?);

        /// <summary>
        /// Set only by the constructor and _setTickNumber, both of which store DefaultTickNumber
        /// instead of null, so calculateMajorUnit can read .Value.
        /// </summary>
        private double? _tickNumber;

        /// <summary>
        /// Resolved mode used for truncation and as the lower limit on major date modes; _calculate
        /// sets it, and its setter does not mark the scale dirty.
        /// </summary>
        private DateMode? _actualDateMode = default(DateMode?);

        protected readonly ITimeAxisScalePolicy _policy;

        public override ValueScaleType type
        {
            get
            {
                return ValueScaleType.Date;
            }
        }

        public DateMode? _getBaseDateMode()
        {
            return this._baseDateMode;
        }

        /// <summary>
        /// Like the major and minor setters, an equal value returns early, so only a real change
        /// reaches the hook that marks the scale dirty.
        /// </summary>
        public void _setBaseDateMode(DateMode? value)
        {
            if (this._baseDateMode == value)
            {
                return ;
            }

            this._baseDateMode = value;
            _onBaseDateModeChanged();
        }

        public DateMode? _getMajorDateMode()
        {
            return this._majorDateMode;
        }

        public void _setMajorDateMode(DateMode? value)
        {
            if (this._majorDateMode == value)
            {
                return ;
            }

            this._majorDateMode = value;
            _onMajorDateModeChanged();
        }

        public DateMode? _getMinorDateMode()
        {
            return this._minorDateMode;
        }

        public void _setMinorDateMode(DateMode? value)
        {
            if (this._minorDateMode == value)
            {
                return ;
            }

            this._minorDateMode = value;
            _onMinorDateModeChanged();
        }

        public _TimeAxisScale(double? minValue, double? maxValue, ITimeAxisScalePolicy policy, ITickValueModelBuilder majorTickValueModelBuilder)
            : base(majorTickValueModelBuilder)
        {
            this._userMin = minValue;
            this._userMax = maxValue;
            this._policy = policy;
            this._tickNumber = DefaultTickNumber;
        }

        protected void _onBaseDateModeChanged()
        {
            _dirty();
        }

        protected void _onMajorDateModeChanged()
        {
            _dirty();
        }

        protected void _onMinorDateModeChanged()
        {
            _dirty();
        }

        public override double? _getTickNumber()
        {
            return this._tickNumber;
        }

        public override void _setTickNumber(double? value)
        {
            if (this._tickNumber == value)
            {
                return ;
            }

            // Zero and negative counts raise OptionError with the value; null is accepted and
            // restores the default of 5.
            if (value != null && value <= 0)
            {
                throw new OptionError(ErrorCode.InvalidTickNumber, new object[] { value });
            }

            this._tickNumber = value;
            if (this._tickNumber == null)
            {
                this._tickNumber = DefaultTickNumber;
            }

            _dirty();
        }

        protected DateMode? _getActualDateMode()
        {
            return this._actualDateMode;
        }

        protected void _setActualDateMode(DateMode? value)
        {
            if (this._actualDateMode == value)
            {
                return ;
            }

            this._actualDateMode = value;
        }

        public override double _getActualValue(double value)
        {
            // _refresh brings the actual date mode up to date with current settings before the
            // value is truncated to it.
            _refresh();
            return _getValueByDateMode(value, _getActualDateMode());
        }

        public double _getBaseValue()
        {
            _refresh();
            // One unit of the actual date mode in milliseconds, e.g. 86,400,000 when the mode
            // resolves to Day.
            return this.toMilliseconds(1, _getActualDateMode());
        }

        /// <summary>
        /// Truncates a timestamp to the start of its unit by rebuilding a Date from only the fields
        /// above that unit; in Month mode, 15 March 10:30 becomes 1 March 00:00. Week truncates to
        /// the start of the day, not of the week, and MilliSecond or null returns the value
        /// unchanged.
        /// </summary>
        protected double _getValueByDateMode(double value, DateMode? dateMode)
        {
            Date date = new Date(value, (System.TimeZoneInfo)null);
            if (dateMode == null)
            {
                return value;
            }

            switch (dateMode.Value)
            {
                case DateMode.MilliSecond:
                    return value;
                case DateMode.Second:
                    return new Date(date.getFullYear(), date.getMonth(), date.getDate(), date.getHours(), date.getMinutes(), date.getSeconds(), (System.TimeZoneInfo)null).valueOf();
                case DateMode.Minute:
                    return new Date(date.getFullYear(), date.getMonth(), date.getDate(), date.getHours(), date.getMinutes(), (System.TimeZoneInfo)null).valueOf();
                case DateMode.Hour:
                    return new Date(date.getFullYear(), date.getMonth(), date.getDate(), date.getHours(), (System.TimeZoneInfo)null).valueOf();
                case DateMode.Day:
                case DateMode.Week:
                    return new Date(date.getFullYear(), date.getMonth(), date.getDate(), (System.TimeZoneInfo)null).valueOf();
                case DateMode.Month:
                    return new Date(date.getFullYear(), date.getMonth(), 1, (System.TimeZoneInfo)null).valueOf();
                case DateMode.Year:
                    return new Date(date.getFullYear(), 0, 1, (System.TimeZoneInfo)null).valueOf();
            }

            return value;
        }

        protected override void _calculateDomain()
        {
            var domain = _getDomain();
            double? d1 = ArrayExtension.get(domain, 0);
            double? d2 = ArrayExtension.get(domain, 1);
            // Both ends NaN or both null collapse the domain to 0..0; if only one end is null it
            // copies the other, giving a zero-width domain at the known value.
            if (Functions.isNaN(d1) && Functions.isNaN(d2) || d1 == null && d2 == null)
            {
                d2 = 0;
                d1 = d2;
            }
            else if (d1 == null)
            {
                d1 = d2;
            }
            else if (d2 == null)
            {
                d2 = d1;
            }

            this.___min = (double)d1.Value;
            this.___max = (double)d2.Value;
            // User bounds are applied and truncated first, so the origin adjustment that follows
            // sees the truncated bounds.
            this._calculateMinMax();
            this.adjustMinMaxByOrigin();
        }

        protected void _calculateMinMax()
        {
            var minMaxResult = _policy.calculateCustomMinMax(this.___min, this.___max, this._userMin, this._userMax);
            // Both bounds snap down to the start of the current actual date mode's unit.
            this.___min = _getValueByDateMode((double)minMaxResult._min.Value, _getActualDateMode());
            this.___max = _getValueByDateMode((double)minMaxResult._max.Value, _getActualDateMode());
        }

        private void adjustMinMaxByOrigin()
        {
            var minMaxResult = _policy.adjustMinMaxByOrigin(this.___min, this.___max, _getOrigin());
            this.___min = (double)minMaxResult._min.Value;
            this.___max = (double)minMaxResult._max.Value;
        }

        protected void _calculateValueRange()
        {
            this.___valueRange = this._policy.calculateValueRange(_niceMin(), _niceMax());
        }

        protected override void _calculate()
        {
            DateMode? dateMode = default(DateMode?);
            var baseDateMode = _getBaseDateMode();
            // Set first so every later step here uses the resolved mode; without a base date mode
            // the axis works in whole days.
            this._setActualDateMode(baseDateMode == null ? DateMode.Day : this._getBaseDateMode());
            base._calculate();
            dateMode = this._getMajorDateMode();
            // A user major unit (not NaN) counts units of the major date mode, or of the actual
            // mode when no major mode is set.
            if (!Functions.isNaN(this._getMajorUnit()))
            {
                dateMode = dateMode == null ? this._getActualDateMode() : dateMode;
                // A major mode ordered below the actual mode in the enum is raised to the actual
                // mode, and the user unit is replaced by an automatic count of that mode.
                if (dateMode < this._getActualDateMode())
                {
                    dateMode = this._getActualDateMode();
                    this._setActualMajorUnit(this.calculateMajorUnit(this.___min, this.___max, dateMode));
                }
                else
                {
                    // The user count is rounded first: 2.4 with Hour gives 2 × 3,600,000 =
                    // 7,200,000 ms.
                    this._setActualMajorUnit(this.toMilliseconds(Math.round(this._getMajorUnit()), dateMode));
                }
            }
            else
            {
                // Without a user unit, no major mode means fully automatic selection; a major mode
                // below the actual mode falls back to one unit of the actual mode.
                if (dateMode == null)
                {
                    var majorUnitResult = this.calculateAutoMajorUnit(this.___min, this.___max);
                    this._setActualMajorUnit((double)ArrayExtension.get(majorUnitResult, 0));
                    dateMode = (DateMode?)ArrayExtension.get(majorUnitResult, 1);
                }
                else
                {
                    if (dateMode < this._getActualDateMode())
                    {
                        dateMode = this._getActualDateMode();
                        this._setActualMajorUnit(this.toMilliseconds(1, dateMode));
                    }
                    else
                    {
                        this._setActualMajorUnit(this.calculateMajorUnit(this.___min, this.___max, dateMode));
                    }
                }
            }

            DateMode? minorDateMode = _getMinorDateMode();
            if (!Functions.isNaN(this._getMinorUnit()))
            {
                // A user minor unit is also rounded and counts minor-mode units, defaulting to the
                // actual mode; unlike the major path it is not raised to the actual mode.
                minorDateMode = minorDateMode == null ? this._getActualDateMode() : minorDateMode;
                this._setActualMinorUnit(this.toMilliseconds(Math.round(this._getMinorUnit()), minorDateMode));
            }
            else
            {
                var minorUnitResult = this.calculateAutoMinorUnit(this._getActualMajorUnit(), dateMode);
                this._setActualMinorUnit((double)ArrayExtension.get(minorUnitResult, 0));
                minorDateMode = (DateMode?)ArrayExtension.get(minorUnitResult, 1);
            }

            double majorUnit = this._getActualMajorUnit();
            // The first attempt passes a cap; if the policy returns null, the major unit and date
            // mode are recomputed automatically and ticks are requested again without a cap.
            var t = this.calculateTicks(this.___min, this.___max, majorUnit, dateMode, MaxMajorTickCount);
            if (t == null)
            {
                var majorUnitResult = this.calculateAutoMajorUnit(this.___min, this.___max);
                this._setActualMajorUnit((double)ArrayExtension.get(majorUnitResult, 0));
                dateMode = (DateMode?)ArrayExtension.get(majorUnitResult, 1);
                majorUnit = this._getActualMajorUnit();
                t = this.calculateTicks(this.___min, this.___max, majorUnit, dateMode);
            }

            // Major ticks are replaced only when their contents differ, so an equal list leaves
            // the stored list as it was.
            if (!areTicksEqual(t, this._getMajorTicks()))
            {
                this._setMajorTicks(t);
            }

            double minorUnit = this._getActualMinorUnit();
            var t2 = this.calculateTicks(this.___min, this.___max, minorUnit, minorDateMode, MaxMinorTickCount);
            if (t2 == null)
            {
                // The minor fallback derives from the current major unit and date mode, which the
                // major fallback above may already have replaced.
                var minorUnitResult = this.calculateAutoMinorUnit(this._getActualMajorUnit(), dateMode);
                this._setActualMinorUnit((double)ArrayExtension.get(minorUnitResult, 0));
                minorDateMode = (DateMode?)ArrayExtension.get(minorUnitResult, 1);
                minorUnit = this._getActualMinorUnit();
                t2 = this.calculateTicks(this.___min, this.___max, minorUnit, minorDateMode);
            }

            this._setMinorTicks(t2);
            this._calculateValueRange();
        }

        /// <summary>
        /// With a base date mode, the unit is a count of that mode. Otherwise a nice span sets the
        /// unit, and its coarsest fitting mode becomes the date mode, raised to one unit of the
        /// actual mode if it orders below it.
        /// </summary>
        private List<object> calculateAutoMajorUnit(double min, double max)
        {
            DateMode? majorMode = default(DateMode?);
            double majorUnit;
            var baseDateMode = this._getBaseDateMode();
            if (baseDateMode != null)
            {
                majorMode = this._getBaseDateMode();
                majorUnit = this.calculateMajorUnit(min, max, majorMode);
            }
            else
            {
                majorUnit = this.calculateMajorUnit(min, max, null);
                majorMode = this._getDateModeByMajorUnit(majorUnit);
                if (majorMode < this._getActualDateMode())
                {
                    majorMode = this._getActualDateMode();
                    majorUnit = this.toMilliseconds(1, majorMode);
                }
            }

            // Callers unpack by index: element 0 is the unit in milliseconds and element 1 is the
            // date mode.
            return new List<object>() { majorUnit, majorMode };
        }

        /// <summary>
        /// Both branches give majorUnit / 24 in milliseconds, and the date mode is returned
        /// unchanged. A 2-day major unit in Day mode has count 2, which is not a multiple of 24, so
        /// the minor unit is 7,200,000 ms (2 hours). A 24-day unit gives one day.
        /// </summary>
        private List<object> calculateAutoMinorUnit(double majorUnit, DateMode? dateMode)
        {
            double minorUnit;
            double unit = this.toMilliseconds(1, dateMode);
            double count = majorUnit / unit;
            if (_Utility._isInteger(count) && count % MinorUnitsPerMajorUnit == 0)
            {
                minorUnit = this.toMilliseconds(count / MinorUnitsPerMajorUnit, dateMode);
            }
            else
            {
                minorUnit = majorUnit / MinorUnitsPerMajorUnit;
            }

            return new List<object>() { minorUnit, dateMode };
        }

        /// <summary>
        /// With a date mode, the span is measured in units of that mode and split into at most
        /// about five ticks of whole units. Without one, the span divided by the tick number is
        /// rounded to a nice span by _TimeHelper using the configured major date mode.
        /// </summary>
        private double calculateMajorUnit(double min, double max, DateMode? dateMode = default(DateMode?))
        {
            double tickNumber;
            if (dateMode != null)
            {
                var timeSpan = new _TimeSpan((max - min) * TicksPerMillisecond);
                double majorUnit = this.toMilliseconds(1, dateMode);
                double number = timeSpan.Ticks / TicksPerMillisecond / majorUnit;
                // A 30-day span in Day mode gives number 30, so ceil(30 / 5) = 6 days (518,400,000
                // ms); a span of five days or less yields one day.
                if (number > DefaultTickNumber)
                {
                    return this.toMilliseconds(Math.ceil(number / DefaultTickNumber), dateMode);
                }

                return majorUnit;
            }

            // Tick numbers above 5 are clamped to 5, so a larger setting never produces more than
            // about five automatic intervals.
            tickNumber = (double)this._getTickNumber().Value;
            if (tickNumber > DefaultTickNumber)
            {
                tickNumber = DefaultTickNumber;
            }

            return _TimeHelper.NiceTimeSpan(new _TimeSpan((max - min) / tickNumber * TicksPerMillisecond), this._getMajorDateMode()).TotalSeconds * MillisecondsPerSecond;
        }

        /// <summary>
        /// The coarsest date mode one unit of which still fits in the major unit.
        /// </summary>
        private DateMode? _getDateModeByMajorUnit(double majorUnit)
        {
            var modes = new DateMode[] { DateMode.Year, DateMode.Month, DateMode.Week, DateMode.Day, DateMode.Hour, DateMode.Minute, DateMode.Second };
            // Checks run from Year down to Second: 3 days (259,200,000 ms) is below a year, a
            // month and a week, but reaches a day, so Day is returned. Anything under one second
            // yields MilliSecond.
            foreach (var mode in modes)
            {
                if (majorUnit >= this.toMilliseconds(1, mode))
                {
                    return mode;
                }
            }
            return DateMode.MilliSecond;
        }

        /// <summary>
        /// Converts a count of units to milliseconds, e.g. 2 weeks = 2 × 7 × 24 × 3600 × 1000 =
        /// 1,209,600,000; MilliSecond or null returns the count itself.
        /// </summary>
        private double toMilliseconds(double count, DateMode? dateMode)
        {
            if (dateMode != null)
            {
                switch (dateMode.Value)
                {
                    case DateMode.Year:
                        return count * DaysPerYear * HoursPerDay * SecondsPerHour * MillisecondsPerSecond;
                    case DateMode.Month:
                        return count * DaysPerMonth * HoursPerDay * SecondsPerHour * MillisecondsPerSecond;
                    case DateMode.Week:
                        return count * DaysPerWeek * HoursPerDay * SecondsPerHour * MillisecondsPerSecond;
                    case DateMode.Day:
                        return count * HoursPerDay * SecondsPerHour * MillisecondsPerSecond;
                    case DateMode.Hour:
                        return count * SecondsPerHour * MillisecondsPerSecond;
                    case DateMode.Minute:
                        return count * SecondsPerMinute * MillisecondsPerSecond;
                    case DateMode.Second:
                        return count * MillisecondsPerSecond;
                }
            }

            return count;
        }

        /// <summary>
        /// Delegates to the policy; a null maxCount is what the retry calls in _calculate pass.
        /// </summary>
        private List<double> calculateTicks(double min, double max, double unit, DateMode? dateMode, double? maxCount = default(double?))
        {
            return _policy.calculateTicks(min, max, unit, dateMode, maxCount);
        }

        /// <summary>
        /// Two nulls or the same instance compare equal. A single null or different lengths compare
        /// unequal, and otherwise values are compared position by position.
        /// </summary>
        private static bool areTicksEqual(List<double> first, List<double> second)
        {
            if (ReferenceEquals(first, second))
            {
                return true;
            }

            if (first == null || second == null || first.Count != second.Count)
            {
                return false;
            }

            for (int i = 0; i < first.Count; i++)
            {
                // Uses !=, so a NaN entry at any position makes the lists unequal.
                if (first[i] != second[i])
                {
                    return false;
                }
            }

            return true;
        }
    }
}
