/*
 * Turns a JSON array of objects into a list of legend range options. _canConvert only defers to
 * the base object-array check. _fromJson builds one _LegendRangeOption per object, taking strict
 * mode from the context and filling it through JsonOption.to. The schema describes an array whose
 * items reference the ILegendRangeOption definition.
 */
using System.Collections.Generic;
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Options
{
    public class _JsonArrayLegendRangeOptionArrayConverter : _BaseJsonArrayConverter<List<ILegendRangeOption>>
    {
        public _JsonArrayLegendRangeOptionArrayConverter(bool strictMode) : base(strictMode) { }

        public override bool _canConvert(JsonElement json, IJsonDeserializerContext context)
        {
            return this._validateJsonObjectArray(json, context);
        }

        public override List<ILegendRangeOption> _fromJson(JsonElement json, IJsonDeserializerContext context)
        {
            List<ILegendRangeOption> result = new List<ILegendRangeOption>();

            foreach (var item in _JsonElementExtension._getArray(json))
            {
                if (_JsonElementExtension._isObject(item))
                {
                    // An item that also reports as an array stops the loop, so the options
                    // gathered before it are returned.
                    if (_JsonElementExtension._isArray(item))
                        break;

                    _LegendRangeOption option = new _LegendRangeOption(null, context._strictMode);
                    JsonOption.to(option, item, context);

                    result.push(option);
                }
                else
                {
                    // Any non-object item discards the whole list and yields null, e.g. [{}, 5]
                    // returns null rather than one option.
                    return null;
                }
            }
            return result;
        }

        protected override IJsonSchemaArrayDescription _createJsonSchemaDescription()
        {
            List<IJsonSchemaDescription> items = new List<IJsonSchemaDescription>();

            items.push(new _JsonSchemaRefDescription(nameof(ILegendRangeOption)));

            return new _JsonSchemaArrayDescription(items);
        }
    }
}
