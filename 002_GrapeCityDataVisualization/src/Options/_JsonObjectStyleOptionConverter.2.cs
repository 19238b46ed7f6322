/*
 * Converts a JSON object into a _StyleOption and describes it by a reference to the StyleOption
 * schema definition. _canConvert rejects non-objects by reporting Options_ShouldBeObject and
 * returning false. _fromJson throws for the same input, so running _canConvert first is what keeps
 * a non-object from ending in an exception.
 */
namespace GrapeCity.DataVisualization.Options
{
    using System.Text.Json;
    using GrapeCity.DataVisualization.Chart;
    using GrapeCity.DataVisualization.Chart.Components.Common;
    using GrapeCity.DataVisualization.Chart.Components.Common.Palettes;
    using GrapeCity.DataVisualization.Chart.Drawing;
    using GrapeCity.DataVisualization.Chart.Drawing.Colors;
    using GrapeCity.DataVisualization.Chart.Drawing.ColorPaintService;
    using GrapeCity.DataVisualization.Chart.Geometries;
    using GrapeCity.DataVisualization.Chart.Geometries.Paths;
    using GrapeCity.DataVisualization.Chart.Styles.Animations;
    using GrapeCity.DataVisualization.Chart.Literals;
    using GrapeCity.DataVisualization.Chart.Text;
    using GrapeCity.DataVisualization.Chart.Outline;
    using GrapeCity.DataVisualization.Chart.Styles;
    using GrapeCity.DataVisualization.Chart.Styles.Outline;
    using GrapeCity.DataVisualization.Chart.Styles.Fill;
    using GrapeCity.DataVisualization.Chart.OBSOLETE;
    using GrapeCity.DataVisualization.TypeScript;

    public class _JsonObjectStyleOptionConverter : _BaseJsonObjectConverter<IStyleOption>
    {
        public _JsonObjectStyleOptionConverter(bool strictMode) : base(strictMode) { }

        public override bool _canConvert(JsonElement json, IJsonDeserializerContext context)
        {
            // Objects are accepted here without any check of their properties; those are left to
            // _assign.
            if (json._isObject()) return true;
            _processError(json, context, ErrorCode.Options_ShouldBeObject);
            return false;
        }

        public override IStyleOption _fromJson(JsonElement json, IJsonDeserializerContext context)
        {
            if (json._isObject())
            {
                var option = new _StyleOption(default, context._strictMode);
                option._assign(json, context);
                return option;
            }
            // A non-object reaches this line only when _canConvert was skipped or ignored; it then
            // ends in a RuntimeError carrying Options_InvalidConversion and the element.
            throw new RuntimeError(ErrorCode.Options_InvalidConversion, json);
        }

        protected override IJsonSchemaDescription _createJsonSchemaDescription()
        {
            return new _JsonSchemaRefDescription("#/$defs/StyleOption");
        }
    }
}
