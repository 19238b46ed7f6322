/*
 * Ensures a text option list holds a non-null entry whose scope is null, "default" or "trendline".
 * If there is none, including in an empty list, a new default text option is appended to the same
 * list, which is returned. Null input returns null.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

#nullable enable

namespace GrapeCity.DataVisualization.Chart
{
	public class _PlotConfigTextValidator : _BaseValidator<List<IPlotConfigTextOption>>
	{
		public _PlotConfigTextValidator(bool strictMode = true) : base(strictMode)
		{

		}
		public override List<IPlotConfigTextOption>? validate(List<IPlotConfigTextOption>? texts, string propName, object instance)
		{
			if (texts == null)
			{
				return null;
			}
			var isHaveAll = false;
			foreach (var item in texts)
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
				texts.push(new _PlotConfigTextOption());
			}
			return texts;
		}
	}
}
