/*
 * Draws connector lines between neighbouring bars of each cartesian series in a group. _drawView
 * walks every series of the group view, pairs each viewport point with the next one, and asks
 * _createLineGraphicsShape for a segment for each connected pair. That method picks the endpoints
 * from funnel corners, bar rectangle edges or donut sector positions, depending on the point view
 * type, axis swap, reversed scales and whether the value decreases. All segments share one cloned
 * style from the owner overlay view, are collected in a list rebuilt on each draw, and are drawn
 * together inside the plot's clipping region.
 */
namespace GrapeCity.DataVisualization.Chart {
public class _BarLineCartesianOverlayItemView<TOption, TDefinition, TOwnerView> : _BaseCartesianOverlayItemView<TOption, TDefinition, TOwnerView> where TOption : class, GrapeCity.DataVisualization.Options.IBarLineOverlayOption where TDefinition : class, IOverlayDefinition where TOwnerView : class, IBarLineCartesianOverlayView, IWithDefinition<TDefinition>, GrapeCity.DataVisualization.Options.IWithOption<TOption> {
    /// <summary>
    /// Holds the segments of the latest draw pass; _drawView replaces the list before refilling it,
    /// so it never mixes segments from an earlier pass.
    /// </summary>
    private System.Collections.Generic.List<ILineGraphicsShape> _lineGraphicsShapes = new System.Collections.Generic.List<ILineGraphicsShape>();
    public _BarLineCartesianOverlayItemView(TOwnerView overlayView, ICartesianOverlayGroupView overlayGroupView) : base(overlayView, overlayGroupView) {
    }
    protected override void _layoutContent(IRender render, IRenderContext context) {
    }
    /// <summary>
    /// Returns a segment from pointView0 to the following point pointView1. It returns null when
    /// the two views are not both funnel, both xy bar or both radial bar views, or when a funnel
    /// corner is missing. The reversed state of each axis scale is read once here and decides which
    /// edge or radius is used.
    /// </summary>
    private ILineGraphicsShape _createLineGraphicsShape(IPointView pointView0, ICartesianPointView pointView1, IStyle style) {
        ICartesianGroupView cartesianGroupView = _getCartesianGroupView();
        bool _isHorizontalReverseScale = cartesianGroupView._horizontalAxisView()._scaleModel._getReversed();
        bool _isVerticalReverseScale = cartesianGroupView._verticalAxisView()._scaleModel._getReversed();
        // Funnel pairs join the top right corner of the first point to the top left corner of the
        // second.
        if( (pointView0 is IFunnelPointView) && (pointView1 is IFunnelPointView)) {
            IPoint funnelPoint0 = (pointView0 as IFunnelPointView)._getTopRight();
            IPoint funnelPoint1 = (pointView1 as IFunnelPointView)._getTopLeft();
            if( funnelPoint0 != null && (funnelPoint1 != null)) {
                return new _LineGraphicsShape(funnelPoint0.x, funnelPoint0.y, funnelPoint1.x, funnelPoint1.y, style, null, null);
            }
            return null;
        }
        if( (pointView0 is IBarXyCartesianPointView) && (pointView1 is IBarXyCartesianPointView)) {
            IBarXyCartesianPointView barXyPointView0 = pointView0 as IBarXyCartesianPointView;
            IBarXyCartesianPointView barXyPointView1 = pointView1 as IBarXyCartesianPointView;
            // With swapped axes the value end is the right edge, or the left edge when exactly one
            // of horizontal reversal and decreasing value holds; reversed and decreasing together
            // give false from _xor, so the right edge stays. Vertically the line runs from the
            // first bar's top to the second bar's bottom, exchanged when the vertical scale is
            // reversed.
            if( _isSwapedAxes()) {
                double x0 = (_xor(_isHorizontalReverseScale, this._isDecreasing(barXyPointView0)) ? barXyPointView0._getBarRectangle().left : barXyPointView0._getBarRectangle().right);
                double y0 = (_isVerticalReverseScale ? barXyPointView0._getBarRectangle().bottom : barXyPointView0._getBarRectangle().top);
                double x1 = (_xor(_isHorizontalReverseScale, this._isDecreasing(barXyPointView1)) ? barXyPointView1._getBarRectangle().left : barXyPointView1._getBarRectangle().right);
                double y1 = (_isVerticalReverseScale ? barXyPointView1._getBarRectangle().top : barXyPointView1._getBarRectangle().bottom);
                return new _LineGraphicsShape(x0, y0, x1, y1, style, null, null);
            }
            // Unswapped, the line runs from the first bar's right edge to the second bar's left
            // edge, exchanged under horizontal reversal. Each end sits at its bar's top, or at its
            // bottom when vertical reversal and decreasing value differ.
            double x00 = (_isHorizontalReverseScale ? barXyPointView0._getBarRectangle().left : barXyPointView0._getBarRectangle().right);
            double y00 = (_xor(_isVerticalReverseScale, this._isDecreasing(barXyPointView0)) ? barXyPointView0._getBarRectangle().bottom : barXyPointView0._getBarRectangle().top);
            double x10 = (_isHorizontalReverseScale ? barXyPointView1._getBarRectangle().right : barXyPointView1._getBarRectangle().left);
            double y10 = (_xor(_isVerticalReverseScale, this._isDecreasing(barXyPointView1)) ? barXyPointView1._getBarRectangle().bottom : barXyPointView1._getBarRectangle().top);
            return new _LineGraphicsShape(x00, y00, x10, y10, style, null, null);
        }
        // Radial bars follow the same rules on sectors: the angle is the sector end (start plus
        // sweep) unless the xor picks the start, and the first point uses the outer radius while
        // the second uses the inner one, exchanged under reversal. _getPointCoordOnDonutShape
        // turns each angle and radius into a plot coordinate.
        if( (pointView0 is IBarRadialCartesianPointView) && (pointView1 is IBarRadialCartesianPointView)) {
            IBarRadialCartesianPointView pieSectorView0 = pointView0 as IBarRadialCartesianPointView;
            IBarRadialCartesianPointView pieSectorView1 = pointView1 as IBarRadialCartesianPointView;
            if( _isSwapedAxes()) {
                double angle0 = (_xor(_isHorizontalReverseScale, this._isDecreasing(pieSectorView0)) ? pieSectorView0._getStartAngle() : pieSectorView0._getStartAngle() + pieSectorView0._getSweepAngle());
                double radius0 = (_isVerticalReverseScale ? pieSectorView0._getInnerRadius() : pieSectorView0._getRadius());
                double angle1 = (_xor(_isHorizontalReverseScale, this._isDecreasing(pieSectorView1)) ? pieSectorView1._getStartAngle() : pieSectorView1._getStartAngle() + pieSectorView1._getSweepAngle());
                double radius1 = (_isVerticalReverseScale ? pieSectorView1._getRadius() : pieSectorView1._getInnerRadius());
                IPoint point0 = pieSectorView0._getPointCoordOnDonutShape(angle0, radius0);
                IPoint point1 = pieSectorView1._getPointCoordOnDonutShape(angle1, radius1);
                return new _LineGraphicsShape(point0.x, point0.y, point1.x, point1.y, style, null, null);
            }
            double angle00 = (_xor(_isVerticalReverseScale, this._isDecreasing(pieSectorView0)) ? pieSectorView0._getStartAngle() : pieSectorView0._getStartAngle() + pieSectorView0._getSweepAngle());
            double radius00 = (_isHorizontalReverseScale ? pieSectorView0._getInnerRadius() : pieSectorView0._getRadius());
            double angle10 = (_xor(_isVerticalReverseScale, this._isDecreasing(pieSectorView1)) ? pieSectorView1._getStartAngle() : pieSectorView1._getStartAngle() + pieSectorView1._getSweepAngle());
            double radius10 = (_isHorizontalReverseScale ? pieSectorView1._getRadius() : pieSectorView1._getInnerRadius());
            IPoint point00 = pieSectorView0._getPointCoordOnDonutShape(angle00, radius00);
            IPoint point10 = pieSectorView1._getPointCoordOnDonutShape(angle10, radius10);
            return new _LineGraphicsShape(point00.x, point00.y, point10.x, point10.y, style, null, null);
        }
        return null;
    }
    /// <summary>
    /// A range point counts as decreasing when its value is below its previous stack value, with
    /// missing values read as 0; value 3 over previous 5 gives true. Other points, and range points
    /// without a display value, count as decreasing when not positive.
    /// </summary>
    private bool _isDecreasing(ICartesianPointView pointView) {
        if( pointView._isRangePointView()) {
            INumberStackValue valueResult = pointView._getDisplayValue();
            if( valueResult != null) {
                double yValue = _Utility._toNonNullNumber(valueResult.value, 0);
                double prevYValue = _Utility._toNonNullNumber(valueResult.previous, 0);
                return yValue < prevYValue;
            }
        }
        return !pointView._isPositive();
    }
    protected override void _drawView(IRender render, IRenderContext context) {
        // Nothing is built or drawn during the label pass.
        if( context._renderLabel) {
            return;
        }
        this._lineGraphicsShapes = new System.Collections.Generic.List<ILineGraphicsShape>();
        // One clone of the owner's cached style is made per pass and shared by every segment, so
        // the shapes never receive the owner's own instance.
        IStyle barLineStyle = _StyleCloneMaker._styleCloneMaker._cloneOf(_owner._getBarLineStyle());
        this._getCartesianGroupView()._traverseCartesianSeriesView<ITraverseContext>((ICartesianSeriesView cartesianSeriesView, ITraverseContext traverseContext) => {
            System.Collections.Generic.List<ICartesianPointView> _viewportPointViews = cartesianSeriesView._viewportPointViews();
            // Each viewport point is paired with the next, so n points give n - 1 candidate pairs
            // and a series with fewer than two points gives none.
            for( int i = 0; i < _viewportPointViews.Count - 1; i++) {
                ICartesianPointView pointView0 = GrapeCity.DataVisualization.TypeScript.ArrayExtension.@get<ICartesianPointView>(_viewportPointViews, i);
                ICartesianPointView pointView1 = GrapeCity.DataVisualization.TypeScript.ArrayExtension.@get<ICartesianPointView>(_viewportPointViews, i + 1);
                // Only pairs the series reports as connected get a segment; null results from
                // unsupported point types are dropped.
                if( cartesianSeriesView._getConnectedStatus(pointView0, pointView1)) {
                    ILineGraphicsShape lineGraphicsShape = this._createLineGraphicsShape(pointView0, pointView1, barLineStyle);
                    if( lineGraphicsShape != null) {
                        GrapeCity.DataVisualization.TypeScript.ArrayExtension.push<ILineGraphicsShape>(this._lineGraphicsShapes, new ILineGraphicsShape[] { lineGraphicsShape });
                    }
                }
            }
        }, null);
        // The clipping region keeps segments inside the plot area; no group is opened when there
        // is nothing to draw.
        if( this._lineGraphicsShapes.Count > 0) {
            render.drawGroup(null, this._getCartesianGroupView()._getCartesianPlotView()._getClippingRegion(), null, (IRender renderContext) => {
                foreach( ILineGraphicsShape lineGraphicsShape in this._lineGraphicsShapes) {
                    lineGraphicsShape._draw(renderContext);
                }
            });
        }
    }
}
}
