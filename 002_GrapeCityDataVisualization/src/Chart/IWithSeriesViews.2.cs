/*
 * Declares an object that lists its series views of one typed kind as a read-only list.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IWithSeriesViews<TSeriesView> where TSeriesView : class, ISeriesView
    {
        IReadOnlyList<TSeriesView> _getSeriesViews();
    }
}
