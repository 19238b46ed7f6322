/*
 * Validates and reads a JSON array of merge legend type entries, each either an object or a string
 * of two digit runs joined by a comma. _canConvert runs the base check first and, only in strict
 * mode, inspects every item, reporting the first bad one through _processError and returning
 * false. _fromJson is lenient: strings go through
 * _JsonStringMergeLegendTypeOptionArrayConverter._fromString, objects become
 * _MergeLegendTypeOption instances, and other items are dropped. The same pattern appears in the
 * schema, so both copies must change together.
 */
using System.Collections.Generic;
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Options
{
    public class _JsonArrayMergeLegendTypeOptionArrayConverter : _BaseJsonArrayConverter<List<IMergeLegendTypeOption>>
    {
        public _JsonArrayMergeLegendTypeOptionArrayConverter(bool strictMode) : base(strictMode) { }

        public override bool _canConvert(JsonElement json, IJsonDeserializerContext context)
        {
            if (base._canConvert(json, context))
            {
                if (this._isStrictMode(context))
                {
                    List<JsonElement> jsonArray = _JsonElementExtension._getArray(json);
                    // Together with the comma-split check below, a string passes only when it is
                    // digits, a comma, then digits, e.g. "2,5".
                    RegExp pattern = new RegExp(@"^(?!(\d)\1+$)(\d+),(\d+)$", "");

                    foreach (var item in jsonArray)
                    {
                        // Null items are allowed in strict mode, and _fromJson also skips them.
                        if (_JsonElementExtension._isNull(item))
                            continue;

                        if (_JsonElementExtension._isString(item))
                        {
                            string s = _JsonElementExtension._getString(item);

                            // Only strings with exactly one comma reach the pattern. "1,2,3"
                            // splits into three parts and falls through to
                            // InvalidMergeLegendTypeString, while "1,x" fails the pattern and
                            // reports InvalidMergeLegendTypeFormat.
                            if (s.split(",").Count == 2)
                            {
                                if (pattern.test(s))
                                    continue;
                                else
                                {
                                    this._processError(item, context, ErrorCode.InvalidMergeLegendTypeFormat);

                                    return false;
                                }
                            }

                            this._processError(item, context, ErrorCode.InvalidMergeLegendTypeString);

                            return false;
                        }

                        // Items that are neither null, a string nor an object, such as a number,
                        // fail here.
                        if (!_JsonElementExtension._isObject(item))
                        {
                            this._processError(item, context, ErrorCode.InvalidSingleMergeLegendTypeOption);

                            return false;
                        }
                    }

                    return true;
                }
                else
                    return true;
            }
            else
                return false;
        }

        public override List<IMergeLegendTypeOption> _fromJson(JsonElement json, IJsonDeserializerContext context)
        {
            List<IMergeLegendTypeOption> result = new List<IMergeLegendTypeOption>();

            foreach (var item in _JsonElementExtension._getArray(json))
            {
                if (_JsonElementExtension._isString(item))
                {
                    var mergeLegendTypeOption = _JsonStringMergeLegendTypeOptionArrayConverter._fromString(_JsonElementExtension._getString(item), context);
                    // A string the string converter cannot read yields null and is left out
                    // instead of failing the array.
                    if (mergeLegendTypeOption != null)
                        result.push(mergeLegendTypeOption);
                }
                else if (_JsonElementExtension._isObject(item))
                {
                    // Array items are skipped without stopping the loop, so the remaining items
                    // are still read.
                    if (!_JsonElementExtension._isArray(item))
                    {
                        IMergeLegendTypeOption option = new _MergeLegendTypeOption(null, context._strictMode);
                        JsonOption.to(option, item, context);

                        result.push(option);
                    }
                }
            }
            return result;
        }
        protected override IJsonSchemaArrayDescription _createJsonSchemaDescription()
        {
            List<IJsonSchemaDescription> items = new List<IJsonSchemaDescription>();

            items.push(new _JsonSchemaStringPatternDescription(@"^(?!(\d)\1+$)(\d+),(\d+)$"));
           
            items.push(new _JsonSchemaRefDescription(nameof(IMergeLegendTypeOption)));

            return new _JsonSchemaArrayDescription(items);
        }
    }
}
