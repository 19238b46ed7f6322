/*
 * Fills in missing row and column numbers on each plot area object and keeps only the first area
 * for each row and column pair. Later repeats are reported and dropped. Null or empty input yields
 * a new empty list, and null entries are skipped.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.String;
using GrapeCity.DataVisualization.TypeScript;

#nullable enable

namespace GrapeCity.DataVisualization.Chart
{
	public class _PlotAreasValidator : _BaseValidator<List<IPlotAreaOption>>
	{
		public _PlotAreasValidator(bool strictMode) : base(strictMode)
		{
		}
		public override List<IPlotAreaOption>? validate(List<IPlotAreaOption>? value, string propName, object instance)
		{
			var array = new List<IPlotAreaOption>();
			if (value == null || value.Count == 0)
			{
				return array;
			}
			// Unset rows default to the entry's index and unset columns to 0, so areas at indexes
			// 0 and 1 with neither set become (0,0) and (1,0).
			var column = 0;
			for (var i = 0; i < value.Count; i++)
			{
				var plotArea = value.get(i);
				if (plotArea != null)
				{
					var last = false;
					if (plotArea.row == null)
					{
						plotArea.row = i;
					}
					if (plotArea.column == null)
					{
						plotArea.column = column;
					}
					//行列号相同
					foreach (var item in array)
					{
						if (item.row == plotArea.row && item.column == plotArea.column)
						{
							this._processError(array, propName, instance, ErrorCode.general_value_false);
							last = true;
						}
					}
					if (!last)
					{
						array.push(plotArea);
					}
				}
			}
			return array;
		}
	}
}
