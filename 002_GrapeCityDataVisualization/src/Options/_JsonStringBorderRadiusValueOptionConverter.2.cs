using System.Text.Json;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>   A JSON string border radius value option converter. </summary>
    public class _JsonStringBorderRadiusValueOptionConverter :_BaseJsonStringPatternConverter<IBorderRadiusValueOption>
    {
        /// <summary>   Constructor. </summary>
        ///
        /// <param name="strictMode">   true to strict mode. </param>

        public _JsonStringBorderRadiusValueOptionConverter(bool strictMode) : base(strictMode) { }

        /// <summary>   Can convert. </summary>
        ///
        /// <param name="json">     The JSON. </param>
        /// <param name="context">  The context. </param>
        ///
        /// <returns>   True if it succeeds, false if it fails. </returns>
        public override bool _canConvert(JsonElement json, IJsonDeserializerContext context)
        {
            if(json._isStringJsonValueKind())
            {
                if(context._strictMode == null && !_BorderRadiusOptionExtension._validBorderRadiusString(json._jsonElementToValue<string>()))
                    return false;
                return base._canConvert(json, context);
            }
            else
                return false;
        }

        /// <summary>   From JSON converter ,convert JsonElement to object.The base class has checked parameter
        ///     'json' and 'context' and next user don't check. </summary>
        ///
        /// <param name="json">     The JSON. </param>
        /// <param name="context">  The context. </param>
        ///
        /// <returns>   Converted value. </returns>

        public override IBorderRadiusValueOption _fromJson(JsonElement json, IJsonDeserializerContext context)
        {
            var borderRadius = default(_BorderRadiusValueOption);
            var otherOption = default(JsonElement?);

            var value = json._jsonElementToValue<string>();
            if(value._isNullOrEmptyString())
                return null;
            var result = _BorderRadiusOptionExtension._parseString(value);
            borderRadius = new _BorderRadiusValueOption(otherOption, context._strictMode);
            if (result.get(0) != null)
                borderRadius.topLeft = result.get(0);
            if (result.get(1) != null)
                borderRadius.topRight = result.get(1);
            if (result.get(2) != null)
                borderRadius.bottomLeft = result.get(2);
            if (result.get(3) != null)
                borderRadius.bottomRight = result.get(3);
            return borderRadius;
        }
    }
}
