/*
 * A radial category-value view that builds trackers on a donut region shifted by the horizontal
 * and vertical scroll offsets. An area tracker receives two shifted copies of the region. A line
 * tracker is a radial segment from the inner to the outer radius at the angle given by the scale
 * value. Any other tracker type gives null.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public partial class _VerticalRadialCategoryValueView : _RadialCategoryValueView
    {
        public _VerticalRadialCategoryValueView(GrapeCity.DataVisualization.Options.DataValueType dimension, IAxisView axisView, System.Collections.Generic.List<IPointView> pointViews, _DonutShape region, double scaleValue) : base(dimension, axisView, pointViews, region, scaleValue) { }

        protected override ITracker _getTrackerWithOption(GrapeCity.DataVisualization.Options.ITrackerOption option)
        {
            _DonutShape region0 = default(_DonutShape);
            double scrollX = default(double), scrollY = default(double);
            // Two separate clones get the same shift, so the tracker receives two objects that do
            // not share state with each other or with the view.
            _DonutShape region = this._region.clone() as _DonutShape;

            region0 = this._region.clone() as _DonutShape;
            scrollX = _getScrollX();
            scrollY = _getScrollY();
            if (scrollX != 0)
            {
                region.center.x = region.center.x - scrollX;
                region0.center.x = region0.center.x - scrollX;
            }

            if (scrollY != 0)
            {
                region.center.y = region.center.y - scrollY;
                region0.center.y = region0.center.y - scrollY;
            }

            if (option.type == Options.TrackerType.Area) return new _RadialTrackArea(option, region0, region);
            if (option.type == Options.TrackerType.Line)
            {
                var a = _getStraightLineStart(region.center, region.innerRadius, _scaleValue);
                var b = _getStraightLineStart(region.center, region.radius, _scaleValue);
                return new _TrackStraightLine(option, a, b, region);
            }
            return null;
        }

        private IPoint _getStraightLineStart(IPoint center, double r, double scaleValue)
        {
            // Subtracting a right angle makes x = cx - cos(v)·r and y = cy - sin(v)·r. A value of
            // 0 gives the point (cx - r, cy), and π/2 gives (cx, cy - r).
            var borderRadian = scaleValue - (GrapeCity.DataVisualization.TypeScript.Math.PI * 90 / 180);
            var x = center.x + GrapeCity.DataVisualization.TypeScript.Math.sin(borderRadian) * r;
            var y = center.y - GrapeCity.DataVisualization.TypeScript.Math.cos(borderRadian) * r;
            return DrawingFactory.buildPoint(x, y);
        }
    }
}
