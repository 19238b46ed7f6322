/*
 * Moves cartesian data labels away from overlaps with other labels, axis labels and point symbols,
 * then marks which labels need a connecting line. _init stores the label frames, their starting
 * positions and the inner plot area, and it must run before _layout. _layout does a full pass only
 * when the plot rectangle has changed since the last pass; otherwise it just calls the draw
 * callback. A full pass pushes labels out of the axis band and splits them into clear and
 * colliding ones. Each colliding label's bounding rectangle then slides step by step along the
 * value axis in both directions, and the label takes the nearer clear spot. Rectangles are moved
 * during the search, and each frame is finally translated by the distance between its rectangle's
 * final center and a cloned snapshot of its starting center.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;
namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Holds state between _init and _layout for one plot view and one data label option.
    /// </summary>
    public class _BELROVANCartesianSmartLayouter : IGCESLineSmartLayouter
    {
        /// <summary>
        /// Passed in as an ICartesianPlotView and cast back to that type in _layout.
        /// </summary>
        private readonly IPlotView plotView;

        /// <summary>
        /// Label frames from the last _init; _layout moves them in place.
        /// </summary>
        private List<_BELROVANDataLabelFrame> labels;

        /// <summary>
        /// Label positions captured in _init, before any axis push-out or sliding;
        /// _connectOriginalPositionLabel compares against them by index, so their order must match
        /// labels.
        /// </summary>
        private List<IPoint> originPositions;

        /// <summary>
        /// Only its connectingLineType is read here.
        /// </summary>
        private readonly IGCESDataLabelOption dataLabelOption;
        /**
          * inner plot area rect
          */
        private IRectangle plotAreaRect;
        /// <summary>
        /// Plot rectangle seen by the last full _layout pass; null forces the next pass to run in
        /// full.
        /// </summary>
        private IRectangle plotRect;

        public _BELROVANCartesianSmartLayouter(ICartesianPlotView plotView, IGCESDataLabelOption option)
        {
            this.plotView = plotView;
            this.dataLabelOption = option;
        }
        /// <summary>
        /// Must be called before _layout, which reads labels, originPositions and plotAreaRect.
        /// </summary>
        public void _init(List<_BELROVANDataLabelFrame> labels, IRenderContext context)
        {
            this.labels = labels;
            this.originPositions = labels.map(item => item.position);
            this.plotAreaRect = context._innerPlotAreaRect;
            // Clearing the cached rectangle makes the next _layout rerun the whole pass for the
            // new labels, even if the plot size is unchanged.
            this.plotRect = null;
        }
        public void _layout(ICallback draw, IRenderContext context)
        {
            ICartesianPlotView plotView = this.plotView as ICartesianPlotView;
            IRectangle area = this.plotAreaRect;
            // An unchanged plot rectangle means these labels were already placed, so only drawing
            // is repeated.
            if (this.plotRect != null && this.plotRect.equalsWith(plotView._rectangle()))
            {
                draw();
                return;
            }
            this.plotRect = plotView._rectangle();

            List<_BELROVANDataLabelFrame> labels = this.labels;
            //other rect
            List<IRectangle> otherRectangles = this._getOtherRectangles(plotView);
            //other shape
            List<_RectangleShape> otherShapes = this._getOtherShapes(plotView);
            // The axis push-out runs before the collision split, so the split and the rectangles
            // below see the pushed positions.
            this._translateDataLabelFrame(plotView, labels);

            //outside align
            List<List<double>> dataLabelFrameRelatedInfo = this._getDataLabelFrameRelatedInfo(labels, otherShapes, otherRectangles);
            // Index 0 holds the labels that collided during the split; only these are searched for
            // a new spot below.
            List<double> intersectorndexs = dataLabelFrameRelatedInfo[0];
            // Index 1 holds the labels that were clear. The loop below appends each processed
            // label to this list, so every later label must avoid all earlier placed ones.
            List<double> whetherIntersectsWithOtherFrame = dataLabelFrameRelatedInfo[1];

            // Search rectangles that are moved in place during the search; null entries are
            // skipped everywhere.
            List<IRectangle> colliderectangles = labels.map(item => item._getBoundingRectangle());
            // Snapshot of the starting rectangles. Each search resets back to its entry's center,
            // and the final loop measures the label's offset from it.
            List<IRectangle> aligntoOriginarea = colliderectangles.map(item => item != null ? item.clone() : null);

            IVector2d transform;
            bool isReverse;
            bool swaped = plotView._isSwapedAxes();
            // Labels are handled in split order, so an earlier label gets the first choice of free
            // space.
            foreach (double i in intersectorndexs)
            {
                _BELROVANDataLabelFrame dataLabelFrame = labels.get(i);
                IRectangle collideRect = colliderectangles.get(i);
                if (collideRect != null)
                {
                    IPointView pointView = dataLabelFrame._pointView();
                    // The step direction follows the value axis: a vertical unit vector, or a
                    // horizontal one when the axes are swapped.
                    transform = _Vector2dFactory._buildVerticalVector();
                    if (swaped)
                    {
                        transform = _Vector2dFactory._buildHorizontalVector();
                    }
                    // A negative far direction for the point flips which way the first search
                    // goes.
                    if (BELROVANLabelUtil.yAxisFarDirection(pointView) < 0)
                    {
                        transform = transform._reverse();
                    }
                    // Step length in pixels. Failed steps are not undone, so the rectangle is
                    // tried at 60, 120, 180 and so on from its start until it finds a clear spot
                    // or passes the area edge.
                    double times = 60;
                    isReverse = false;
                    IPoint firstPosition = null;
                    IPoint secondPosition = null;

                    // Searches one direction, then the reverse. The loop ends when the second
                    // direction either finds a clear spot or leaves the plot area.
                    while (true)
                    {
                        this._translate(collideRect, transform._x * times, transform._y * times);
                        // Past the area edge on the movement axis: return to the start and give up
                        // this direction.
                        if (this._whetherRectIsInArea(collideRect, area, swaped))
                        {
                            this._translate(collideRect, aligntoOriginarea.get(i).center.x - collideRect.center.x, aligntoOriginarea.get(i).center.y - collideRect.center.y);
                            if (isReverse)
                            {
                                break;
                            }
                            else
                            {
                                // No continue follows this reset, so the checks below still test
                                // the starting position once before the reverse search begins.
                                isReverse = true;
                                transform = transform._reverse();
                            }
                        }
                        bool flag = true;
                        // The candidate is clear of labels only if it misses the rectangle of
                        // every label placed so far.
                        foreach (double nums in whetherIntersectsWithOtherFrame)
                        {
                            if (colliderectangles.get(nums).intersectsWith(collideRect))
                            {
                                flag = false;
                                break;
                            }
                        }
                        // _getOtherShapes never returns null, so the axis-label and symbol tests
                        // apply whenever the label check passed.
                        if (otherShapes != null)
                        {
                            if (flag)
                            {
                                // Axis labels are stored as rotated rectangle shapes, so the
                                // candidate is turned into a shape for the comparison.
                                _RectangleShape collideRectShape = _ShapeBuilder._defaultShapeBuilder._BuildRectangleShapeFromRect(collideRect);
                                foreach (_RectangleShape otherShape in otherShapes)
                                {
                                    if (_ShapeUtil._whetherIntersect(otherShape, collideRectShape))
                                    {
                                        flag = false;
                                        break;
                                    }
                                }
                                if (otherRectangles != null)
                                {
                                    // Inside and center-placed labels skip the symbol rectangle
                                    // test.
                                    if (flag && !this._isConditionalLabelTranslate(dataLabelFrame))
                                    {
                                        foreach (IRectangle otherRect in otherRectangles)
                                        {
                                            if (collideRect.intersectsWith(otherRect))
                                            {
                                                flag = false;
                                                break;
                                            }
                                        }
                                    }
                                }
                                // A hit may come from overlapping the axis band. Try pushing the
                                // rectangle out of it, and keep the push only if no axis label
                                // shape is hit afterwards.
                                if (!flag)
                                {
                                    List<double> pushOutDis = this._getRectPushOutDis(plotView, collideRect);
                                    if (pushOutDis != null)
                                    {
                                        this._translate(collideRect, pushOutDis[0], pushOutDis[1]);
                                        _RectangleShape pushedRectShape = _ShapeBuilder._defaultShapeBuilder._BuildRectangleShapeFromRect(collideRect);
                                        // After a push, only the axis label shapes are tested
                                        // again, not the other labels or the symbols.
                                        flag = !otherShapes.some(shape => _ShapeUtil._whetherIntersect(shape, pushedRectShape));
                                        if (!flag)
                                        {
                                            // Undo the push so the next step continues from the
                                            // unpushed place.
                                            this._translate(collideRect, -pushOutDis[0], -pushOutDis[1]);
                                        }
                                    }
                                }
                            }
                        }
                        // A clear spot: record its center and reset to the start, then either
                        // finish or begin the reverse direction.
                        if (flag)
                        {
                            IPoint centerPoint = collideRect.center;
                            this._translate(collideRect, aligntoOriginarea.get(i).center.x - centerPoint.x, aligntoOriginarea.get(i).center.y - centerPoint.y);
                            if (isReverse)
                            {
                                // firstPosition is the clear center found in the starting
                                // direction, and secondPosition is the one found in the reverse
                                // direction.
                                secondPosition = centerPoint;
                                break;
                            }
                            else
                            {
                                firstPosition = centerPoint;
                                isReverse = true;
                                transform = transform._reverse();
                            }
                        }
                    }
                    // Added even when no clear spot was found, so later labels steer around this
                    // label wherever it ends up.
                    whetherIntersectsWithOtherFrame.push(i);
                    // Neither direction found a clear spot. The rectangle is back at its start, so
                    // this label keeps its place.
                    if (firstPosition == null && secondPosition == null)
                    {
                        continue;
                    }
                    bool isfirstnull = false;
                    if (firstPosition != null && secondPosition != null)
                    {
                        // Both directions succeeded: take the one with the smaller squared
                        // distance to the start, preferring the first direction on a tie. For
                        // example, a spot 60 px above is chosen over one 120 px below.
                        isfirstnull = (_ShapeUtil.DisPointToPointSquare(firstPosition, aligntoOriginarea.get(i).center) <= _ShapeUtil.DisPointToPointSquare(secondPosition, aligntoOriginarea.get(i).center));
                    }
                    else
                    {
                        isfirstnull = (firstPosition != null);
                    }

                    if (isfirstnull)
                    {
                        this._translate(collideRect, firstPosition.x - collideRect.center.x, firstPosition.y - collideRect.center.y);
                    }
                    else
                    {
                        this._translate(collideRect, secondPosition.x - collideRect.center.x, secondPosition.y - collideRect.center.y);
                    }
                }
            }
            //change the _BELROVANDataLabelFrame position
            for (int i = 0; i < labels.Count; i += 1)
            {
                // Labels that were never searched keep identical rectangles, so their offset is
                // zero. A searched label moves by its final center minus its start center: a start
                // center of (100, 200) ending at (100, 140) translates the frame by (0, -60).
                IRectangle originRect = aligntoOriginarea.get(i);
                IRectangle collideRect = colliderectangles.get(i);
                if (collideRect != null)
                {
                    labels.get(i)._translate(collideRect.center.x - originRect.center.x, collideRect.center.y - originRect.center.y);
                }
            }
            //connect original position label
            this._connectOriginalPositionLabel(labels);
            // The draw callback runs on both the cached path and the full path.
            draw();
        }
        /***************smart layout method end***************/

        private List<_RectangleShape> _getOtherShapes(IPlotView plotView)
        {
            ICoordinateSystemView coordinateSystemView = plotView._coordinateSystemView();
            List<_RectangleShape> otherShapes = new List<_RectangleShape>();
            // Axis labels only count when the coordinate system can traverse its axes; otherwise
            // the list stays empty, never null.
            if (coordinateSystemView is IWithAxisViewTraversal)
            {
                ((IWithAxisViewTraversal)coordinateSystemView)._traverseAxisView<ITraverseContext>((IAxisView axisView, ITraverseContext context) =>
                {
                    // Hidden axes and axes with position None contribute no shapes.
                    if (!(axisView._isVisible()) || axisView._position() == AxisPosition.None)
                    {
                        return;
                    }
                    ((IWithLabelViewTraversal)axisView)._traverseLabelView<ITraverseContext>((ILabelView labelView, ITraverseContext labelContext) =>
                    {
                        if (labelView._isVisible())
                        {
                            if (labelView is IAxisLabelView)
                            {
                                // Each visible axis label contributes its rotated rectangle.
                                otherShapes.push((_RectangleShape)((IAxisLabelView)labelView)._getRotatedRectangle());
                            }
                        }
                    }, null);
                }, null);
            }
            return otherShapes;
        }
        /// <summary>
        /// Mutates the given rectangle instead of returning a new one; o and p are the x and y
        /// offsets.
        /// </summary>
        private void _translate(IRectangle rect, double o, double p)
        {
            rect.left += o;
            rect.top += p;
        }
        /// <summary>
        /// Returns true when the rectangle reaches past the area's edges on the movement axis: left
        /// or right when swapped, top or bottom otherwise. With an area from top 0 to bottom 300, a
        /// rectangle with top -5 gives true.
        /// </summary>
        private bool _whetherRectIsInArea(IRectangle otherRect, IRectangle area, bool swaped)
        {
            if (swaped)
            {
                return (otherRect.left < area.left) || (otherRect.right > area.right);
            }
            return (otherRect.top < area.top) || (otherRect.bottom > area.bottom);
        }
        private List<IRectangle> _getOtherRectangles(ICartesianPlotView plotView)
        {
            // Collects the bounding rectangles of visible symbol points across all groups and
            // series.
            List<IRectangle> otherRectangles = new List<IRectangle>();
            plotView._traverseCartesianGroupView<ITraverseContext>((ICartesianGroupView cartesianGroupView, ITraverseContext groupContext) =>
            {
                cartesianGroupView._traverseCartesianSeriesView<ITraverseContext>((ICartesianSeriesView cartesianSeriesView, ITraverseContext seriesContext) =>
                {
                    cartesianSeriesView._traverseCartesianPointView<ITraverseContext>((ICartesianPointView cartesianPointView, ITraverseContext pointContext) =>
                    {
                        if (!(cartesianPointView._isVisible()))
                        {
                            return;
                        }
                        if (cartesianPointView is ISymbolCartesianPointView)
                        {
                            IRectangle rect = cartesianPointView._getBoundingRectangle();
                            // A missing bounding rectangle is replaced by an empty one, so the
                            // list holds no null entries for intersectsWith.
                            otherRectangles.push(((rect != null) ? rect : _DrawingUtility._buildEmptyRectangle()));
                        }
                    }, seriesContext);
                }, groupContext);
            }, null);
            return otherRectangles;
        }
        private void _connectOriginalPositionLabel(List<_BELROVANDataLabelFrame> labels)
        {
            // Only the Always line type is handled; for any other type, showConnectingLine is left
            // untouched.
            if (this.dataLabelOption.connectingLineType == ConnectingLineType.Always)
            {
                for (int i = 0; i < labels.Count; i += 1)
                {
                    // The line is on by default and is turned off below for labels still at their
                    // starting position. A null position keeps the line on.
                    labels.get(i).showConnectingLine = true;
                    IPoint position = labels.get(i).position;
                    if (position != null)
                    {
                        // originPositions were captured before the axis push-out, so a label moved
                        // only by that push also gets a line.
                        if (position.equalsWith(this.originPositions.get(i)))
                        {
                            labels.get(i).showConnectingLine = false;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// True for labels placed Inside or centered on both axes; such labels are never tested
        /// against point symbol rectangles.
        /// </summary>
        private bool _isConditionalLabelTranslate(_BELROVANDataLabelFrame currentLabel)
        {
            if (currentLabel.option.position == BELROVANPosition.Inside)
            {
                return true;
            }
            else if (currentLabel.option.xPlacement == DataLabelAxisPlacement.Center && currentLabel.option.yPlacement == DataLabelAxisPlacement.Center)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Returns the x/y offset that moves currentRect just clear of an axis band, or null when
        /// it touches none or the offset is zero. With swapped axes, only the horizontal axis and
        /// the y offset are used; otherwise only the vertical axis and the x offset.
        /// </summary>
        private List<double> _getRectPushOutDis(ICartesianPlotView plotView, IRectangle currentRect)
        {
            IRectangle horizontalAxisRect = plotView._horizontalAxisView()._rectangle();
            IRectangle verticalAxisRect = plotView._verticalAxisView()._rectangle();
            IRectangle plotRect = plotView._rectangle();
            bool swaped = plotView._isSwapedAxes();
            if (currentRect == null)
            {
                return null;
            }
            double distanceX = 0;
            double distanceY = 0;
            if (swaped)
            {
                bool horizontalAxisPosition = (plotView._horizontalAxisView().position == AxisPosition.Near);
                if (currentRect.intersectsWith(horizontalAxisRect))
                {
                    bool axisLabelPush = true;
                    // The Near axis sits flush above the plot (its bottom equals the plot top
                    // after pixel rounding), so the rectangle is pushed down, into the plot.
                    if (horizontalAxisPosition && _NumberPixelRoundEqualityComparer._numberPixelRoundEqualityComparer._equalsWith(horizontalAxisRect.bottom, plotRect.top))
                    {
                        axisLabelPush = true;
                    }
                    else if (!horizontalAxisPosition && _NumberPixelRoundEqualityComparer._numberPixelRoundEqualityComparer._equalsWith(horizontalAxisRect.top, plotRect.bottom))
                    {
                        // A non-Near axis flush below the plot pushes the rectangle up.
                        axisLabelPush = false;
                    }
                    else
                    {
                        // When the axis is not flush with the plot, the push goes toward whichever
                        // side of the reference edge the rectangle's center lies on; a center
                        // exactly on the edge pushes up.
                        double referenceLine = horizontalAxisPosition ? horizontalAxisRect.bottom : horizontalAxisRect.top;
                        axisLabelPush = currentRect.center.y > referenceLine;
                    }
                    if (axisLabelPush)
                    {
                        // Moves the rectangle's top onto the axis bottom: an axis bottom of 40 and
                        // a rectangle top of 30 give +10.
                        distanceY = horizontalAxisRect.bottom - currentRect.top;
                    }
                    else
                    {
                        // Moves the rectangle's bottom onto the axis top; the offset is negative
                        // when they overlap.
                        distanceY = horizontalAxisRect.top - currentRect.bottom;
                    }
                }
            }
            else
            {
                bool verticalAxisPosition = (plotView._verticalAxisView().position == AxisPosition.Far);
                if (currentRect.intersectsWith(verticalAxisRect))
                {
                    bool axisLabelPush = true;
                    // A Far axis flush against the plot's right edge pushes the rectangle left,
                    // into the plot.
                    if (verticalAxisPosition && _NumberPixelRoundEqualityComparer._numberPixelRoundEqualityComparer._equalsWith(verticalAxisRect.left, plotRect.right))
                    {
                        axisLabelPush = false;
                    }
                    else if (!verticalAxisPosition && _NumberPixelRoundEqualityComparer._numberPixelRoundEqualityComparer._equalsWith(verticalAxisRect.right, plotRect.left))
                    {
                        // Any non-Far axis flush against the plot's left edge pushes the rectangle
                        // right.
                        axisLabelPush = true;
                    }
                    else
                    {
                        double referenceLine = verticalAxisPosition ? verticalAxisRect.left : verticalAxisRect.right;
                        // A center exactly on the reference edge pushes right.
                        axisLabelPush = currentRect.center.x >= referenceLine;
                    }
                    if (axisLabelPush)
                    {
                        // An axis right of 40 and a rectangle left of 30 give +10, moving the
                        // rectangle right by 10.
                        distanceX = verticalAxisRect.right - currentRect.left;
                    }
                    else
                    {
                        distanceX = verticalAxisRect.left - currentRect.right;
                    }
                }
            }
            // An intersecting rectangle whose edge already lines up with the axis edge yields zero
            // and is treated like no push.
            if (distanceX != 0 || distanceY != 0)
            {
                return new List<double> { distanceX, distanceY };
            }
            return null;
        }
        private void _translateDataLabelFrame(ICartesianPlotView plotView, List<_BELROVANDataLabelFrame> frames)
        {
            // Frames that overlap an axis band move by their push-out offset; frames without a
            // bounding rectangle get null and stay where they are.
            foreach (_BELROVANDataLabelFrame dataLabelFrame in frames)
            {
                IRectangle currentRect = dataLabelFrame._getBoundingRectangle();
                List<double> distances = this._getRectPushOutDis(plotView, currentRect);
                if (distances != null)
                {
                    dataLabelFrame._translate(distances[0], distances[1]);
                }
            }
        }

        /// <summary>
        /// Splits labels in order. A label is accepted if its shape misses every label accepted so
        /// far, every axis label shape and, unless it is Inside or centered, every symbol
        /// rectangle; otherwise it is marked as colliding. Labels without a shape go into neither
        /// list. The colliding list is returned first and the accepted list second. If three labels
        /// all overlap one another, index 0 is accepted and indexes 1 and 2 collide.
        /// </summary>
        private List<List<double>> _getDataLabelFrameRelatedInfo(List<_BELROVANDataLabelFrame> labels, List<_RectangleShape> otherShapes, List<IRectangle> otherRectangles)
        {
            List<double> intersectIndexs = new List<double>();
            List<double> whetherIntersectsWithOtherFrame = new List<double>();
            for (int i = 0; i < labels.Count; i++)
            {
                bool intersected = false;
                _RectangleShape collideShape = labels.get(i)._rectangleShape();
                if (collideShape == null)
                {
                    continue;
                }
                IRectangle collideRect = labels.get(i)._getBoundingRectangle();
                // Compared only against accepted labels, so of two overlapping labels, only the
                // later one is marked as colliding.
                foreach (double num in intersectIndexs)
                {
                    if ((_ShapeUtil._whetherIntersect(labels.get(num)._rectangleShape(), collideShape)))
                    {
                        intersected = true;
                        break;
                    }
                }
                if (otherShapes != null)
                {
                    foreach (_RectangleShape shape in otherShapes)
                    {
                        if (_ShapeUtil._whetherIntersect(shape, collideShape))
                        {
                            intersected = true;
                            break;
                        }
                    }
                }
                // Symbol rectangles are checked only if nothing else was hit.
                if (!intersected)
                {
                    if (otherRectangles != null)
                    {
                        if (!this._isConditionalLabelTranslate(labels.get(i)))
                        {
                            foreach (IRectangle item in otherRectangles)
                            {
                                if (collideRect.intersectsWith(item))
                                {
                                    intersected = true;
                                    break;
                                }
                            }
                        }
                    }
                }
                if (!intersected)
                {
                    intersectIndexs.push(i);
                }
                else
                {
                    whetherIntersectsWithOtherFrame.push(i);
                }
            }
            return new List<List<double>> { whetherIntersectsWithOtherFrame, intersectIndexs };
        }
    }
}
