/*
 * Turns a border-radius string into a _BorderRadiusOption. _canConvert accepts only strings and
 * applies the base pattern only in strict mode. _fromJson splits the string on whitespace. One
 * token sets both the horizontal and the vertical radii, and two tokens set horizontal from the
 * first and vertical from the second. Each token is parsed into a list of corner values, which
 * _createBorderRadiusValueOption maps onto the four corners.
 */
using System.Collections.Generic;
using System.Text.Json;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Options
{
    public class _JsonStringBorderRadiusOptionConverter :
        GrapeCity.DataVisualization.Chart._BaseJsonStringPatternConverter<IBorderRadiusOption>
    {
        public _JsonStringBorderRadiusOptionConverter(bool strictMode) :
            base(strictMode, "입?[+-]?(\\d+(\\.\\d*)?|\\.\\d+)(px|%)?(\\s+[+-]?(\\d+(\\.\\d*)?|\\.\\d+)(px|%)?)?\\s*/?\\s*[+-]?(\\d+(\\.\\d*)?|\\.\\d+)?(px|%)?(\\s+[+-]?(\\d+(\\.\\d*)?|\\.\\d+)(px|%)?)?$", false)
        { }
        public override bool _canConvert(JsonElement json, Chart.IJsonDeserializerContext context)
        {
            if (Chart._JsonElementExtension._isString(json))
            {
                bool? strictMode = context._strictMode;
                // A null strict flag counts as non-strict, so any string is accepted without the
                // pattern check.
                if (strictMode != true)
                    return true;
                // An empty string passes even in strict mode, and _fromJson turns it into null.
                if (json.GetString().Length == 0)
                    return true;
                return base._canConvert(json, context);
            }
            return false;
        }
        public override IBorderRadiusOption _fromJson(JsonElement json, Chart.IJsonDeserializerContext context)
        {
            string value = json.GetString();
            if (value.Length == 0)
                return null;
            // For example, "5px 10%" gives two tokens and "5px" gives one.
            List<string> values = value.split("\\s+", -1);
            if (values.Count == 1)
            {
                string value1 = values.get(0);
                _BorderRadiusOption option = new _BorderRadiusOption(default(JsonElement?), context._strictMode);
                // Both radii parse the same token, so they get separate but equal lists.
                List<IValueOption> horizontalRadius = Chart._Utility._isNullOrEmptyString(value1) ? null : Chart._BorderRadiusOptionExtension._parseString(value1);
                List<IValueOption> verticalRadius = Chart._Utility._isNullOrEmptyString(value1) ? null : Chart._BorderRadiusOptionExtension._parseString(value1);
                if (horizontalRadius != null)
                    option.horizontalRadius = _createBorderRadiusValueOption(horizontalRadius, context);
                if (verticalRadius != null)
                    option.verticalRadius = _createBorderRadiusValueOption(verticalRadius, context);
                return option;
            }
            if (values.Count == 2)
            {
                string value1 = values.get(0);
                string value2 = values.get(1);
                _BorderRadiusOption option = new _BorderRadiusOption(default(JsonElement?), context._strictMode);
                List<IValueOption> horizontalRadius = Chart._Utility._isNullOrEmptyString(value1) ? null : Chart._BorderRadiusOptionExtension._parseString(value1);
                // An empty token leaves its radius unset instead of failing the whole option.
                List<IValueOption> verticalRadius = Chart._Utility._isNullOrEmptyString(value2) ? null : Chart._BorderRadiusOptionExtension._parseString(value2);
                if (horizontalRadius != null)
                    option.horizontalRadius = _createBorderRadiusValueOption(horizontalRadius, context);
                if (verticalRadius != null)
                    option.verticalRadius = _createBorderRadiusValueOption(verticalRadius, context);
                return option;
            }
            // Three or more tokens give null.
            return null;
        }
        /// <summary>
        /// Needs at least four entries, read in the order top-left, top-right, bottom-left,
        /// bottom-right. A null entry leaves its corner unset.
        /// </summary>
        private static _BorderRadiusValueOption _createBorderRadiusValueOption(List<IValueOption> radii, Chart.IJsonDeserializerContext context)
        {
            _BorderRadiusValueOption option = new _BorderRadiusValueOption(default(JsonElement?), context._strictMode);
            if (radii.get(0) != null)
                option.topLeft = radii.get(0);
            if (radii.get(1) != null)
                option.topRight = radii.get(1);
            if (radii.get(2) != null)
                option.bottomLeft = radii.get(2);
            if (radii.get(3) != null)
                option.bottomRight = radii.get(3);
            return option;
        }
    }
}
