/*
 * Exposes the list of plot views.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IWithPlotViews
    {
        List<IPlotView> _plotViews { get; }
    }
}
