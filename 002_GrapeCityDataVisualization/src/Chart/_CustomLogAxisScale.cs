/*
 * Log axis scale with optional explicit min and max. The policy merges them with the data range in
 * _calculateMinMax, and an end that was given explicitly is returned as is instead of being
 * rounded by the base nice-value step.
 */
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
	public class _CustomLogAxisScale : _LogAxisScale
	{
		private readonly double? m;
		private readonly double? n;

		public _CustomLogAxisScale(double logBase, double? minValue, double? maxValue, ILogAxisScalePolicy policy, ITickValueModelBuilder majorTickValueModelBuilder) : base(logBase, policy, majorTickValueModelBuilder)
		{
			this.m = minValue;
			this.n = maxValue;
		}

		protected override double _createNiceMinValue(double minValue)
		{
			// A null bound falls back to the base rounding.
			if (this.m != null)
				return minValue;
			return base._createNiceMinValue(minValue);
		}

		protected override double _createNiceMaxValue(double maxValue)
		{
			if (this.n != null)
				return maxValue;
			return base._createNiceMaxValue(maxValue);
		}

		protected override void _calculateMinMax()
		{
			var minMax = _policy.calculateCustomMinMax(this.___min, this.___max, this.m, this.n);

			this.___min = (double)minMax._min;
			this.___max = (double)minMax._max;
		}
	}
}
