/*
 * Data model for a group of cartesian series that share x and y dimensions. It exposes the full
 * series list, a filtered series list, the group's points, and the x and y encoding definitions.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using System.Collections.Generic;

    public interface ICartesianGroupDataModel : IDataModel
    {
        IDimension _x();

        IDimension _y();

        List<ICartesianSeriesDataModel> _seriesList();

        List<ICartesianSeriesDataModel> _filteredSeriesList();

        List<ICartesianPointDataModel> _points();

        IEncodingDefinition _xEncodingDefinition();

        IValueEncodingDefinition _yValueDefinition();
    }
}
