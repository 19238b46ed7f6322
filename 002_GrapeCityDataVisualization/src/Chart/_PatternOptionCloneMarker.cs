/*
 * Copies a pattern option: self-cloning sources are delegated to, otherwise a new _PatternOption
 * takes the source's strict mode and raw option, a copy of its color, and a new list holding a
 * copy of each path.
 */
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;
using System;
using System.Net.NetworkInformation;
using System.Text.Json;
using System.Text.Encodings;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    internal class _PatternOptionCloneMarker : ICloneMaker<IPatternOption>
    {
        public static readonly _PatternOptionCloneMarker _patternOptionCloneMarker = new _PatternOptionCloneMarker();
        public IPatternOption _cloneOf(IPatternOption source)
        {
			if (source is ICloneable<IPatternOption> source1)
			{
				return source1.clone();
			}

			bool? strictMode = (source as IOptionStrictMode)?._strictMode;
            var result = new _PatternOption(null, strictMode);
            result._setOption(source.option());
            result.color = source.color == null ? null : _ColorOptionCloneMarker._colorOptionCloneMarker._cloneOf(source.color);

            // Without a source list the result's list is left as the constructor and raw option
            // set it, not replaced by an empty one.
            if(source.pattern != null)
            {
                var elems = new List<IPathWithStyleOption>();
                foreach (var v in source.pattern)
                {
                    // Null entries stay null, so the copy keeps the source's count and positions.
                    elems.push(v == null ? null : _PathWithStyleOptionCloneMarker._pathWithStyleOptionCloneMarker._cloneOf(v));
                }
                result.pattern = elems;
            }
            return result;
        }
    }
}
