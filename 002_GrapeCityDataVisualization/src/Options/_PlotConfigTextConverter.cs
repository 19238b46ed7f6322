/*
 * Reads plot config text options from JSON that may be a single object, an array, or null, and on
 * every path returns a list rather than null. Each object is read into a new _PlotConfigTextOption
 * through _JsonOptionReader, using the context's strict mode.
 */
namespace GrapeCity.DataVisualization.Options;

using System.Collections.Generic;
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;

public class _PlotConfigTextConverter : _JsonDeserializerConverter<List<IPlotConfigTextOption?>?>
{
    public _PlotConfigTextConverter(bool strictMode) : base(strictMode)
    {
    }

    public override List<IPlotConfigTextOption?>? _fromJson(JsonElement json, Chart.IJsonDeserializerContext context)
    {
        List<IPlotConfigTextOption?>? values = null;
        if (json._isNull()) return new List<IPlotConfigTextOption?>();

        if (json._isArray())
        {
            var texts = new List<IPlotConfigTextOption?>();

            foreach (var text in json._arrValues())
            {
                // Null items are dropped silently, while non-object items are reported with AN0103
                // and also left out.
                if (text._isNull()) continue;
                if (text._isObject())
                {
                    texts.push(_JsonOptionReader._readOption<_PlotConfigTextOption>(new _PlotConfigTextOption(null, context._strictMode), text, context));
                }
                else
                {
                    _processError(text, context, ErrorCode.AN0103);
                }
            }

            return texts;
        }
        else if (json._isObject())
        {
            values = new List<IPlotConfigTextOption?>();
            // A lone object is treated as a one-item list.
            values.push(_JsonOptionReader._readOption<_PlotConfigTextOption>(new _PlotConfigTextOption(null, context._strictMode), json, context));
        }
        else
        {
            // Other kinds, such as a number or string, are reported and yield an empty list.
            _processError(json, context, ErrorCode.AN0103);
            values = new List<IPlotConfigTextOption?>();
        }

        return values;
    }
}
