/*
 * Converts a JSON boolean into a legend gradient option. Unlike the other boolean converters, it
 * always returns an object, and the boolean is copied into enabled.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Options {
    public class _JsonBooleanLegendGradientOptionConverter : _BaseJsonBooleanConverter<ILegendGradientOption>{
        public _JsonBooleanLegendGradientOptionConverter(bool strictMode) : base(strictMode){
        }

        public override ILegendGradientOption _fromJson(JsonElement json, IJsonDeserializerContext context){
            var enabled = json.GetBoolean();
            return new _LegendGradientOption(null, context._strictMode){enabled = enabled};
        }
    }
}
