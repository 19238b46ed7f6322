/*
 * Reads a JSON object as one of two filter encoding option kinds, chosen by which properties it
 * carries, and describes the matching JSON schema. _fromJson checks for "conditions" first, so an
 * object that has both "conditions" and "fieldValue"/"relation" becomes a conditions option. Each
 * chosen option starts empty with the context's strict mode and is then filled by _assign from the
 * same element. The schema mirrors these same property tests.
 */
namespace GrapeCity.DataVisualization.Options
{
    using System.Collections.Generic;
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

    public class _JsonObjectFilterEncodingOptionConverter : _BaseJsonObjectConverter<IFilterEncodingOption>
    {
        public _JsonObjectFilterEncodingOptionConverter(bool strictMode) : base(strictMode) { }

        public override IFilterEncodingOption _fromJson(JsonElement json, IJsonDeserializerContext context)
        {
            var JsonElement = json;
            if (JsonElement.hasProperty("conditions")) {
                var option = new _FilterConditionsEncodingOption(default, context._strictMode);
                option._assign(JsonElement, context);
                return option;
            }
            // Both "fieldValue" and "relation" must be present; an object with only one of them
            // falls through to the null result.
            if (JsonElement.hasProperty("fieldValue") && JsonElement.hasProperty("relation")) {
                var option = new _FieldValueFilterEncodingOption(default, context._strictMode);
                option._assign(JsonElement, context);
                return option;
            }
            // No shape matched; null is returned and no error is reported here.
            return null;
        }

        protected override IJsonSchemaDescription _createJsonSchemaDescription()
        {
            // An anyOf of two allOf branches, each pairing a required-property object check with a
            // reference to its definition, in the same order and with the same property names that
            // _fromJson tests.
            return new _JsonSchemaAnyOfDescription(new List<IJsonSchemaDescription>{
new _JsonSchemaAllOfDescription(new List<IJsonSchemaDescription>{((IJsonSchemaDescription)new _JsonSchemaObjectDescription(new List<string>{"conditions"})), ((IJsonSchemaDescription)new _JsonSchemaRefDescription("#/$defs/FilterConditionsEncodingOption"))}), new _JsonSchemaAllOfDescription(new List<IJsonSchemaDescription>{((IJsonSchemaDescription)new _JsonSchemaObjectDescription(new List<string>{"fieldValue", "relation"})), ((IJsonSchemaDescription)new _JsonSchemaRefDescription("#/$defs/SingleFieldValueFilterEncodingOption"))})});
        }
    }
}
