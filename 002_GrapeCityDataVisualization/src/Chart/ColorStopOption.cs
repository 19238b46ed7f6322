/*
 * Copies and compares gradient colour stops. The clone maker lets an option clone itself when it
 * implements ICloneable. Otherwise it builds a fresh _ColorStopOption that keeps the source's
 * strict mode, then copies the raw option value, the color and the stop. The equality comparer,
 * and the array comparer built on it, are used elsewhere to compare whole lists of stops.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using DynamicJsonElement = System.Text.Json.JsonElement;
    using Options = GrapeCity.DataVisualization.Options;

    class _ColorStopOptionCloneMaker: ICloneMaker<Options.IColorStopOption>
    {
        public static readonly _ColorStopOptionCloneMaker _colorStopOptionCloneMaker = new _ColorStopOptionCloneMaker();
        /// <summary>
        /// A source that is not IOptionStrictMode passes a null strict mode to the new instance.
        /// The raw option is copied before color and stop are assigned.
        /// </summary>
        public Options.IColorStopOption _cloneOf(Options.IColorStopOption option)
        {
            if (option is ICloneable<Options.IColorStopOption>)
            {
                return ((ICloneable<Options.IColorStopOption>)option).clone();
            }
            var strictMode = option is IOptionStrictMode ? ((IOptionStrictMode)option)._strictMode : default(bool?);
            var clone = new Options._ColorStopOption(default(DynamicJsonElement?), strictMode);
            clone._setOption(option.option());
            clone.color = option.color;
            clone.stop = option.stop;
            return clone;
        }
    }

    class _ColorStopOptionEqualityComparer: IEqualityComparer<Options.IColorStopOption>
    {
        public static readonly _ColorStopOptionEqualityComparer _colorStopOptionEqualityComparer = new _ColorStopOptionEqualityComparer();
        public static readonly _ArrayEqualityComparer<Options.IColorStopOption> _colorStopOptionArrayEqualityComparer = new _ArrayEqualityComparer<Options.IColorStopOption>(_colorStopOptionEqualityComparer);
        /// <summary>
        /// Two nulls, or the same reference, count as equal, and a single null does not. After that
        /// only stop and color decide the result; strict mode and the raw option value are not
        /// compared.
        /// </summary>
        public bool _equalsWith(Options.IColorStopOption a, Options.IColorStopOption b)
        {
            if (a == b)
            {
                return true;
            }
            if (a == null || b == null)
            {
                return false;
            }

            if (_NumberEqualityComparer._numberEqualityComparer._equalsWith(a.stop, b.stop) == false)
            {
                return false;
            }

            if (_StringEqualityComparer._stringEqualityComparer._equalsWith(a.color, b.color) == false)
            {
                return false;
            }

            return true;
        }
    }
}
