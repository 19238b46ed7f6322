/*
 * Time axis scale that lets the policy merge an explicit min and max with the data range, then
 * converts each end through the current date mode before storing it.
 */
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
	public class _CustomTimeAxisScale : _TimeAxisScale
	{
		private readonly double? m;
		private readonly double? n;

		public _CustomTimeAxisScale(double? minValue, double? maxValue, ITimeAxisScalePolicy policy, ITickValueModelBuilder majorTickValueModelBuilder) : base(policy, majorTickValueModelBuilder)
		{
			this.m = minValue;
			this.n = maxValue;
		}

		protected override void _calculateMinMax()
		{
			var minMax = _policy.calculateCustomMinMax(this.___min, this.___max, this.m, this.n);

			// Both ends pass through _getValueByDateMode, so the stored range follows the actual
			// date mode rather than the raw values from the policy.
			this.___max = _getValueByDateMode((double)minMax._max, this._getActualDateMode());
			this.___min = _getValueByDateMode((double)minMax._min, this._getActualDateMode());
		}
	}
}
