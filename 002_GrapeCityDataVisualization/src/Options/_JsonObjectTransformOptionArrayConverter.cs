/*
 * Deserializes a JSON array of transform options by handing each item to a transform option
 * converter built with the same strict mode, and reuses that converter's schema description;
 * acceptNullItem is passed to the base unchanged.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options {
    public class _JsonObjectTransformOptionArrayConverter : _BaseJsonOptionArrayConverter<ITransformOption>
    {
        public _JsonObjectTransformOptionArrayConverter(bool strictMode, bool acceptNullItem = false) : base(strictMode, acceptNullItem)
        {
        }

        protected override IJsonDeserializerConverter<ITransformOption> _createJsonObjectItemConverter() => new _JsonObjectTransformOptionConverter(_strictMode);
        protected override IJsonSchemaDescription _createJsonSchemaDescription() => new _JsonObjectTransformOptionConverter(_strictMode)._getJsonSchemaDescription();
    }
}
