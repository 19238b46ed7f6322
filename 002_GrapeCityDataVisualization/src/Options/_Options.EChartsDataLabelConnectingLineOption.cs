/*
 * Turns a JSON value into a connecting-line option for smart data labels. Null and false give
 * null, meaning no line, and true gives a default option. An object is read into a fresh option,
 * and any other shape is reported as an invalid value.
 */
using System;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Chart;
using System.Text.Json;
using System.Text.Json.Serialization;
#nullable disable
using _T = System.Boolean;

namespace GrapeCity.DataVisualization.Options
{
    public class _EChartsDataLabelConnectingLineOptionConverter :
        _BaseOptionConverter<IBelrovanRadialPlotSmartDataLabelConnectingLineOption>
    {
        public _EChartsDataLabelConnectingLineOptionConverter(_T strictMode) : base(strictMode) { }
        override public IBelrovanRadialPlotSmartDataLabelConnectingLineOption _fromJson(JsonElement json, IJsonDeserializerContext context)
        {
            if (_JsonElementExtension._isNull(json))
                return null;
            if (_JsonElementExtension._isBoolean(json))
            {
                if (_JsonElementExtension._getBoolean(json) == false)
                    return null;
                // A bare true carries no settings of its own, so the line gets no stroke and a
                // width of 1.
                return new _EChartsSmartDataLabelConnectingLineOption(null, context._strictMode)
                {
                    stroke = null,
                    strokeWidth = 1,
                };
            }
            if (_JsonElementExtension._isObject(json))
                return JsonOption.to(new _EChartsSmartDataLabelConnectingLineOption(null, context._strictMode), json, context);
            _processError(json, context, ErrorCode.Option_InvalidValue);
            return null;
        }
    }
}
