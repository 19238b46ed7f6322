/*
 * Copies a path-with-style option, delegating to the source's own clone when it offers one,
 * otherwise building a new _PathWithStyleOption with the source's strict mode and raw option, a
 * deep copy of its style and its content assigned as is.
 */
using GrapeCity.DataVisualization.Options;
using System;
using System.Net.NetworkInformation;
using System.Text.Json;
using System.Text.Encodings;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    internal class _PathWithStyleOptionCloneMarker : ICloneMaker<IPathWithStyleOption>
    {
        public static readonly _PathWithStyleOptionCloneMarker _pathWithStyleOptionCloneMarker = new _PathWithStyleOptionCloneMarker();
        public IPathWithStyleOption _cloneOf(IPathWithStyleOption source)
        {
			if (source is ICloneable<IPathWithStyleOption> source1)
			{
				return source1.clone();
			}

			// Null when the source exposes no strict mode.
			bool? strictMode = (source as IOptionStrictMode)?._strictMode;
            var result = new _PathWithStyleOption(null, strictMode);
            result._setOption(source.option());
            result.style = source.style == null ? null : _StyleOptionCloneMaker._styleOptionCloneMaker._cloneOf(source.style);
            result.content = source.content;
            return result;
        }
    }
}
