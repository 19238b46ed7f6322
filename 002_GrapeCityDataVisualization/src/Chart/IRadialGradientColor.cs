/*
 * Radial gradient color defined by a center, a radius, a focus point, a focus radius and a list of
 * color stops.
 */
using System;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IRadialGradientColor : IColor, IEquatable<IColor>
    {
        IPoint center { get; }
        double radius { get; }
        IPoint focus { get; }
        double focusRadius { get; }
        List<IColorStop> colorStops { get; }
    }
}
