/*
 * Copies and compares gradient start positions, each a keyword plus a numeric offset. The clone
 * maker follows the same pattern as the other option clone makers: self-clone when possible,
 * otherwise a new _GradientPositionOption carrying the source's strict mode, raw option value,
 * keyword and offset. The array comparer lets lists of positions be compared element by element.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using DynamicJsonElement = System.Text.Json.JsonElement;
    using Options = GrapeCity.DataVisualization.Options;

    class _GradientPositionOptionCloneMaker : ICloneMaker<Options.IGradientPositionOption>
    {
        public static readonly _GradientPositionOptionCloneMaker _gradientPositionOptionCloneMaker = new _GradientPositionOptionCloneMaker();
        public Options.IGradientPositionOption _cloneOf(Options.IGradientPositionOption option)
        {
            if (option is ICloneable<Options.IGradientPositionOption>)
            {
                return ((ICloneable<Options.IGradientPositionOption>)option).clone();
            }
            // A missing strict mode stays null rather than defaulting to true or false.
            var strictMode = option is IOptionStrictMode ? ((IOptionStrictMode)option)._strictMode : default(bool?);
            var clone = new Options._GradientPositionOption(default(DynamicJsonElement?), strictMode);
            clone._setOption(option.option());
            clone.keyword = option.keyword;
            clone.offset = option.offset;
            return clone;
        }
    }

    class _GradientPositionOptionEqualityComparer : IEqualityComparer<Options.IGradientPositionOption>
    {
        public static readonly _GradientPositionOptionEqualityComparer _gradientPositionOptionEqualityComparer = new _GradientPositionOptionEqualityComparer();
        public static readonly _ArrayEqualityComparer<Options.IGradientPositionOption> _gradientPositionOptionArrayEqualityComparer = new _ArrayEqualityComparer<Options.IGradientPositionOption>(_gradientPositionOptionEqualityComparer);

        public bool _equalsWith(Options.IGradientPositionOption a, Options.IGradientPositionOption b)
        {
            if (a == b)
            {
                return true;
            }
            if (a == null || b == null)
            {
                return false;
            }

            // Keywords must match exactly before offsets are compared by the shared number
            // comparer. For example, LEFT 100 and LEFT 100 are equal, while LEFT 100 and RIGHT 100
            // are not, whatever their offsets.
            if (a.keyword == b.keyword)
            {
                return _NumberEqualityComparer._numberEqualityComparer._equalsWith(a.offset, b.offset);
            }

            return false;
        }
    }
}
