/*
 * Animation cache for a sunburst point. It stores sector geometry as getter and setter pairs:
 * center, radius, inner radius, start angle and sweep angle.
 */
using System;

namespace GrapeCity.DataVisualization.Chart
{
    public interface ISunburstPointAnimationViewCache : IPointAnimationViewCache, IAnimationViewCache, IEquatable<IAnimationViewCache>
    {
        IPoint _getCenter();

        void _setCenter(IPoint value);

        double _getRadius();

        void _setRadius(double value);

        double _getInnerRadius();

        void _setInnerRadius(double value);

        double _getStartAngle();

        void _setStartAngle(double value);

        double _getSweepAngle();

        void _setSweepAngle(double value);
    }
}
