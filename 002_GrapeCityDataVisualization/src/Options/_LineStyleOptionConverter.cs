/*
 * Turns a JSON line-style setting into an IStyleOption. Null, undefined and false give null. True
 * gives a default style with no stroke color and a stroke width of 1. An object is copied member
 * by member onto a new _StyleOption. Any other JSON type is reported as ORC_INVALID_TYPE and
 * yields null.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;
#nullable enable

namespace GrapeCity.DataVisualization.Options
{
    public partial class _LineStyleOptionConverter : _BaseOptionConverter<IStyleOption>
    {
        public _LineStyleOptionConverter(bool strictMode) : base(strictMode)
        {

        }
        public override IStyleOption? _fromJson(JsonElement json, IJsonDeserializerContext context)
        {
            if (json._isNullOrUndefined()) return null;
            if (json._isTypeBoolean())
            {
                if (json._asBoolean())
                {
                    return new _StyleOption(null, context._strictMode)
                    {
                        stroke = null,
                        strokeWidth = 1,
                    };
                }
                return null;
            }
            if(json._isTypeObject())
            {
                return context._assignWithMemberTypeName<_StyleOption>(new _StyleOption(null, context._strictMode), json);
            }
            this._processError(json, context, ErrorCode.ORC_INVALID_TYPE);
            return null;
        }
    }
}
