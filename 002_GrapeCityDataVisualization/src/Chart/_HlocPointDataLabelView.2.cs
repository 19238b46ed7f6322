/*
 * Lays out the data label of one HLOC point. _layoutContent returns early when the point lacks a
 * high-low start or end. Otherwise it measures the text and resolves the requested text position
 * against the placement and offset with _normalizeTextPosition. _layoutText2 then places the label
 * in one of three ways: centred on the label rectangle, offset vertically from a high-low end for
 * top or bottom placement, or offset horizontally from the open or close mark for left or right
 * placement, clamped to the data-labels rectangle. The same validity check hides the label in
 * _isVisible.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _HlocPointDataLabelView : _XyCartesianPointDataLabelView<IHlocPointView>
    {
        public _HlocPointDataLabelView(IHlocPointView pointView, IDataLabelContent model, IPlotConfigTextOption option) : base(pointView, model, option)
        {
        }

        /// <summary>
        /// Sets _startPoint as the anchor on the point's mark and _endPoint as that anchor moved by
        /// the offset, then lays out the text view in a rectangle of the measured size centred on
        /// textCenter.
        /// </summary>
        private void _layoutText2(IRender render, IRenderContext context, TextPosition textPos, Placement placement, double length, ISize size, IRectangle plotRectangle)
        {
            var rect = _getRectangle();
            var textCenter = rect.center;
            var start = _pointView._getHighLowStart();
            var end = _pointView._getHighLowEnd();
            IPoint point = rect.center;
            IPoint point2 = rect.center;
            // Centred text is only pushed sideways back inside plotRectangle, and its y stays at
            // the rectangle centre; for example, centre x 95, width 20 and right edge 100 give 95
            // + 10 > 100, so x becomes 90.
            if (textPos == TextPosition.Center)
            {
                if (textCenter.x + size.width / 2.0 > plotRectangle.right)
                {
                    textCenter.x = plotRectangle.right - size.width / 2.0;
                }
                else if (textCenter.x - size.width / 2.0 < plotRectangle.left)
                {
                    textCenter.x = plotRectangle.left + size.width / 2.0;
                }
            }
            else
            {
                // Only Outside sets this flag; Inside, and an Auto that _normalizeTextPosition
                // could not resolve, both count as not outside.
                bool flag = textPos == TextPosition.Outside;
                // Only the size of the offset matters here, because _normalizeTextPosition has
                // already turned a negative offset into the opposite text position.
                if (length < 0.0)
                {
                    length = -length;
                }
                switch (placement)
                {
                    case Placement.Auto:
                    case Placement.Top:
                    case Placement.Bottom:
                        // Auto and Top anchor on the high-low start, while Bottom anchors on the
                        // high-low end.
                        bool flag3 = Placement.Top == placement || Placement.Auto == placement;
                        if (flag3)
                        {
                            point2.y = start.y;
                            point.y = start.y;
                        }
                        else
                        {
                            point2.y = end.y;
                            point.y = end.y;
                        }
                        // Top with Outside, or Bottom with Inside, moves the anchor by +length,
                        // and point.y becomes the label's near edge; for example, start y 50,
                        // length 10, height 16 and bottom 70 give 60 + 16 > 70, so point.y becomes
                        // 54 and the centre y becomes 62.
                        if (flag3 == flag)
                        {
                            point.y += length;
                            bool flag4 = point.y + size.height > plotRectangle.bottom;
                            if (flag4)
                            {
                                point.y = plotRectangle.bottom - size.height;
                            }
                            textCenter.y = point.y + size.height / 2.0;
                        }
                        else
                        {
                            // In the opposite cases the anchor moves by -length and point.y is the
                            // label's far edge; when the label would cross the top, the anchor is
                            // reset so that the label's edge lies exactly on plotRectangle.top.
                            point.y -= length;
                            bool flag4 = point.y - size.height < plotRectangle.top;
                            if (flag4)
                            {
                                point.y = plotRectangle.top + size.height;
                            }
                            textCenter.y = point.y - size.height / 2.0;
                        }
                        break;
                    case Placement.Left:
                    case Placement.Right:
                        // Left anchors at the rectangle's left edge at the open mark's height, and
                        // Right anchors at its right edge at the close mark's height; when that
                        // mark is null, y stays at the rectangle centre.
                        bool flag2 = Placement.Left == placement;
                        if (flag2)
                        {
                            point2.x = rect.left;
                            point.x = point2.x;
                            bool openStartIsNull = _pointView._getOpenStart() == null;
                            if (!openStartIsNull)
                            {
                                point2.y = _pointView._getOpenStart().y;
                                point.y = point2.y;
                                textCenter.y = point2.y;
                            }
                        }
                        else
                        {
                            point2.x = rect.right;
                            point.x = point2.x;
                            bool closeStartIsNull = _pointView._getCloseStart() == null;
                            if (!closeStartIsNull)
                            {
                                point2.y = _pointView._getCloseStart().y;
                                point.y = point2.y;
                                textCenter.y = point2.y;
                            }
                        }
                        // Left with Outside, or Right with Inside, moves the anchor by +length
                        // with the label extending from point.x, clamped at the right edge; the
                        // other two cases move by -length and clamp at the left edge, mirroring
                        // the vertical cases.
                        if (flag == flag2)
                        {
                            point.x += length;
                            bool flag4 = point.x + size.width > plotRectangle.right;
                            if (flag4)
                            {
                                point.x = plotRectangle.right - size.width;
                            }
                            textCenter.x = point.x + size.width / 2.0;
                        }
                        else
                        {
                            point.x -= length;
                            bool flag4 = point.x - size.width < plotRectangle.left;
                            if (flag4)
                            {
                                point.x = plotRectangle.left + size.width;
                            }
                            textCenter.x = point.x - size.width / 2.0;
                        }
                        break;
                    // Any other placement leaves both points and the text at the rectangle centre,
                    // with no clamping.
                    default:
                        break;
                }
            }
            _startPoint = point2;
            _endPoint = point;
            _textView()._layout(render, DrawingFactory.buildRectangle(textCenter.x - size.width / 2.0, textCenter.y - size.height / 2.0, size.width, size.height), context);
        }

        /// <summary>
        /// Turns the requested position into the one actually used. Center is kept. Outside and
        /// Inside swap when the offset is negative. Auto becomes Inside or Outside depending on
        /// whether the label would leave plotArea, and stays Auto for a placement that is not
        /// listed.
        /// </summary>
        private TextPosition _normalizeTextPosition(TextPosition position, Placement placement, IRectangle rectangle, IRectangle plotArea, double length, ISize size)
        {
            switch (position)
            {
                case TextPosition.Center:
                    return TextPosition.Center;
                case TextPosition.Auto:
                    {
                        // flag marks a negative offset; the checks below then use only its
                        // magnitude.
                        bool flag = length < 0.0;
                        if (length < 0.0)
                        {
                            length = -length;
                        }
                        IReadOnlyPoint highLowStart = _pointView._getHighLowStart();
                        IPoint center = rectangle.center;
                        switch (placement)
                        {
                            case Placement.Auto:
                            case Placement.Top:
                                // With a negative offset, Outside is chosen unless moving +length
                                // from the high-low start would pass the bottom. Otherwise Inside
                                // is chosen unless moving -length would pass the top; for example,
                                // start y 20, length 10, height 15 and top 0 give -5 < 0, so the
                                // result is Outside.
                                if (flag)
                                {
                                    bool flag3 = highLowStart.y + length + size.height > plotArea.bottom;
                                    if (flag3)
                                    {
                                        return TextPosition.Inside;
                                    }
                                    return TextPosition.Outside;
                                }
                                else
                                {
                                    bool flag3 = highLowStart.y - length - size.height < plotArea.top;
                                    if (flag3)
                                    {
                                        return TextPosition.Outside;
                                    }
                                    return TextPosition.Inside;
                                }
                            // Left and Right test the label rectangle's centre x against the side
                            // edges, not the high-low start.
                            case Placement.Left:
                                if (flag)
                                {
                                    bool flag3 = center.x + length + size.width > plotArea.right;
                                    if (flag3)
                                    {
                                        return TextPosition.Inside;
                                    }
                                    return TextPosition.Outside;
                                }
                                else
                                {
                                    bool flag3 = center.x - length - size.width < plotArea.left;
                                    if (flag3)
                                    {
                                        return TextPosition.Outside;
                                    }
                                    return TextPosition.Inside;
                                }
                            // Right mirrors Left: the side being tested swaps for each sign of the
                            // offset.
                            case Placement.Right:
                                if (flag)
                                {
                                    bool flag3 = center.x - length - size.width < plotArea.left;
                                    if (flag3)
                                    {
                                        return TextPosition.Inside;
                                    }
                                    return TextPosition.Outside;
                                }
                                else
                                {
                                    bool flag3 = center.x + length + size.width > plotArea.right;
                                    if (flag3)
                                    {
                                        return TextPosition.Outside;
                                    }
                                    return TextPosition.Inside;
                                }
                            // Bottom also tests the high-low start, not the end, with the
                            // directions of the Top case reversed.
                            case Placement.Bottom:
                                if (flag)
                                {
                                    bool flag3 = highLowStart.y - length - size.height < plotArea.top;
                                    if (flag3)
                                    {
                                        return TextPosition.Inside;
                                    }
                                    return TextPosition.Outside;
                                }
                                else
                                {
                                    bool flag3 = highLowStart.y + length + size.height > plotArea.bottom;
                                    if (flag3)
                                    {
                                        return TextPosition.Outside;
                                    }
                                    return TextPosition.Inside;
                                }
                            default:
                                return TextPosition.Auto;
                        }
                    }
                // An Outside request with a negative offset is treated as Inside.
                case TextPosition.Outside:
                    {
                        if (length < 0.0)
                        {
                            return TextPosition.Inside;
                        }
                        return TextPosition.Outside;
                    }
                // Inside and any other value fall here: a negative offset flips the position to
                // Outside.
                default:
                    {
                        bool flag = length < 0.0;
                        if (flag)
                        {
                            return TextPosition.Outside;
                        }
                        return TextPosition.Inside;
                    }
            }
        }

        /// <summary>
        /// Both high-low ends must exist for the label to show or be laid out; the open and close
        /// marks are optional.
        /// </summary>
        private bool _isValueValid()
        {
            var pointView = _pointView;
            var start = pointView._getHighLowStart();
            var end = pointView._getHighLowEnd();
            if (start == null || end == null)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// A point without both high-low ends is hidden before the base visibility rules are
        /// consulted.
        /// </summary>
        public override bool _isVisible()
        {
            if (_isValueValid() == false)
            {
                return false;
            }
            return base._isVisible();
        }

        /// <summary>
        /// The order matters: the label is measured first, because that size feeds both the Auto
        /// position choice and the clamping in _layoutText2.
        /// </summary>
        protected override void _layoutContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
            if (_isValueValid() == false)
            {
                return;
            }
            var plot = _pointView._getPlotView() as ICartesianPlotView;

            var pos = _position();
            var placement = __option.placement;
            var length = __option.offset;
            ISize size;
            // Only the measured size is kept, and the width limit is maxWidth.
            size = _measure(render, DrawingFactory.buildSize(maxWidth, 20.0))._size;
            // The rectangle passed in is replaced with the label's own rectangle, whose centre and
            // edges both later steps use.
            rectangle = _getRectangle();
            var layoutView = plot._getLayoutView();
            // Clamping uses the data-labels rectangle, while the Auto choice below tests against
            // the plot's own rectangle.
            var plotRectangle = layoutView._dataLabelsRectangle();
            var pos2 = _normalizeTextPosition(pos, placement, rectangle, plot._rectangle(), length, size);
            _layoutText2(render, context, pos2, placement, length, size, plotRectangle);
        }
    }
}
