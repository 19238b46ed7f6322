/*
 * Treats two pattern options as equal when their type, color and every path in their pattern lists
 * match, using the color and path-array comparers.
 */
using System.Text.Json;
using System.Collections.Generic;
using System.Net.NetworkInformation;
using System.Text.Encodings;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    internal class _PatternOptionEqualityComparer : IEqualityComparer<IPatternOption>
    {
        public static readonly _PatternOptionEqualityComparer _patternOptionEqualityComparer = new _PatternOptionEqualityComparer();
        public bool _equalsWith(IPatternOption s, IPatternOption t)
        {
            if (s == t)
            {
                return true;
            }
            if(s == null || t == null)
            {
                return false;
            }

            // The && chain stops at the first mismatch, so the list comparison runs only after
            // type and color agree.
            return (
                (s.type == t.type)
                && _ColorOptionEqualityComparer._colorOptionEqualityComparer._equalsWith(s.color, t.color)
                && _PathWithStyleOptionEqualityComparer._arrayOfPathWithStyleOptionEqualityComparer._equalsWith(s.pattern, t.pattern)
            );
        }
    }
}
