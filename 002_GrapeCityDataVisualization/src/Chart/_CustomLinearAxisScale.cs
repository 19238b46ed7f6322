/*
 * Linear axis scale that lays caller-given bounds and use-actual flags over the base scale's
 * steps: the policy merges data and explicit values into min and max, the nice rounding of an end
 * is skipped when that end is fixed, and ticks come from the policy. The flag q holds the result
 * of the base _fixSameMinMax, and the major-unit and nice-value overrides read it, so
 * _fixSameMinMax must run before them for q to count.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{ 
	public class _CustomLinearAxisScale : _LinearAxisScale
	{
		private readonly double? m;
		private readonly double? n;
		private readonly bool o;
		private readonly bool p;
		private bool q;

		public _CustomLinearAxisScale(double? minValue, double? maxValue, bool useActualMin, bool useActualMax, ILinearAxisScalePolicy policy, ITickValueModelBuilder majorTickValueModelBuilder) : base(policy, majorTickValueModelBuilder)
		{
			this.q = false; 
			this.m = minValue; 
			this.n = maxValue; 
			this.o = useActualMin; 
			this.p = useActualMax; 
		}

		protected override bool _fixSameMinMax()
		{
			// When the base returns true, any explicit bound replaces the adjusted value.
			this.q = base._fixSameMinMax(); 
			if (this.q) 
			{
				if (this.m != null)
					this.___min = (double)this.m;

				if (this.n != null)
					this.___max = (double)this.n;
			}
			return this.q;
		}

		protected override double _calculateMajorUnit(double actualRange, double tickNumber)
		{
			if (this.q)
			{
				var exp = 0.0;
				// Snaps the tick count to 1, 3 or 12 times a power of ten. For example, 40 becomes
				// floor(40/15) = 2 with exp 1, giving 10, and 200 becomes 13, giving 120. Counts
				// below 1 pass through unchanged.
				while (tickNumber >= 15.0)
				{
					exp += 1.0;
					tickNumber = Math.floor(tickNumber / 15.0);
				}

				if (tickNumber >= 12.0)
					tickNumber = 12 * Math.pow(10.0, exp);
				else if (tickNumber >= 3.0)
					tickNumber = 3 * Math.pow(10.0, exp);
				else if (tickNumber >= 1.0)
					tickNumber = 1 * Math.pow(10.0, exp);
			}

			return base._calculateMajorUnit(actualRange, tickNumber);
		}

		protected override double _createNiceMinValue(double minValue, double unit)
		{
			if (this.m != null || this.o || this.q)
				return minValue;
			return base._createNiceMinValue(minValue, unit);
		}

		protected override double _createNiceMaxValue(double maxValue, double unit)
		{
			if (this.n != null || this.p)
				return maxValue;

			if (Functions.isNaN(this._getMajorUnit()) && this.q)
				return maxValue;
			return base._createNiceMaxValue(maxValue, unit);
		}

		protected override void _calculateMinMax()
		{
			var minMax = _policy.calculateCustomMinMax(this.___min, this.___max, this.m, this.n, this.o, this.p);

			this.___min = (double)minMax._min;
			this.___max = (double)minMax._max;
		}

		protected override List<double> _createTicks(double? min, double? max, double unit, double precision)
		{
			var majorTickValues = new List<double>();
			// Missing or NaN bounds give an empty list, and the policy is not called.
			if (min == null || Functions.isNaN(min) || max == null || Functions.isNaN(max))
				return majorTickValues;

			majorTickValues = this._policy.calculateTicks(min, max, unit, precision);
			return majorTickValues;
		}
	}
}
