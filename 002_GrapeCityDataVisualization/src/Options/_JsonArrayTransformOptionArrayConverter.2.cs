/*
 * Deserializes a JSON array into a list of transform options. The shared array base walks the
 * array and hands each object item to the transform-object converter. The schema it reports lets
 * each entry be either null or a transform object.
 */
#pragma warning disable 1591
using System.Collections.Generic;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Options {

    public class _JsonArrayTransformOptionArrayConverter : _BaseJsonArrayOptionArrayConverter<ITransformOption> {
        public _JsonArrayTransformOptionArrayConverter(bool strictMode, bool acceptNullItem = true) : base(strictMode, acceptNullItem) {
        }

        /// <summary>
        /// Item converters get this converter's strict-mode flag, so errors on items follow the
        /// array's setting.
        /// </summary>
        protected override IJsonDeserializerConverter<ITransformOption> _createJsonObjectItemConverter() {
            return new _JsonObjectTransformOptionConverter(_strictMode);
        }

        protected override IJsonSchemaDescription _createJsonSchemaDescription() {
            var typeDescriptions = new List<IJsonSchemaDescription>();
            typeDescriptions.push(_JsonSchemaNullDescription._jsonSchemaNullDescription);
            typeDescriptions.push(new _JsonObjectTransformOptionConverter(_strictMode)._getJsonSchemaDescription());
            return new _JsonSchemaArrayDescription(typeDescriptions);
        }
    }
}
#pragma warning restore 1591
