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
            if (json._isNullOrUndefined())
                return null;
            if (json._isBool())
            {
                if (json._toBool() == false)
                    return null;
                return new _EChartsSmartDataLabelConnectingLineOption(null, context._strictMode)
                {
                    stroke = null,
                    strokeWidth = 1,
                };
            }
            if (json._isNonNullObject())
                return _DeserializerUtility.deserializeObject(new _EChartsSmartDataLabelConnectingLineOption(null, context._strictMode), json, context);
            _processError(json, context, ErrorCode.Option_InvalidValue);
            return null;
        }
    }
}
