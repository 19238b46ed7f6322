/*
 * Deep-copies and compares linear gradient options. Cloning copies strict mode, the raw option
 * value and the angle, then rebuilds the colour-stop list by running each stop through the
 * colour-stop clone maker. The clone therefore shares no stop objects with the source. Equality
 * combines type, angle and an element-wise comparison of the stop lists through the colour-stop
 * array comparer.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using System.Collections.Generic;
    using GrapeCity.DataVisualization.TypeScript;
    using DynamicJsonElement = System.Text.Json.JsonElement;
    using Options = GrapeCity.DataVisualization.Options;

    class _LinearGradientOptionCloneMaker : ICloneMaker<Options.ILinearGradientOption>
    {
        public static readonly _LinearGradientOptionCloneMaker _linearGradientOptionCloneMaker = new _LinearGradientOptionCloneMaker();
        public Options.ILinearGradientOption _cloneOf(Options.ILinearGradientOption option)
        {
            if (option is ICloneable<Options.ILinearGradientOption>)
            {
                return ((ICloneable<Options.ILinearGradientOption>)option).clone();
            }

            var strictMode = option is IOptionStrictMode ? ((IOptionStrictMode)option)._strictMode : default(bool?);
            var clone = new Options._LinearGradientOption(default(DynamicJsonElement?), strictMode);
            clone._setOption(option.option());
            clone.angle = option.angle;
            // When the source has no stop list, colorStops is left as the constructor set it.
            // Otherwise a new list is built in the same order, and a null entry stays null instead
            // of being cloned. For example, [stopA, null] becomes [copy of stopA, null].
            if (option.colorStops != null)
            {
                var colorStops = new List<Options.IColorStopOption>();
                foreach (var colorStop in option.colorStops)
                {
                    colorStops.push(colorStop == null ? null : _ColorStopOptionCloneMaker._colorStopOptionCloneMaker._cloneOf(colorStop));
                }

                clone.colorStops = colorStops;
            }

            return clone;
        }
    }

    class _LinearGradientOptionEqualityComparer : IEqualityComparer<Options.ILinearGradientOption>
    {
        public static readonly _LinearGradientOptionEqualityComparer _linearGradientOptionEqualityComparer = new _LinearGradientOptionEqualityComparer();

        public bool _equalsWith(Options.ILinearGradientOption a, Options.ILinearGradientOption b)
        {
            if (a == b)
            {
                return true;
            }
            if (a == null || b == null)
            {
                return false;
            }

            // All three parts must agree. The stop lists are compared through the array comparer,
            // so each stop is judged only by its stop and color.
            if (a.type == b.type && _NumberEqualityComparer._numberEqualityComparer._equalsWith(a.angle, b.angle) &&
                _ColorStopOptionEqualityComparer._colorStopOptionArrayEqualityComparer._equalsWith(a.colorStops, b.colorStops))
            {
                return true;
            }

            return false;
        }
    }
}
