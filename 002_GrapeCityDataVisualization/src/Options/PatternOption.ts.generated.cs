/*
 * Deep-copies and compares pattern options. A clone copies the strict mode, the base option data,
 * the color through the color clone maker, and each pattern path through the path-with-style clone
 * maker. Equality requires the same type, equal colors and element-wise equal pattern lists.
 */
using System;
using System.Collections.Generic;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;
namespace GrapeCity.DataVisualization.Options {
    internal class _PatternOptionCloneMaker : ICloneMaker<IPatternOption> {
        public static readonly _PatternOptionCloneMaker _patternOptionCloneMaker = new _PatternOptionCloneMaker();
        public IPatternOption _cloneOf(IPatternOption a) {
            if ((a as ICloneable<IPatternOption>) != null)
            {
                return (a as ICloneable<IPatternOption>).clone();
            }
            var option = new _PatternOption(null, a is IOptionStrictMode ? (a as IOptionStrictMode)._strictMode : null);
            option._setOption(a.option());
            option.color = a.color == null ? null : _ColorOptionCloneMarker._colorOptionCloneMarker._cloneOf(a.color);
            // A null pattern list is not assigned on the copy, rather than becoming an empty list.
            if (a.pattern != null)
            {
                var new_style_pattern = new List<IPathWithStyleOption>();
                for (var i = 0; i < a.pattern.Count; i++)
                {
                    var k = a.pattern[i];
                    // Null entries are kept as null, so the copy has the same length and
                    // positions; for [p, null] the copy is [clone of p, null].
                    new_style_pattern.Add(k == null ? null : _PathWithStyleOptionCloneMaker._pathWithStyleOptionCloneMaker._cloneOf(k));
                }
                option.pattern = new_style_pattern;
            }
            return option;
        }
    }
}
namespace GrapeCity.DataVisualization.Options {
    internal class _PatternOptionEqualityComparer : Chart.IEqualityComparer<IPatternOption> {
        public static readonly _PatternOptionEqualityComparer _patternOptionEqualityComparer = new _PatternOptionEqualityComparer();
        public bool _equalsWith(IPatternOption a, IPatternOption b) {
            if ((object)a == (object)b)
            {
                return true;
            }
            if (a == null || b == null)
            {
                return false;
            }
            // The conditions short-circuit left to right, so the color and pattern comparers run
            // only when the types already match.
            if (a.type == b.type && _ColorOptionEqualityComparer._colorOptionEqualityComparer._equalsWith(a.color, b.color) && _PathWithStyleOptionEqualityComparer._pathWithStyleOptionArrayEqualityComparer._equalsWith(a.pattern, b.pattern))
            {
                return true;
            }
            return false;
        }
    }
}
