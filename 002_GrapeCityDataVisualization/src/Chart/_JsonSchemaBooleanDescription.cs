/*
 * Describes the JSON boolean type. The shared static instance can be reused, since the object
 * carries no state beyond its fixed type "boolean".
 */
namespace GrapeCity.DataVisualization.Chart {
    public class _JsonSchemaBooleanDescription
        : IJsonSchemaBooleanDescription {

        public static readonly _JsonSchemaBooleanDescription _jsonSchemaBooleanDescription = new _JsonSchemaBooleanDescription();

        public _JsonSchemaBooleanDescription() {
            type = "boolean";
        }

        public string type { get; private set; }
    }
}
