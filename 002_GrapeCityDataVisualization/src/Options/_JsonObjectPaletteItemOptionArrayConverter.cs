/*
 * Reads a JSON array of palette items by handing each element to the single-item palette
 * converter, built with the same strict flag. The array schema reuses that item converter's
 * schema, so the two stay in step.
 */
using System.Text.Json;

using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Options 
{
	public class _JsonObjectPaletteItemOptionArrayConverter :_BaseJsonOptionArrayConverter<IPaletteItemOption>
	{
		/// <summary>
		/// acceptNullItem defaults to false and is passed unchanged to the base array converter.
		/// </summary>
		public _JsonObjectPaletteItemOptionArrayConverter(bool strictMode, bool acceptNullItem = false) : base(strictMode, acceptNullItem)
		{
		}
		protected override IJsonDeserializerConverter<IPaletteItemOption> _createJsonObjectItemConverter()
		{
			return new _JsonObjectPaletteItemOptionConverter(_strictMode);
		}
		protected override IJsonSchemaDescription _createJsonSchemaDescription()
		{
			return new _JsonObjectPaletteItemOptionConverter(_strictMode)._getJsonSchemaDescription();
		}
	}
}
