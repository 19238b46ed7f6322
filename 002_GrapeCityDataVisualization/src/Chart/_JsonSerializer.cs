/*
 * Sends each value to a converter. The first custom converter in list order whose _canConvert
 * accepts the value writes it; otherwise the shared default converter does. The serializer builds
 * its own context holding itself and the settings, so converters can serialize nested values
 * through it.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _JsonSerializer : IJsonSerializer
	{
        public _JsonSerializer(IJsonSerializerSettings settings,List<IJsonSerializerConverter> customConverters)
		{
			_customConverters = customConverters;
			_context = new _JsonSerializerContext(this,settings);
		}

        public void _serialize(IJsonWriter jsonWriter, object? value)
        {
			var customConverter = _Utility._find(_customConverters,
			(x) => x._canConvert(value));
			if(customConverter != null)
				customConverter._writeJson(jsonWriter, value, _context);
			else
				_DefaultJsonSerializerConverter._defaultConverter._writeJson(jsonWriter, value, _context);
		}

		private readonly List<IJsonSerializerConverter> _customConverters;
		private readonly IJsonSerializerContext _context;
	}
}
