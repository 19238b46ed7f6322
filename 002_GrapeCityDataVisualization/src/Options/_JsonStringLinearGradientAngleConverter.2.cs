using System.Text.Json;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>   A JSON string linear gradient angle converter. </summary>

    public class _JsonStringLinearGradientAngleConverter : _BaseJsonStringPatternConverter<double>
    {
        /// <summary>   Constructor. </summary>
        ///
        /// <param name="strictMode">   true to strict mode. </param>

        public _JsonStringLinearGradientAngleConverter(bool strictMode) : base(strictMode, @"^([+-]?(\d*\.)?\d+deg|)$", true) { }


        /// <summary>   From JSON converter ,convert JsonElement to object. </summary>
        ///
        /// <param name="json">     The JSON. </param>
        /// <param name="context">  The context. </param>
        ///
        /// <returns>   Converted value. </returns>

        public override double _fromJson(JsonElement json, IJsonDeserializerContext context)
        {
            var type = json._toEnumValueOrNull(typeof(GradientSideOrCorner));
            if (type != null)
            {
                return _JsonNumberLinearGradientAngleConverter._toAngleFromGradientSideOrCorner(type.Value._enumValueToEnum<GradientSideOrCorner>(typeof(GradientSideOrCorner)));
            }

            var fValue = Functions.parseFloat(json._jsonElementToValue<string>());
            if (!Functions.isNaN(fValue))
            {
                return fValue;
            }

            throw new RuntimeError(ErrorCode.OtherError, json);
        }
    }
}
