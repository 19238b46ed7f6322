/*
 * Places the label of a reference line on a radial (polar) cartesian group. `layout` measures the
 * label and finds which endpoint of the line lies farther from the group centre. It maps the
 * configured position onto a top or bottom variant and chooses an anchor point: the inner end, the
 * outer end, or the midpoint. `_setPointToMiddle` then moves the label rectangle next to that
 * anchor before the label view is laid out. The label option is read once in the constructor, so
 * it must be available when the layout object is created.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using GrapeCity.DataVisualization.Options;
    using GrapeCity.DataVisualization.TypeScript;

    /// <summary>
    /// 雷达图的参考线标签布局类
    /// </summary>
    public class _RadialLineReferenceLineLabelLayout : IReferenceLineLabelLayout
    {
        /// <summary>
        /// Label settings taken from the overlay option of the line's definition when the object is
        /// constructed.
        /// </summary>
        private readonly IOverlayLabelOption _labelOption;
        private readonly IReferenceLineCartesianOverlayItemView _referenceLine;

        /// <summary>
        /// 构造函数，参考线标签布局类
        /// </summary>
        /// <param name="referenceLine">雷达图的参考线视图</param>
        public _RadialLineReferenceLineLabelLayout(IReferenceLineCartesianOverlayItemView referenceLine)
        {
            this._labelOption = referenceLine._cartesianReferenceLineOverlayView()._referenceLineOverlayDefinition()._getReferenceLineOverlayOption().label;
            this._referenceLine = referenceLine;
        }

        /// <summary>
        /// 布局标签
        /// </summary>
        public void layout(IRender render, IRenderContext context)
        {
            var referenceLine = this._referenceLine;
            var cartesianGroup = referenceLine._getCartesianGroupView();
            ICartesianGroupView cartesianGroupView = cartesianGroup;
            var labelView = referenceLine._labelView();
            // The measured size fixes the label rectangle, which starts at (0,0); only its left
            // and top are moved afterwards.
            var labelViewMeasureResult = labelView._measure(render, null);
            var labelSize               = labelViewMeasureResult._size;
            IRectangle labelRect   = DrawingFactory.buildRectangle(0, 0, labelSize.width, labelSize.height);
            double       cx            = default(double);
            double       cy            = default(double);
            double       r             = default(double);
            IPoint       pointOuter    = default(IPoint);
            IPoint       pointInner    = default(IPoint);
            double       maxR          = default(double);

            string methodResult = default(string);
            OverlayLabelPosition position = this._labelOption.position;
            var xs = referenceLine._xs();
            var ys = referenceLine._ys();
            // Needs at least two x and two y coordinates, since only the first two are used as
            // endpoints. Otherwise nothing is laid out and the label view is not called.
            if (xs != null && ys != null && xs.Count >= 2 && ys.Count >= 2)
            {

                var horizontalAxisView        = cartesianGroupView._horizontalAxisView();
                IAxisView axisView            = horizontalAxisView;
                cx = cartesianGroupView._cx();
                cy = cartesianGroupView._cy();
                var       scaleModel          = axisView._scaleModel;
                // `maxR` is the pixel value of the horizontal axis maximum, used as the radius to
                // normalise distances from the centre.
                var       axisModelMaximumPx2 = scaleModel._value(scaleModel._maximum);
                maxR = axisModelMaximumPx2.Value;
                pointInner = DrawingFactory.buildPoint(0, 0);
                pointOuter = DrawingFactory.buildPoint(0, 0);

                // The endpoint with the larger squared distance from (cx, cy) becomes the outer
                // point; on a tie the second endpoint is treated as outer. Example: centre
                // (100,100), endpoints (100,50) and (100,80) give 2500 versus 400, so (100,50) is
                // outer.
                if (Math.pow(Math.abs(ys[0] - cy), 2) + Math.pow(Math.abs(xs[0] - cx), 2) > Math.pow(Math.abs(ys[1] - cy), 2) + Math.pow(Math.abs(xs[1] - cx), 2))
                {
                    pointOuter.x = xs[0];
                    pointOuter.y = ys[0];
                    pointInner.x = xs[1];
                    pointInner.y = ys[1];
                }
                else
                {
                    pointOuter.x = xs[1];
                    pointOuter.y = ys[1];
                    pointInner.x = xs[0];
                    pointInner.y = ys[0];
                }

                // `r` is the horizontal distance of the outer point from the centre as a fraction
                // of `maxR`. For example, with maxR 200 and an offset of 60 px, r is 0.3.
                r  = Math.abs(((double)
                               (pointOuter.x - cx)
                    ) /
                              ((double)
                               maxR
                    ));

                // Despite its name, `labelH` is the vertical distance of the outer point from the
                // centre as a fraction of `maxR`.
                double labelH = Math.abs(((double)
                                          (pointOuter.y - cy)
                                          ) /
                                         ((double)
                                          maxR
                                         ));

                methodResult = "";

                // Any position other than the six top and bottom values (for example a middle
                // position) falls back to TopRight.
                if (position != OverlayLabelPosition.TopLeft && position != OverlayLabelPosition.TopCenter && position != OverlayLabelPosition.TopRight
                    && position != OverlayLabelPosition.BottomLeft && position != OverlayLabelPosition.BottomCenter && position != OverlayLabelPosition.BottomRight)
                    position = OverlayLabelPosition.TopRight;

                bool isTopPosition = position == OverlayLabelPosition.TopLeft || position == OverlayLabelPosition.TopCenter || position == OverlayLabelPosition.TopRight;

                // Branches on the quadrant of the outer point around the centre; code 0 (the point
                // shares x or y with the centre) matches no case and leaves `methodResult` as set
                // above.
                switch (this._resolvePointToRectangle(cx, cy, pointOuter))
                {
                    case 1:
                    case 3:
                        if (isTopPosition)
                            methodResult = "";
                        else
                            methodResult = "";
                        break;
                    case 2:
                    case 4:
                        if (isTopPosition)
                            methodResult = "";
                        else
                            methodResult = "";
                        break;
                }

                // Multiplying back by `maxR` gives pixel distances. The case applies when the
                // outer point is horizontally closer than three label widths or vertically closer
                // than one label height. For example, a 60 px offset with a 30 px wide label
                // enters, since 60 < 90.
                if (maxR * r < labelSize.width * 3.0 || maxR * labelH < labelSize.height)
                {
                    // Centre positions get their own choice only when the horizontal distance is
                    // less than one label width.
                    if ((position == OverlayLabelPosition.TopCenter || position == OverlayLabelPosition.BottomCenter) && maxR * r < labelSize.width)
                    {
                        methodResult = "";
                    }
                    else if (isTopPosition)
                    {
                        methodResult = "";
                    }
                    else
                    {
                        methodResult = "";
                    }
                }

                // Chooses the anchor: centre positions use the midpoint of the two endpoints, left
                // positions the inner end, and right positions the outer end.
                if (position == OverlayLabelPosition.TopCenter || position == OverlayLabelPosition.BottomCenter)
                {
                    this._setPointToMiddle((pointOuter.x + pointInner.x) / 2.0, (pointOuter.y + pointInner.y) / 2.0, methodResult, labelRect, r, labelH);
                }
                else if (position == OverlayLabelPosition.TopLeft || position == OverlayLabelPosition.BottomLeft)
                {
                    this._setPointToMiddle(pointInner.x, pointInner.y, methodResult, labelRect, r, labelH);
                }
                else if (position == OverlayLabelPosition.TopRight || position == OverlayLabelPosition.BottomRight)
                {
                    this._setPointToMiddle(pointOuter.x, pointOuter.y, methodResult, labelRect, r, labelH);
                }

                // Lays out the label view in the rectangle after its left and top have been set.
                labelView._layout(render, labelRect, context);
            }
        }

        /// <summary>
        /// Returns 1 to 4 for the four quadrants, comparing the point's x and y with the centre (x,
        /// y). Code 1: y below and x above the centre values. Code 2: both below. Code 3: y above
        /// and x below. Code 4: both above. If either coordinate equals the centre's, it returns 0.
        /// </summary>
        private int _resolvePointToRectangle(double x, double y, IPoint p)
        {
            if (p.y - y < 0 && p.x - x > 0)
            {
                return 1;
            }

            if (p.y - y < 0)
            {
                if (p.x - x < 0)
                {
                    return 2;
                }
            }

            if (p.y - y > 0 && p.x - x < 0)
            {
                return 3;
            }

            if (p.y - y > 0 && p.x - x > 0)
            {
                return 4;
            }


            return 0;
        }

        /// <summary>
        /// Moves `rectangle` relative to (x, y) according to `string_`, using half the line's
        /// stroke width as the gap so the label does not overlap the line. The `k` and `d` ratios
        /// scale that gap in the corner branches.
        /// </summary>
        private void _setPointToMiddle(double x, double y, string string_, IRectangle rectangle, double k, double d)
        {
            double offset = ((double)
                             this._referenceLine.getStrokeWidth()) /
                            2;
            if (string_ == "")
            {
                // This branch puts the rectangle above and to the left of the anchor.
                rectangle.left = x - rectangle.width - d * offset;
                rectangle.top  = y - rectangle.height - k * offset;
            }
            else if (string_ == "")
            {
                rectangle.left = x + d * offset;
                rectangle.top  = y + k * offset;
            }
            else if (string_ == "")
            {
                rectangle.left = x + d * offset;
                rectangle.top  = y - rectangle.height - k * offset;
            }
            else if (string_ == "")
            {
                rectangle.left = x - rectangle.width - d * offset;
                rectangle.top  = y + k * offset;
            }
            else if (string_ == "")
            {
                // This branch centres the rectangle horizontally over the anchor, a plain half
                // stroke width above it.
                rectangle.left = x - rectangle.width / 2;
                rectangle.top  = y - rectangle.height - offset;
            }
            else if (string_ == "")
            {
                rectangle.left = x - rectangle.width / 2;
                rectangle.top  = y + offset;
            }
            else if (string_ == "")
            {
                // This branch centres the rectangle on the anchor in both directions, with no
                // stroke gap.
                rectangle.left = x - rectangle.width / 2;
                rectangle.top  = y - rectangle.height / 2;
            }
        }
    }
}
