/*
 * Reads a JSON array of integers as a custom concat option. _canConvert checks the array through
 * the base converter and then checks each item, reporting problems through _processError.
 * _fromJson relies on that check having passed and collects the non-null items as integers into a
 * _ConcatOption of type Custom.
 */
using System.Collections.Generic;
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Options
{
    public class _JsonArrayConcatOptionConverter : _BaseJsonArrayConverter<IConcatOption>
    {
        public _JsonArrayConcatOptionConverter(bool strictMode)
            : base(strictMode)
        {
        }

        public override bool _canConvert(JsonElement json, IJsonDeserializerContext context)
        {
            if (base._canConvert(json, context))
            {
                foreach (var item in _JsonElementExtension._getArray(json))
                {
                    // Nulls never make the check fail. They are reported only when strict mode is
                    // explicitly true, and scanning continues either way.
                    if (_JsonElementExtension._isNull(item))
                    {
                        var strictMode = context._strictMode;
                        if (!strictMode.HasValue)
                        {
                            continue;
                        }
                        if (!strictMode.Value)
                        {
                            continue;
                        }
                        _processError(item, context, ErrorCode.UnexpectedValue);
                        continue;
                    }
                    if (_JsonElementExtension._isNumber(item))
                    {
                        var strictMode = context._strictMode;
                        // With strict mode explicitly false, numbers are not checked for being
                        // whole. With it true or unset, 2.5 reports IntegerRequired and rejects
                        // the array.
                        if (strictMode.HasValue && !strictMode.Value)
                        {
                            continue;
                        }
                        if (!_Utility._isInteger(_JsonElementExtension._getNumber(item)))
                        {
                            _processError(item, context, ErrorCode.IntegerRequired);
                            return false;
                        }
                        continue;
                    }
                    // Any other item kind, such as a string or an object, is reported and rejects
                    // the array whatever the strict mode is.
                    _processError(item, context, ErrorCode.UnexpectedValue);
                    return false;
                }
                return true;
            }
            return false;
        }

        public override IConcatOption _fromJson(JsonElement json, IJsonDeserializerContext context)
        {
            var customArray = new List<int>();
            foreach (var item in _JsonElementExtension._getArray(json))
            {
                // Nulls are dropped, so [1, null, 3] gives a custom array of 1 and 3.
                if (!_JsonElementExtension._isNull(item))
                {
                    customArray.push(_JsonElementExtension._getInt(item));
                }
            }
            return new _ConcatOption(null, context._strictMode) 
            {
                type = ConcatType.Custom,
                customArray = customArray
            };
        }

        protected override IJsonSchemaArrayDescription _createJsonSchemaDescription()
        {
            return new _JsonSchemaArrayDescription(new List<IJsonSchemaDescription>
            {
                new _JsonSchemaIntegerDescription()
            });
        }
    }
}
