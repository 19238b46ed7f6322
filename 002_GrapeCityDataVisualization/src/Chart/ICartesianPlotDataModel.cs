/*
 * Cartesian plot data model that gives access to its series, groups and plot definition. It also
 * offers three totals for a given point: by category value, by details value, and overall.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using System.Collections.Generic;

    public interface ICartesianPlotDataModel : IPlotDataModel
    {
        List<ICartesianSeriesDataModel> _seriesList();

        ICartesianPlotDefinition _cartesianPlotDefinition();

        List<ICartesianGroupDataModel> _groups();

        double _totalValueByCategoryValue(ICartesianPointDataModel point);

        double _totalValueByDetailsValue(ICartesianPointDataModel point);

        double _totalValue(ICartesianPointDataModel point);
    }
}
