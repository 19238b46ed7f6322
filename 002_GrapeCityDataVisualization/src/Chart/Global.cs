/*
 * Lays out one point of a pyramid-style funnel on a cartesian plot as a four-cornered shape. The
 * point's x-domain gives the shape's horizontal extent. Its y-domain half-span, centred on the
 * middle of the y-axis scale, sets the height of the maximum-x edge. The height of the minimum-x
 * edge comes from the point view enumerated just before this one, or shrinks to a single apex when
 * there is no visible predecessor. The corners are stored in inherited fields, then the view
 * refreshes and adds itself to the plot's visual views.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _PyramidFunnelCartesianPointView<TDefinition, TOwnerView, TData> : _FunnelPointView<TDefinition, TOwnerView, TData>
       where TDefinition : class, ICartesianPlotDefinition
        where TOwnerView : class, IBarCartesianSeriesView, IWithDefinition<TDefinition>
        where TData : class, ICartesianPointData
    {

        public _PyramidFunnelCartesianPointView(TOwnerView ownreView, TData data, int index)
            : base(ownreView, data, index)
        {
        }

        /// <summary>
        /// The bar width is taken from the owning plot view, read through its IBarCartesianPlotView
        /// interface.
        /// </summary>
        protected override double _getBarWidth()
        {
            return (_getPlotView() as IBarCartesianPlotView)._barWidth();
        }

        protected override void _layoutContent(IRender render, IRenderContext context)
        {
            // The background shape is rebuilt on every layout pass before any visibility decision,
            // so it is replaced even when the point ends up hidden.
            _backgroundGraphicsShape = _buildBackgroundGraphicsShape();
            var nextPointView = default(IBarCartesianPointView);
            // The loop stops at this view, so the variable ends up holding the view enumerated
            // immediately before it. It stays null when this is the first view, and also when that
            // predecessor is not an IBarCartesianPointView.
            foreach (var pointView in _getCartesianPlotView()._getCartesianPointViews())
            {
                if (pointView == this)
                {
                    break;
                }
                nextPointView = pointView as IBarCartesianPointView;
            }
            var xDomain = _getXDomainValues();
            var yDomain = _getYDomainValues();

            // Any null or NaN bound in either domain hides the point without computing a shape.
            if (xDomain._min != null && xDomain._max != null && yDomain._min != null && yDomain._max != null
                && !GrapeCity.DataVisualization.TypeScript.Functions.isNaN(xDomain._min)
                && !GrapeCity.DataVisualization.TypeScript.Functions.isNaN(xDomain._max)
                && !GrapeCity.DataVisualization.TypeScript.Functions.isNaN(yDomain._min)
                && !GrapeCity.DataVisualization.TypeScript.Functions.isNaN(yDomain._max))
            {
                var left = _NativeExtension._toNonNullNumber(xDomain._min);
                var right = _NativeExtension._toNonNullNumber(xDomain._max);

                var graphGroup = _getCartesianGroupView();
                var xAxis = graphGroup._xAxisView();
                var yAxis = graphGroup._yAxisView();
                var yMax = _NativeExtension._toNonNullNumber(yAxis._scaleModel._maximum);
                var yMin = _NativeExtension._toNonNullNumber(yAxis._scaleModel._minimum);
                // Despite its name, currentYMin is the centre of the y-axis scale: with a scale of
                // 0 to 100 it is 50, and every edge is placed symmetrically about it.
                var currentYMin = (yMax - yMin) / 2 + yMin;
                // Half the point's y-domain span: a domain of 20 to 60 gives 20, so with a centre
                // of 50 the edge runs from 30 to 70 in data units before conversion to pixels.
                var yHeight = (_NativeExtension._toNonNullNumber(yDomain._max) - _NativeExtension._toNonNullNumber(yDomain._min)) / 2;


                // The x position is the midpoint of the x-domain, for example 3 for a domain of 2
                // to 4.
                _setXPos(left + (right - left) / 2);
                if (yHeight > 0)
                {
                    var yValue = yAxis._scaleModel._value(currentYMin + yHeight);
                    var topOfTop = yValue.Value;

                    var yValue2 = yAxis._scaleModel._value(currentYMin - yHeight);
                    var bottomOfBottom = yValue2.Value;

                    var bottomOfTop = topOfTop;
                    var topOfBottom = bottomOfBottom;

                    // A visible predecessor supplies the minimum-x edge. Its own half-span,
                    // centred on the same axis centre, sets those two corners, giving a trapezoid
                    // whose shorter or longer side matches the predecessor's height.
                    if (nextPointView != null && nextPointView._isVisible())
                    {
                        var nextPointYDomainValues = nextPointView._getYDomainValues();
                        var nextYmin = _NativeExtension._toNonNullNumber(nextPointYDomainValues._max);
                        var nextYHeight = (nextYmin - _NativeExtension._toNonNullNumber(nextPointYDomainValues._min)) / 2;

                        var yValue3 = yAxis._scaleModel._value(currentYMin + nextYHeight);
                        bottomOfTop = _NativeExtension._toNonNullNumber(yValue3);
                        var yValue4 = yAxis._scaleModel._value(currentYMin - nextYHeight);
                        topOfBottom = _NativeExtension._toNonNullNumber(yValue4);
                    }
                    else
                    {
                        // Without a visible predecessor, both minimum-x corners meet at the pixel
                        // midpoint of the maximum-x edge, which turns the shape into a triangle.
                        topOfBottom = bottomOfTop = (topOfTop + bottomOfBottom) / 2;
                    }
                    var xValue = xAxis._scaleModel._value(xDomain._max);
                    var maxX = (double)xValue;
                    var xValue1 = xAxis._scaleModel._value(xDomain._min);
                    var minX = (double)xValue1;
                    // The offsets cross over: the value from _getYOffset is added to the y-derived
                    // pixels. The value from _getXOffset, computed from the pixel width maxX -
                    // minX, is added to the x-derived pixels.
                    var yOffset = _getXOffset(graphGroup, maxX - minX);
                    var xOffset = _getYOffset(graphGroup);

                    // With swapped axes each corner is built with its coordinates exchanged, so
                    // the y-derived pixel becomes the first coordinate.
                    var topLeft = _getSwapAxes() ? DrawingFactory.buildPoint(bottomOfTop + xOffset, minX + yOffset)
                        : DrawingFactory.buildPoint(minX + yOffset, bottomOfTop + xOffset);
                    var topRight = _getSwapAxes() ? DrawingFactory.buildPoint(topOfTop + xOffset, maxX + yOffset)
                        : DrawingFactory.buildPoint(maxX + yOffset, topOfTop + xOffset);
                    var bottomLeft = _getSwapAxes() ? DrawingFactory.buildPoint(topOfBottom + xOffset, minX + yOffset)
                        : DrawingFactory.buildPoint(minX + yOffset, topOfBottom + xOffset);
                    var bottomRight = _getSwapAxes() ? DrawingFactory.buildPoint(bottomOfBottom + xOffset, maxX + yOffset)
                        : DrawingFactory.buildPoint(maxX + yOffset, bottomOfBottom + xOffset);
                    _topLeft = topLeft;
                    _topRight = topRight;
                    // The neck corners coincide with the top corners, so the inherited neck fields
                    // describe no separate section.
                    _neckLeft = topLeft;
                    _neckRight = topRight;
                    _bottomLeft = bottomLeft;
                    _bottomRight = bottomRight;
                    _afterShapeChanged();
                    _refresh();
                    // Only this branch adds the view to the plot's _visualViews. The zero-height
                    // and hidden cases below do not.
                    GrapeCity.DataVisualization.TypeScript.ArrayExtension.push(graphGroup._getCartesianPlotView()._visualViews, this);
                    _visible = true;
                }
                else if (yHeight == 0)
                {
                    // A zero half-span marks the point visible but leaves the corners and the
                    // visual view list as any earlier layout left them.
                    _visible = true;
                }
                else
                {
                    // A negative half-span, where the domain maximum is below its minimum, hides
                    // the point.
                    _visible = false;
                }
            }
            else
            {
                _visible = false;
            }
        }
    }
}
