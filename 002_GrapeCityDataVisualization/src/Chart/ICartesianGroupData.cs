/*
 * Data for one Cartesian group: its owning plot data, its series and points, and the x and y
 * dimensions and encodings used to read them.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface ICartesianGroupData : IQueryInterface
    {
        ICartesianPlotData _getCartesianPlotData();
        List<ICartesianSeriesData> _getCartesianSeriesListData();
        /// <summary>
        /// Same element type as the unfiltered series list above, kept as a separate list so a
        /// filtered subset can differ from the full set.
        /// </summary>
        List<ICartesianSeriesData> _getCartesianFilteredSeriesListData();
        List<ICartesianPointData> _getCartesianPointsData();

        IDimension _x();
        IDimension _y();
        IEncodingDefinition _xEncodingDefinition();
        IValueEncodingDefinition _yValueDefinition();
        IDataSlices _dataSlices { get; }
    }
}
