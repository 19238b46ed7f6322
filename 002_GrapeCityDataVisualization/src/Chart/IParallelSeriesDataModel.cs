/*
 * Series in a parallel plot that is also a grouping keyed by data values. It links back to its
 * parallel plot and exposes its points, value definition, detail value, style and nulls flag. It
 * also holds a gradient color scale that can be read and replaced.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using System.Collections.Generic;

    public interface IParallelSeriesDataModel : ISeriesDataModel, IGrouping<Options.DataValueType>
    {
        IValueEncodingDefinition _getValueDefinition();

        List<IParallelPointDataModel> _getParallelPoints();

        bool _isNulls();

        IParallelPlotDataModel _getParallelPlot();

        /// <summary>
        /// Get detail value of par series.
        /// </summary>
        IDetailValue _getDetailValue();

        ILinearGradientColorScale _getGradientColorScale();

        void _setGradientColorScale(ILinearGradientColorScale value);

        Options.ISeriesStyleOption _getSeriesStyle();
    }
}
