/*
 * Builds a new list of plot areas from the input, skipping null entries, filling a missing row
 * with the entry's index in the input and a missing column with zero. An area whose row and column
 * match one already kept is reported as DuplicateArea and left out. The input's area objects are
 * changed in place, and those same objects go into the returned list.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    [ChartAPI(APIScope.Internal, since: "0.3.0")]
    public class _PlotAreasValidator : _BaseValidator<List<IPlotAreaOption>>
    {
        public _PlotAreasValidator(bool strictMode) : base(strictMode)
        {
        }

        public override List<IPlotAreaOption> validate(List<IPlotAreaOption> value, string propName, object instance)
        {
            // This is never incremented, so every area without a column lands in column 0.
            int column = 0;
            var plotsArea = new List<IPlotAreaOption>();

            if (value == null || value.Count == 0)
            {
                return plotsArea;
            }

            for (var i = 0; i < value.Count; i++)
            {
                var plotArea = value.get(i);
                if (plotArea != null)
                {
                    if (plotArea.row == null)
                    {
                        // The index counts skipped nulls too: for input [null, A], A gets row 1.
                        plotArea.row = i;
                    }
                    if (plotArea.column == null)
                    {
                        plotArea.column = column;
                    }

                    var duplicate = false;
                    // A later area with the same cell as a kept one is reported for each match and
                    // not added, so the earliest one wins.
                    foreach (var a in plotsArea)
                    {
                        if (a.row == plotArea.row && a.column == plotArea.column)
                        {
                            _processError(plotsArea, propName, instance, ErrorCode.DuplicateArea);
                            duplicate = true;
                        }
                    }

                    if (!duplicate)
                    {
                        plotsArea.push(plotArea);
                    }
                }
            }

            return plotsArea;
        }
    }
}
