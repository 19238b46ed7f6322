/*
 * Ordinal axis scale whose range comes from the policy's merge of the data range with an optional
 * explicit min and max, and whose tick step builds both kinds of ticks over that range.
 */
using GrapeCity.DataVisualization.TypeScript; 

namespace GrapeCity.DataVisualization.Chart
{
	public class _CustomOrdinalAxisScale : _OrdinalAxisScale
	{
		private readonly double? m;
		private readonly double? n;

		public _CustomOrdinalAxisScale(double? minValue, double? maxValue, IOrdinalAxisScalePolicy policy, ITickValueModelBuilder majorTickValueModelBuilder, AxisScaleChangeCallback dataTicksChangeCallBack) : base(policy, majorTickValueModelBuilder, dataTicksChangeCallBack)
		{
			this.m = minValue; 
			this.n = maxValue; 
		}

		protected override void _calculateMinMax()
		{
			var minMax = _policy.calculateCustomMinMax(this.___min, this.___max, this.m, this.n);

			this.___min = (double)minMax._min;
			this.___max = (double)minMax._max;
		}

		protected override void _calculateTicks()
		{
			// Regular ticks are generated first, then data ticks, both over the same min and max
			// read from the fields.
			var min = this.___min;
			var max = this.___max;
			_generateTicks(min, max);
			_generateDataTicks(min, max);
		}
	}
}
