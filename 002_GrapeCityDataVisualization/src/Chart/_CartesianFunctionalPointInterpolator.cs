/*
 * Adds extra points to a polyline by sampling the function between each pair of neighbouring x
 * values, with a sampling step taken from the x axis scale. interpolate reads the axis minimum and
 * maximum and measures their span, in exponents when the scale is logarithmic. It then picks the
 * step from getFixedStep for Default and Array axis modes, or from getStep otherwise. Both helpers
 * turn axis length into a step through getLengthPerUnit. Each original point is kept, and samples
 * are inserted strictly between it and the next x.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
	public class _CartesianFunctionalPointInterpolator : IPointInterpolator
	{
		private readonly IFunction function;
		private readonly ICartesianGroupView groupView;
		private readonly double maxNum;

		/// <summary>
		/// maxNum falls back to 50 when it is null or not above 1, so 1 or 0.5 both become 50 and
		/// the stored value is always above 1.
		/// </summary>
		public _CartesianFunctionalPointInterpolator(IFunction ifunction, ICartesianGroupView groupView, double? maxNum = null)
		{
			this.function = ifunction;
			this.groupView = groupView;
			if (maxNum == null || !(maxNum > 1))
			{
				this.maxNum = 50;
				return;
			}
			this.maxNum = (double)maxNum.Value;
		}

		private double logOf(double baseValue, double value)
		{
			return Math.log(value) / Math.log(baseValue);
		}

		public IPolyline interpolate(List<double> xs, List<double> ys)
		{
			List<double> list;
			List<double> list2;
			// Without a function or group view the input points are returned unchanged as a
			// polyline.
			if (this.groupView == null || this.function == null)
			{
				return new _Polyline(xs, ys);
			}
			ICartesianGroupView cartesianGroupView = this.groupView;
			IAxisView axisView = cartesianGroupView._xAxisView();
			double value = (double)_Utility._toNonNullNumber(axisView._scaleModel._minimum, 0);
			double value2 = (double)_Utility._toNonNullNumber(axisView._scaleModel._maximum, 0);
			list = new List<double>();
			list2 = new List<double>();
			double? logBase = axisView._getDefinition()._option.logBase;
			bool flag = axisView._scaleModel._scale is ILogAxisScale;
			double num = value2 - value;
			// The log base defaults to 5 when the axis option leaves it unset.
			double num3 = (logBase != null) ? ((double)logBase.Value) : 5;
			if (flag)
			{
				// On a log scale the span is a difference of exponents, e.g. base 10 from 1 to
				// 1000 gives 3.
				num = this.logOf(num3, value2) - this.logOf(num3, value);
			}
			AxisMode _getAxisMode = cartesianGroupView._getCartesianPlotView()._getAxisMode();
			if (_getAxisMode == AxisMode.Default || _getAxisMode == AxisMode.Array)
			{
				// The constructor keeps maxNum above 1, so when axes are not swapped getFixedStep
				// returns a number here rather than null.
				num = (double)this.getFixedStep(cartesianGroupView, num).Value;
			}
			else
			{
				num = this.getStep(axisView, num);
			}
			// count is a double so that i / count gives a fractional position ratio for
			// radialStep.
			double count = xs.Count;
			for (int i = 0; i < count; i++)
			{
				ArrayExtension.push<double>(list, new double[]
				{
					ArrayExtension.get<double>(xs, i)
				});
				ArrayExtension.push<double>(list2, new double[]
				{
					ArrayExtension.get<double>(ys, i)
				});
				if (i < count - 1.0)
				{
					// A descending x anywhere discards all work and yields an empty polyline,
					// while equal neighbours just add no samples.
					if (ArrayExtension.get<double>(xs, i) > ArrayExtension.get<double>(xs, i + 1))
					{
						return new _Polyline(new List<double>(), new List<double>());
					}
					if (ArrayExtension.get<double>(xs, i) != ArrayExtension.get<double>(xs, i + 1))
					{
						double num4 = num;
						if (axisView is IRadialAxisView && !cartesianGroupView._getSwapAxes())
						{
							num4 = this.radialStep(num, i / count);
						}
						if (flag)
						{
							// A non-positive x on a log scale gets no samples for its interval,
							// but the original point is still kept.
							if (!(ArrayExtension.get<double>(xs, i) <= 0))
							{
								double num5 = this.logOf(num3, ArrayExtension.get<double>(xs, i + 1));
								// Samples start one step past log(x_i) and stay below log(x_i+1),
								// and each is turned back into an x with pow.
								for (double num6 = num4 + this.logOf(num3, ArrayExtension.get<double>(xs, i)); num6 < num5; num6 += num4)
								{
									double num7 = Math.pow(num3, num6);
									ArrayExtension.push<double>(list, new double[]
									{
										num7
									});
									ArrayExtension.push<double>(list2, new double[]
									{
										this.function.y(num7).Value
									});
								}
							}
						}
						else
						{
							// Samples run x_i+step, x_i+2·step and so on, strictly below x_i+1,
							// e.g. 0 to 1 with step 0.25 gives 0.25, 0.5 and 0.75.
							for (double num8 = ArrayExtension.get<double>(xs, i) + num4; num8 < ArrayExtension.get<double>(xs, i + 1); num8 += num4)
							{
								ArrayExtension.push<double>(list, new double[]
								{
									num8
								});
								ArrayExtension.push<double>(list2, new double[]
								{
									this.function.y(num8).Value
								});
							}
						}
					}
				}
			}
			return new _Polyline(list, list2);
		}

		/// <summary>
		/// The result is 3·step·ratio + 30·step, e.g. step 1 at ratio 0.5 gives 31.5, and it grows
		/// from 30·step at the first point.
		/// </summary>
		private double radialStep(double step, double ratio)
		{
			double num = 210 * step / 70;
			double num2 = 30 * step;
			return num * ratio + num2;
		}

		/// <summary>
		/// Unswapped axes split the span into maxNum parts, e.g. span 100 and maxNum 50 give 2.
		/// Swapped axes read the vertical axis as radial and use 50 divided by its length per unit.
		/// </summary>
		private double? getFixedStep(ICartesianGroupView view, double span)
		{
			if (!view._getSwapAxes())
			{
				double num = this.maxNum;
				if (num > 1)
				{
					return new double?(span / num);
				}
				return null;
			}
			else
			{
				IRadialAxisView radialAxisView = view._verticalAxisView() as IRadialAxisView;
				double num2 = this.getLengthPerUnit(radialAxisView, span);
				return new double?(50 / num2);
			}
		}

		/// <summary>
		/// The step covers 50 units of axis length and is widened to span / maxNum if it would need
		/// more than maxNum steps. For example, range length 500 over span 10 gives 50 per unit and
		/// a step of 1, which is 10 steps.
		/// </summary>
		private double getStep(IAxisView axisView, double span)
		{
			double num2 = this.getLengthPerUnit(axisView, span);
			double num = 50 / num2;
			double num3 = this.maxNum;
			if (num3 > 1 && span / num > num3)
			{
				num = span / num3;
			}
			return num;
		}

		/// <summary>
		/// For a circle axis this is |sweep|·radius / span, with a negative radius taken as 1. For
		/// a line axis it is |range end − range start| / span, and any other axis gets 5.
		/// </summary>
		private double getLengthPerUnit(IAxisView axisView, double span)
		{
			double num;
			if (axisView is _VerticalCircleAxisView)
			{
				double radius = (axisView as _VerticalCircleAxisView)._radius;
				if (radius < 0)
				{
					radius = 1;
				}
				double num2 = Math.abs((axisView as _VerticalCircleAxisView)._sweep);
				num = num2 * radius / span;
			}
			else
			{
				if (!(axisView is ILineAxisView))
				{
					return 5;
				}
				List<double> range = axisView._scaleModel._getRange();
				double num4 = ArrayExtension.get<double>(range, 1);
				double num5 = ArrayExtension.get<double>(range, 0);
				double num6 = Math.abs(num4 - num5);
				num = num6 / span;
			}
			return num;
		}
	}
}
