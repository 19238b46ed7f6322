/*
 * Builds a time axis scale from axis options. A min or max bound is read only when its type is
 * absolute or unset. If either bound is present, a custom scale carrying both is created,
 * otherwise a plain time scale.
 */
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
	public class _TimeAxisScaleBuilder : IAxisScaleBuilder
	{

		public static readonly _TimeAxisScaleBuilder defaultTimeAxisScaleBuilder = new _TimeAxisScaleBuilder();

		public IAxisScale build(IAxisOption option, ITickValueModelBuilder majorTickValueModelBuilder, IAxisScalePolicy axisScalePolicy = null, AxisScaleChangeCallback dataTicksChangeCallBack = null)
		{
			var min = this._getMin(option);
			var max = this._getMax(option);
			// The as cast gives null when the policy is not a time policy, and that null is passed
			// on to the scale.
			var policy = (axisScalePolicy as ITimeAxisScalePolicy);
			if (min != null || max != null)
				return new _CustomTimeAxisScale(min, max, policy, majorTickValueModelBuilder);
			return new _TimeAxisScale(policy, majorTickValueModelBuilder);
		}

		double? _getMin(IAxisOption option)
		{
			double? min = null;
			// A bound of any other type is ignored and leaves min null.
			if (option.min != null && (option.min.type == AxisBoundsType.ABSOLUTE || option.min.type == null))
				min = option.min.value;
			return min;
		}

		double? _getMax(IAxisOption option)
		{
			double? max = null;
			if (option.max != null && (option.max.type == AxisBoundsType.ABSOLUTE || option.max.type == null))
				max = option.max.value;
			return max;
		}
	}
}
