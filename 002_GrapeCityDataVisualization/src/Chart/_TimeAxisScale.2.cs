/*
 * Implements a time axis scale whose values are millisecond timestamps: it snaps the domain to a
 * date granularity, picks major and minor units in milliseconds, and builds the tick lists. Each
 * _calculate pass first sets the actual date mode, which _calculateMinMax uses to truncate min and
 * max. It then chooses a major unit and mode from an explicit unit, an explicit mode or the range,
 * and derives the minor unit from the major one unless a minor unit is given. Ticks come from the
 * shared policy, with an automatic retry when it returns null. The public setters mark the scale
 * dirty, and the value getters refresh before reading the actual mode.
 */
using System;
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
using Math = GrapeCity.DataVisualization.TypeScript.Math;
using Date = GrapeCity.DataVisualization.TypeScript.Date;
using Array = GrapeCity.DataVisualization.TypeScript.Array;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
	public partial class _TimeAxisScale : _PaddingAxisScale, ITimeAxisScale
	{
		public override ValueScaleType type
		{
			get
			{
				return ValueScaleType.time;
			}
		}

		/// <summary>
		/// When set, this fixes the actual date mode used for snapping, and in the automatic
		/// major-unit path it also becomes the major date mode.
		/// </summary>
		private DateMode? _baseDateMode;
		public DateMode? _getBaseDateMode()
		{
			return _baseDateMode;
		}

		public void _setBaseDateMode(DateMode? value)
		{
			// Nullable comparison, so assigning the same mode, including null again, does not
			// dirty the scale.
			if (_baseDateMode != value)
			{
				_baseDateMode = value;
				_onBaseDateModeChanged();
			}
		}

		protected void _onBaseDateModeChanged()
		{
			this._dirty();
		}

		/// <summary>
		/// Explicit major tick granularity; if it ranks below the actual date mode in DateMode
		/// order, _calculate raises it to the actual mode.
		/// </summary>
		private DateMode? _majorDateMode;
		public DateMode? _getMajorDateMode()
		{
			return _majorDateMode;
		}

		public void _setMajorDateMode(DateMode? value)
		{
			if (_majorDateMode != value)
			{
				_majorDateMode = value;
				_onMajorDateModeChanged();
			}
		}

		protected void _onMajorDateModeChanged()
		{
			this._dirty();
		}

		/// <summary>
		/// Used only when an explicit minor unit is set; otherwise the minor mode follows the major
		/// mode.
		/// </summary>
		private DateMode? _minorDateMode;
		public DateMode? _getMinorDateMode()
		{
			return _minorDateMode;
		}

		public void _setMinorDateMode(DateMode? value)
		{
			if (_minorDateMode != value)
			{
				_minorDateMode = value;
				_onMinorDateModeChanged();
			}
		}

		protected void _onMinorDateModeChanged()
		{
			this._dirty();
		}

		/// <summary>
		/// Supplies the min/max calculation, the origin adjustment, tick generation and the value
		/// range.
		/// </summary>
		protected readonly ITimeAxisScalePolicy _policy;

		public _TimeAxisScale(ITimeAxisScalePolicy policy, ITickValueModelBuilder majorTickValueModelBuilder) : base(majorTickValueModelBuilder)
		{
			_baseDateMode = null;
			_majorDateMode = null;
			_minorDateMode = null;
			// Default requested tick count; _calculateMajorUnit clamps it to
			// defaultMajorTickNumber, so larger values act like the default.
			this._tickNumber = 100;
			_actualDateMode = null;
			_policy = policy;
		}

		double? _tickNumber;
		public override double? _getTickNumber()
		{
			return this._tickNumber;
		}

		public override void _setTickNumber(double? value)
		{
			if (this._tickNumber != value)
			{
				// Null or non-positive counts throw, but only when they differ from the current
				// value; an unchanged value returns silently.
				if (!value.HasValue || value.Value <= 0)
				{
					throw new OptionError(ErrorCode.optionIsInvalid, value);
				}

				this._tickNumber = value;

				this._dirty();
			}
		}

		DateMode? _actualDateMode;
		protected DateMode? _getActualDateMode()
		{
			return _actualDateMode;
		}

		/// <summary>
		/// Unlike the public setters this does not call _dirty, because the value is derived during
		/// _calculate itself.
		/// </summary>
		protected void _setActualDateMode(DateMode? value)
		{
			if (_actualDateMode != value)
			{
				_actualDateMode = value;
			}
		}

		public override double _getActualValue(double value)
		{
			// Refreshing first makes the actual date mode current. In Day mode, for example, a
			// timestamp at 15:30 maps to midnight of the same date.
			this._refresh();
			return this._getValueByDateMode(value, this._getActualDateMode());
		}

		public double _getBaseValue()
		{
			this._refresh();
			// Length of one actual-mode unit in milliseconds; Day mode gives millisecondsPerDay.
			return this._getUnitValueByDateMode(1, _getActualDateMode());
		}

		/// <summary>
		/// Truncates by rebuilding a Date from the components down to the mode. Week truncates to
		/// the day, like Day. Month goes to day 1 and Year to month index 0, day 1. Null or
		/// MilliSecond returns the input unchanged.
		/// </summary>
		protected double _getValueByDateMode(double value, DateMode? dateMode)
		{
			TimeZoneInfo timeZone = null;
			Date date = new Date(value, timeZone);

			if (dateMode != null)
			{
				switch (dateMode)
				{
					case DateMode.MilliSecond:
						return value;

					case DateMode.Second:
						return new Date(date.getFullYear(), date.getMonth(), date.getDate(), date.getHours(), date.getMinutes(), date.getSeconds(), timeZone).valueOf();

					case DateMode.Minute:
						return new Date(date.getFullYear(), date.getMonth(), date.getDate(), date.getHours(), date.getMinutes(), timeZone).valueOf();

					case DateMode.Hour:
						return new Date(date.getFullYear(), date.getMonth(), date.getDate(), date.getHours(), timeZone).valueOf();

					case DateMode.Day:
					case DateMode.Week:
						return new Date(date.getFullYear(), date.getMonth(), date.getDate(), timeZone).valueOf();

					case DateMode.Month:
						return new Date(date.getFullYear(), date.getMonth(), 1, timeZone).valueOf();

					case DateMode.Year:
						return new Date(date.getFullYear(), 0, 1, timeZone).valueOf();
				}
			}

			return value;
		}

		protected override void _calculateDomain()
		{
			base._calculateDomain();
			this._calculateMinMax();
		}

		protected virtual void _calculateMinMax()
		{
			// The policy's raw bounds are snapped down to the actual mode. Both results are read
			// through .Value, so a null bound from the policy throws.
			var dataDomain = _policy.calculateMinMax(this.___min, this.___max);

			this.___min = this._getValueByDateMode(dataDomain._min.Value, this._getActualDateMode());
			this.___max = this._getValueByDateMode(dataDomain._max.Value, this._getActualDateMode());
		}

		protected override void _calculateDomainByOrigin()
		{
			// Origin-adjusted bounds are stored as returned, without date-mode snapping.
			var dataDomain = _policy.adjustMinMaxByOrigin(this.___min, this.___max, this._getOrigin());

			this.___min = dataDomain._min.Value;
			this.___max = dataDomain._max.Value;
		}

		protected void _calculateValueRange()
		{
			this.___valueRange = _policy.calculateValueRange(_niceMin(), _niceMax());
		}

		protected override void _calculate()
		{
			// The actual date mode is reset on every pass before the base calculation, because the
			// domain step snaps min and max to it; with no base mode the domain is snapped to
			// whole days.
			this._setActualDateMode(_getBaseDateMode().HasValue ? _getBaseDateMode() : DateMode.Day);

			base._calculate();

			var majorDateMode = this._getMajorDateMode();

			// With an explicit major unit, a mode ranked below the actual mode is raised and the
			// unit recomputed from the range, so the explicit count is ignored. Otherwise the
			// count is rounded, so 2.4 in Month mode gives 2 × millisecondsPerMonth.
			if (Functions.isNaN(this._getMajorUnit()) == false)
			{
				majorDateMode = majorDateMode.HasValue ? majorDateMode : this._getActualDateMode();

				if (majorDateMode < this._getActualDateMode())
				{
					majorDateMode = this._getActualDateMode();

					this._setActualMajorUnit(this._calculateMajorUnit(this.___min, this.___max, majorDateMode));
				}
				else
				{
					this._setActualMajorUnit(this._getUnitValueByDateMode(Math.round(this._getMajorUnit()), majorDateMode));
				}
			}
			else
			{
				// With only a mode given, a mode below the actual one yields one actual-mode unit;
				// otherwise the unit comes from the range at that mode.
				if (majorDateMode.HasValue == true)
				{
					int compareValue = (int)majorDateMode.Value;
					int compareValue1 = (int)this._getActualDateMode().Value;

					if (compareValue < compareValue1)
					{
						majorDateMode = this._getActualDateMode();
						this._setActualMajorUnit(this._getUnitValueByDateMode(1, majorDateMode));
					}
					else
					{
						this._setActualMajorUnit(this._calculateMajorUnit(this.___min, this.___max, majorDateMode));
					}
				}
				else
				{
					var tt = this._calculateMajorUnitAndMajorDateMode(this.___min, this.___max);

					this._setActualMajorUnit((double)tt[0]);

					majorDateMode = (DateMode?)tt[1];
				}
			}

			var minorDateMode = this._getMinorDateMode();

			// An explicit minor unit is rounded and scaled. Unlike the major mode, its mode is not
			// raised to the actual mode.
			if (Functions.isNaN(this._getMinorUnit()) == false)
			{
				minorDateMode = minorDateMode.HasValue ? minorDateMode : this._getActualDateMode();

				this._setActualMinorUnit(this._getUnitValueByDateMode(Math.round(this._getMinorUnit()), minorDateMode));
			}
			else
			{
				var tt1 = this._calculateUnitNumberByMajorUnitAndDateMode(this._getActualMajorUnit(), majorDateMode);

				this._setActualMinorUnit((double)tt1[0]);

				minorDateMode = (DateMode?)tt1[1];
			}

			// First attempt is capped at 1000 ticks. A null result triggers an automatic unit and
			// mode, then a retry with no cap.
			var majorTicks = this._generateTicks(this.___min, this.___max, this._getActualMajorUnit(), majorDateMode, 1000);

			if (majorTicks == null)
			{
				var tt = this._calculateMajorUnitAndMajorDateMode(this.___min, this.___max);

				this._setActualMajorUnit((double)tt[0]);

				majorDateMode = (DateMode?)tt[1];
				majorTicks = this._generateTicks(this.___min, this.___max, this._getActualMajorUnit(), majorDateMode);
			}

			// For List<double> this compares references, so the setter is skipped only when the
			// policy returns the list instance already held.
			if (Object.Equals(majorTicks, this._getMajorTicks()) == false)
			{
				this._setMajorTicks(majorTicks);
			}

			// The minor attempt is capped at 100. The fallback derives from the current major
			// unit, which may already be the replacement from the major fallback.
			var minorTicks = this._generateTicks(this.___min, this.___max, this._getActualMinorUnit(), minorDateMode, 100);

			if (minorTicks == null)
			{
				var tt = this._calculateUnitNumberByMajorUnitAndDateMode(this._getActualMajorUnit(), majorDateMode);

				this._setActualMinorUnit((double)tt[0]);

				minorDateMode = (DateMode?)tt[1];

				minorTicks = this._generateTicks(this.___min, this.___max, this._getActualMinorUnit(), minorDateMode);
			}

			this._setMinorTicks(minorTicks);
			this._calculateValueRange();
		}

		/// <summary>
		/// Returns [unit, mode] boxed in a list that callers cast back. Without a base mode, the
		/// mode is inferred from the nice unit and min, and is raised to one actual-mode unit if it
		/// ranks lower.
		/// </summary>
		private List<object> _calculateMajorUnitAndMajorDateMode(double min, double max)
		{
			DateMode? majorDateMode = null;
			double majorUnit;

			if (this._getBaseDateMode() != null)
			{
				majorDateMode = this._getBaseDateMode();
				majorUnit = this._calculateMajorUnit(min, max, majorDateMode);
			}
			else
			{
				majorUnit = this._calculateMajorUnit(min, max);
				majorDateMode = this._getDateModeByMajorUnit(majorUnit, min);

				if (majorDateMode < this._getActualDateMode())
				{
					majorDateMode = this._getActualDateMode();
					majorUnit = this._getUnitValueByDateMode(1, majorDateMode);
				}
			}

			return new List<object> { majorUnit, majorDateMode };
		}

		/// <summary>
		/// Splits a major unit into fifths: 10 days in Day mode gives count 10, divisible by 5, so
		/// 2 days; 3 days gives 0.6 day. With a null mode the divisor is 1. The mode is returned
		/// unchanged.
		/// </summary>
		private List<object> _calculateUnitNumberByMajorUnitAndDateMode(double num, DateMode? dateMode)
		{
			double unit;
			double dateModeValue = this._getUnitValueByDateMode(1, dateMode);
			double count = num / dateModeValue;

			if (_Utility._isInteger(count) && count % 5 == 0)
			{
				unit = this._getUnitValueByDateMode(count / 5, dateMode);
			}
			else
			{
				unit = num / 5;
			}

			return new List<object> { unit, dateMode };
		}

		/// <summary>
		/// With a mode, the unit is one mode unit unless the tick count exceeds
		/// defaultMajorTickNumber; a count 2.5 times the default gives ceil(2.5) = 3 mode units.
		/// Without a mode, the span divided by the clamped tick number is rounded by NiceTimeSpan
		/// using the major date mode.
		/// </summary>
		private double _calculateMajorUnit(double min, double max, DateMode? dateMode = null)
		{
			if (dateMode != null)
			{
				var timeSpan = new _TimeSpan(_TimeConstant.ticksPerDay * (max - min) * _TimeConstant.ticksPerMillisecond);

				double tempDateMode = this._getUnitValueByDateMode(1, dateMode);

				double tickCount = timeSpan.Ticks / (double)_TimeConstant.ticksPerMillisecond / tempDateMode;

				if (tickCount > _TimeConstant.defaultMajorTickNumber)
				{
					return this._getUnitValueByDateMode(Math.ceil(tickCount / _TimeConstant.defaultMajorTickNumber), dateMode);
				}
				else
				{
					return tempDateMode;
				}
			}

			double tickNumber = this._getTickNumber().Value;

			if (tickNumber > _TimeConstant.defaultMajorTickNumber) tickNumber = (double)_TimeConstant.defaultMajorTickNumber;

			return _TimeHelper.NiceTimeSpan(new _TimeSpan(_TimeConstant.ticksPerDay * (max - min) / tickNumber * _TimeConstant.ticksPerMillisecond), this._getMajorDateMode()).TotalSeconds * 1000;

		}

		/// <summary>
		/// Scales a count of mode units to milliseconds. Month and Year use fixed constants rather
		/// than calendar lengths. A null mode treats the count as milliseconds already.
		/// </summary>
		private double _getUnitValueByDateMode(double minorUnit, DateMode? minorDateMode)
		{
			if (minorDateMode != null)
			{
				switch (minorDateMode)
				{
					case DateMode.MilliSecond:
						return minorUnit;

					case DateMode.Second:
						return minorUnit * _TimeConstant.millisecondsPerSecond;

					case DateMode.Minute:
						return minorUnit * _TimeConstant.millisecondsPerMinute;

					case DateMode.Hour:
						return minorUnit * _TimeConstant.millisecondsPerHour;

					case DateMode.Day:
						return minorUnit * _TimeConstant.millisecondsPerDay;

					case DateMode.Week:
						return minorUnit * _TimeConstant.millisecondsPerWeek;

					case DateMode.Month:
						return minorUnit * _TimeConstant.millisecondsPerMonth;

					case DateMode.Year:
						return minorUnit * _TimeConstant.millisecondsPerYear;
				}
			}

			return minorUnit;
		}

		/// <summary>
		/// A null result from the policy is the signal that _calculate handles with its fallback
		/// units.
		/// </summary>
		private List<double> _generateTicks(double min, double max, double majorUnit, DateMode? dateMode, double? tickNumber = null)
		{
			return this._policy.calculateTicks(min, max, majorUnit, dateMode, tickNumber);
		}
	}
}
