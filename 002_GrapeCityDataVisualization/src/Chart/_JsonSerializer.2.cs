/*
 * Serves as the entry point that writes any value. Among the custom converters whose _canConvert
 * accepts the value, the one that _Utility._find picks writes it; otherwise the shared default
 * converter does.
 */
namespace GrapeCity.DataVisualization.Chart {
    using System.Collections.Generic;
    public class _JsonSerializer : IJsonSerializer {
        private readonly List<IJsonSerializerConverter> _customConverters;
        private readonly IJsonSerializerContext _context;

        public _JsonSerializer(IJsonSerializerSettings settings, List<IJsonSerializerConverter> customConverters) {
            this._customConverters = customConverters;
            // The context points back at this serializer, so converters send nested values through
            // the same converter list and settings.
            this._context = new _JsonSerializerContext(this, settings);
        }

        public void _serialize(IJsonWriter jsonWriter, object value) {
            var capableConveter = _Utility._find(this._customConverters, a => a._canConvert(value));
            if (capableConveter != null) {
                capableConveter._writeJson(jsonWriter, value, this._context);
                return;
            }
            _DefaultJsonSerializerConverter._defaultConverter._writeJson(jsonWriter, value, this._context);
        }
    }
}
