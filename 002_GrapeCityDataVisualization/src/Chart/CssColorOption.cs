/*
 * Copies and compares CSS colour options. Cloning defers to the option's own clone() when it has
 * one, and otherwise copies strict mode, the raw option value and the color into a new
 * _CssColorOption. Equality requires the same type and an equal color string.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using DynamicJsonElement = System.Text.Json.JsonElement;
    using Options = GrapeCity.DataVisualization.Options;

    class _CssColorOptionCloneMaker: ICloneMaker<Options.ICssColorOption>
    {
        public static readonly _CssColorOptionCloneMaker _cssColorOptionCloneMaker = new _CssColorOptionCloneMaker();
        public Options.ICssColorOption _cloneOf(Options.ICssColorOption option)
        {
            if (option is ICloneable<Options.ICssColorOption>)
            {
                return ((ICloneable<Options.ICssColorOption>)option).clone();
            }

            var strictMode = option is IOptionStrictMode ? ((IOptionStrictMode)option)._strictMode : default(bool?);
            // The JSON element is empty and the third constructor argument is null, so the option
            // value and the color come only from the assignments that follow.
            var clone = new Options._CssColorOption(default(DynamicJsonElement?), strictMode, null);
            clone._setOption(option.option());
            clone.color = option.color;
            return clone;
        }
    }

    class _CssColorOptionEqualityComparer : IEqualityComparer<Options.ICssColorOption>
    {
        public static readonly _CssColorOptionEqualityComparer _cssColorOptionEqualityComparer = new _CssColorOptionEqualityComparer();

        public bool _equalsWith(Options.ICssColorOption a, Options.ICssColorOption b)
        {
            if (a == b)
            {
                return true;
            }
            if (a == null || b == null)
            {
                return false;
            }

            // The type check comes first, so two options with the same color string but different
            // types are unequal.
            if (a.type != b.type)
            {
                return false;
            }

            return _StringEqualityComparer._stringEqualityComparer._equalsWith(a.color, b.color);
        }
    }
}
