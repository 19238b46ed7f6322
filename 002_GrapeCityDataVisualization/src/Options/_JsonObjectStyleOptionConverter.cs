/*
 * Reads a style option from JSON in two stages with different strictness. _canConvert lets any
 * defined element through and reports an invalid-style error only for undefined input. _fromJson
 * accepts only objects and throws for anything else.
 */
using System.Text.Json;

using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Options 
{
	public class _JsonObjectStyleOptionConverter : _BaseJsonObjectConverter<IStyleOption>
	{
		public _JsonObjectStyleOptionConverter(bool strictMode) : base(strictMode)
		{
		}
		override public bool _canConvert(JsonElement json, IJsonDeserializerContext context)
		{
			// A string or number passes here, so the object check in _fromJson is what rejects it.
			if (!_JsonElementExtension._isUndefined(json))
			{
				return true;
			}
			this._processError((json), context, ErrorCode._ChartElement_Invalid_style);
			return false;
		}
		override public IStyleOption _fromJson(JsonElement json, IJsonDeserializerContext context)
		{
			if (_JsonElementExtension._isObject(json))
			{
				_StyleOption option = new _StyleOption(default(JsonElement?), context._strictMode);
				JsonOption.to(option, json, context);
				return option;
			}
			// Unlike the reporting in _canConvert, this throws, carrying the offending element
			// along with the error code.
			throw new RuntimeError(ErrorCode._ChartElement_Invalid_style, json);
		}
		protected override IJsonSchemaDescription _createJsonSchemaDescription()
		{
			return new _JsonSchemaRefDescription("#/definitions/_StyleOption");
		}
	}
}
