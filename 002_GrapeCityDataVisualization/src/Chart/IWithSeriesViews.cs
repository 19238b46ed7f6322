/*
 * Exposes a read-only list of series views of a given type.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IWithSeriesViews<TSeriesView> where TSeriesView : class, ISeriesView
    {
        IReadOnlyList<TSeriesView> _getSeriesViews();
    }
}
