/*
 * Compares any two colour options by first finding which option kind both belong to and then
 * handing them to that kind's own comparer. The four kinds are pattern, CSS colour, linear
 * gradient and radial gradient. The shared array comparer wraps this dispatcher so that lists of
 * mixed colour options can be compared element by element.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using System.Collections.Generic;
    using Optionality = GrapeCity.DataVisualization.TypeScript.Optionality;
    using Options = GrapeCity.DataVisualization.Options;
    public class _ColorOptionEqualityComparer : IEqualityComparer<Options.IColorOption>
    {
        public static readonly _ColorOptionEqualityComparer _colorOptionEqualityComparer = new _ColorOptionEqualityComparer();
        public static readonly _ArrayEqualityComparer<Options.IColorOption> _colorOptionArrayEqualityComparer = new _ArrayEqualityComparer<Options.IColorOption>(_colorOptionEqualityComparer);
        public bool _equalsWith(Options.IColorOption a, Options.IColorOption b)
        {
            if (a == b)
            {
                return true;
            }
            if (a == null || b == null)
            {
                return false;
            }

            // Both values must be the same kind for a comparison to happen. The checks run in a
            // fixed order, so an object matching several interfaces is compared by the first pair
            // that matches.
            if (a is Options.IPatternOption && b is Options.IPatternOption)
            {
                return _PatternOptionEqualityComparer._patternOptionEqualityComparer._equalsWith(a as Options.IPatternOption, b as Options.IPatternOption);
            }

            if (a is Options.ICssColorOption && b is Options.ICssColorOption)
            {
                return _CssColorOptionEqualityComparer._cssColorOptionEqualityComparer._equalsWith(a as Options.ICssColorOption, b as Options.ICssColorOption);
            }

            if (a is Options.ILinearGradientOption && b is Options.ILinearGradientOption)
            {
                return _LinearGradientOptionEqualityComparer._linearGradientOptionEqualityComparer._equalsWith(a as Options.ILinearGradientOption, b as Options.ILinearGradientOption);
            }

            if (a is Options.IRadialGradientOption && b is Options.IRadialGradientOption)
            {
                return _RadialGradientOptionEqualityComparer._radialGradientOptionEqualityComparer._equalsWith(a as Options.IRadialGradientOption, b as Options.IRadialGradientOption);
            }

            // Options of different kinds are never equal. For example, a CSS colour compared with
            // a linear gradient falls through every branch and returns false.
            return false;
        }
    }
}
