/*
 * Category value view on a donut region for a vertical radial axis. Its line tracker is a straight
 * segment from the inner to the outer radius along one angle, and its area tracker covers a clone
 * of the region.
 */
using System;
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization;
using Math = GrapeCity.DataVisualization.TypeScript.Math;


namespace GrapeCity.DataVisualization.Chart
{
    public partial class _VerticalRadialCategoryValueView : _RadialCategoryValueView
    {
        public _VerticalRadialCategoryValueView(DataValueType dimension, IAxisView axisView, List<IPointView> pointViews, _DonutShape region, double scaleValue) : base(dimension, axisView, pointViews, region, scaleValue)
        {
        }

        protected override ITracker _getTrackerWithOption(ITrackerOption option)
        {
            var region = this._region as _DonutShape;

            switch (option.type)
            {
                case TrackerType.area:
                    var targetRegion = this._region.clone() as _DonutShape;
                    return new _RadialTrackArea(option, targetRegion, region);
                case TrackerType.line:
                    // Both ends use the same angle, so the segment lies on one ray from the
                    // center.
                    var from = this.findPoint(region.innerRadius);
                    var to = this.findPoint(region.radius);
                    return new _TrackStraightLine(option, from, to, region);
            }

            return null;
        }

        IPoint findPoint(double radius)
        {
            var region = this._region as _DonutShape;
            // The angle is the scale value minus 3π/8, about 1.178 radians. Since x uses sin and y
            // uses minus cos, an angle of 0 gives the point (center.x, center.y − radius).
            var radian = this._scaleValue - Math.PI / 8 * 3;
            var x = region.center.x + Math.sin(radian) * radius;
            var y = region.center.y - Math.cos(radian) * radius;
            return DrawingFactory.buildPoint(x, y);
        }
    }
}
