/*
 * Marker interface for style-split series curves; it adds no members to ISeriesCurve.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;
using System.Linq;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IStyleSplitSeriesCurve : ISeriesCurve
    {

    }
}
