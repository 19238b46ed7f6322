/*
 * Reads any JSON object as a single sort encoding option and describes it by a reference to the
 * SortEncodingOption schema definition. No property check chooses among variants here; one option
 * type covers every object.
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

    public class _JsonObjectSortEncodingOptionConverter : _BaseJsonObjectConverter<ISortEncodingOption>
    {
        public _JsonObjectSortEncodingOptionConverter(bool strictMode) : base(strictMode) { }

        public override ISortEncodingOption _fromJson(JsonElement json, IJsonDeserializerContext context)
        {
            var JsonElement = json;
            // Only objects produce an option. Other kinds of element return null, and no error is
            // reported in this method.
            if (JsonElement._isObject())
            {
                // The option starts empty with the context's strict mode, and _assign then fills
                // it from the element.
                var option = new _SortEncodingOption(default, context._strictMode);
                option._assign(JsonElement, context);
                return option;
            }
            return null;
        }

        protected override IJsonSchemaDescription _createJsonSchemaDescription()
        {
            return new _JsonSchemaRefDescription("#/$defs/SortEncodingOption");
        }
    }
}
