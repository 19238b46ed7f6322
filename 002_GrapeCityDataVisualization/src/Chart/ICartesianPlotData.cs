/*
 * Plot-level Cartesian data: its groups, its full series list, its definition, and three totals
 * for a point.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface ICartesianPlotData : IPlotData
    {
        List<ICartesianGroupData> _getCartesianGroupsData();
        List<ICartesianSeriesData> _getCartesianSeriesListData();
        ICartesianPlotDefinition _getCartesianPlotDefinition();
        /// <summary>
        /// Each of these three totals takes a single point and returns a plain double rather than a
        /// nullable one.
        /// </summary>
        double _totalValueByCategoryValue(ICartesianPointData point);
        double _totalValueByDetailsValue(ICartesianPointData point);
        double _totalValue(ICartesianPointData point);
    }
}
