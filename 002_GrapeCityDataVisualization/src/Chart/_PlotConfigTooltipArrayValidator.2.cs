/*
 * Makes sure a tooltip option list has at least one entry that applies by default, meaning a
 * non-null entry whose scope is null, "default" or "trendline". If there is none, a new
 * _PlotConfigTooltipOption is appended to the given list in place, and that list is returned. Null
 * input returns null.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    [ChartAPI(APIScope.Internal, since: "3.0.5")]
    public class _PlotConfigTooltipArrayValidator : _BaseValidator<List<IPlotConfigTooltipOption>>
    {
        public _PlotConfigTooltipArrayValidator(bool strictMode = true) : base(strictMode)
        {
        }

        public override List<IPlotConfigTooltipOption> validate(List<IPlotConfigTooltipOption> tooltipArray, string propName,
            object instance)
        {
            if (tooltipArray == null)
            {
                return null;
            }
            bool noBlankScope = false;

            foreach (var tooltip in tooltipArray)
            {
                if (tooltip != null)
                {
                    if (tooltip.scope != null)
                    {
                        // Tooltips scoped to anything else do not count, and the loop stops at the
                        // first one that does.
                        if (tooltip.scope != "default" && tooltip.scope != "trendline")
                        {
                            continue;
                        }
                    }

                    noBlankScope = true;
                    break;
                }
            }

            if (!noBlankScope)
            {
                // Lists that are empty or hold only nulls get this entry too.
                tooltipArray.push(new _PlotConfigTooltipOption());
            }

            return tooltipArray;
        }
    }
}
