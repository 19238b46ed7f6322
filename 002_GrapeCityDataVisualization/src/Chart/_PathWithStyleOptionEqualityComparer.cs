/*
 * Compares two path-with-style options by content and style only; strict mode and the raw option
 * play no part.
 */
using System.Text.Json;
using System.Collections.Generic;
using System.Net.NetworkInformation;
using System.Text.Encodings;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    internal class _PathWithStyleOptionEqualityComparer : IEqualityComparer<IPathWithStyleOption>
    {
        public static readonly _PathWithStyleOptionEqualityComparer _pathWithStyleOptionEqualityComparer = new _PathWithStyleOptionEqualityComparer();
        /// <summary>
        /// Static fields initialize in textual order, so this must stay below the element comparer
        /// or it would be built around null; the pattern comparer uses it for pattern lists.
        /// </summary>
        public static readonly _ArrayEqualityComparer<IPathWithStyleOption> _arrayOfPathWithStyleOptionEqualityComparer = new _ArrayEqualityComparer<IPathWithStyleOption>(_pathWithStyleOptionEqualityComparer);
        public bool _equalsWith(IPathWithStyleOption s, IPathWithStyleOption t)
        {
            // Same reference, including two nulls, is equal; one null alone is not.
            if (s == t)
            {
                return true;
            }
            if(s == null || t == null)
            {
                return false;
            }

            return (
                (s.content == t.content)
                && _StyleOptionEqualityComparer._defaultEqualityComparer._equalsWith(s.style, t.style)
            );
        }
    }
}
