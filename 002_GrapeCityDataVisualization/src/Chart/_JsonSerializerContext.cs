/*
 * Bundles the serializer and its settings so that converters can read the options and write nested
 * values through the same serializer that called them.
 */
namespace GrapeCity.DataVisualization.Chart
{
	public class _JsonSerializerContext : IJsonSerializerContext
	{
		private readonly IJsonSerializer _jsonSerializer;
		private readonly IJsonSerializerSettings _settings;
		public _JsonSerializerContext(IJsonSerializer serializer,IJsonSerializerSettings settings)
		{
			_jsonSerializer = serializer;
			_settings = settings;
		}
		

		public IJsonSerializer _getJsonSerializer()
		{
			return this._jsonSerializer;
		}

		public IJsonSerializerSettings _getJsonSerializerSettings()
		{
			return this._settings;
		}

	}
}
