/*
 * Radial gradient: a center circle, a focus circle and a list of color stops, comparable for
 * equality with any IColor.
 */
using System;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IRadialGradientColor :
        IColor, IEquatable<IColor>
    {
        IPoint center { get; }
        double radius { get; }
        IPoint focus { get; }
        double focusRadius { get; }

        List<IColorStop> colorStops { get; }
    }
}
