/*
 * Generates evenly spaced numeric ticks covering a minimum-to-maximum range. The step is either a
 * unit set through _setUnit or, when that is null, 1, 2 or 5 times a power of ten chosen from the
 * range and count, and every value is rounded to the decimals the step needs. Ticks are computed
 * on the first _ticks call and cached, so a unit must be set before that call to take effect.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using SystemMath = System.Math;

namespace GrapeCity.DataVisualization.Chart
{
	public class _NumberTicksGenerator
	{
		private static readonly double s_sqrt50 = Math.sqrt(50);
		private static readonly double s_sqrt10 = Math.sqrt(10);
		private static readonly double s_sqrt2 = Math.sqrt(2);
		private readonly double _minimumValue;
		private readonly double _maximumValue;
		private readonly double _countValue;
		private double? _unit;
		private List<double> _ticks_field;
		public double? _getUnit()
		{
			return this._unit;
		}
		public void _setUnit(double? value)
		{
			this._unit = value;
		}
		public List<double> _ticks()
		{
			if (this._ticks_field == null)
			{
				this._ticks_field = this._calculateTicks(this._minimum(), this._maximum());
			}
			return this._ticks_field;
		}
		// #region Properties
		protected double _minimum()
		{
			return this._minimumValue;
		}
		protected double _maximum()
		{
			return this._maximumValue;
		}
		protected double _count()
		{
			return this._countValue;
		}
		// #endregion
		public _NumberTicksGenerator(double minimum, double maximum, double count)
		{
			if (maximum < minimum)
			{
				throw new AssertError(ErrorCode._NumberTicksGenerator_MinMaxError, maximum, minimum);
			}
			if (count <= 0)
			{
				throw new AssertError(ErrorCode._NumberTicksGenerator_CountError, count);
			}
			this._minimumValue = minimum;
			this._maximumValue = maximum;
			this._countValue = count;
		}
		private double _calculateExponent(double x)
		{
			if (x == 0)
			{
				return 0;
			}
			var e = 0;
			// Counts the decimals in x by scaling it up while it lies in (0,1) or still has a
			// fraction, the second case capped at 15 passes; 0.2 returns 1 and 20 returns 0.
			while (0 < x && x < 1 || this._fixStepValue(x, 10) % 1 != 0 && e < 15)
			{
				x *= 10;
				e += 1;
			}
			return e;
		}
		protected List<double> _calculateTicks(double minimum, double maximum)
		{
			var ticks = new List<double>();
			double step, start, stop;
			// A zero-width range yields that single value, so the automatic unit never sees a zero
			// step.
			if (minimum == maximum)
			{
				ticks.push(minimum);
			}
			else
			{
				var unit = this._getUnit();
				if (unit == null)
				{
					unit = this._calculateUnitForAutoMode(minimum, maximum, this._count());
				}
				double exponent = this._calculateExponent(unit.Value);
				unit = this._fixStepValue(unit.Value, exponent);
				// Bounds snap outward to unit multiples, so 0..100 with unit 20 gives 0, 20, ...,
				// 100.
				start = SystemMath.Floor(minimum / unit.Value) * unit.Value;
				stop = SystemMath.Ceiling(maximum / unit.Value) * unit.Value;
				step = this._fixStepValue(start, exponent);
				while (step <= this._fixStepValue(stop, exponent))
				{
					ticks.push(step);
					// Re-rounding each sum stops drift such as 0.1 + 0.2 from skipping or adding a
					// tick at stop.
					step = this._fixStepValue(step + unit.Value, exponent);
				}
			}
			return ticks;
		}
		private double _fixStepValue(double step, double precision)
		{
			return Functions.parseFloat(step.toFixed(precision));
		}
		private double _calculateUnitForAutoMode(double minimum, double maximum, double count)
		{
			if (maximum < minimum)
			{
				throw new AssertError(ErrorCode._NumberTicksGenerator_MinMaxError, maximum, minimum);
			}
			if (count <= 0)
			{
				throw new AssertError(ErrorCode._NumberTicksGenerator_CountError, count);
			}
			var step = (maximum - minimum) / count;
			double power = Math.pow(10, Math.floor(Math.log(step) / Math.LN10));
			var error = step / power;
			// The thresholds are geometric midpoints of 1, 2, 5 and 10: for 0..100 with count 5
			// the step is 20, the power 10 and the ratio 2, which is at least sqrt 2, so the unit
			// is 20.
			if (error >= s_sqrt50)
			{
				power *= 10;
			}
			else if (error >= s_sqrt10)
			{
				power *= 5;
			}
			else if (error >= s_sqrt2)
			{
				power *= 2;
			}
			return power;
		}
	}
}
