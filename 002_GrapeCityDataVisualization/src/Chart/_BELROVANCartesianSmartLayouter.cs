/*
 * Repositions cartesian data labels so they avoid overlapping each other, axis labels and point
 * markers, then draws them. _init must run first: it stores the labels, records their starting
 * positions and captures the inner plot-area rectangle that bounds every later search. Each
 * _layout call first pushes labels off the axis rectangles, then splits them into labels that fit
 * where they are and labels that collide. It steps each colliding label's rectangle away in
 * 5-pixel increments along one axis direction until it finds free space. The rectangle shifts are
 * then applied to the labels, and labels whose position changed are flagged to show a straight
 * connecting line.
 */
using System;
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _BELROVANCartesianSmartLayouter : IGCESLineSmartLayouter
    {
        /// <summary>
        /// Kept as IPlotView, but the constructor only accepts ICartesianPlotView and _layout casts
        /// it back to that type.
        /// </summary>
        private readonly IPlotView _plotView;
        private List<_BELROVANDataLabelFrame> _labels;
        /// <summary>
        /// Label positions captured by _init, before _layout adjusts anything. _showConnectingLine
        /// compares against them by index, so this list must stay aligned with _labels.
        /// </summary>
        private List<IPoint> _oldPositionList;
        private readonly Options.IGCESDataLabelOption _option;
        /// <summary>
        /// _plotAreaRectLast is the search bound taken from the render context in _init.
        /// _plotViewRectLast is the plot view rectangle seen by the last full layout, used to skip
        /// repeated work.
        /// </summary>
        private IRectangle _plotAreaRectLast, _plotViewRectLast;

        public _BELROVANCartesianSmartLayouter(ICartesianPlotView plotView, Options.IGCESDataLabelOption option)
        {
            _plotView = plotView;
            _option = option;
        }

        public void _init(List<_BELROVANDataLabelFrame> labels, IRenderContext context)
        {
            // The list is held by reference, and _layout translates the labels in it in place.
            _labels = labels;
            _oldPositionList = labels.map(a => a.position);

            // Clearing the cached rectangle makes the next _layout do a full pass even if the plot
            // view has not resized.
            _plotViewRectLast = null;
            // Search bounds come from this context, not from the context later handed to _layout.
            _plotAreaRectLast = (IRectangle)context._innerPlotAreaRect;
        }

        public void _layout(ICallback draw, IRenderContext context)
        {
            ICartesianPlotView plotView = (ICartesianPlotView)_plotView;
            IRectangle plotAreaRect = _plotAreaRectLast;
            // When the plot view rectangle equals the one from the previous full pass, the labels
            // are already placed, so only draw runs.
            if (_plotViewRectLast != null && _plotViewRectLast.equalsWith(plotView._rectangle()))
            {
                draw();
                return;
            }
            _plotViewRectLast = plotView._rectangle();

            List<_RectangleShape> axisShapeList = _buildAxisLabelRectangle(_plotView);

            List<IRectangle> markerRectList = _buildMarkerRectList(plotView);

            List<_BELROVANDataLabelFrame> labels = _labels;
            // Runs before the bounding rectangles are taken, so the search below starts from
            // positions already pushed clear of the axis rectangles.
            _adjustLabelPostionNextToItself(plotView, labels);
            List<IRectangle> rectList = labels.map(a => a._getBoundingRectangle());
            // The clones keep each label's pre-search rectangle. rectList entries move during the
            // search, while oldRectList supplies the reset point and, at the end, the reference
            // for the offset applied to each label. Null rectangles stay null.
            List<IRectangle> oldRectList = rectList.map(a => a is null ? null : a.clone());


            bool swapAxes = plotView._getSwapAxes();
            // Index 0 holds labels that fit where they are and index 1 those that collide. Indices
            // are stored as doubles and converted to int by the foreach loops.
            List<List<double>> drawOrder = _calculateDrawLabelOrder(labels, axisShapeList, markerRectList);
            List<double> inSamePointAxis = drawOrder[0];
            List<double> outSamePointAxis = drawOrder[1];
            // Colliding labels are handled in index order. Each one joins inSamePointAxis when
            // done, so later labels must also avoid it.
            foreach (int i in outSamePointAxis)
            {
                _BELROVANDataLabelFrame label = labels[i];
                IRectangle original = rectList[i];

                if (original != null)
                {
                    IPointView pointView = label._pointView();
                    // The search runs vertically, or horizontally when axes are swapped. It is
                    // reversed when _BelrovanLabelUtility.yAxisFarDirection is negative for the
                    // point, which decides the first direction tried.
                    IVector2d direction = _Vector2dFactory._buildVerticalVector();
                    if (swapAxes)
                    {
                        direction = _Vector2dFactory._buildHorizontalVector();
                    }
                    if (_BelrovanLabelUtility.yAxisFarDirection(pointView) < 0)
                    {
                        direction = direction._reverse();
                    }

                    // Step size in pixels. Moves accumulate, so the fourth step in one direction
                    // sits 20 pixels from the start.
                    double length = 5;

                    // Shared flag, set by whichever comes first: a bound hit or a free spot. The
                    // second such event ends the loop.
                    bool firstCollision = false;

                    IPoint firstCollisionPosition = null, secondCollisionPosition = null;

                    // At most one sweep per direction: each sweep ends at a bound or at a free
                    // spot.
                    while (true)
                    {
                        _translateRect(original, direction._x * length, direction._y * length);

                        // Leaving the plot area along the search axis snaps the rectangle back to
                        // its start. The first time, the direction flips; the second time, the
                        // search gives up. After a flip, the checks below still run on the
                        // snapped-back rectangle.
                        if (_reachSecondCollisionPosition(original, plotAreaRect, swapAxes))
                        {
                            _translateRect(original, oldRectList[i].center.x - original.center.x, oldRectList[i].center.y - original.center.y);
                            if (firstCollision)
                            {
                                break;
                            }
                            firstCollision = true;
                            direction = direction._reverse();
                        }

                        // A step is free only if it misses every placed label and every axis-label
                        // shape. Labels not exempted by _outsideytFarDirection must also miss
                        // every marker.
                        bool whetherCollide = false;
                        //碰撞类型一：碰到了其他的label

                        //判断是否与已存在的更新后label碰撞
                        foreach (int j in inSamePointAxis)
                        {
                            // Placed labels are read from rectList, so a label moved earlier in
                            // this pass is tested at its new place.
                            if (rectList[j].intersectsWith(original))
                            {
                                whetherCollide = true;
                                break;
                            }
                        }

                        //碰撞类型二：交于坐标轴

                        //判断是否与已存在的坐标轴碰撞
                        if (axisShapeList != null)
                        {
                            if (!whetherCollide)
                            {
                                _RectangleShape originalShape = _ShapeBuilder._defaultShapeBuilder._BuildRectangleShapeFromRect(original);
                                foreach (_RectangleShape shape1 in axisShapeList)
                                {
                                    if (_ShapeUtil._whetherIntersect(shape1, originalShape))
                                    {
                                        whetherCollide = true;
                                        break;
                                    }
                                }

                                //判断是否与图标碰撞
                                if (markerRectList != null)
                                {
                                    if (!whetherCollide)
                                    {
                                        // Labels for which _outsideytFarDirection returns true
                                        // skip the marker test.
                                        if (!_outsideytFarDirection(label))
                                        {
                                            foreach (IRectangle markerRect in markerRectList)
                                            {
                                                if (original.intersectsWith(markerRect))
                                                {
                                                    whetherCollide = true;
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }

                                if (whetherCollide)
                                {
                                    // A blocked step gets one more chance: the _checkPlace offset
                                    // off the axis rectangle is applied. If the moved rectangle
                                    // then misses all axis-label shapes, the step counts as free
                                    // at the moved place; otherwise the offset is undone. Only
                                    // axis-label shapes are rechecked here.
                                    List<double> checkPlaceResult = _checkPlace(plotView, original);
                                    if (checkPlaceResult != null)
                                    {
                                        _translateRect(original, checkPlaceResult[0], checkPlaceResult[1]);
                                        _RectangleShape movedShape = _ShapeBuilder._defaultShapeBuilder._BuildRectangleShapeFromRect(original);
                                        whetherCollide = axisShapeList.some(a => _ShapeUtil._whetherIntersect(a, movedShape));

                                        //如果超界，则不移动
                                        if (whetherCollide)
                                        {
                                            _translateRect(original, -checkPlaceResult[0], -checkPlaceResult[1]);
                                        }
                                    }
                                }
                            }
                        }
                        if (!whetherCollide)
                        {
                            // The free spot's center is recorded and the rectangle returns to its
                            // start, so the opposite direction is searched from the same origin.
                            IPoint originPosition = original.center;
                            _translateRect(original, oldRectList[i].center.x - originPosition.x, oldRectList[i].center.y - originPosition.y);
                            if (firstCollision)
                            {
                                secondCollisionPosition = originPosition;
                                break;
                            }
                            else
                            {
                                // A spot found before any bound hit fills the first slot. If a
                                // bound was hit first, the only spot found lands in
                                // secondCollisionPosition instead.
                                firstCollisionPosition = originPosition;
                                firstCollision = true;
                                direction = direction._reverse();
                            }
                        }
                    }

                    // The label is added even when no free spot was found; in that case its
                    // rectangle stays at its starting place.
                    inSamePointAxis.push(i);
                    if (firstCollisionPosition != null || secondCollisionPosition != null)
                    {
                        bool whetherMorePos = false;
                        if (firstCollisionPosition != null && secondCollisionPosition != null)
                        {
                            // With two candidates, the one nearer the start wins, and ties go to
                            // the first. For example, start center (100,200) with candidates
                            // (100,180) and (100,230) gives squared distances 400 and 900, so
                            // (100,180) is used.
                            whetherMorePos = _ShapeUtil.DisPointToPointSquare(firstCollisionPosition, oldRectList[i].center)
                                             <= _ShapeUtil.DisPointToPointSquare(secondCollisionPosition, oldRectList[i].center);
                        }
                        else
                        {
                            // With a single candidate, whichever one is non-null is used.
                            whetherMorePos = firstCollisionPosition != null;
                        }
                        if (whetherMorePos)
                        {
                            _translateRect(original, firstCollisionPosition.x - original.center.x, firstCollisionPosition.y - original.center.y);
                        }
                        else
                        {
                            _translateRect(original, secondCollisionPosition.x - original.center.x, secondCollisionPosition.y - original.center.y);
                        }
                    }
                }
            }


            // Each label is translated by the shift of its rectangle's center. Labels with no
            // rectangle are left untouched.
            for (int i = 0; i < labels.Count; i++)
            {
                IRectangle newRect = rectList[i];
                IRectangle oldRect = oldRectList[i];
                if (newRect != null)
                {
                    labels[i]._translate(
                        newRect.center.x - oldRect.center.x,
                        newRect.center.y - oldRect.center.y);
                }
            }

            // Must follow the translation loop so the compared positions are final.
            _showConnectingLine(labels);

            draw();
        }
        /// <summary>
        /// 获取axisLabel图形信息（矩形）
        /// </summary>
        /// <param name="plotView"></param>
        /// <returns></returns>
        private List<_RectangleShape> _buildAxisLabelRectangle(IPlotView plotView)
        {
            // Returned empty rather than null when the coordinate system view cannot traverse
            // axes.
            List<_RectangleShape> axisShapeList = new List<_RectangleShape>();

            IWithAxisViewTraversal plotViewWithAxisViewTraversal = plotView._coordinateSystemView() as IWithAxisViewTraversal;
            if (plotViewWithAxisViewTraversal != null)
            {
                plotViewWithAxisViewTraversal._traverseAxisView<ITraverseContext>((axisView, context) =>
                {
                    // Hidden axes and axes at the center position contribute no shapes.
                    if (!axisView._isVisible() || axisView._position() is AxisPosition.Center)
                    {
                        return;
                    }

                    ((IWithLabelViewTraversal)axisView)._traverseLabelView<ITraverseContext>(_addAxisLabel, null);

                    void _addAxisLabel(ILabelView labelView, ITraverseContext labelContext)
                    {
                        if (!labelView._isVisible())
                        {
                            return;
                        }
                        if (!(labelView is IAxisLabelView))
                        {
                            return;
                        }
                        var rect = (IAxisLabelView)labelView;

                        // The rotated rectangle is used, so angled axis labels are tested by that
                        // rotated shape through _ShapeUtil._whetherIntersect rather than by an
                        // upright box.
                        axisShapeList.push((_RectangleShape)rect._getRotatedRectangle());
                    }
                }, null);
            }

            return axisShapeList;
        }

        /// <summary>
        /// Shifts the rectangle in place by changing only left and top. Rectangles held in rectList
        /// are mutated directly.
        /// </summary>
        private void _translateRect(IRectangle rect, double x, double y)
        {
            rect.left += x;
            rect.top += y;
        }

        /// <summary>
        /// Only the search axis is checked: left/right edges when axes are swapped, otherwise
        /// top/bottom. For example, with bounds top 0 and bottom 300, a rectangle with top -3
        /// returns true.
        /// </summary>
        private bool _reachSecondCollisionPosition(IRectangle rect, IRectangle newRect, bool swapAxes)
        {
            if (swapAxes)
            {
                return rect.left < newRect.left || rect.right > newRect.right;
            }
            else
            {
                return rect.top < newRect.top || rect.bottom > newRect.bottom;
            }
        }
        /// <summary>
        /// 获取所有图标的位置和大小
        /// </summary>
        /// <param name="plotView"></param>
        /// <returns></returns>
        private List<IRectangle> _buildMarkerRectList(ICartesianPlotView plotView)
        {
            List<IRectangle> markersRect = new List<IRectangle>();

            plotView._traverseCartesianGroupView<ITraverseContext>((a, context) => a._traverseCartesianSeriesView<ITraverseContext>((b, context1) => b._traverseCartesianPointView<ITraverseContext>((c, context2) =>
            {
                if (!c._isVisible())
                {
                    return;
                }

                // Only symbol point views count as markers; other point kinds are ignored.
                if (!(c is ISymbolCartesianPointView))
                {
                    return;
                }

                IRectangle rectangle = c._getBoundingRectangle();

                // A missing bounding rectangle becomes an empty one, so the intersection loops
                // never meet null.
                markersRect.push(rectangle != null ? rectangle : _DrawingUtility._buildEmptyRectangle());
            }, context1), context), null);

            return markersRect;
        }

        /// <summary>
        /// 标记位置发生变化的数据标签，使其显示连接线
        /// </summary>
        /// <param name="labels"></param>
        private void _showConnectingLine(List<_BELROVANDataLabelFrame> labels)
        {
            // For other connecting line types the flags are left as they are; only Straight resets
            // and sets them.
            if (!_option.connectingLineType.Equals(Options.ConnectingLineType.Straight))
            {
                return;
            }

            for (int i = 0; i < labels.Count; i++)
            {
                labels[i].showConnectingLine = false;
                IPoint position = labels[i].position;
                if (position != null)
                {
                    // Compares against positions captured in _init, before any adjustment made in
                    // _layout.
                    if (!position.equalsWith(_oldPositionList[i]))
                    {
                        labels[i].showConnectingLine = true;
                    }
                }
            }
        }
        /// <summary>
        /// 哪些label不能移动位置
        /// </summary>
        /// <param name="label"></param>
        /// <returns></returns>
        private bool _outsideytFarDirection(_BELROVANDataLabelFrame label)
        {
            // The result is used only to exempt a label from marker collision tests in _layout and
            // _calculateDrawLabelOrder.
            if (label.option.position.Equals(DataLabelPosition.Inside))
            {
                return true;
            }
            if (label.option.xPlacement.Equals(Options.XPlacement.Center))
            {
                return label.option.yPlacement.Equals(Options.YPlacement.Center);
            }
            return false;
        }

        /// <summary>
        /// Returns the offset that moves a rectangle just clear of one axis rectangle, or null when
        /// the rectangle is null, does not intersect, or the offset is zero. With swapped axes it
        /// uses _horizontalAxisView and a vertical offset; otherwise it uses _verticalAxisView and
        /// a horizontal offset.
        /// </summary>
        private List<double> _checkPlace(ICartesianPlotView plotView, IRectangle original)
        {
            //溢出检测
            IRectangle horizontalAxisRect = plotView._horizontalAxisView()._rectangle();
            IRectangle verticalAxisRect = plotView._verticalAxisView()._rectangle();
            IRectangle plotViewRect = plotView._rectangle();
            var swapAxes = plotView._getSwapAxes();

            //超出绘图区返回溢出值
            if (original != null)
            {
                var x = 0.0;
                var y = 0.0;

                if (swapAxes)
                {
                    var isDepthAxis = plotView._horizontalAxisView().position == AxisPosition.Depth;
                    if (original.intersectsWith(horizontalAxisRect))
                    {
                        var positiveValue = true;
                        // A depth axis flush with the plot view's top (equal after pixel rounding)
                        // pushes the label down. A non-depth axis flush with the plot view's
                        // bottom pushes it up. Otherwise the label's center decides the side.
                        if (isDepthAxis && _NumberPixelRoundEqualityComparer._numberPixelRoundEqualityComparer._equalsWith(horizontalAxisRect.bottom, plotViewRect.top))
                        {
                            positiveValue = true;
                        }
                        else if (!isDepthAxis && _NumberPixelRoundEqualityComparer._numberPixelRoundEqualityComparer._equalsWith(horizontalAxisRect.top, plotViewRect.bottom))
                        {
                            positiveValue = false;
                        }
                        else
                        {
                            var rectValue = isDepthAxis ? horizontalAxisRect.bottom : horizontalAxisRect.top;
                            positiveValue = original.center.y > rectValue;
                        }

                        // The positive side moves the label's top to the axis bottom; for example,
                        // axis bottom 300 and label top 290 give y = 10.
                        y = positiveValue ? horizontalAxisRect.bottom - original.top : horizontalAxisRect.top - original.bottom;
                    }
                }
                else
                {
                    var isDepthAxis = plotView._verticalAxisView().position == AxisPosition.Depth;
                    if (original.intersectsWith(verticalAxisRect))
                    {
                        var positiveValue = true;
                        // Mirrors the swapped case. A depth axis flush with the plot view's right
                        // pushes left, and a non-depth axis flush with its left pushes right.
                        // Otherwise the center is compared with the axis edge, and ties go right.
                        if (isDepthAxis && _NumberPixelRoundEqualityComparer._numberPixelRoundEqualityComparer._equalsWith(verticalAxisRect.left, plotViewRect.right))
                        {
                            positiveValue = false;
                        }
                        else if (!isDepthAxis && _NumberPixelRoundEqualityComparer._numberPixelRoundEqualityComparer._equalsWith(verticalAxisRect.right, plotViewRect.left))
                        {
                            positiveValue = true;
                        }
                        else
                        {
                            var rectValue = isDepthAxis ? verticalAxisRect.left : verticalAxisRect.right;
                            positiveValue = original.center.x >= rectValue;
                        }

                        // For example, take an axis with left 0 and right 40. A label with left 30
                        // on the positive side gets x = 40 - 30 = 10, so its left edge lands on
                        // the axis's right edge. On the negative side, a label with right 25 gets
                        // x = 0 - 25 = -25.
                        x = positiveValue ? verticalAxisRect.right - original.left : verticalAxisRect.left - original.right;
                    }
                }

                if (x != 0 || y != 0)
                {
                    return new List<double>() { x, y };
                }
            }

            return null;
        }
        /// <summary>
        /// 此函数调整数据标签相对于原始位置的位置，使数据标签不超出绘图区
        /// </summary>
        /// <param name="plotView"></param>
        /// <param name="labels"></param>
        private void _adjustLabelPostionNextToItself(ICartesianPlotView plotView, List<_BELROVANDataLabelFrame> labels)
        {
            // Each label moves at most once by its _checkPlace offset. A null bounding rectangle
            // yields no move.
            foreach (var label in labels)
            {
                IRectangle labelRect = label._getBoundingRectangle();
                var offsetValue = _checkPlace(plotView, labelRect);
                if (offsetValue != null)
                {
                    label._translate(offsetValue[0], offsetValue[1]);
                }
            }
        }

        /// <summary>
        /// Greedily splits labels in index order. A label fits if it misses every earlier fitting
        /// label, all axis-label shapes and, unless exempted, all markers; otherwise it goes to the
        /// second list. Labels without a rectangle shape appear in neither list and are never
        /// searched.
        /// </summary>
        private List<List<double>> _calculateDrawLabelOrder(List<_BELROVANDataLabelFrame> labels, List<_RectangleShape> axisShapeList, List<IRectangle> markerRectList)
        {
            List<double> inSamePointAxis = new List<double>();
            List<double> outSamePointAxis = new List<double>();
            for (int i = 0; i < labels.Count; i++)
            {
                bool whetherCollide = false;
                _RectangleShape shape = labels[i]._rectangleShape();
                if (shape != null)
                {
                    _RectangleShape originalShape = shape;
                    IRectangle originalRect = labels[i]._getBoundingRectangle();
                    //碰撞类型：碰到已排序的label
                    foreach (int j in inSamePointAxis)
                    {
                        // Tested against fitting labels' shapes at their current positions, that
                        // is, after _adjustLabelPostionNextToItself.
                        if (_ShapeUtil._whetherIntersect(labels[j]._rectangleShape(), originalShape))
                        {
                            whetherCollide = true;
                            break;
                        }
                    }
                    //碰撞类型：碰到坐标轴
                    if (axisShapeList != null)
                    {
                        foreach (var shape1 in axisShapeList)
                        {
                            if (_ShapeUtil._whetherIntersect(shape1, originalShape))
                            {
                                whetherCollide = true;
                                break;
                            }
                        }
                    }

                    //碰撞类型：碰到图标
                    if (markerRectList != null)
                    {
                        if (!whetherCollide)
                        {
                            if (!_outsideytFarDirection(labels[i]))
                            {
                                foreach (var rect in markerRectList)
                                {
                                    if (originalRect.intersectsWith(rect))
                                    {
                                        whetherCollide = true;
                                        break;
                                    }
                                }
                            }
                        }
                    }

                    if (!whetherCollide)
                    {
                        inSamePointAxis.push(i);
                    }
                    else
                    {
                        outSamePointAxis.push(i);
                    }
                }
            }

            // _layout reads index 0 as the fitting labels and index 1 as the colliding ones, so
            // this order must hold.
            return new List<List<double>>() { inSamePointAxis, outSamePointAxis };
        }
    }
}
