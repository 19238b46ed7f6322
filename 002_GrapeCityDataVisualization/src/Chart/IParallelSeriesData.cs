/*
 * Describes the data behind a parallel series and also implements IGrouping<DataValueType>. It
 * gives the value definition, the point data, the plot data, the detail value and a gradient color
 * scale.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IParallelSeriesData : ISeriesData, IGrouping<DataValueType>
    {
        IValueEncodingDefinition _getValueDefinition();
        List<IParallelPointData> _getParallelPoints();
        bool _isNulls();
        IParallelPlotData _getParallelPlot();
        IDetailValue _getDetailValue();
        /// <summary>
        /// The gradient color scale is the only member here with a setter, so it can be replaced
        /// after the series data exists.
        /// </summary>
        ILinearGradientColorScale _getGradientColorScale();
        void _setGradientColorScale(ILinearGradientColorScale value);
    }
}
