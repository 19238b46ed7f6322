/*
 * Reads an array of percentage value options. The base array converter handles the array, and this
 * class supplies only a per-item converter for numeric items and the schema of one item. Both come
 * from fresh _JsonNumberPercentageValueOptionConverter instances with this converter's strict
 * mode. Null items are refused unless acceptNullItem is true.
 */
using System;
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;
using Math = GrapeCity.DataVisualization.TypeScript.Math;

namespace GrapeCity.DataVisualization.Options
{
	public class _JsonNumberPercentageValueOptionArrayConverter : _BaseJsonOptionArrayConverter<IValueOption>
	{
		public _JsonNumberPercentageValueOptionArrayConverter(bool strictMode,bool acceptNullItem = false) : base(strictMode, acceptNullItem)
		{
		}

		// _createJsonNumberItemConverter：
		protected override IJsonDeserializerConverter<IValueOption> _createJsonNumberItemConverter()
		{
			return new _JsonNumberPercentageValueOptionConverter(_strictMode);
		}
		// _createJsonSchemaDescription：
		protected override IJsonSchemaDescription _createJsonSchemaDescription()
		{
			return new _JsonNumberPercentageValueOptionConverter(_strictMode)._getJsonSchemaDescription();
		}
	}
}
