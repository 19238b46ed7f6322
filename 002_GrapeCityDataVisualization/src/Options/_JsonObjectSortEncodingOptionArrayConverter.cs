/*
 * Reads a JSON array of sort options by handing each element to the single-item sort converter,
 * built with the same strict flag. The schema is taken from that converter, so array and item
 * definitions match.
 */
using System.Text.Json;

using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Options 
{
	public class _JsonObjectSortEncodingOptionArrayConverter : _BaseJsonOptionArrayConverter<ISortEncodingOption>
	{
		/// <summary>
		/// acceptNullItem defaults to false and is passed straight to the base array converter.
		/// </summary>
		public _JsonObjectSortEncodingOptionArrayConverter(bool strictMode, bool acceptNullItem = false) : base(strictMode, acceptNullItem)
		{
		}
		protected override IJsonDeserializerConverter<ISortEncodingOption> _createJsonObjectItemConverter()
		{
			return new _JsonObjectSortEncodingOptionConverter(_strictMode);
		}
		protected override IJsonSchemaDescription _createJsonSchemaDescription()
		{
			return new _JsonObjectSortEncodingOptionConverter(_strictMode)._getJsonSchemaDescription();
		}
	}
}
