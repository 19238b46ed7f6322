/*
 * Reads an array of pixel value options. The base array converter handles the array, and this
 * class gives it a fresh _JsonNumberPixelValueOptionConverter for numeric items. The item schema
 * comes from another such instance, both with this converter's strict mode. Null items are refused
 * unless acceptNullItem is true.
 */
using System;
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;
using Math = GrapeCity.DataVisualization.TypeScript.Math;

namespace GrapeCity.DataVisualization.Options
{
	public class _JsonNumberPixelValueOptionArrayConverter : _BaseJsonOptionArrayConverter<IValueOption>
	{
		public _JsonNumberPixelValueOptionArrayConverter(bool strictMode,bool acceptNullItem = false) : base(strictMode, acceptNullItem)
		{
		}

		// _createJsonNumberItemConverter：
		protected override IJsonDeserializerConverter<IValueOption> _createJsonNumberItemConverter()
		{
			return new _JsonNumberPixelValueOptionConverter(_strictMode);
		}
		// _createJsonSchemaDescription：
		protected override IJsonSchemaDescription _createJsonSchemaDescription()
		{
			return new _JsonNumberPixelValueOptionConverter(_strictMode)._getJsonSchemaDescription();
		}
	}
}
