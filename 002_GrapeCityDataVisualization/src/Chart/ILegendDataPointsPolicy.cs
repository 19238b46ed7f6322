/*
 * Returns the point views of a plot area that relate to a legend data model; a builder creates the
 * policy from that model.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface ILegendDataPointsPolicy : IQueryInterface
    {
        List<IPointView> _getPointViews(IPlotAreaView plotArea, ILegendDataModel legendDataModel);
    }

    public interface ILegendDataPointsPolicyBuilder: IQueryInterface
    {
        ILegendDataPointsPolicy _buildDataPointsPolicy(ILegendDataModel legendDataModel);
    }
}
