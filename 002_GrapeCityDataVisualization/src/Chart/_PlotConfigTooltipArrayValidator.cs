/*
 * Ensures a tooltip option list holds a non-null entry whose scope is null, "default" or
 * "trendline". If none is found, including when the list is empty, a new default tooltip option is
 * appended to the list itself, which is then returned. Null input returns null.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

#nullable enable

namespace GrapeCity.DataVisualization.Chart
{
	public class _PlotConfigTooltipArrayValidator : _BaseValidator<List<IPlotConfigTooltipOption>>
	{
		public _PlotConfigTooltipArrayValidator(bool strictMode = true) : base(strictMode)
		{

		}
		public override List<IPlotConfigTooltipOption>? validate(List<IPlotConfigTooltipOption>? tooltipArray, string propName, object instance)
		{
			if (tooltipArray == null)
			{
				return null;
			}
			var isHaveAll = false;
			foreach (var item in tooltipArray)
			{
				if (item != null)
				{
					if (item.scope != null && item.scope != "default" && item.scope != "trendline")
					{
						continue;
					}
					isHaveAll = true;
					break;
				}
			}
			if (!isHaveAll)
			{
				tooltipArray.push(new _PlotConfigTooltipOption());
			}
			return tooltipArray;
		}
	}
}
