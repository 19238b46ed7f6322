/*
 * Copies a radial gradient option: self-cloning sources are delegated to, otherwise a new
 * _RadialGradientOption takes the source's strict mode and raw option, new lists of copied color
 * stops and positions, and the extent keyword as is.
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
    internal class _RadialGradientOptionCloneMarker : ICloneMaker<IRadialGradientOption>
    {
        public static readonly _RadialGradientOptionCloneMarker _radialGradientOptionCloneMarker = new _RadialGradientOptionCloneMarker();
        public IRadialGradientOption _cloneOf(IRadialGradientOption source)
        {
			if (source is ICloneable<IRadialGradientOption> source1)
			{
				return source1.clone();
			}

			bool? strictMode = (source as IOptionStrictMode)?._strictMode;
            var result = new _RadialGradientOption(null, strictMode);
            result._setOption(source.option());

            // Each non-null stop is copied through its clone maker and null entries are kept, so a
            // list of three stops with one null yields three entries with the null in place; a
            // null list leaves the result's list unchanged.
            if(source.colorStops != null)
            {
                var elems = new List<IColorStopOption>();
                foreach (var v in source.colorStops)
                {
                    elems.push(v == null ? null : _ColorStopOptionCloneMaker._colorStopOptionCloneMaker._cloneOf(v));
                }
                result.colorStops = elems;
            }

            result.extentKeyword = source.extentKeyword;

            // Positions follow the same rule as color stops.
            if(source.position != null)
            {
                var elems = new List<IGradientPositionOption>();
                foreach (var v in source.position)
                {
                    elems.push(v == null ? null : _GradientPositionOptionCloneMaker._gradientPositionOptionCloneMaker._cloneOf(v));
                }
                result.position = elems;
            }
            return result;
        }
    }
}
