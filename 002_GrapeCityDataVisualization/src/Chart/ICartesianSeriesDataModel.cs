/*
 * Cartesian series data model that links back to its group and plot. It exposes its points, value
 * encoding, detail value, style, index and symbols flag, and it holds a gradient color scale that
 * can be read and replaced.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using System.Collections.Generic;

    public interface ICartesianSeriesDataModel : ISeriesDataModel
    {
        IValueEncodingDefinition _valueDefinition();

        IDetailValue _detailValue();

        ILinearGradientColorScale _getGradientColorScale();

        void _setGradientColorScale(ILinearGradientColorScale value);

        Options.ISeriesStyleOption _seriesStyle();

        Options.DataValueType _detail();

        List<ICartesianPointDataModel> points();

        ICartesianGroupDataModel _group();

        int _index();

        bool _isNulls();

        ICartesianPlotDataModel plot();

        bool? _symbols();
    }
}
