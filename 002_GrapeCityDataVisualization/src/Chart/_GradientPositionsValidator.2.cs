/*
 * Normalises the list of positions that sets a gradient's start point. At most two positions are
 * kept. A single position gets a default partner on the other axis, and a vertical keyword that
 * comes first is moved to the second slot. Two positions on the same axis are reported as V016 and
 * replaced by an empty list. The incoming list is changed in place, because value_ is the same
 * object as value.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using System.Collections.Generic;
    using System.Text.Json;
    using DynamicJsonElement = System.Text.Json.JsonElement;
    using Optionality = GrapeCity.DataVisualization.TypeScript.Optionality;
    using Options = GrapeCity.DataVisualization.Options;

    public class _GradientPositionsValidator : _BaseValidator<List<Options.IGradientPositionOption>>
    {
        public _GradientPositionsValidator(bool strictMode = true) : base(strictMode)
        {

        }

        public override List<Options.IGradientPositionOption> validate(List<Options.IGradientPositionOption> value, string propName, object instance)
        {
            // A null or empty list needs no normalising and is returned unchanged.
            if (value == null || value.Count == 0)
            {
                return value;
            }

            // Before truncating, the whole over-long list is reported as V002 in JSON form.
            // splice(2) then keeps only the first two entries, so the steps below see at most two.
            if (value.Count > 2)
            {
                var jsonArray = new List<JsonElement>();
                foreach (var item in value)
                {
                    jsonArray.push(_OptionJsonConverter._toJsonElement(item));
                }

                this._processError(jsonArray, propName, instance, ErrorCode.V002);
                value.splice(2);
            }

            var value_ = value;
            // The added position lies on the other axis at offset 100. For example, [TO_TOP 30]
            // becomes [TO_TOP 30, LEFT 100], and [RIGHT 20] becomes [RIGHT 20, TO_TOP 100]. For
            // any other keyword, the default branch appends a position with no keyword or offset
            // set.
            if (value_.Count == 1)
            {
                DynamicJsonElement? option = null;
                var lastKeyword = value_[0].keyword;
                var newItem = new Options._GradientPositionOption(option);
                switch (lastKeyword)
                {
                    case Options.GradientPositionKeyword.TO_TOP:
                    case Options.GradientPositionKeyword.TO_BOTTOM:
                        newItem.keyword = Options.GradientPositionKeyword.LEFT;
                        newItem.offset = 100;
                        break;
                    case Options.GradientPositionKeyword.LEFT:
                    case Options.GradientPositionKeyword.RIGHT:
                        newItem.keyword = Options.GradientPositionKeyword.TO_TOP;
                        newItem.offset = 100;
                        break;
                    default:
                        break;
                }
                value_.push(newItem);
            }

            // Two horizontal keywords, such as LEFT and RIGHT, or two vertical ones are reported
            // with the second keyword's string form. The caller then gets a new empty list, while
            // the input list keeps its contents.
            if (value_.Count == 2)
            {
                if (value_[0].keyword == Options.GradientPositionKeyword.LEFT || value_[0].keyword == Options.GradientPositionKeyword.RIGHT)
                {
                    if (value_[1].keyword == Options.GradientPositionKeyword.LEFT || value_[1].keyword == Options.GradientPositionKeyword.RIGHT)
                    {
                        var keyword = _EnumUtility._toStringFromGradientPositionKeyword(value[1].keyword);
                        this._processError(keyword, propName, instance, ErrorCode.V016);
                        return new List<Options.IGradientPositionOption>();
                    }
                }

                if (value_[0].keyword == Options.GradientPositionKeyword.TO_TOP || value_[0].keyword == Options.GradientPositionKeyword.TO_BOTTOM)
                {
                    if (value_[1].keyword == Options.GradientPositionKeyword.TO_TOP || value_[1].keyword == Options.GradientPositionKeyword.TO_BOTTOM)
                    {
                        var keyword = _EnumUtility._toStringFromGradientPositionKeyword(value[1].keyword);
                        this._processError(keyword, propName, instance, ErrorCode.V016);
                        return new List<Options.IGradientPositionOption>();
                    }

                    // A vertical keyword first with a non-vertical one second is swapped, so the
                    // horizontal entry leads. For example, [TO_TOP 30, LEFT 100] becomes [LEFT
                    // 100, TO_TOP 30].
                    value_.reverse();
                }

                return value_;
            }

            // Any other count is reported as V002, and the list is returned as it stands.
            this._processError(value, propName, instance, ErrorCode.V002);
            return value;
        }
    }
}
