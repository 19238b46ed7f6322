/*
 * Treats two radial gradient options as equal when type, extent keyword and the position and color
 * stop lists all match, with each list compared through its own array comparer.
 */
using System.Text.Json;
using System.Collections.Generic;
using System.Net.NetworkInformation;
using System.Text.Encodings;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    internal class _RadialGradientOptionEqualityComparer : IEqualityComparer<IRadialGradientOption>
    {
        public static readonly _RadialGradientOptionEqualityComparer _radialGradientOptionEqualityComparer = new _RadialGradientOptionEqualityComparer();
        public bool _equalsWith(IRadialGradientOption s, IRadialGradientOption t)
        {
            if (s == t)
            {
                return true;
            }
            if(s == null || t == null)
            {
                return false;
            }

            // Evaluation stops at the first false term, so list comparisons are skipped once the
            // types differ.
            return (
                (s.type == t.type)
                && _GradientPositionOptionEqualityComparer._gradientPositionOptionArrayEqualityComparer._equalsWith(s.position, t.position)
                && _ColorStopOptionEqualityComparer._colorStopOptionArrayEqualityComparer._equalsWith(s.colorStops, t.colorStops)
                && (s.extentKeyword == t.extentKeyword)
            );
        }
    }
}
