/*
 * Picks which concrete filter option a JSON object becomes. An object with "conditions" becomes a
 * conditions option, and one with both "field" and "value" becomes a field-value option. Anything
 * else yields null, and the schema offers the same two shapes as alternatives.
 */
using System.Text.Json;
using System.Collections.Generic;

using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Options 
{
	public class _JsonObjectFilterEncodingOptionConverter :_BaseJsonObjectConverter<IFilterEncodingOption>
	{
		public _JsonObjectFilterEncodingOptionConverter(bool strictMode) : base(strictMode)
		{
		}
		override public IFilterEncodingOption _fromJson(JsonElement json, IJsonDeserializerContext context)
		{
			// The "conditions" check comes first, so an object carrying both "conditions" and
			// "field" is read as a conditions option.
			if (_JsonElementExtension._hasProperty(json,"conditions"))
			{
				_FilterConditionsEncodingOption option = new _FilterConditionsEncodingOption(default(JsonElement?), context._strictMode);
				JsonOption.to(option, json, context);
				return option;
			}
			else if (_JsonElementExtension._hasProperty(json,"field"))
			{
				// A "field" without "value" falls through to the null result below rather than
				// producing a partly filled option.
				if (_JsonElementExtension._hasProperty(json,"value"))
				{
					_FieldValueFilterEncodingOption option = new _FieldValueFilterEncodingOption(default(JsonElement?), context._strictMode);
					JsonOption.to(option, json, context);
					return option;
				}
			}
			return default(IFilterEncodingOption);
		}
		protected override IJsonSchemaDescription _createJsonSchemaDescription()
		{
			// Each alternative pairs an object schema listing its required keys with a reference
			// to the definition of the matching option type.
			var field_value = new _JsonSchemaAllOfDescription(new List<IJsonSchemaDescription>() {
				new _JsonSchemaObjectDescription(new List<string>() {"field"}),
				new _JsonSchemaRefDescription("#/definitions/_FieldValueFilterEncodingOption"),
			});
			// The conditions shape requires both "conditions" and "logicalOp".
			var conditions = new _JsonSchemaAllOfDescription(new List<IJsonSchemaDescription>() {
				new _JsonSchemaObjectDescription(new List<string>() {"conditions", "logicalOp"}),
				new _JsonSchemaRefDescription("#/definitions/_FilterConditionsEncodingOption"),
			});
			return new _JsonSchemaAnyOfDescription(new List<IJsonSchemaDescription>() {
				field_value,
				conditions,
			});
		}
	}
}
