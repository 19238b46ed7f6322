/*
 * Reads an array of sort encoding options. The base array converter handles the array, and this
 * class gives it a fresh _JsonNumberSortEncodingOptionConverter for numeric items. The item schema
 * comes from another such instance with the same strict mode. Null items are refused unless
 * acceptNullItem is true.
 */
using System;
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;
using Math = GrapeCity.DataVisualization.TypeScript.Math;

namespace GrapeCity.DataVisualization.Options
{
	public class _JsonNumberSortEncodingOptionArrayConverter : _BaseJsonOptionArrayConverter<ISortEncodingOption>
	{
		public _JsonNumberSortEncodingOptionArrayConverter(bool strictMode,bool acceptNullItem = false) : base(strictMode, acceptNullItem)
		{
		}

		// _createJsonNumberItemConverter：
		protected override IJsonDeserializerConverter<ISortEncodingOption> _createJsonNumberItemConverter()
		{
			return new _JsonNumberSortEncodingOptionConverter(_strictMode);
		}
		// _createJsonSchemaDescription：
		protected override IJsonSchemaDescription _createJsonSchemaDescription()
		{
			return new _JsonNumberSortEncodingOptionConverter(_strictMode)._getJsonSchemaDescription();
		}
	}
}
