/*
 * Reads a JSON array of symbol items by handing each element to the single-item symbol converter,
 * built with the same strict flag. The array schema reuses that converter's schema, so both
 * describe the same item shape.
 */
using System.Text.Json;

using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Options 
{
	public class _JsonObjectSymbolItemOptionArrayConverter : _BaseJsonOptionArrayConverter<ISymbolItemOption>
	{
		/// <summary>
		/// acceptNullItem defaults to false and is passed unchanged to the base array converter.
		/// </summary>
		public _JsonObjectSymbolItemOptionArrayConverter(bool strictMode, bool acceptNullItem = false) : base(strictMode, acceptNullItem)
		{
		}
		protected override IJsonDeserializerConverter<ISymbolItemOption> _createJsonObjectItemConverter()
		{
			return new _JsonObjectSymbolItemOptionConverter(_strictMode);
		}
		protected override IJsonSchemaDescription _createJsonSchemaDescription()
		{
			return new _JsonObjectSymbolItemOptionConverter(_strictMode)._getJsonSchemaDescription();
		}
	}
}
