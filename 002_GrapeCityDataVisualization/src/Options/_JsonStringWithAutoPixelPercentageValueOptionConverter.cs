/*
 * Extends the pixel/percentage value converter so it also accepts the string "auto". The literal
 * "auto" is checked first in _canConvert, _fromJson and the schema, and everything else goes to
 * the base converter. The constructor forwards all its settings unchanged to the base.
 */
using System.Collections.Generic;
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;
namespace GrapeCity.DataVisualization.Options
{
    public class _JsonStringWithAutoPixelPercentageValueOptionConverter : _JsonStringPixelPercentageValueOptionConverter
    {
        public _JsonStringWithAutoPixelPercentageValueOptionConverter(bool strictMode, bool acceptEmptyString = true, double? minPercentage = 0, double? maxPercentage = 1, bool leftClose = true, bool rightClose = false) : base(strictMode, acceptEmptyString, minPercentage, maxPercentage, leftClose, rightClose)
        {
        }
        /// <summary>
        /// Non-string JSON is always rejected here, before the base converter sees it.
        /// </summary>
        public override bool _canConvert(JsonElement json, IJsonDeserializerContext context)
        {
            if (_JsonElementExtension._isString(json))
            {
                if (_JsonElementExtension._getString(json) == "auto")
                {
                    return true;
                }
                return base._canConvert(json, context);
            }
            return false;
        }
        public override IValueOption _fromJson(JsonElement json, IJsonDeserializerContext context)
        {
            // "auto" produces a value option of type Auto with a default value and the raw JSON
            // kept. Any other string is parsed by the base converter.
            if (_JsonElementExtension._getString(json) == "auto")
            {
                var res = new _ValueOption(null, context._strictMode);
                res._setOption(json);
                res.type = ValueOptionType.Auto;
                res.value = default;
                return res;
            }
            else
            {
                return base._fromJson(json, context);
            }
        }
        /// <summary>
        /// The schema matches _canConvert: either the single enum value "auto" or whatever the base
        /// schema allows.
        /// </summary>
        public override IJsonSchemaDescription _getJsonSchemaDescription()
        {
            var res = new List<IJsonSchemaDescription>();
            res.push(new _JsonSchemaStringEnumDescription(new List<string>() { "auto" }));
            res.push(base._createJsonSchemaDescription());
            return new _JsonSchemaAnyOfDescription(res);
        }
    }
}
