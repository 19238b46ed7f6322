/*
 * Deserializes a JSON array of symbol items by pairing the shared array logic of
 * _BaseJsonOptionArrayConverter with a symbol item converter for each element. The acceptNullItem
 * flag defaults to false and is forwarded to the base constructor.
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

    public class _JsonObjectSymbolItemOptionArrayConverter : _BaseJsonOptionArrayConverter<ISymbolItemOption>
    {
        public _JsonObjectSymbolItemOptionArrayConverter(bool strictMode, bool acceptNullItem = false) : base(strictMode, acceptNullItem) { }

        protected override IJsonDeserializerConverter<ISymbolItemOption> _createJsonObjectItemConverter()
        {
            // Each item converter inherits this converter's strict mode, so every element is
            // checked as strictly as the array.
            return new _JsonObjectSymbolItemOptionConverter(_strictMode);
        }

        protected override IJsonSchemaDescription _createJsonSchemaDescription()
        {
            // The description is taken from a newly built item converter and returned unchanged.
            return new _JsonObjectSymbolItemOptionConverter(_strictMode)._getJsonSchemaDescription();
        }
    }
}
