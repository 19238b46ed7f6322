/*
 * Adds function samples to a polyline so the result holds about maxNum points. The spare point
 * budget is spread over the intervals in proportion to their width on a linear or log scale. In
 * log mode, pairs with non-positive y are dropped first. The input is returned as is when there is
 * no function or it already has more than maxNum points. Descending x values give an empty result.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
	public class _FunctionalSimpleInterpolator : IPointInterpolator
	{
		private readonly IFunction function;
		private readonly double maxNum;
		private readonly double? logBase;

        public _FunctionalSimpleInterpolator(IFunction ifunction, double maxNum, double? logBase = null)
		{
			this.function = ifunction;
			this.maxNum = maxNum;
			// Only a positive base enables log mode, and null, zero or negative bases leave the
			// scale linear.
			if (logBase != null && logBase > 0)
			{
				this.logBase = logBase;
				return;
			}
			this.logBase = null;
		}

		private double toScale(double value)
		{
			if (this.logBase != null)
			{
				return Math.log(value) / Math.log((double)this.logBase.Value);
			}
			return value;
		}

		public IPolyline interpolate(List<double> xsArg, List<double> ysArg)
		{
			List<double> list;
			List<double> list2;
			if (this.logBase != null)
			{
				// Both filters test y, so x is kept by its y's index and the pairs stay aligned.
				list = ArrayExtension.filter<double>(xsArg, (double x, int index) => ArrayExtension.get<double>(ysArg, index) > 0);
				list2 = ArrayExtension.filter<double>(ysArg, (double y) => y > 0);
			}
			else
			{
				list = xsArg;
				list2 = ysArg;
			}
			if (this.function == null || list.Count > this.maxNum)
			{
				return new _Polyline(list, list2);
			}
			if (list.Count == 0)
			{
				return new _Polyline(new List<double>(), new List<double>());
			}
			List<double> list3 = new List<double>();
			// num is the budget of extra points and span is the scaled width from the first to the
			// last x.
			double num = this.maxNum - list.Count;
			double span = this.toScale(ArrayExtension.get<double>(list, list.Count - 1)) - this.toScale(ArrayExtension.get<double>(list, 0));
			List<double> list4 = new List<double>();
			for (int j = 0; j < list.Count; j++)
			{
				ArrayExtension.push<double>(list3, new double[]
				{
					ArrayExtension.get<double>(list, j)
				});
				ArrayExtension.push<double>(list4, new double[]
				{
					ArrayExtension.get<double>(list2, j)
				});
				if (j >= list.Count - 1)
				{
					continue;
				}
				if (ArrayExtension.get<double>(list, j) > ArrayExtension.get<double>(list, j + 1))
				{
					return new _Polyline(new List<double>(), new List<double>());
				}
				if (ArrayExtension.get<double>(list, j) != ArrayExtension.get<double>(list, j + 1))
				{
					// A non-positive x has no logarithm, so its interval gets no samples.
					if (this.logBase != null && ArrayExtension.get<double>(list, j) <= 0)
					{
						continue;
					}
					double num2 = this.toScale(ArrayExtension.get<double>(list, j+1)) - this.toScale(ArrayExtension.get<double>(list, j));
					// num3 is this interval's share of the budget and num4 the spacing. For
					// example, budget 8, span 4 and width 1 give num3 2 and num4 0.5, so one
					// sample lands at x_j+0.5.
					double num3 = num2 * num / span;
					double num4 = num2 / num3;
					for (double num5 = 1; num5 < num3; num5 += 1)
					{
						double num6 = num5 * num4 + this.toScale(ArrayExtension.get<double>(list, j));
						if (this.logBase != null)
						{
							// In log mode the sample is an exponent and is turned back into an x
							// value here.
							num6 = Math.pow(this.logBase, num6);
						}
						ArrayExtension.push<double>(list3, new double[]
						{
							num6
						});
						ArrayExtension.push<double>(list4, new double[]
						{
							this.function.y(num6).Value
						});
					}
				}
			}
			return new _Polyline(list3, list4);
		}
	}
}
