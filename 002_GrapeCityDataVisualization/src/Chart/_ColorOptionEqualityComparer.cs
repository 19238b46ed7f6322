/*
 * Compares two color options by finding which of four color kinds both values share and delegating
 * to that kind's comparer. Values of different kinds never compare equal. A shared instance, and
 * an array comparer built on it, are exposed as static fields.
 */
using System.Text.Json;
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    /** @ignore */
    public class _ColorOptionEqualityComparer : IEqualityComparer<IColorOption>
    {
        public bool _equalsWith(IColorOption a, IColorOption b)
        {
            // The same reference, including both being null, counts as equal.
            if (a == b)
                return true;
            // Exactly one null is unequal.
            if (a == null || b == null)
                return false;
            // Pattern is tested first, so a value implementing several of these interfaces is
            // compared as a pattern before CSS color or gradient.
            if (a is IPatternOption && b is IPatternOption)
            {
                var patternA = a as IPatternOption;
                var patternB = b as IPatternOption;
                return _PatternOptionEqualityComparer._patternOptionEqualityComparer._equalsWith(patternA, patternB);
            }
            else if (a is ICssColorOption && b is ICssColorOption)
            {
                var colorA = a as ICssColorOption;
                var colorB = b as ICssColorOption;
                return _CssColorOptionEqualityComparer._cssColorOptionEqualityComparer._equalsWith(colorA, colorB);
            }
            else if (a is ILinearGradientOption && b is ILinearGradientOption)
            {
                var colorA = a as ILinearGradientOption;
                var colorB = b as ILinearGradientOption;
                return _LinearGradientOptionEqualityComparer._linearGradientOptionEqualityComparer._equalsWith(colorA, colorB);
            }
            else if (a is IRadialGradientOption && b is IRadialGradientOption)
            {
                var colorA = a as IRadialGradientOption;
                var colorB = b as IRadialGradientOption;
                return _RadialGradientOptionEqualityComparer._radialGradientOptionEqualityComparer._equalsWith(colorA, colorB);
            }
            // Reached when the kinds differ, e.g. a CSS color against a linear gradient, or when
            // the shared kind is none of the four.
            return false;
        }

        public static readonly _ColorOptionEqualityComparer _colorOptionEqualityComparer = new _ColorOptionEqualityComparer();

        /// <summary>
        /// Static fields initialize in declaration order, so this array comparer receives the
        /// already created instance above; swapping the two fields would pass it null.
        /// </summary>
        public static readonly _ArrayEqualityComparer<IColorOption> _colorOptionArrayEqualityComparer =
            new _ArrayEqualityComparer<IColorOption>(_colorOptionEqualityComparer);
    }
}
