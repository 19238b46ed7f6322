/*
 * Carries the serializer and settings into every _writeJson call, so a converter can recurse into
 * the serializer and read the member-filtering options without holding references of its own.
 */
namespace GrapeCity.DataVisualization.Chart {
    public class _JsonSerializerContext : IJsonSerializerContext {
        private readonly IJsonSerializer _serializer;
        private readonly IJsonSerializerSettings _settings;

        public _JsonSerializerContext(IJsonSerializer serializer, IJsonSerializerSettings settings) {
            this._serializer = serializer;
            this._settings = settings;
        }

        public IJsonSerializer _getJsonSerializer() {
            return this._serializer;
        }

        public IJsonSerializerSettings _getJsonSerializerSettings() {
            return this._settings;
        }
    }
}
