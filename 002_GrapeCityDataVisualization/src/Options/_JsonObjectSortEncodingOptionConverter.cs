/*
 * Reads a sort option from JSON. Only a JSON object is copied into a new sort option via
 * JsonOption.to, and any other kind of element yields null.
 */
using System.Text.Json;

using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Options 
{
	public class _JsonObjectSortEncodingOptionConverter :_BaseJsonObjectConverter<ISortEncodingOption>
	{
		public _JsonObjectSortEncodingOptionConverter(bool strictMode) : base(strictMode)
		{
		}
		override public ISortEncodingOption _fromJson(JsonElement json, IJsonDeserializerContext context)
		{
			if (_JsonElementExtension._isObject(json))
			{
				// The option starts empty, with no source element, and takes the context's strict
				// mode, so all values come from the copy below.
				_SortEncodingOption option = new _SortEncodingOption(default(JsonElement?), context._strictMode);
				JsonOption.to(option, json, context);
				return option;
			}
			return default(ISortEncodingOption);
		}
		protected override IJsonSchemaDescription _createJsonSchemaDescription()
		{
			// The schema is a bare reference; the property rules live in the referenced
			// definition.
			return new _JsonSchemaRefDescription("#/definitions/_SortOption");
		}
	}
}
