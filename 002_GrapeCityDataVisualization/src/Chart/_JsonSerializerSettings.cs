/*
 * Holds the options the base converter reads when it lists and filters object members; each flag
 * is set once in the constructor and never changes.
 */
namespace GrapeCity.DataVisualization.Chart
{
	public class _JsonSerializerSettings : IJsonSerializerSettings
	{
		/// <summary>
		/// All options default to false. By default only properties are written, null values are
		/// kept, and read-only members are included.
		/// </summary>
		public _JsonSerializerSettings(bool includeFields = false,bool ignoreNullValues = false,
		bool ignoreReadonlyProperties = false,bool ignoreReadonlyFields = false)
		{
			_includeFields = includeFields;
			_ignoreNullValues = ignoreNullValues;
			_ignoreReadonlyProperties = ignoreReadonlyProperties;
			_ignoreReadonlyFields = ignoreReadonlyFields;
		}
		public bool _getIgnoreNullValues()
		{
			return _ignoreNullValues;
		}

		public bool _getIgnoreReadOnlyProperties()
		{
			return _ignoreReadonlyProperties;
		}

		public bool _getIgnoreReadOnlyFields()
		{
			return _ignoreReadonlyFields;
		}

		public bool _getIncludeFields()
		{
			return _includeFields;
		}

		private readonly bool _includeFields;
		private readonly bool _ignoreNullValues;
		private readonly bool _ignoreReadonlyProperties;
		private readonly bool _ignoreReadonlyFields;
	}
}
