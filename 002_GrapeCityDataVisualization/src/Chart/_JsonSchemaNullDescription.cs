/*
 * Describes the JSON null type; the shared static instance can be reused, since the only state is
 * the fixed type "null".
 */
namespace GrapeCity.DataVisualization.Chart {
    public class _JsonSchemaNullDescription
        : IJsonSchemaNullDescription {

        public static readonly _JsonSchemaNullDescription _jsonSchemaNullDescription = new _JsonSchemaNullDescription();

        public _JsonSchemaNullDescription() {
            type = "null";
        }

        public string type { get; private set; }
    }
}
