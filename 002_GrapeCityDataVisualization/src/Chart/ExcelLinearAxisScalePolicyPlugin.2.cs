/*
 * Provides a linear axis scale policy that is also its own builder: buildAxisScalePolicy returns
 * this instance for linear scales and null for any other scale type. calculateMinMax widens a data
 * range into axis bounds, and calculateTicks steps upward from the minimum by a fixed unit to list
 * tick positions. queryInterface answers two builder keys itself and passes other keys to the base
 * policy.
 */
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
	public class ExcelLinearAxisScalePolicyPlugin : _BaseLinearAxisScalePolicy, IAxisScalePolicyBuilder
	{
		public ExcelLinearAxisScalePolicyPlugin()
		{
			name = "excel.ExcelLinearAxisScalePolicyPlugin";
			type = "_axisScalePolicyBuilder";
			priority = 0;
		}
		public static readonly ExcelLinearAxisScalePolicyPlugin defaultPlugin = new ExcelLinearAxisScalePolicyPlugin();
		#region IAxisScalePolicyBuilder
		string _name { get; set; }
		public string type {private set; get;}
		public double priority {private set; get;}

		public string name { get { return _name; } private set { _name = value; } }

		public IAxisScalePolicy buildAxisScalePolicy(IAxisModel owner, ValueScaleType scaleType)
		{
			if (scaleType == ValueScaleType.linear)
			{
				return this;
			}
			return null;
		}

		public override IQueryInterface queryInterface(string name)
		{
			switch (name)
			{
				case "_IAxisScalePolicyBuilder":
				case "excel._IAxisScalePolicyBuilder":
					return this;
				default:
					return base.queryInterface(name);
			}
		}
		#endregion
		/// <summary>
		/// 计算坐标轴的上下限
		/// </summary>
		public override IDataDomain calculateMinMax(double? min, double? max)
		{
			// With both limits missing the range becomes 0..0, and the first branch below leaves
			// it at 0..0 because the span is zero; a single missing limit is read as 0.
			if (min == null && max == null)
			{
				min = 0;
				max = 0;
			}
			var minData = min == null ? 0 : min.Value;
			var maxData = max == null ? 0 : max.Value;
			var d = maxData - minData;
			// All-nonnegative data is extended by 27% of the span below and 50% above, e.g. 10..20
			// gives span 10 and bounds 7.3..25.
			if (minData >= 0 && maxData >= 0)
			{
				if (d * 0.02 > maxData)
					minData = 0;
				else
					minData = minData - 0.27 * d;
				maxData = maxData + 0.5 * d;
			}
			else if (maxData <= 0 && minData <= 0)
			{
				if (d * 0.02 > -minData)
					maxData = 0;
				else
					maxData = maxData + 0.27 * d;
				minData = minData - 0.5 * d;
			}
			else
			{
				// Data crossing zero is widened by half the span on each side, e.g. -5..5 becomes
				// -10..10.
				maxData = maxData + 0.5 * d;
				minData = minData - 0.5 * d;
			}
			return new _DataDomain(minData, maxData);
		}
		/// <summary>
		/// 计算坐标轴刻度
		/// </summary>
		public override List<double> calculateTicks(double? min, double? max, double unit, double precision)
		{
			var tick = new List<double>();
			// A missing, NaN or zero-width range yields an empty tick list.
			if (min != null && max != null && !Functions.isNaN(min) && !Functions.isNaN(max) && min != max)
			{
				var magnitude = min.Value;
				// A tick is kept while it lies no more than precision above max, e.g. 0..10 with
				// unit 2.5 and precision 0 gives 0, 2.5, 5, 7.5, 10.
				while (magnitude - max <= precision)
				{
					tick.push(magnitude);
					var next = magnitude + unit;
					// Stops the loop when adding unit no longer changes the value, as with a zero
					// unit.
					if (next == magnitude)
					{
						break;
					}
					magnitude = next;
				}
			}
			return tick;
		}
	}
}
