/*
 * Normalizes a list of gradient positions into a pair made of one vertical keyword (Top/Bottom)
 * and one horizontal keyword (Left/Right). A list longer than two is reported and cut to two. A
 * single position is completed with a default on the other axis. A pair on the same axis is
 * reported and replaced by an empty list. A pair whose first entry is horizontal is reversed.
 * Except in the same-axis case, the caller's own list is changed in place and returned.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
using System.Text.Json;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    /** @ignore */
    public class _GradientPositionsValidator : _BaseValidator<List<IGradientPositionOption>>
    {
        public _GradientPositionsValidator(bool strictMode = true) : base(strictMode)
        {
        }

        public override List<IGradientPositionOption> validate(List<IGradientPositionOption> value, string propName, object instance)
        {
            // Null and empty lists are returned unchanged, without an error.
            if (value == null || value.Count == 0)
                return value;
            
            IGradientPositionOption _defaultGradientPosition;

            // For example, with three positions all three are serialized and reported as a
            // property-type error, then splice(2) keeps the first two and validation continues on
            // them.
            if (value.Count > 2)
            {
                var value2 = new List<JsonElement>();
                foreach (var position in value)
                {
                    value2.push(JsonSerializer.SerializeToElement(position));
                }

                _processError(value2, propName, instance, ErrorCode.PropertyType);
                value.splice(2);
            }

            // res is the same list as value, so the push and reverse below change the caller's
            // list.
            var res = value;
            
            // A lone Top or Bottom gets Left with offset 1. A lone Left or Right gets Top with
            // offset 1. Any other keyword gets a position constructed with nothing set.
            if (res.Count == 1)
            {
                if (res[0].keyword == GradientPositionKeyword.Top || res[0].keyword == GradientPositionKeyword.Bottom)
                {
                    _defaultGradientPosition = new _GradientPositionOption(null) {keyword = GradientPositionKeyword.Left, offset = 1};
                }
                else if (res[0].keyword == GradientPositionKeyword.Left || res[0].keyword == GradientPositionKeyword.Right)
                {
                    _defaultGradientPosition = new _GradientPositionOption(null) {keyword = GradientPositionKeyword.Top, offset = 1};
                }
                else
                {
                    _defaultGradientPosition = new _GradientPositionOption(null);
                }

                res.push(_defaultGradientPosition);
            }

            if (res.Count == 2)
            {
                // Two vertical keywords, e.g. Top and Bottom, cannot place a gradient. The second
                // keyword is reported and an empty list is returned instead.
                if ((res[0].keyword == GradientPositionKeyword.Top || res[0].keyword == GradientPositionKeyword.Bottom) &&
                    (res[1].keyword == GradientPositionKeyword.Top || res[1].keyword == GradientPositionKeyword.Bottom))
                {
                    var error = _EnumUtility._toStringFromGradientPositionKeyword(value[1].keyword);
                    _processError(error, propName, instance, ErrorCode.InvalidGradientPosition);
                    return new List<IGradientPositionOption>();
                }

                // For example, [Right, Top] is reversed to [Top, Right], while [Left, Right] is
                // reported the same way as the vertical case.
                if (res[0].keyword == GradientPositionKeyword.Left || res[0].keyword == GradientPositionKeyword.Right)
                {
                    if (res[1].keyword == GradientPositionKeyword.Left || res[1].keyword == GradientPositionKeyword.Right)
                    {
                        var error = _EnumUtility._toStringFromGradientPositionKeyword(value[1].keyword);
                        _processError(error, propName, instance, ErrorCode.InvalidGradientPosition);
                        return new List<IGradientPositionOption>();
                    }
                    else
                    {
                        res.reverse();
                    }
                }

                return res;
            }

            _processError(value, propName, instance, ErrorCode.PropertyType);
            return res;
        }
    }
}
