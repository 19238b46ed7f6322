/*
 * Queryable policy returning the point views that a legend data model covers in a plot area.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface ILegendDataPointsPolicy : IQueryInterface
    {
        List<IPointView> _getPointViews(IPlotAreaView plotArea, ILegendDataModel legendDataModel);
    }
}
