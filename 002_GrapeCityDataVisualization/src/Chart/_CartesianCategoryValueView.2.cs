/*
 * Category value view for rectangular regions that turns an area tracker option into a
 * _CartesianTrackArea covering the whole region rectangle, and yields no tracker for other types.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization;


namespace GrapeCity.DataVisualization.Chart
{
    public partial class _CartesianCategoryValueView : _CategoryValueView
    {
        public _CartesianCategoryValueView(DataValueType dimension, IAxisView axisView, List<IPointView> pointViews, _RectangleShape region, double scaleValue) : base(dimension, axisView, pointViews, region, scaleValue)
        {

        }

        protected override ITracker _getTrackerWithOption(ITrackerOption option)
        {
            // The constructor accepts only _RectangleShape, and the horizontal and vertical
            // subclasses fall back to this method for area trackers.
            var r = this._region as _RectangleShape;
            switch (option.type)
            {
                case TrackerType.Area:
                    var targetRect = DrawingFactory.buildRectangle(r.leftTop.x, r.leftTop.y, r.size.width, r.size.height);
                    var size = DrawingFactory.buildSize(targetRect.width, targetRect.height);
                    var from = DrawingFactory.buildPoint(targetRect.left, targetRect.top);
                    return new _CartesianTrackArea(option, from, size, targetRect);
            }

            return null!;
        }
    }
}
