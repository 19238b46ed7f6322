/*
 * Turns JSON into a plot config option. Null gives null, and an object is wrapped in a
 * _PlotConfigOption that carries the context's strict mode. Any other kind is reported with AN0103
 * and gives null.
 */
namespace GrapeCity.DataVisualization.Options;

using System.Text.Json;
using GrapeCity.DataVisualization.Chart;


public class _PlotConfigOptionConverter : _BaseOptionConverter<IPlotConfigOption?>
{
    public _PlotConfigOptionConverter(bool strictMode) : base(strictMode)
    {
    }

    public override IPlotConfigOption? _fromJson(JsonElement json, Chart.IJsonDeserializerContext context)
    {
        if (_JsonElementExtension._isNull(json)) return null;
        if (_JsonElementExtension._isObject(json)) return new _PlotConfigOption(json, context._strictMode);

        _processError(json, context, ErrorCode.AN0103);
        return null;
    }
}
