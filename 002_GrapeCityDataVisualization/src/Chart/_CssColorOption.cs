/*
 * Clones and compares CSS color options. Cloning prefers the value's own clone; otherwise it
 * builds a fresh option with a null type, copying strict mode where the source exposes it, along
 * with the option and the color. Two options are equal only when their types match and their color
 * strings compare equal.
 */
using System;
using System.Text.Json;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    /** @ignore */
    internal class _CssColorOptionCloneMaker : ICloneMaker<ICssColorOption>
    {
        public ICssColorOption _cloneOf(ICssColorOption a)
        {
            if (a is ICloneable<ICssColorOption>)
                return ((ICloneable<ICssColorOption>)a).clone();
            var opt = new _CssColorOption(null, _strictMode: (a is IOptionStrictMode) ? ((IOptionStrictMode)a)._strictMode : (bool?)null, type: null);
            opt._setOption(a.option());
            opt.color = a.color;
            return opt;
        }
        public static readonly _CssColorOptionCloneMaker _cssColorOptionCloneMaker = new _CssColorOptionCloneMaker();
    }

    /** @ignore */
    internal class _CssColorOptionEqualityComparer : IEqualityComparer<ICssColorOption>
    {
        public bool _equalsWith(ICssColorOption a, ICssColorOption b)
        {
            // The same reference, or both null, is equal; exactly one null is unequal.
            if (a == b)
                return true;
            if (a == null || b == null)
                return false;
            // A type mismatch is unequal whatever the colors are, and the colors are compared
            // through the shared string comparer.
            if (a.type == b.type)
            {
                return _StringEqualityComparer._stringEqualityComparer._equalsWith(a.color, b.color);
            }

            return false;
        }

        public static readonly _CssColorOptionEqualityComparer _cssColorOptionEqualityComparer = new _CssColorOptionEqualityComparer();
    }
}
