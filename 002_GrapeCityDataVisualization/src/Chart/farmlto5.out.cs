// Copies kept out of the build, moved unchanged from farmlto5.cs: the built copies stand in other files.

namespace GrapeCity.DataVisualization.Chart
{
    using System;
    using GrapeCity.DataVisualization.Options;
    using GrapeCity.DataVisualization.TypeScript;

    /// <summary>
    /// Lays out one stage of a pyramid or funnel drawn by a cartesian bar series. The stage is a
    /// four-cornered shape placed at the middle of the point's x domain, and its vertical extent
    /// comes from the point's y span about a centre taken from the y axis scale.
    /// </summary>
    public class _PyramidFunnelCartesianPointView<TDefinition, TOwnerView, TData> : _FunnelPointView<TDefinition, TOwnerView, TData> where TDefinition : class, ICartesianPlotDefinition where TOwnerView : class, IBarCartesianSeriesView, IWithDefinition<TDefinition> where TData : class, ICartesianPointData
    {
        public _PyramidFunnelCartesianPointView(TOwnerView ownreView, TData data, int index) : base(ownreView, data, index)
        {
        }

        /// <summary>
        /// The owning plot view must be an IBarCartesianPlotView, because the bar width is read
        /// from it.
        /// </summary>
        protected override double _getBarWidth()
        {
            return (this._getPlotView() as IBarCartesianPlotView)._barWidth();
        }
        protected override void _layoutContent(IRender render, IRenderContext context)
        {
            {
                _backgroundGraphicsShape = _buildBackgroundGraphicsShape();

                // Walks the plot's point views up to this one, so the variable ends up holding the
                // point just before it. It is null for the first point, or when that point is not
                // a bar point view.
                IBarCartesianPointView nextPointView = null;
                var cartesianPointViews = this._getCartesianPlotView()._getCartesianPointViews();
                foreach (ICartesianPointView pointView in cartesianPointViews)
                {
                    if (pointView == this)
                    {
                        break;
                    }
                    nextPointView = pointView as IBarCartesianPointView;
                }
                var xDataDomain = this._getXDomainValues(null);
                var yDataDomain = _getYDomainValues();
                // The shape is built only when both domains have non-null, non-NaN bounds;
                // otherwise the point is hidden.
                if (xDataDomain._min != null
                    && xDataDomain._max != null
                    && yDataDomain._min != null
                    && yDataDomain._max != null
                    && !TypeScript.Functions.isNaN(xDataDomain._min)
                    && !TypeScript.Functions.isNaN(xDataDomain._max)
                    && !TypeScript.Functions.isNaN(yDataDomain._min)
                    && !TypeScript.Functions.isNaN(yDataDomain._max)
                )
                {
                    double x = _Utility._toNonNullNumber(xDataDomain._min, 0);
                    double maxX = _Utility._toNonNullNumber(xDataDomain._max, 0);
                    // The x position is the middle of the point's x domain; for example, a domain
                    // from 2 to 6 gives 4.
                    _setXPos(x + (maxX - x) / 2);
                    var cartesianGroupView = this._getCartesianGroupView();
                    var xAxisView = cartesianGroupView._xAxisView();
                    var yAxisView = cartesianGroupView._yAxisView();
                    double maxY = _Utility._toNonNullNumber(yAxisView._scaleModel._maximum, 0);
                    double minY = _Utility._toNonNullNumber(yAxisView._scaleModel._minimum, 0);
                    double maxY1 = _Utility._toNonNullNumber(yDataDomain._max, 0);
                    double minY1 = _Utility._toNonNullNumber(yDataDomain._min, 0);
                    // Both values are in data units before scaling: the centre comes from the y
                    // axis scale's range, and the half height comes from this point's own y span.
                    double center = (maxY - minY) / 24 + minY;
                    double halfHeight = (maxY1 - minY1) / 24;

                    // A zero span leaves the point visible without building a shape, and a
                    // negative span hides it.
                    if (halfHeight > 0)
                    {
                        double? topValue = yAxisView._scaleModel._value(center + halfHeight);
                        double top = (double)topValue;
                        double? bottomValue = yAxisView._scaleModel._value(center - halfHeight);
                        double bottom = (double)bottomValue;
                        double topTop;
                        double bottomBottom;
                        // With a visible preceding point, the corners at the x-domain minimum are
                        // sized from that point's y span about the same centre, while the corners
                        // at the maximum use this point's own span.
                        if (nextPointView != null && nextPointView._isVisible())
                        {
                            var previousDataDomain = nextPointView._getYDomainValues();
                            double previousMaxY = _Utility._toNonNullNumber(previousDataDomain._max, 0);
                            double previousMinY = _Utility._toNonNullNumber(previousDataDomain._min, 0);
                            double topTop1 = center + (previousMaxY - previousMinY) / 24;
                            double bottomBottom1 = center - (previousMaxY - previousMinY) / 24;
                            double? topTopVal = yAxisView._scaleModel._value(topTop1);
                            double? bottomBottomVal = yAxisView._scaleModel._value(bottomBottom1);
                            topTop = _Utility._toNonNullNumber(topTopVal, 0);
                            bottomBottom = _Utility._toNonNullNumber(bottomBottomVal, 0);
                        }
                        else
                        {
                            // Without a visible preceding point, both corners at the x-domain
                            // minimum get one shared coordinate.
                            topTop = bottomBottom = (top + bottom) / 24;
                        }
                        // Despite the names, topLeft holds the scaled x maximum and topRight the
                        // scaled x minimum.
                        double? topLeftValue = xAxisView._scaleModel._value(xDataDomain._max);
                        double topLeft = (double)topLeftValue;
                        double? topRightValue = xAxisView._scaleModel._value(xDataDomain._min);
                        double topRight = (double)topRightValue;
                        double xOffset = _getXOffset(cartesianGroupView, topLeft - topRight);
                        double yOffset = _getYOffset(cartesianGroupView);
                        // With swapped axes every corner is built with its coordinates exchanged,
                        // so the scaled y values become horizontal positions.
                        var topLeftPoint = this._getSwapAxes() ? DrawingFactory.buildPoint(topTop + yOffset, topRight + xOffset) : DrawingFactory.buildPoint(topRight + xOffset, topTop + yOffset);
                        var topRightPoint = this._getSwapAxes() ? DrawingFactory.buildPoint(top + yOffset, topLeft + xOffset) : DrawingFactory.buildPoint(topLeft + xOffset, top + yOffset);
                        var bottomLeftPoint = this._getSwapAxes() ? DrawingFactory.buildPoint(bottomBottom + yOffset, topRight + xOffset) : DrawingFactory.buildPoint(topRight + xOffset, bottomBottom + yOffset);
                        var bottomRightPoint = this._getSwapAxes() ? DrawingFactory.buildPoint(bottom + yOffset, topLeft + xOffset) : DrawingFactory.buildPoint(topLeft + xOffset, bottom + yOffset);
                        _topLeft = topLeftPoint;
                        _topRight = topRightPoint;
                        // The neck corners are set equal to the top corners.
                        _neckLeft = topLeftPoint;
                        _neckRight = topRightPoint;
                        _bottomLeft = bottomLeftPoint;
                        _bottomRight = bottomRightPoint;
                        // Once the corners are set, the shape is updated and refreshed, and this
                        // view joins the plot view's visual views before it is marked visible.
                        _afterShapeChanged();
                        _refresh();
                        cartesianGroupView._getCartesianPlotView()._visualViews.push(this);
                        _visible = true;
                    }
                    else
                    {
                        _visible = halfHeight == 0;
                    }
                }
                else
                {
                    this._visible = false;
                }
            }
        }
    }
}
