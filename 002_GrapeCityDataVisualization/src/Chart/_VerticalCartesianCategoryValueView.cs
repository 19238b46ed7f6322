/*
 * A vertical category-value view whose hit test and tracker take vertical scrolling into account.
 * _contains moves the query point into unscrolled coordinates before the base test. The tracker is
 * either a horizontal line at the scale value or an area over the region, both shifted up by the
 * scroll offset, and any other tracker type falls back to the base.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _VerticalCartesianCategoryValueView : _CartesianCategoryValueView
    {
        public override Orientation _orientation
        {
            get { return Orientation.Vertical; }
        }

        public _VerticalCartesianCategoryValueView(GrapeCity.DataVisualization.Options.DataValueType dimension, IAxisView axisView, System.Collections.Generic.List<IPointView> pointModels, _RectangleShape region, double scaleValue) : base(dimension, axisView, pointModels, region, scaleValue) { }

        public override bool _contains(double x, double y)
        {
            // With a scroll of 30, a point at y = 100 is tested at y = 130 against the unscrolled
            // region.
            double scrollY = _getScrollY();
            if (scrollY != 0)
            {
                y = y + scrollY;
            }

            return base._contains(x, y);
        }

        protected override ITracker _getTrackerWithOption(GrapeCity.DataVisualization.Options.ITrackerOption option)
        {
            double scaleValue = default(double), scrollY = default(double);
            IPoint a = default(IPoint), b = default(IPoint);

            // The clone keeps the scroll shift below from moving the view's own region.
            _RectangleShape region = this._region.clone() as _RectangleShape;

            scaleValue = base._scaleValue;
            scrollY = _getScrollY();
            if (scrollY != 0)
            {
                region.leftTop.y -= scrollY;
                scaleValue -= scrollY;
            }

            var region0 = DrawingFactory.buildRectangle(region.leftTop.x, region.leftTop.y, region.size.width, region.size.height);
            // The line runs across the full width of the region at the scaled position, so it is
            // horizontal.
            a = DrawingFactory.buildPoint(region0.left, scaleValue);
            b = DrawingFactory.buildPoint(region0.right, scaleValue);
            if (option.type == Options.TrackerType.Line) return new _CartesianTrackLine(option, a, b, region0);
            if (option.type == Options.TrackerType.Area)
            {
                var size = DrawingFactory.buildSize(region0.width, region0.height);
                var point = DrawingFactory.buildPoint(region0.left, region0.top);
                return new _CartesianTrackArea(option, point, size, region0);
            }

            return base._getTrackerWithOption(option);
        }
    }
}
