/*
 * Places the text of a data label next to a plotted symbol point and records the two end points of
 * the line that joins the label to the point. Each layout measures the text once, takes the
 * point's own rectangle, works out an anchor from the label position and the option offset, and
 * lays out the text view in a rectangle built around that anchor. The radial variant puts the
 * anchor along the point's angle around the group's center. The polygonal variant changes only the
 * radius used to resolve Auto, measuring to the straight edge between two tick angles. The xy
 * variant picks a side from the value's sign, axis swapping and reversal, and most of its branches
 * keep the text inside the plot's data labels rectangle.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using Math = GrapeCity.DataVisualization.TypeScript.Math;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Specifies symbol polygonal cartesian point data label.
    /// </summary>
    /// <typeparam name="TPointView">symbol cartesian pointView.</typeparam>
    /// <typeparam name="TOption">plot.label.content.option or plot.startLabel.content.option or plot.endLabel.content.option or pointView.label.content.option.</typeparam>
    public class _SymbolPolygonalCartesianPointDataLabelView<TPointView, TOption> : _SymbolRadialCartesianPointDataLabelView<TPointView, TOption>
        where TPointView : class, ISymbolCartesianPointView where TOption : class, GrapeCity.DataVisualization.Options.IPlotConfigTextOption
    {
        /// <summary>
        ///  _DataLabelView function
        /// </summary>
        /// <param name="ownerView">IOwnedView</param>
        /// <param name="content">IDataLabelContent</param>
        /// <param name="option">TOption</param>
        public _SymbolPolygonalCartesianPointDataLabelView(TPointView ownerView, IDataLabelContent content, TOption option) : base(ownerView, content, option)
        {
        }
        /// <summary>
        /// calculate the radius of the given angle
        /// </summary>
        protected override double? _calculateRadius(IRadialAxisView axisY, double sweep)
        {
            // Works out the distance from the plot center to the straight edge that joins the two
            // tick angles around sweep, instead of using the full axisY._radius. It returns null
            // when there is no axis or when sweep is outside the axis span.
            double start, end;
            double? sweepAngle;
            if (axisY == null)
                return null;
            double startAngle = axisY._startAngle();
            var endAngle = startAngle + axisY._sweep;
            // The range check is inclusive, so a sweep equal to startAngle or to startAngle plus
            // _sweep still gets a radius.
            if (sweep < startAngle || sweep > endAngle)
                return null;
            // Each tick value becomes an angle through the same scale model. The scan below stops
            // at the first angle above sweep, so it finds the bracketing pair only when the tick
            // angles rise with the index.
            var ticks = axisY._scaleModel._ticks();
            // If no tick angle is above sweep, endIndex keeps the last index and startIndex also
            // ends there, so diff is 0. If the first tick is already above sweep, both indices are
            // 0.
            int startIndex = 0;
            int endIndex = ticks.Count - 1;
            // startIndex ends on the last tick at or below sweep and endIndex on the first tick
            // above it. Example with tick angles 0, 1.57 and 3.14 and a sweep of 2: index 1 is not
            // above, so startIndex is 1; index 2 is above, so endIndex is 2.
            for (int i = 0; i < ticks.Count; i++)
            {
                double val = ArrayExtension.get(ticks, i);
                sweepAngle = axisY._scaleModel._value(val);
                if (sweepAngle.Value > sweep)
                {
                    endIndex = i;
                    break;
                }
                startIndex = i;
            }
            // start and end are the angles of the two corners whose connecting edge crosses the
            // ray at sweep.
            sweepAngle = axisY._scaleModel._value(ArrayExtension.get(ticks, startIndex));
            start = sweepAngle.Value;
            sweepAngle = axisY._scaleModel._value(ArrayExtension.get(ticks, endIndex));
            end = sweepAngle.Value;
            // R times cos(diff/2) is the distance to the middle of the edge. Dividing it by the
            // cosine of the gap between sweep and the edge's middle angle (end minus diff/2) gives
            // the distance along the ray. Example with diff = π/2: at sweep = start the result is
            // R, and at the middle angle it is about 0.707 R.
            double diff = end - start;
            return Math.cos(diff / 2)
                / Math.cos(Math.abs(end - sweep - diff / 2))
                * axisY._radius;
        }
    }
    /// <summary>
    /// Specifies symbol radial cartesian point data label.
    /// </summary>
    /// <typeparam name="TPointView">symbol cartesian pointView.</typeparam>
    /// <typeparam name="TOption">plot.label.content.option or plot.startLabel.content.option or plot.endLabel.content.option or pointView.label.content.option.</typeparam>
    public class _SymbolRadialCartesianPointDataLabelView<TPointView, TOption> : _RadialCartesianPointDataLabelView<TPointView, TOption>
        where TPointView : class, ISymbolCartesianPointView where TOption : class, GrapeCity.DataVisualization.Options.IPlotConfigTextOption
    {
        /// <summary>
        ///  _DataLabelView function
        /// </summary>
        /// <param name="ownerView">IOwnedView</param>
        /// <param name="content">IDataLabelContent</param>
        /// <param name="option">TOption</param>
        public _SymbolRadialCartesianPointDataLabelView(TPointView ownerView, IDataLabelContent content, TOption option) : base(ownerView, content, option)
        {
        }
        /// <summary>
        /// layout the data label
        /// </summary>
        /// <param name="render">IRender</param>
        /// <param name="rectangle">IRectangle</param>
        /// <param name="context">IRenderContext</param>
        protected override void _layoutContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
            // A non-null rectangle passes layout to the base class unchanged. Only a null
            // rectangle runs the radial placement below.
            IRectangle _dataLabelsRectangle;
            if (rectangle != null)
            {
                base._layoutContent(render, rectangle, context);
                return;
            }
            ICartesianGroupView groupView = _pointView._getCartesianSeriesView()._getCartesianGroupView();
            // The data labels rectangle from the plot's layout view bounds only the non-Outer
            // placements. Outer and Center placements are not clamped.
            _dataLabelsRectangle = groupView._getCartesianPlotView()._getLayoutView()._dataLabelsRectangle();
            IPoint center;
            ISize size;
            double angle;
            double value2;
            IPoint startPoint, endPoint = null;
            // The text is measured once against maxWidth, and every branch reuses this size to
            // build the text rectangle.
            size = _measure(render, DrawingFactory.buildSize(maxWidth, 4096))._size;
            // rectangle is now the point's own rectangle. center, a copy of its middle, is the
            // base for every anchor below.
            rectangle = _getRectangle();
            center = rectangle.center.clone();
            TextPosition mathPosition = _position();
            double offSet = _option.offset;
            // Center puts the text box on the point's middle with no offset and no clamping. It
            // skips the angle and radius work, so _calculateAngle may return null on this path
            // without harm.
            if (mathPosition == TextPosition.Center)
            {
                endPoint = center.clone();
                _textView()._layout(render, DrawingFactory.buildRectangle(endPoint.x - size.width / 2, endPoint.y - size.height / 2, size.width, size.height), context);
            }
            else
            {
                // startPoint is the group's center. It serves only as the reference that decides
                // which side of it the anchor lies on.
                startPoint = _calculateCenter();
                // .Value needs _calculateAngle to return a number, which happens with swapped axes
                // or when the point has a display value.
                angle = _calculateAngle().Value;
                // The vertical axis is read as a radial axis, and the radius at the point's angle
                // depends on the subclass's _calculateRadius. Here it feeds only the Auto decision
                // below.
                value2 = _calculateRadius(groupView._verticalAxisView() as IRadialAxisView, angle).Value;
                if (mathPosition == TextPosition.Auto)
                {
                    // By argument order, the radius arrives in _calculateAutoPosition's offset
                    // parameter and the option offset arrives in its value parameter.
                    mathPosition = _calculateAutoPosition(mathPosition, startPoint, angle, value2, size, offSet);
                }
                if (mathPosition == TextPosition.Outer)
                {
                    // Outer moves the anchor offSet away from the point against the (cos, sin)
                    // direction of its angle. Example: angle 0, center (100, 50), offSet 10 gives
                    // (90, 50).
                    endPoint = DrawingFactory.buildPoint(center.x - Math.cos(angle) * offSet, center.y - Math.sin(angle) * offSet);
                    // For Outer the box sits on the side of endPoint that faces startPoint. When
                    // endPoint is right of startPoint the box ends at endPoint.x, and when it is
                    // below, the box ends at endPoint.y. An equal coordinate centres the box on
                    // that axis.
                    if (endPoint.x > startPoint.x)
                    {
                        if (endPoint.y > startPoint.y)
                        {
                            _textView()._layout(render, DrawingFactory.buildRectangle(endPoint.x - size.width, endPoint.y - size.height, size.width, size.height), context);
                        }
                        else if (endPoint.y < startPoint.y)
                        {
                            _textView()._layout(render, DrawingFactory.buildRectangle(endPoint.x - size.width, endPoint.y, size.width, size.height), context);
                        }
                        else
                        {
                            _textView()._layout(render, DrawingFactory.buildRectangle(endPoint.x - size.width, endPoint.y - size.height / 2, size.width, size.height), context);
                        }
                    }
                    else if (endPoint.x < startPoint.x)
                    {
                        if (endPoint.y > startPoint.y)
                        {
                            _textView()._layout(render, DrawingFactory.buildRectangle(endPoint.x, endPoint.y - size.height, size.width, size.height), context);
                        }
                        else if (endPoint.y < startPoint.y)
                        {
                            _textView()._layout(render, DrawingFactory.buildRectangle(endPoint.x, endPoint.y, size.width, size.height), context);
                        }
                        else
                        {
                            _textView()._layout(render, DrawingFactory.buildRectangle(endPoint.x, endPoint.y - size.height / 2, size.width, size.height), context);
                        }
                    }
                    else
                    {
                        if (endPoint.y > startPoint.y)
                        {
                            _textView()._layout(render, DrawingFactory.buildRectangle(endPoint.x - size.width / 2, endPoint.y - size.height, size.width, size.height), context);
                        }
                        else if (endPoint.y < startPoint.y)
                        {
                            _textView()._layout(render, DrawingFactory.buildRectangle(endPoint.x - size.width / 2, endPoint.y, size.width, size.height), context);
                        }
                        else
                        {
                            _textView()._layout(render, DrawingFactory.buildRectangle(endPoint.x - size.width / 2, endPoint.y - size.height / 2, size.width, size.height), context);
                        }
                    }
                }
                else
                {
                    // Every other resolved position moves the anchor offSet along (cos, sin). The
                    // box then grows away from startPoint and is clamped into the data labels
                    // rectangle on the sides it grows toward. Example: angle 0, center (100, 50),
                    // offSet 10 gives (110, 50) with the box vertically centred.
                    endPoint = DrawingFactory.buildPoint(center.x + Math.cos(angle) * offSet, center.y + Math.sin(angle) * offSet);
                    if (endPoint.x > startPoint.x)
                    {
                        // Example: right edge 500, endPoint.x 480, width 40. Since 520 > 500,
                        // endPoint.x becomes 460 and the box spans 460–500. The clamp moves
                        // endPoint itself, so _endPoint records the clamped anchor.
                        if (endPoint.x + size.width > _dataLabelsRectangle.right)
                        {
                            endPoint.x = _dataLabelsRectangle.right - size.width;
                        }
                        if (endPoint.y > startPoint.y)
                        {
                            if (endPoint.y + size.height > _dataLabelsRectangle.bottom)
                            {
                                endPoint.y = _dataLabelsRectangle.bottom - size.height;
                            }
                            _textView()._layout(render, DrawingFactory.buildRectangle(endPoint.x, endPoint.y, size.width, size.height), context);
                        }
                        else if (endPoint.y < startPoint.y)
                        {
                            // Above startPoint the box spans endPoint.y - height to endPoint.y.
                            // The clamp therefore sets endPoint.y to top + height, which puts the
                            // box's top on the top edge.
                            if (endPoint.y - size.height < _dataLabelsRectangle.top)
                            {
                                endPoint.y = _dataLabelsRectangle.top + size.height;
                            }
                            _textView()._layout(render, DrawingFactory.buildRectangle(endPoint.x, endPoint.y - size.height, size.width, size.height), context);
                        }
                        else
                        {
                            // With an equal y only the horizontal clamp above applies, and the box
                            // is centred on endPoint.y.
                            _textView()._layout(render, DrawingFactory.buildRectangle(endPoint.x, endPoint.y - size.height / 2, size.width, size.height), context);
                        }
                    }
                    else if (endPoint.x < startPoint.x)
                    {
                        // Left of startPoint the box spans endPoint.x - width to endPoint.x, so
                        // the clamp sets endPoint.x to left + width.
                        if (endPoint.x - size.width < _dataLabelsRectangle.left)
                        {
                            endPoint.x = _dataLabelsRectangle.left + size.width;
                        }
                        if (endPoint.y > startPoint.y)
                        {
                            if (endPoint.y + size.height > _dataLabelsRectangle.bottom)
                            {
                                endPoint.y = _dataLabelsRectangle.bottom - size.height;
                            }
                            _textView()._layout(render, DrawingFactory.buildRectangle(endPoint.x - size.width, endPoint.y, size.width, size.height), context);
                        }
                        else if (endPoint.y < startPoint.y)
                        {
                            if (endPoint.y - size.height < _dataLabelsRectangle.top)
                            {
                                endPoint.y = _dataLabelsRectangle.top + size.height;
                            }
                            _textView()._layout(render, DrawingFactory.buildRectangle(endPoint.x - size.width, endPoint.y - size.height, size.width, size.height), context);
                        }
                        else
                        {
                            _textView()._layout(render, DrawingFactory.buildRectangle(endPoint.x - size.width, endPoint.y - size.height / 2, size.width, size.height), context);
                        }
                    }
                    else
                    {
                        // With an equal x the box is centred horizontally with no horizontal
                        // clamp. Only the vertical side it grows toward is clamped.
                        if (endPoint.y > startPoint.y)
                        {
                            if (endPoint.y + size.height > _dataLabelsRectangle.bottom)
                            {
                                endPoint.y = _dataLabelsRectangle.bottom - size.height;
                            }
                            _textView()._layout(render, DrawingFactory.buildRectangle(endPoint.x - size.width / 2, endPoint.y, size.width, size.height), context);
                        }
                        else if (endPoint.y < startPoint.y)
                        {
                            if (endPoint.y - size.height < _dataLabelsRectangle.top)
                            {
                                endPoint.y = _dataLabelsRectangle.top + size.height;
                            }
                            _textView()._layout(render, DrawingFactory.buildRectangle(endPoint.x - size.width / 2, endPoint.y - size.height, size.width, size.height), context);
                        }
                        else
                        {
                            _textView()._layout(render, DrawingFactory.buildRectangle(endPoint.x - size.width / 2, endPoint.y - size.height / 2, size.width, size.height), context);
                        }
                    }
                }
            }
            // Both choices give the point's middle: center is never moved in this class, so the
            // two differ only as objects. _endPoint is the anchor, which every branch above
            // assigns.
            if (_linePosition() == LinePosition.Center)
            {
                _startPoint = rectangle.center;
            }
            else
            {
                _startPoint = center;
            }
            _endPoint = endPoint;
        }
        /// <summary>
        /// calculates the text position based of the center point
        /// </summary>
        private TextPosition _calculateAutoPosition(TextPosition position, IPoint centerPoint, double angle, double offset, ISize size, double? value)
        {
            // A position other than Auto is returned unchanged, and a null value counts as 0.
            if (position != TextPosition.Auto)
                return position;
            if (!value.HasValue)
                value = 0;
            // The probe point lies value units from the point's middle along the angle. It goes
            // with the reference center, offset, angle and size to _calculateTextAutoPositionBy,
            // which picks the final position.
            IPoint point = _getRectangle().center;
            double x = point.x + Math.cos(angle) * value.Value;
            double y = point.y + Math.sin(angle) * value.Value;
            return _calculateTextAutoPositionBy(x, y, centerPoint, offset, angle, size);
        }
        /// <summary>
        /// calculates the angle of the point
        /// </summary>
        private double? _calculateAngle()
        {
            // With swapped axes the angle comes from the x axis scale at the point's x value
            // index. Otherwise it comes from the y axis scale at the display value, and the method
            // returns null when there is no display value.
            ICartesianGroupView groupView = _pointView._getCartesianSeriesView()._getCartesianGroupView();
            if (_pointView._getSwapAxes())
                return groupView._xAxisView()._scaleModel._value(_pointView._getXValueIndex());
            INumberStackValue value = _pointView._getDisplayValue();
            if (value != null)
                return groupView._yAxisView()._scaleModel._value(value.value);
            return null;
        }
        /// <summary>
        /// calculates the center position
        /// </summary>
        private IPoint _calculateCenter()
        {
            // The group's center (cx, cy) is the reference for deciding which side of it a label
            // lies on.
            ICartesianGroupView groupView = _pointView._getCartesianSeriesView()._getCartesianGroupView();
            return DrawingFactory.buildPoint(groupView._cx(), groupView._cy());
        }
    }
    /// <summary>
    /// Specifies symbol xy cartesian point data label.
    /// </summary>
    /// <typeparam name="TPointView">symbol cartesian pointView.</typeparam>
    /// <typeparam name="TOption">plot.label.content.option or plot.startLabel.content.option or plot.endLabel.content.option or pointView.label.content.option.</typeparam>
    public class _SymbolXyCartesianPointDataLabelView<TPointView, TOption> : _XyCartesianPointDataLabelView<TPointView, TOption>
        where TPointView : class, ISymbolCartesianPointView where TOption : class, GrapeCity.DataVisualization.Options.IPlotConfigTextOption
    {
        public _SymbolXyCartesianPointDataLabelView(TPointView ownerView, IDataLabelContent content, TOption option) : base(ownerView, content, option)
        {
        }

        /// <summary>
        /// Center always maps to Position.Center. With no placement the side follows the value:
        /// unswapped gives End for a positive value and Start for a negative one, swapped gives
        /// Bottom and Top, and reversal flips each pair. Any other placement defers to base.
        /// </summary>
        protected override Position _calculatePosition(TextPosition textPosition, Placement textPlacement)
        {
            if (textPosition == TextPosition.Center)
                return Position.Center;
            if (textPlacement == Placement.None)
            {
                bool reversed = _pointView._reversed();
                if (!_pointView._getSwapAxes())
                {
                    if (_pointView._isPositive())
                    {
                        if (!reversed)
                            return Position.End;
                        else
                            return Position.Start;
                    }
                    else
                    {
                        if (!reversed)
                            return Position.Start;
                        else
                            return Position.End;
                    }
                }
                else
                {
                    if (_pointView._isPositive())
                    {
                        if (!reversed)
                            return Position.Bottom;
                        else
                            return Position.Top;
                    }
                    else
                    {
                        if (!reversed)
                            return Position.Top;
                        else
                            return Position.Bottom;
                    }
                }
            }
            return base._calculatePosition(textPosition, textPlacement);
        }

        /// <summary>
        /// Handles only placement None. It ignores the incoming rectangle and lays out around the
        /// point's own rectangle.
        /// </summary>
        protected override void _layoutContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
            IPlotView plotView = _pointView._getPlotView();
            Placement placement = _option.placement;
            // Any placement other than None is laid out by the base class with the rectangle as
            // given.
            if (placement != Placement.None)
            {
                base._layoutContent(render, rectangle, context);
                return;
            }

            TextPosition textPosition = _position();
            // The text is measured once, and the size is reused by every branch to build the text
            // rectangle.
            ISize size = _measure(render, DrawingFactory.buildSize(maxWidth, 4096))._size;
            rectangle = _getRectangle();
            IPoint pt = null;
            IPoint center = rectangle.center.clone();
            double offSet = _option.offset;
            IRectangle _dataLabelsRectangle = plotView._getLayoutView()._dataLabelsRectangle();
            Position position = _calculatePosition(textPosition, placement);
            // For Auto, position is the side picked from the value sign, swapped axes and
            // reversal, and textPosition is then resolved against it.
            if (textPosition != TextPosition.Auto)
            {
                position = _calculatePosition(textPosition, placement);
            }
            else
            {
                // position already holds the side chosen above, so the branch taken below matches
                // that side.
                textPosition = _calculateAutoTextPosition(position, size, plotView._rectangle(), offSet);
            }
            // For End, Outer puts the label below the point's rectangle and any other text
            // position puts it above. center moves to that edge, so it becomes the line start
            // unless LinePosition is Center. Example: bottom 200, offSet 5, height 14 and data
            // labels bottom 210 give pt.y 205; since 219 > 210, pt.y becomes 196.
            if (position == Position.End)
            {
                if (textPosition == TextPosition.Outer)
                {
                    center.y = rectangle.bottom;
                    pt = center.clone();
                    pt.y += offSet;
                    if (pt.y + size.height > _dataLabelsRectangle.bottom)
                    {
                        pt.y = _dataLabelsRectangle.bottom - size.height;
                    }
                    _textView()._layout(render, DrawingFactory.buildRectangle(pt.x - size.width / 2, pt.y, size.width, size.height), context);
                }
                else
                {
                    center.y = rectangle.top;
                    pt = center.clone();
                    pt.y -= offSet;
                    if (pt.y - size.height < _dataLabelsRectangle.top)
                    {
                        pt.y = _dataLabelsRectangle.top + size.height;
                    }
                    _textView()._layout(render, DrawingFactory.buildRectangle(pt.x - size.width / 2, pt.y - size.height, size.width, size.height), context);
                }
            }
            else if (position == Position.Start)
            {
                // Start mirrors End: Outer puts the label above the point's top edge, and any
                // other text position puts it below the bottom edge, with the same clamping.
                if (textPosition == TextPosition.Outer)
                {
                    center.y = rectangle.top;
                    pt = center.clone();
                    pt.y -= offSet;
                    if (pt.y - size.height < _dataLabelsRectangle.top)
                    {
                        pt.y = _dataLabelsRectangle.top + size.height;
                    }
                    _textView()._layout(render, DrawingFactory.buildRectangle(pt.x - size.width / 2, pt.y - size.height, size.width, size.height), context);
                }
                else
                {
                    center.y = rectangle.bottom;
                    pt = center.clone();
                    pt.y += offSet;
                    if (pt.y + size.height > _dataLabelsRectangle.bottom)
                    {
                        pt.y = _dataLabelsRectangle.bottom - size.height;
                    }
                    _textView()._layout(render, DrawingFactory.buildRectangle(pt.x - size.width / 2, pt.y, size.width, size.height), context);
                }
            }
            else if (position == Position.Top)
            {
                // For Top, Outer places the label right of the point's rectangle and any other
                // text position places it left. The box is vertically centred on the middle and
                // clamped only horizontally.
                if (textPosition == TextPosition.Outer)
                {
                    center.x = rectangle.right;
                    pt = center.clone();
                    pt.x += offSet;
                    if (pt.x + size.width > _dataLabelsRectangle.right)
                    {
                        pt.x = _dataLabelsRectangle.right - size.width;
                    }
                    _textView()._layout(render, DrawingFactory.buildRectangle(pt.x, pt.y - size.height / 2, size.width, size.height), context);
                }
                else
                {
                    center.x = rectangle.left;
                    pt = center.clone();
                    pt.x -= offSet;
                    if (pt.x - size.width < _dataLabelsRectangle.left)
                    {
                        pt.x = _dataLabelsRectangle.left + size.width;
                    }
                    _textView()._layout(render, DrawingFactory.buildRectangle(pt.x - size.width, pt.y - size.height / 2, size.width, size.height), context);
                }
            }
            else if (position == Position.Bottom)
            {
                // Bottom mirrors Top: Outer goes left of the rectangle and any other text position
                // goes right, each clamped on the side it grows toward.
                if (textPosition == TextPosition.Outer)
                {
                    center.x = rectangle.left;
                    pt = center.clone();
                    pt.x -= offSet;
                    if (pt.x - size.width < _dataLabelsRectangle.left)
                    {
                        pt.x = _dataLabelsRectangle.left + size.width;
                    }
                    _textView()._layout(render, DrawingFactory.buildRectangle(pt.x - size.width, pt.y - size.height / 2, size.width, size.height), context);
                }
                else
                {
                    center.x = rectangle.right;
                    pt = center.clone();
                    pt.x += offSet;
                    if (pt.x + size.width > _dataLabelsRectangle.right)
                    {
                        pt.x = _dataLabelsRectangle.right - size.width;
                    }
                    _textView()._layout(render, DrawingFactory.buildRectangle(pt.x, pt.y - size.height / 2, size.width, size.height), context);
                }
            }
            else
            {
                // The box is centred on the point's middle. If it spills past the right edge it is
                // set flush to that edge, checked first; otherwise, if it spills past the left
                // edge, it is set flush left. pt is not moved, so _endPoint stays at the middle.
                pt = center.clone();
                if (pt.x + size.width / 2 > _dataLabelsRectangle.right)
                {
                    _textView()._layout(render, DrawingFactory.buildRectangle(_dataLabelsRectangle.right - size.width, pt.y - size.height / 2, size.width, size.height), context);
                }
                else if (pt.x - size.width / 2 < _dataLabelsRectangle.left)
                {
                    _textView()._layout(render, DrawingFactory.buildRectangle(_dataLabelsRectangle.left, pt.y - size.height / 2, size.width, size.height), context);
                }
                else
                {
                    _textView()._layout(render, DrawingFactory.buildRectangle(pt.x - size.width / 2, pt.y - size.height / 2, size.width, size.height), context);
                }
            }
            // center holds the rectangle edge the label sits against, or the middle for the Center
            // case. LinePosition.Center starts the line at the point's middle; otherwise it starts
            // at that edge, and the line ends at pt.
            if (_linePosition() == LinePosition.Center)
            {
                _startPoint = rectangle.center;
            }
            else
            {
                _startPoint = center;
            }
            _endPoint = pt;
        }
        protected override void _drawView(IRender render, IRenderContext context)
        {
            // Layout runs again on every draw with a null rectangle and a new _RenderContext
            // rather than the passed context.
            _layout(render, null, new _RenderContext());
            // The base draw runs only when the context has no data label clip rectangle or when
            // _isVisible() is true.
            if (context._dataLabelClipRectangle == null || _isVisible())
            {
                base._drawView(render, context);
            }
        }
    }
}
