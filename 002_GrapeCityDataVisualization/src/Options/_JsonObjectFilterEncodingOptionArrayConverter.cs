/*
 * Reads an array of filter encoding options whose items are JSON objects. Unlike the number-based
 * array converters, this class overrides the object item factory, handing the base a fresh
 * _JsonObjectFilterEncodingOptionConverter for each item. The item schema comes from another such
 * instance with the same strict mode. Null items are refused unless acceptNullItem is true.
 */
using System;
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;
using Math = GrapeCity.DataVisualization.TypeScript.Math;

namespace GrapeCity.DataVisualization.Options
{
	public class _JsonObjectFilterEncodingOptionArrayConverter : _BaseJsonOptionArrayConverter<IFilterEncodingOption>
	{
		public _JsonObjectFilterEncodingOptionArrayConverter(bool strictMode,bool acceptNullItem = false) : base(strictMode, acceptNullItem)
		{
		}

		// _createJsonObjectItemConverter：
		protected override IJsonDeserializerConverter<IFilterEncodingOption> _createJsonObjectItemConverter()
		{
			return new _JsonObjectFilterEncodingOptionConverter(_strictMode);
		}
		// _createJsonSchemaDescription：
		protected override IJsonSchemaDescription _createJsonSchemaDescription()
		{
			return new _JsonObjectFilterEncodingOptionConverter(_strictMode)._getJsonSchemaDescription();
		}
	}
}
